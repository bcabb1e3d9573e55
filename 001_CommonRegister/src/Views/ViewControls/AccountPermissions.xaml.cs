/*
 * Shows the signed-in account's product permissions in a list, using a view model shared through
 * NewRegisterBuyHelper. Clicking the no-data control calls Refresh, which asks the view model for
 * permissions with the stored access token. The result arrives later through OnViewProcessEnded,
 * which re-enables that control and binds the list from the view model's data. Analytics events
 * are sent along the way.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountPermissions.xaml 的交互逻辑
    /// </summary>
    public partial class AccountPermissions : ViewControlBase
    {
        /// <summary>
        /// Read once when the control is constructed, so this field keeps that instance even if the
        /// helper's property is later reassigned.
        /// </summary>
        AccountInfoViewModel vm = NewRegisterBuyHelper.AccountInfoViewModel;

        public AccountPermissions()
        {
            InitializeComponent();
        }

        private void CtlNoData_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        void Refresh()
        {
            CommonUrlAction.OnGACollect("AccountPermissions", "Refresh", "");
            // Without user info no request is sent, so no GetPermissions callback follows and the
            // view stays as it was.
            if (NewRegisterBuyHelper.UserInfo != null)
            {
                string token = NewRegisterBuyHelper.UserInfo.access_token;
                CommonUrlAction.OnGACollect("AccountPermissions", "GetAccountPermissions", "");
                vm.GetAccountPermissions(token);
            }
        }

        internal override void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);
            // Only the permissions result touches the list; other operation types just reach the
            // base handler.
            if (operatetype == EnumCommonRegisterOperateType.GetPermissions)
            {
                ctlNoData.IsEnabled = true;
                // LoadData runs on success and failure alike; only the analytics label differs.
                LoadData();
                if (viewData.ResultType == EnumResultType.Succeed)
                {
                    CommonUrlAction.OnGACollect("AccountPermissions", "OnViewAppeared", "Succeed");
                }
                else
                {
                    CommonUrlAction.OnGACollect("AccountPermissions", "OnViewAppeared", "Failed");
                }
            }
        }

        void LoadData()
        {
            ProductPermission[] data = vm.ViewData.PermissionsData;
            // A null array and an empty array are handled the same way.
            if (data != null && data.Length != 0)
            {
                ctlNoData.Visibility = Visibility.Collapsed;
                permissionList.ItemsSource = data;
                return;
            }
            // Nothing loaded shows the no-data notice.
            ctlNoData.Visibility = Visibility.Visible;
            // Clearing ItemsSource drops rows left from an earlier load.
            permissionList.ItemsSource = null;
        }

        private void Button_BuyAgain_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }
    }
}
