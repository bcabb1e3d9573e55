/*
 * A process-wide singleton that subscribes to static events raised by RegisterViewModelBase and
 * reacts when register-module operations finish. The static constructor creates the one instance,
 * and creating it attaches the handlers, so they are hooked once, the first time the type is used.
 * When a sign-on ends, one handler reports success or a categorized failure through
 * CommonUrlAction.OnGACollect. Another handler shows a modal blocked-account notice on the UI
 * thread when a permissions check or background sign-on returns a blacklist result. The started
 * and result handlers are subscribed but have empty bodies.
 */
using System;

namespace CommonRegister.Helpers
{
    internal class RegisterInteractivHelper
    {
        #region instance
        /// <summary>
        /// Assigned only by the static constructor.
        /// </summary>
        private static RegisterInteractivHelper _instance;
        public static RegisterInteractivHelper Instance { get { return _instance; } }
        /// <summary>
        /// Protected, so only this type or a subclass can construct it. Each construction attaches
        /// another set of handlers, so every extra instance would repeat each report and notice.
        /// </summary>
        protected RegisterInteractivHelper()
        {
            InitViewModelEvents();
        }
        static RegisterInteractivHelper()
        {
            _instance = new RegisterInteractivHelper();
        }
        #endregion


        /// <summary>
        /// Handlers are attached in this order, and any exception is swallowed. If one subscription
        /// throws, the handlers attached before it stay attached and the later ones are skipped.
        /// </summary>
        protected void InitViewModelEvents()
        {
            try
            {
                ViewModels.RegisterViewModelBase.VMActionProcessStartedWithArg += OnVMActionProcessStartedWithArg;
                ViewModels.RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForGA;
                ViewModels.RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForTipsAtUnloginSucces;
                ViewModels.RegisterViewModelBase.VMActionResult += OnVMActionResult;
            }
            catch
            {
            }
        }

        protected void OnVMActionProcessStartedWithArg(Enums.EnumCommonRegisterOperateType type, Models.VMArg<object, bool> args, Models.ViewDataBase viewData)
        {
        }

        /// <summary>
        /// Only LogOn and LogOnBackground are reported. A Normal result sends one success event and
        /// returns. Any other result first sends a generic failure event, then a second event whose
        /// last argument names the failure category.
        /// </summary>
        protected void OnVMActionProcessEndedForGA(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            if (operatetype != Enums.EnumCommonRegisterOperateType.LogOn && operatetype != Enums.EnumCommonRegisterOperateType.LogOnBackground) return;
            if (viewData.ResultType == Enums.EnumResultType.Normal)
            {
                CommonUrlAction.OnGACollect("通用模块", "注册登录", "成功");
                return;
            }

            CommonUrlAction.OnGACollect("通用模块", "注册登录", "密码错误或帐号未注册");
            switch (viewData.ResultType)
            {
                case Enums.EnumResultType.Cracked:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "非法登录错误");
                    break;
                case Enums.EnumResultType.Expired:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "账户到期错误");
                    break;
                case Enums.EnumResultType.PCLimited:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "PC在线限制错误");
                    break;
                case Enums.EnumResultType.NetworkError:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "网络错误");
                    break;
                case Enums.EnumResultType.EmailError:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "邮箱格式错误");
                    break;
                case Enums.EnumResultType.VertifyCodeError:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "验证码错误");
                    break;
                // These three result types share one label, so AccountBlackList produces the same
                // second event as VertifyFailed.
                case Enums.EnumResultType.VertifyFailed:
                case Enums.EnumResultType.BlackList:
                case Enums.EnumResultType.AccountBlackList:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "第三方错误");
                    break;
                // The listed types and any enum value not handled above all fall to the same
                // catch-all label.
                case Enums.EnumResultType.StatusError:
                case Enums.EnumResultType.NotLegal:
                case Enums.EnumResultType.NotRegister:
                case Enums.EnumResultType.DeviceLimited:
                default:
                    CommonUrlAction.OnGACollect("通用模块", "登录错误提示", "其他错误");
                    break;
            }
        }

        protected void OnVMActionProcessEndedForTipsAtUnloginSucces(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            // Runs for every operation type; only GetPermissions and LogOnBackground with a
            // blacklist result go on to the notice.
            if (viewData.ResultType == Enums.EnumResultType.Normal) return;

            // For example, GetPermissions with AccountBlackList clears the logon user info and
            // sets this flag. LogOnBackground with Expired leaves it false, so the method ends
            // with no effect.
            bool showNotice = false;
            if (operatetype == Enums.EnumCommonRegisterOperateType.GetPermissions)
            {
                if (viewData.ResultType == Enums.EnumResultType.BlackList || viewData.ResultType == Enums.EnumResultType.AccountBlackList)
                {
                    showNotice = true;
                    // The user info is cleared before the open-dialog check below, so it stays
                    // cleared even when no notice is shown.
                    NewRegisterBuyHelper.LogonViewModel.ViewData.UserInfo = null;
                }
            }
            else if (operatetype == Enums.EnumCommonRegisterOperateType.LogOnBackground)
            {
                // A background sign-in failure only prompts when not running as a toolkit
                // sub-program, and only for a blocked account, as the notice says.
                if (!ToolKitSupport.IsToolkitSubProgram && (viewData.ResultType == Enums.EnumResultType.BlackList || viewData.ResultType == Enums.EnumResultType.AccountBlackList))
                {
                    showNotice = true;
                }
            }
            if (showNotice)
            {
                // If a LogonView dialog is already showing, no notice is opened; instead,
                // ResultValue on the shared view data is set to 0.
                if (CommonRegister.HelpersInternal.DialogHelper.IsShowing(typeof(Views.ViewControls.LogonView)))
                {
                    viewData.ResultValue = 0;
                    return;
                }
                // The box gets a localized title and message and an empty buyHtml. Only a true
                // DialogResult leads to the second report and to opening the logon view.
                Action showNoticeAction = new Action(() => {
                    string buyHtml = "";
                    string message = CommonRegister.HelpersInternal.ViewHelper.GetResource("Common_AccountBlackListMsg");
                    CommonRegister.Views.ViewControls.MessageBoxView msgbox = new CommonRegister.Views.ViewControls.MessageBoxView(CommonRegister.HelpersInternal.ViewHelper.GetResource("ADMin_ErrorMsg"), message, buyHtml);
                    CommonRegister.HelpersInternal.DialogHelper.ShowSingtonDialog(msgbox, 422, "", null);
                    CommonUrlAction.OnGACollect("通用模块", "账户已锁定提示", "");
                    if (msgbox.DialogResult == true)
                    {
                        CommonUrlAction.OnGACollect("通用模块", "用户管理平台", "");
                        NewRegisterBuyHelper.ShowLogonView();
                    }
                });
                // Without a current WPF Application the notice is silently dropped.
                // Dispatcher.Invoke runs the action synchronously on the UI thread, so this
                // handler does not return until the action finishes.
                var dispatcher = System.Windows.Application.Current?.Dispatcher;
                if (dispatcher != null)
                {
                    dispatcher.Invoke(showNoticeAction);
                }
            }
        }

        protected void OnVMActionResult(Enums.EnumResultType type, Models.ViewDataBase viewData)
        {
        }
        
    }
}
