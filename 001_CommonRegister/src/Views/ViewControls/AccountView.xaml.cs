/*
 * Shows the signed-in user's account center in WPF. On load it selects the account tab, hides the
 * parent window's close control, binds the info grid to the shared logon view model's data and
 * requests authorization, orders and permissions with the stored access token. State lives in
 * static members of NewRegisterBuyHelper, not in this view. Most actions and lifecycle events also
 * send an analytics event through CommonUrlAction.OnGACollect. When OnViewProcessEnded reports the
 * GetAuth operation, the loading overlay is collapsed and its outcome is recorded.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    ///   account 的交互逻辑
    /// </summary>
    public partial class AccountView : ViewControlBase
    {
        public AccountView()
        {
            InitializeComponent();
        }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            this.radAccount.IsChecked = true;
            this.ParentWindow.ShowCloseWindow = false;
            // The grid is bound before GetAccountInfos runs, so values later written into ViewData
            // can show through the binding.
            gdinfo.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
            GetAccountInfos();
            // The test-environment label is shown for test or stage builds; otherwise it keeps its
            // XAML visibility.
            if (NewRegisterBuyHelper.IsTestEnv || NewRegisterBuyHelper.IsStageEnv)
            {
                this.tb_testenv.Visibility = System.Windows.Visibility.Visible;
            }

            CommonUrlAction.OnGACollect(CommonGAConstant.AccountCenter, CommonGAConstant.OpenAccountCenterMainView, "");
        }

        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect(CommonGAConstant.AccountCenter, CommonGAConstant.CloseAccountCenterMainview, "");
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        internal void GetAccountInfos()
        {
            // Info formatting runs before any request, and all three requests below reuse the one
            // access token read here.
            NewRegisterBuyHelper.LogonViewModel.FormatInfos();

            string access_token = NewRegisterBuyHelper.UserInfo.access_token;

            //获取用户权益和订单信息
            CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.GetOrders, "");
            // The outcome of GetAuth is recorded separately, when OnViewProcessEnded receives
            // EnumCommonRegisterOperateType.GetAuth.
            NewRegisterBuyHelper.LogonViewModel.GetAuth(access_token);
            CommonUrlAction.OnGACollect(CommonGAConstant.Orders, CommonGAConstant.OrdersLoadSuccess, "");

            var accountInfoViewModel = NewRegisterBuyHelper.AccountInfoViewModel;
            // Orders and permissions both go through the shared AccountInfoViewModel with the same
            // token.
            accountInfoViewModel.GetAccountOrders(access_token);
            CommonUrlAction.OnGACollect(CommonGAConstant.Permissions, CommonGAConstant.PermissionsLoadSuccess, "");

            accountInfoViewModel.GetAccountPermissions(access_token);
        }

        /// <summary>
        /// 修改账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_ChangeAccount_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.ChangeAccount, "");
            // Changing account takes the user back to the logon view instead of editing anything
            // here.
            NewRegisterBuyHelper.ShowLogonView();
        }

        /// <summary>
        /// 立即购买
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Buy_Click(object sender, RoutedEventArgs e)
        {
            //弹出浏览器
            CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.ClickBuy, "");
            // EnumBuyType.AccountCenter tags the purchase as started from this view.
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }

        /// <summary>
        /// 授权获取结束后，隐藏加载层并记录结果
        /// </summary>
        /// <param name="operatetype"></param>
        /// <param name="viewData"></param>
        internal override void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // The base handling runs first, then the operation type picks any view-specific steps.
            base.OnViewProcessEnded(operatetype, viewData);
            switch (operatetype)
            {
                case EnumCommonRegisterOperateType.GetAuth:
                    // The overlay is hidden whether the request succeeded or failed, so the view
                    // never stays blocked after GetAuth ends.
                    gridLoading.Visibility = Visibility.Collapsed;
                    if (viewData.ResultType != EnumResultType.Success)
                    {
                        CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.GetInfos, CommonGAConstant.Fail);
                    }
                    else
                    {
                        CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.GetInfos, CommonGAConstant.Success);
                    }
                    break;
                // Other operation types get only the base handling.
                default:
                    break;
            }
        }

        /// <summary>
        /// The three tab handlers only record which tab was chosen; switching the content itself
        /// happens outside these methods.
        /// </summary>
        private void RadAccount_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect(CommonGAConstant.Account, CommonGAConstant.ClickAccountCenterTilte, "");
        }

        private void RadPermite_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect(CommonGAConstant.Permissions, CommonGAConstant.ClickPermissionTilte, "");
        }

        private void RadOrder_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect(CommonGAConstant.Orders, CommonGAConstant.ClickOrderTilte, "");
        }
    }
}
