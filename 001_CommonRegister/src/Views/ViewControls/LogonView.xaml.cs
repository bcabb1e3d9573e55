/*
 * Runs a WPF logon panel that sends an email and a registration code through the shared
 * LogonViewModel and then reacts to the result. A submit comes from the register button or from
 * the Loaded handler of the two-argument constructor. It disables the inputs and calls
 * LogonOnByEmail. OnViewShowResult later re-enables them, then shows success, closes the window,
 * or marks the bad field. The last email and code live in static fields, so a view that loads
 * while a logon is still running can refill its boxes.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels.NewRegister;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonRegister.Views.ViewControls
{
    public partial class LogonView : ViewControlBase
    {
        /// <summary>
        /// The shared LogonViewModel of NewRegisterBuyHelper, whose ViewData the success panel also
        /// shows.
        /// </summary>
        private LogonViewModel vm = NewRegisterBuyHelper.LogonViewModel;

        /// <summary>
        /// Set when the text boxes must be filled from the static email and code on the next
        /// OnViewLoad. It is cleared after one fill.
        /// </summary>
        private bool _viewLoadAtAutoFill;
        /// <summary>
        /// Static, so the last submitted values carry over into a new LogonView instance. The
        /// static constructor sets both to empty, so autofill never writes null.
        /// </summary>
        private static string _mail;
        private static string _code;

        static LogonView()
        {
            _code = string.Empty;
            _mail = string.Empty;
        }

        public LogonView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 填入邮箱和注册码并自动登录，载入后界面显示登录中的状态
        /// </summary>
        public LogonView(string mail, string code) : this()
        {
            _mail = (mail ?? string.Empty).Trim();
            _code = (code ?? string.Empty).Trim();
            _viewLoadAtAutoFill = true;
            // 载入后再登录：结果只通知已载入的视图
            Loaded += (s, e) => { EnableUI(false); vm.LogonOnByEmail(_mail, _code); };
        }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();

            NewRegisterBuyHelper.CurrentRegisterWin = ParentWindow;
            
            ParentWindow.ShowCloseWindow = true;


            // Clears the result value left on the shared view data by an earlier logon.
            vm.ViewData.ResultValue = 0;
            contentPrensent.Content = ResourceDictionaryHelper.LogonBanner;

            // If a logon is still in progress when the view loads, the inputs stay disabled and
            // are refilled with the values being sent, so the screen matches the pending request.
            if(vm.ViewData.IsRunning)
            {
                _viewLoadAtAutoFill = true;
                EnableUI(false);
            }

            if(_viewLoadAtAutoFill)
            {
                //auto fill
                txtEmail.Text = _mail;
                txtCode.Text = _code;
                _viewLoadAtAutoFill = false;
            }

            //页面access
            CommonUrlAction.OnGACollect("Logon","Logon-页面","");

            // Test and stage environments show the same tb_testenv marker. In any other
            // environment its visibility stays as declared in XAML.
            if (NewRegisterBuyHelper.IsTestEnv)
            {
                tb_testenv.Visibility = Visibility.Visible;
            }
            else if (NewRegisterBuyHelper.IsStageEnv)
            {
                tb_testenv.Visibility = Visibility.Visible;
            }
        }



        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect("Logon", "Logon-关闭事件", "");
        }

        private void Contactus_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnSupport();
            CommonUrlAction.OnGACollect("Logon","Logon-点击","Support");
        }

        private void ClickToCheck_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnRegisterQuery();
            CommonUrlAction.OnGACollect("Logon", "Logon-点击","编辑注册");
        }

        private void Btn_buy_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
            CommonUrlAction.OnGACollect("Logon", "Logon-点击购买链接", "");
        }

        private void Btn_register_Click(object sender, RoutedEventArgs e)
        {
            // Inputs stay disabled until OnViewShowResult re-enables them, which blocks a second
            // submit while the request runs.
            EnableUI(false);

            // Clears the error marks left on the fields by an earlier EmailError or
            // VertifyCodeError result.
            CommonAttachedHelper.SetBoolValue(txtEmail, false);
            CommonAttachedHelper.SetBoolValue(txtCode, false);

            CommonUrlAction.OnGACollect("Logon", "Logon-点击立即领取", "");

            _code = txtCode.Text.Trim();

            // This only picks an extra tracking event by code format. A code that matches neither
            // format is still sent to LogonOnByEmail.
            if (CommonRegister.Helpers.CodeHelper.IsOldVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect("Logon", "Logon-点击", "领取1.0注册码");
            }
            else if (CommonRegister.Helpers.CodeHelper.IsNewVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect("Logon", "Logon-点击", "领取2.0注册码");
            }

            CommonUrlAction.OnGACollect("Logon", "Logon-点击", "立即领取");

            _mail = txtEmail.Text.Trim();

            vm.LogonOnByEmail(_mail, _code);
        }

        private void EnableUI(bool isEnable)
        {
            txtEmail.IsEnabled = isEnable;

            txtCode.IsEnabled = isEnable;

            dpButtons.IsEnabled = isEnable;
            
        }

        internal override void OnViewShowResult(EnumResultType iresult, ViewDataBase operateResultInfo)
        {
            base.OnViewShowResult(iresult, operateResultInfo);

            // Re-enabled for every result, errors included, so the user can correct the fields and
            // submit again.
            EnableUI(true);

            if (iresult == EnumResultType.Ok)
            {
                // On success, either the success panel is shown, bound to the shared ViewData, or
                // the window closes and the optional LogonSuccessAction runs.
                if (ResourceDictionaryHelper.IsShowDefaultViewAtLogonSuccess)
                {
                    panelSuccess.Visibility = Visibility.Visible;
                    panelSuccess.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
                    CommonUrlAction.OnGACollect("Logon", "Logon-成功界面", "");
                }
                else
                {
                    CloseParentWindow();
                    Action successAction = ResourceDictionaryHelper.LogonSuccessAction;
                    if (successAction != null)
                    {
                        successAction();
                    }
                }
                return;
            }

            // Each of these errors focuses and marks only the field it names. Any other failing
            // result just leaves the inputs enabled again.
            if (iresult == EnumResultType.EmailError)
            {
                txtEmail.Focus();
                CommonAttachedHelper.SetBoolValue(txtEmail, true);
                return;
            }
            else if (iresult == EnumResultType.VertifyCodeError)
            {
                txtCode.Focus();
                CommonAttachedHelper.SetBoolValue(txtCode, true);
            }
        }

        private void Btn_registerOK_Click(object sender, RoutedEventArgs e)
        {
            CloseParentWindow();
        }

        private void GridContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The banner follows the grid's new height but ignores a height of zero.
            if (e.NewSize.Height > 0)
            {
                _gridContentBanner.Height = e.NewSize.Height;
            }

            if (gridContent.ActualHeight > 0)
            {
                _gridContentBanner.Height = e.NewSize.Height;
            }
        }

        private void GridContent_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued at Loaded priority, so pending layout work at higher priority runs first and
            // ActualHeight holds the measured height.
            this.Dispatcher.Invoke(() => {
                _gridContentBanner.Height = gridContent.ActualHeight;
            }, System.Windows.Threading.DispatcherPriority.Loaded);            
        }
    }
}
