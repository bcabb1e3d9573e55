/*
 * Holds bindable state for an account view: permission and order arrays plus two busy flags. Each
 * setter stores its value and then raises a change notification named after the property, so bound
 * views refresh.
 */
using CommonRegister.Models.HttpJsons;

namespace CommonRegister.Models
{
    class AccountInfoViewData: ViewDataBase
    {

        ProductPermission[] _permissionsData;
        public ProductPermission[] PermissionsData { get { return _permissionsData; } set { _permissionsData = value; RaisePropertyChanged("PermissionsData"); } }
        ProductOrderInfo[] _ordersData;
        public ProductOrderInfo[] OrdersData { get { return _ordersData; } set { _ordersData = value; RaisePropertyChanged("OrdersData"); } }
        /// <summary>
        /// Both busy flags start false, and their setters raise notifications even when the value
        /// does not change.
        /// </summary>
        bool _isGettingOrders = false;
        public bool IsGettingOrders { get { return _isGettingOrders; } set { _isGettingOrders = value;RaisePropertyChanged("IsGettingOrders"); } }


        bool _isGettingPermission = false;
        public bool IsGettingPermission { get { return _isGettingPermission; } set { _isGettingPermission = value; RaisePropertyChanged("IsGettingPermission"); } }
    }
}
