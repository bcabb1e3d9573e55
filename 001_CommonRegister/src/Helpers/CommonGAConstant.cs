/*
 * String constants for statistics events about the account center: categories, actions and labels
 * for opening, closing, clicking and loading. Each value equals its member name, so the collected
 * data reads the same as the code.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 账户中心的统计字段
    /// </summary>
    public static class CommonGAConstant
    {
        public const string AccountCenter = "AccountCenter";
        public const string OpenAccountCenterMainView = "OpenAccountCenterMainView";
        public const string CloseAccountCenterMainview = "CloseAccountCenterMainview";
        public const string Account = "Account";
        public const string GetOrders = "GetOrders";
        public const string GetInfos = "GetInfos";
        public const string ChangeAccount = "ChangeAccount";
        public const string ClickBuy = "ClickBuy";
        public const string ClickAccountCenterTilte = "ClickAccountCenterTilte";
        public const string ClickPermissionTilte = "ClickPermissionTilte";
        public const string ClickOrderTilte = "ClickOrderTilte";
        /// <summary>
        /// Orders and Permissions each have a matching LoadSuccess action below. Success and Fail
        /// at the end are general outcome labels, kept separate from those action names.
        /// </summary>
        public const string Orders = "Orders";
        public const string OrdersLoadSuccess = "OrdersLoadSuccess";
        public const string Permissions = "Permissions";
        public const string PermissionsLoadSuccess = "PermissionsLoadSuccess";
        public const string Success = "Success";
        public const string Fail = "Fail";
    }
}
