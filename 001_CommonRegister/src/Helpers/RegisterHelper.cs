/*
 * Wraps the licensing singleton returned by Weblog.Instance() and the shared
 * MainViewModel.Instance to check license state and show the registration UI. Each public entry
 * point first calls SetInfos to load language resources and the product name. It then opens an
 * OldRegisterWindow bound to the shared view model on the UI dispatcher. AutoCheckRegisterState
 * starts an asynchronous validity check and hands its result to
 * RegisterHelper_CheckRegisterValidEvent, which can open a non-modal prompt and clears stored
 * registration on failure. Static fields carry the culture, the owner, the last window shown and
 * the auto-check flag between these calls.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using CommonRegister.Views;
using DllWrapper.Register;
using DllWrapper.Weblog;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// Holds only static members; every call works on the same shared window, culture and view
    /// model state.
    /// </summary>
    public class RegisterHelper
    {
        /// <summary>
        /// Culture saved by AutoCheckRegisterState so the event handler, which runs later, can
        /// localise its prompt; it starts as zh-CN.
        /// </summary>
        private static CultureInfo _languageTP;
        /// <summary>
        /// Owner saved by AutoCheckRegisterState; the event handler parents its prompt to it and
        /// turns off its hit testing.
        /// </summary>
        private static Window _owner;
        /// <summary>
        /// Last window opened by any of the three show paths; CloseRegisterWin closes it.
        /// </summary>
        protected static Window _registerWindow;
        /// <summary>
        /// Loads the resource dictionaries before any member runs, and leaves IsAutoCheck false so
        /// event results show no prompt until AutoCheckRegisterState is called.
        /// </summary>
        static RegisterHelper()
        {
            ResourceDictionaryHelper.Init();
            _languageTP = new CultureInfo("zh-CN");
            IsAutoCheck = false;
            _registerWindow = null;
            _owner = null;
        }
        /// <summary>
        /// 本地是否只是测试模式
        /// </summary>
        public static bool LocalModel { get { return MainViewModel.Instance.LocalModel; } set { MainViewModel.Instance.LocalModel = value; } }
        internal static void WriteLog(string log)
        {
            // The class name is joined to the text with no separator, so callers start their text
            // with a tag such as "<Info>".
            LogHelper.WriteLog("CommonRegister.Helpers.RegisterHelper" + log);
        }
        /// <summary>
        /// 显示设备超出限制窗口
        /// </summary>
        public static void ShowDeviceLimitDialog(string[] deviceids, string productName, CultureInfo culture, Window owner)
        {
            SetInfos(culture, productName);
            // The message is the TryWeb resource, the commaStr separator, and Str1036 formatted
            // with the product name that SetInfos has just stored.
            MainViewModel.Instance.RegisterErrorInfo = Application.Current.TryFindResource("TryWeb").ToString() + ResourceDictionaryHelper.CurrentResource["commaStr"] + string.Format(Application.Current.TryFindResource("Str1036").ToString(), Application.Current.Resources["_productName"]);
            // BlackOrWithOutAccount makes the shared view model show the error state with the
            // message set above.
            ShowRegisterWin(culture, productName, owner, RegisterState.BlackOrWithOutAccount);
        }
        /// <param name="errorMsg">错误提示</param>
        public static void ShowErrorDialog(Window owner,string errorMsg="")
        {
            // A null, empty or whitespace message falls back to the same default text that
            // ShowDeviceLimitDialog builds.
            if (string.IsNullOrWhiteSpace(errorMsg))
            {
                MainViewModel.Instance.RegisterErrorInfo = Application.Current.TryFindResource("TryWeb").ToString() + ResourceDictionaryHelper.CurrentResource["commaStr"] + string.Format(Application.Current.TryFindResource("Str1036").ToString(), Application.Current.Resources["_productName"]);

            }
            else
            {
                MainViewModel.Instance.RegisterErrorInfo = errorMsg;

            }
            // Reuses the culture and product name already loaded, so SetInfos only applies them
            // again.
            ShowRegisterWin(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, owner, RegisterState.BlackOrWithOutAccount);
        }
        /// <summary>
        /// 是否超出窗口限制
        /// 有一些就是不占设备限制的。
        /// </summary>
        /// <param name="deviceids">如果超出限制返回true，否则返回false</param>
        public static bool IsExceedDeviceLimit(string[] deviceids)
        {
            var register = Weblog.Instance();
            int UnregisterDevices = 0;//未注册过的设备数
            // A limit of 0 means no limit, so the method returns false before counting devices or
            // writing any log.
            int licencedevices = register.GetLicenceInfo().DeviceLimit;
            if (licencedevices == 0)
                return false;
            int Usedevices = register.GetUsedDeviceCount();
            WriteLog(string.Format("<Info>-IsExceedDeviceLimit()-{0}-{1}-</Info>", licencedevices, Usedevices));
            // IDs already known to the register are skipped and the rest are counted one by one;
            // for example, with limit 5, 3 used and IDs a (known), b, c, d: a is skipped, b gives
            // 4, c gives 5 (not over), d gives 6, so true is returned at d.
            foreach (var item in deviceids)
            {
                if (register.ExistDeviceID(item))
                    continue;
                UnregisterDevices++;
                WriteLog(string.Format("<Info>-RequestToken-DeviceDemand-{0}-UnregisterDevices-{1}-</Info>", item, UnregisterDevices));
                // Returns at the first ID that goes over the limit, so later IDs are neither
                // counted nor logged.
                if ((Usedevices + UnregisterDevices) > licencedevices)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 是否已经注册过
        /// </summary>
        public static bool IsRegsitered()
        {
            return Weblog.Instance().IsRegsitered();
        }
        /// <summary>
        /// 获取已注册的邮箱和序列号；
        /// </summary>
        public static void GetRegisterInfo(out string email, out string code)
        {
            var register = Weblog.Instance();
            email = register.GetRegEmail();
            code = register.GetRegCode();
        }
        /// <summary>
        /// 保存设备信息
        /// </summary>
        public static void AddRegisterDevice(string deviceid)
        {
            var register = Weblog.Instance();
            // Adds the ID only when it is absent, so calling this again with the same ID changes
            // nothing.
            if (!register.ExistDeviceID(deviceid))
            {
                register.AddDeviceID(deviceid);
            }
        }
        /// <summary>
        /// Every show path calls this first. A blank product name keeps the _productName resource
        /// from the previous call.
        /// </summary>
        internal static void SetInfos(CultureInfo culture, string productName)
        {
            ResourceDictionaryHelper.InitLanguageResource(culture);
            if (!string.IsNullOrWhiteSpace(productName))
                Application.Current.Resources["_productName"] = productName;
            MainViewModel.Instance.CurrentLanguage = culture;
        }
        /// <summary>
        /// 显示注册窗口 
        /// </summary>
        public static void ShowReigster(CultureInfo culture, string productName, Window owner)
        {
            // A registered install gets the info window in RegisterSuccess state; otherwise the
            // registration form opens in CanRegister state.
            if (Weblog.Instance().IsRegsitered())
            {
                ShowRegisterInfoWin(culture, productName, owner);
            }
            else
            {
                ShowRegisterWin(culture, productName, owner, RegisterState.CanRegister);
            }
        }
        /// <summary>
        /// 显示注册窗口 
        /// </summary>
        public static void ShowReigster(CultureInfo culture, string productName, string mail, string code, Window owner)
        {
            if (Weblog.Instance().IsRegsitered())
            {
                ShowRegisterInfoWin(culture, productName, owner);
            }
            else
            {
                // Here the email and code are placed in the form in advance.
                ShowRegisterWin(culture, productName, mail, code, owner, RegisterState.CanRegister);
            }
        }
        
        private static void ShowRegisterWin(CultureInfo culture, string productName, Window owner, RegisterState state = RegisterState.CanRegister)
        {
            // Passing empty strings clears any email and code that a previous window left in the
            // shared view model.
            ShowRegisterWin(culture, productName, string.Empty, string.Empty, owner, state);
        }
        /// <summary>
        /// 显示注册窗口
        /// </summary>
        private static void ShowRegisterWin(CultureInfo culture, string productName, string mail, string code, Window owner,RegisterState state=RegisterState.CanRegister)
        {
            SetInfos(culture, productName);
            // Clearing the flag stops a pending auto-check result from opening a second prompt
            // over this window.
            IsAutoCheck = false;
            // Dispatcher.Invoke runs the delegate on the UI thread and waits for it, and
            // ShowDialog waits for the window to close, so the caller is blocked until the user
            // closes the dialog.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    OldRegisterWindow win = new OldRegisterWindow();
                    win.DataContext = MainViewModel.Instance;
                    // The view model is a singleton, so these assignments replace whatever state
                    // the previous window left.
                    MainViewModel.Instance.RgState = state;
                    MainViewModel.Instance.InitImages();
                    MainViewModel.Instance.RegisterCode = code;
                    MainViewModel.Instance.EmailAddress = mail;
                    // Hebrew text is laid out right to left; no other language changes
                    // FlowDirection here.
                    if (culture.TwoLetterISOLanguageName == "he")
                        win.FlowDirection = FlowDirection.RightToLeft;
                    if (owner != null)
                        win.Owner = owner;
                    _registerWindow = win;
                    win.ShowDialog();
                }
                catch (Exception)
                {
                }
            });

        }
        /// <summary>
        /// Set true only by AutoCheckRegisterState and set false by both show methods; the event
        /// handler opens its prompt only while it is true.
        /// </summary>
        static bool IsAutoCheck;
        /// <summary>
        /// 自动判断注册状态，如果未注册，弹窗注册窗口,如果已经注册；弹窗显示注册窗口
        /// </summary>
        public static void AutoCheckRegisterState(CultureInfo culture, string productName, Window winOwner)
        {
               
            SetInfos(culture, productName);
            // Removing before adding keeps one subscription even when this method is called
            // repeatedly.
            Weblog.Instance().CheckRegisterValidEvent -= RegisterHelper_CheckRegisterValidEvent;
            Weblog.Instance().CheckRegisterValidEvent += RegisterHelper_CheckRegisterValidEvent;
            Weblog.Instance().CheckRegisterInfoValid(false);
            IsAutoCheck = true;
            _languageTP = culture;
            _owner = winOwner;
        }
        /// <summary>
        /// 显示注册信息窗口
        /// </summary>
        /// <param name="culture">信息的本地化信息</param>
        /// <param name="productName">产品名称</param>
        /// <param name="owner">窗口父级</param>
        static void ShowRegisterInfoWin(CultureInfo culture, string productName, Window owner)
        {
            try
            {
                SetInfos(culture, productName);
                IsAutoCheck = false;
                Application.Current.Dispatcher.Invoke(()=> 
                {
                    try
                    {
                        OldRegisterWindow win = new OldRegisterWindow();
                        win.DataContext = MainViewModel.Instance;
                        MainViewModel.Instance.RgState = RegisterState.RegisterSuccess;
                        MainViewModel.Instance.InitImages();
                        MainViewModel.Instance.WelcomeString = string.Format(Application.Current.TryFindResource("Str1031").ToString(), Application.Current.TryFindResource("_productName").ToString());
                        MainViewModel.Instance.GetRegisterInfo();
                        if (culture.TwoLetterISOLanguageName == "he")
                            win.FlowDirection = FlowDirection.RightToLeft;
                        if (owner != null)
                            win.Owner = owner;
                        _registerWindow = win;
                        win.ShowDialog();
                    }
                    catch (Exception)
                    {
                    }
                 });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Receives the result of the check started by AutoCheckRegisterState. Success does
        /// nothing. Most failure results choose a message and mark the view model to show a prompt,
        /// and DeviceCodeExcepted only switches the view model to RegisterOutOffNetWork without a
        /// prompt.
        /// </summary>
        private static void RegisterHelper_CheckRegisterValidEvent(object sender, RegisterResult state)
        {
            try
            {
                MainViewModel.Instance.GetRegisterInfo();
                Application.Current.Dispatcher.Invoke(() => 
                {
                    try
                    {
                        string info = string.Empty;
                        switch (state)
                        {
                            case RegisterResult.RegisterSuccess:
                                return;
                            // These two results set the prompt flag but leave RgState as it was.
                            case RegisterResult.RegisterOutOffNetworkLimit:
                            case RegisterResult.DeviceLimit:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                info = Application.Current.TryFindResource("Str1030").ToString();
                                break;
                            case RegisterResult.AccountExpired:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                info = Application.Current.TryFindResource("Str1027").ToString();
                                break;
                            case RegisterResult.Unregsitered:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                info = Application.Current.TryFindResource("Str1029").ToString();
                                break;
                            case RegisterResult.BlackList:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                info = Application.Current.TryFindResource("Str1030").ToString();
                                break;
                            case RegisterResult.AccountInvalid:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                info = Application.Current.TryFindResource("Str1035").ToString();
                                break;
                            case RegisterResult.NetworkError:
                                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                                info = Application.Current.TryFindResource("TryWeb").ToString();
                                break;
                            case RegisterResult.DeviceCodeExcepted:
                                MainViewModel.Instance.RgState = RegisterState.RegisterOutOffNetWork;
                                return;
                        }
                        // Appends the same commaStr and Str1036 suffix used by
                        // ShowDeviceLimitDialog; a result not handled by the switch leaves info
                        // empty, so only the suffix remains.
                        info = info + ResourceDictionaryHelper.CurrentResource["commaStr"] + string.Format(Application.Current.TryFindResource("Str1036").ToString(), Application.Current.Resources["_productName"]);
                        // AutoRgState is never reset in this method, so for a result not handled
                        // by the switch the value left by an earlier result decides whether a
                        // prompt opens.
                        if (MainViewModel.Instance.AutoRgState != AutoCheckRgState.ShowPrompt || !IsAutoCheck)
                            return;
                        MainViewModel.Instance.RegisterErrorInfo = info;
                        OldRegisterWindow win = new OldRegisterWindow() { DataContext = MainViewModel.Instance };
                        MainViewModel.Instance.InitImages();
                        // Uses the culture saved by AutoCheckRegisterState, not the one most
                        // recently passed to SetInfos.
                        MainViewModel.Instance.CurrentLanguage = _languageTP;
                        if (_languageTP.TwoLetterISOLanguageName == "he")
                            win.FlowDirection = FlowDirection.RightToLeft;
                        if (_owner != null)
                        {
                            win.Owner = _owner;
                            // The prompt is non-modal, so clicks on the owner are blocked by
                            // turning off its hit testing.
                            _owner.IsHitTestVisible = false;
                        }
                        _registerWindow = win;
                        // Show returns at once, so the cleanup below runs without waiting for the
                        // user.
                        win.Show();
                    }
                    catch (Exception ex)
                    {
                        WriteLog("<Error>-CheckRegisterValidEvent-" + ex.Message + ResourceDictionaryHelper.CurrentResource["commaStr"]);
                    }
                });
                // Every result other than success removes the stored registration and raises the
                // state-change notifications, including DeviceCodeExcepted, which showed no
                // prompt.
                if (state != RegisterResult.RegisterSuccess)
                {
                    Weblog.Instance().RemoveRegisterInfo();
                    CommonUrlAction.OnUnRegisterSuccess();
                    CommonUrlAction.OnRegisterStateChanged(state, null);
                }
                // Unsubscribing makes the handler run once for each AutoCheckRegisterState call.
                Weblog.Instance().CheckRegisterValidEvent -= RegisterHelper_CheckRegisterValidEvent;
            }
            catch { }
        }
        /// <summary>
        /// 注册是检查网址是否需要打开的。
        /// </summary>
        public static WebPage CheckWebPageUrlOnStart()
        {
            return Weblog.Instance().CheckWebPageUrlOnStart();
        }
        /// <summary>
        /// 使用邮箱和注册码自动注册
        /// </summary>
        public static bool AutoRegister(string email,string code)
        {
            bool result = false;
            // Registration itself is synchronous; only the later validity check runs in the
            // background.
            result = Weblog.Instance().Register(email, code);
            if (result)
            {
                // The task subscribes the view model's RegisterEvent, so its result goes to
                // MainViewModel and not to this class's prompt handler. The method returns without
                // waiting for the task.
                Task.Factory.StartNew(() =>
                {
                    Weblog.Instance().CheckRegisterValidEvent -= MainViewModel.Instance.RegisterEvent;
                    Weblog.Instance().CheckRegisterValidEvent += MainViewModel.Instance.RegisterEvent;
                    Weblog.Instance().CheckRegisterInfoValid(true);
                });
            }
            return result;
        }
        /// <summary>
        /// 对于外部程序需要关闭原来打开的注册窗口并且重新显示新窗口时需要使用。
        /// </summary>
        public static void CloseRegisterWin()
        {
            try
            {
                // Only the window stored by the show methods is closed. The reference is not
                // cleared afterwards, and any exception from Close is swallowed.
                if (_registerWindow == null)
                    return;
                _registerWindow.Close();
            }
            catch
            {
                return;
            }
        }
    }
}
