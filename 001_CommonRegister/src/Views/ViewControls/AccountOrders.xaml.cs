/*
 * Lists account orders through the AccountInfoViewModel held by NewRegisterBuyHelper. Clicking the
 * no-data control calls Refresh. Refresh sends analytics events and, when user info exists, asks
 * the view model for orders using the access token. When a GetOrders process ends,
 * OnViewProcessEnded enables the no-data control, calls LoadData and records success or failure.
 * LoadData shows the no-data control for a nonzero ResultValue. Otherwise it binds the order
 * array, or clears the list and logs when the array is null or empty.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using System.Runtime.CompilerServices;
using System.Windows;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountOrders.xaml 的交互逻辑
    /// </summary>
    public partial class AccountOrders : ViewControlBase
    {
        /// <summary>
        /// The field initializer reads this once per control. If NewRegisterBuyHelper later points
        /// to a different view model, this control does not see it.
        /// </summary>
        AccountInfoViewModel vm = NewRegisterBuyHelper.AccountInfoViewModel;

        public AccountOrders()
        {
            InitializeComponent();
        }

        private void CtlNoData_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh()
        {
            CommonUrlAction.OnGACollect("获取账户订单", "刷新", "");
            // Without user info there is no token, so no request is made. The "刷新" analytics event
            // has already been sent by this point.
            if (NewRegisterBuyHelper.UserInfo == null)
            {
                return;
            }

            string token = NewRegisterBuyHelper.UserInfo.access_token;

            CommonUrlAction.OnGACollect("获取账户订单", "请求订单", "");
            vm.GetAccountOrders(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);

            switch (operatetype)
            {
                case EnumCommonRegisterOperateType.GetOrders:
                    ctlNoData.IsEnabled = true;
                    LoadData();

                    if (viewData.ResultType == EnumResultType.Succeed)
                    {
                        CommonUrlAction.OnGACollect("获取账户订单", "获取账户订单状态", "成功");
                    }
                    else
                    {
                        CommonUrlAction.OnGACollect("获取账户订单", "获取账户订单状态", "失败");
                    }
                    return;
                default:
                    return;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadData()
        {
            // A nonzero ResultValue counts as failure whatever OrdersData holds. The list keeps
            // its previous ItemsSource in that case.
            if (vm.ViewData.ResultValue != 0)
            {
                ctlNoData.Visibility = Visibility.Visible;
                return;
            }

            ctlNoData.Visibility = Visibility.Collapsed;

            ProductOrderInfo[] orders = vm.ViewData.OrdersData;

            if (orders != null && orders.Length != 0)
            {
                orderList.ItemsSource = orders;
                return;
            }

            // With null or empty orders, the no-data control stays collapsed, so the user sees an
            // empty list and not the no-data prompt.
            LogHelper.WriteLog("没有收到订单数据");
            orderList.ItemsSource = null;
        }
    }
}
