/*
 * Holds the entry points for buying, logging on and registering, with shared static state. A
 * static constructor creates one logon view model and one account view model, which every other
 * member reads or calls. Environment detection compares licence.ini beside the executable with an
 * AES value derived from MainProgram.exe's file version, and the result picks which account domain
 * is returned. The buy flow adds a country parameter to the purchase URL and opens it in an
 * embedded browser dialog; when the page reports an order, a background task registers with the
 * order's email and code. Device and account queries go through the logon view model and
 * HttpClientHelper.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using CommonRegister.Enums;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Views.ViewControls;
using CommonRegister.Web;
using CommonRegister.Web.JSObj;
using DllWrapper.Register;
using DllWrapper.Weblog;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 正式购买所有的外部接口写这里，程序内部的代码也按照外部的API方式调用
    /// 默认正式环境
    /// </summary> 
    public class NewRegisterBuyHelper
    {
        /// <summary>
        /// Created once in the static constructor; registration state, user info and device queries
        /// all read this instance, so every caller sees the same logon session.
        /// </summary>
        internal static readonly LogonViewModel LogonViewModel;
        internal static readonly AccountInfoViewModel AccountInfoViewModel;

        /// <summary>
        /// The window that CloseRegisterWin closes; nothing in this class assigns it except the
        /// CurrentRegisterWin setter.
        /// </summary>
        private static Window _currentRegisterWin = null;//用于关闭购买窗口

        internal static Window CurrentRegisterWin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _currentRegisterWin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _currentRegisterWin = value; }
        }
        /// <summary>
        /// Runs before any static member is first used, so the view models, domains and resource
        /// dictionary are ready before IsRegisted, ShowRegister or the buy methods touch them.
        /// Reading RegisterInteractivHelper.Instance only makes sure that singleton gets created;
        /// the local variable is not used afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static NewRegisterBuyHelper()
        {
            LogonViewModel = new LogonViewModel();
            AccountInfoViewModel = new AccountInfoViewModel();

            OutsideDomain = ("Ataos.fNZ.fNZAII.mnkfQml/gvTgvT.vTgtuJp");

            CnDomain = ("http://register.cn.example");

            // Starts empty; AccountDomain returns it only outside the test and stage environments,
            // and callers can replace it through the setter.
            _accountDomain = string.Empty;

            // Starts null, so ShowRegister falls back to the built-in account view until a caller
            // sets a custom handler.
            CustomAccountCenter = null;
            ResourceDictionaryHelper.Init();
            var registerInteractivHelper = RegisterInteractivHelper.Instance;
        }

        public static bool IsRegisted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LogonViewModel.ViewData.IsRegisted; }
        }

        /// <summary>
        /// Null means not yet computed; after the first read it holds the cached answer for the
        /// rest of the process.
        /// </summary>
        protected static bool? _isTestEnv;
        /// <summary> 
        /// 判断license中有包含***.licence.ini文件，是内部测试环境
        /// </summary>
        public static bool IsTestEnv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_isTestEnv != null)
                {
                    return _isTestEnv.Value;
                }

                // Set to false before the file checks, so a missing file or any exception leaves a
                // cached false and the file is not read again.
                _isTestEnv = false;

                try
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licence.ini");

                    if (!File.Exists(file))
                    {
                        return _isTestEnv.Value;
                    }

                    string content = File.ReadAllText(file);
                    // Reads the file version of MainProgram.exe from the base directory; if that
                    // file is missing, the exception is caught and the result stays false.
                    string p = FileVersionInfo
                                .GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainProgram.exe"))
                                .FileVersion;

                    string hasp = ConvertHelper.AesEncrypt(p, "MYKEY", "MYIV");

                    // The test flag is set only when the whole file content exactly equals the
                    // encrypted version string; a trailing newline in the file would make the
                    // match fail.
                    if (content == hasp)
                    {
                        _isTestEnv = true;
                    }
                }
                catch
                {
                    //ignore
                }

                return _isTestEnv.Value;
            }
        }

        /// <summary>
        /// Cached the same way as _isTestEnv, but it is a separate cache, so the file is read once
        /// for each property.
        /// </summary>
        protected static bool? _isStageEnv;
        //判断license中有包含***.licence.ini文件，是阶段测试环境
        internal static bool IsStageEnv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_isStageEnv != null)
                {
                    return _isStageEnv.Value;
                }

                _isStageEnv = false;

                try
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licence.ini");
                    if (!File.Exists(file))
                    {
                        return _isStageEnv.Value;
                    }

                    string content = File.ReadAllText(file);
                    string p = FileVersionInfo
                               .GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainProgram.exe"))
                               .FileVersion;

                    // The stage value is the test value with a fixed suffix added. Because the two
                    // strings differ, one licence.ini can match at most one of the two
                    // environments.
                    string hasp = ConvertHelper.AesEncrypt(p, "MYKEY", "MYIV") + "ALRIRAU";

                    if (content == hasp)
                    {
                        _isStageEnv = true;
                    }
                }
                catch
                {
                    //ignore
                }

                return _isStageEnv.Value;
            }
        }

        public static readonly string OutsideDomain;
        public static readonly string CnDomain;
        protected static string _accountDomain;


        /// <summary>
        /// The test environment is checked before the stage environment, and the assigned domain is
        /// used only when neither matches. A value set through the setter is ignored while either
        /// environment flag is true.
        /// </summary>
        public static string AccountDomain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (IsTestEnv) return "https://stage-a.testaccount.example";
                else if (IsStageEnv) return ("https://stage-a.stageaccount.example");
                else return _accountDomain;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _accountDomain = value; }
        }
        public static LogonResponseData UserInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LogonViewModel.ViewData.UserInfo; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AutoLogon()
        {
            LogonViewModel.AutoLogon();
        }

        /// <summary> 
        /// 打开网页购买AlriRa
        /// </summary>
        /// <param name="webHeight">浏览网站的高度 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowBrowser(string url, Window owner, double webHeight, Func<string, string, bool> registerFun, Action<Window> checkRegister = null)
        {
            // Only the outer catch clears this flag. Failures inside the background registration
            // task do not change it and do not trigger the external-browser fallback.
            bool result = true;

            try
            {
                BrowserViewBase win = null;
                CommonRegister.Web.ExtendedWebBrowser.SetBrowserEmulation();//设置自定义浏览器版本，解决网站兼容性的问题
                LogHelper.WriteLog("[BrowderView.OpenUrl]" + url);

                BuyObjForScript buyObjForScript = new BuyObjForScript();
                win = new BrowserView(buyObjForScript, webHeight);

                // The page calls this with order JSON. It is deserialized on the calling thread,
                // and registration runs on a background task so the page is not blocked.
                buyObjForScript.ActionGetOrderInfo = (s) =>
                {
                    OrderInfoJson orderinfo = ConvertHelper.DeserializeObject<OrderInfoJson>(s);

                    Task.Factory.StartNew(() =>
                        {
                            bool r = false;

                            try
                            {
                                LogHelper.WriteLog("[注册2.3]购买同步注册信息:" + s);

                                // Any exception here, including one from reading a null orderinfo,
                                // goes to the catch below. It is logged there, and the page never
                                // gets an OnGetOrderInfoResult call.
                                r = registerFun(orderinfo.Email, orderinfo.Code);

                                LogHelper.WriteLog($"[注册2.4]执行注册结果:{r}");
                                if (r)
                                {
                                    // The literal 0 is cast to RegisterResult and passed as the
                                    // new state, along with a null second argument.
                                    RegisterResult rsult = 0;
                                    CommonUrlAction.OnRegisterStateChanged( rsult , null );

                                    CommonUrlAction.OnRegisterSuccessNaviWebUrl();

                                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, "购买后注册成功", "");

                                    checkRegister?.Invoke(owner);
                                }
                                else
                                {
                                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena,
                                        CommonUrlAction.OfficalPVActionRegisterTimeoutOnBrowser, "购买后注册失败");
                                }
                                // Tells the page whether registration succeeded, in both the
                                // success and the failure branch.
                                win.InvokeScript("OnGetOrderInfoResult", r);
                            }
                            catch (Exception e)
                            {

                                LogHelper.WriteExceptionLog("[注册2.3]读取购买同步注册信息错误:", e);
                            }
                        });
                };

                buyObjForScript.ActionGetAgreementUrl = (agreementUrl) =>
                {
                    CommonUrlAction.OnOpenBrowser(agreementUrl);
                };
                win.ActionGABuy = () =>
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, CommonUrlAction.OfficalPVActionShowBuyView, string.Empty);
                };
                win.ActionGASupport = () =>
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, CommonUrlAction.OfficalPVActionShowSupport, string.Empty);

                };
                win.OpenUrl(url);

                CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, CommonUrlAction.OfficalPVActionShowBuyAlriRa, "");
                // Blocks until the dialog closes; the close-view analytics event after it is sent
                // only after the user dismisses the window.
                DialogHelper.ShowNoTransparencyDialog(win, 675, CommonUrlAction.BuyProduct, null);
                CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, CommonUrlAction.OfficalPVActionCloseBuyView, "");
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog("[ShowBrowser]", e);
                result = false;
            }

            if (!result)
            {
                try
                {
                    ManagementClass osClass = new ManagementClass("Win32_OperatingSystem");
                    ManagementObjectCollection osInstances = osClass.GetInstances();
                    string info = string.Empty;

                    // If WMI returns several instances, only the last caption is kept; with none,
                    // info stays empty before the bitness suffix is added.
                    foreach (ManagementObject os in osInstances)
                    {
                        info = os["Caption"]?.ToString();
                    }

                    if (Environment.Is64BitOperatingSystem)
                    {
                        info += "[64位系统]:";
                    }
                    else
                    {
                        info += "[32位系统]:";
                    }

                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, 
                        CommonUrlAction.OfficalPVActionAdd64BitSuport, info);
                }
                catch
                {
                    CommonUrlAction.OnGACollect(CommonUrlAction.OfficalCatena, 
                        CommonUrlAction.OfficalPVActionAdd64BitSuport, "");
                }

                // Fallback: opens the same URL in the system's external browser when the embedded
                // one could not be shown.
                CommonUrlAction.OnOpenBrowser(url);
            }
        }


        /// <summary> 
        /// 购买后自动登陆注册
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AotoRegisterAccountSystem(string email, string code)
        {
            // Success means LogonOnBuyCN returned 0; any other code is reported as failure to the
            // browser page.
            return (LogonViewModel.LogonOnBuyCN(email, code) == 0);
        }

        /// <summary> 
        /// 购买
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowCNBuy(string url, Window owner, bool isNewAccountSystem = false, double webHeight = 477)
        {
            // Websites.xml is read line by line as UTF-8. The first line with a non-blank value
            // between its last '<' and last '>' gives the RegCountry value, and the loop then
            // stops.
            string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Localization\Websites.xml");

            if (File.Exists(xmlPath))
            {
                var lines = File.ReadAllLines(xmlPath, Encoding.UTF8);

                for (var i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];
                    int posB = line.LastIndexOf("<");
                    int posE = line.LastIndexOf(">");

                    // Lines without both markers, or with '>' before the last '<', are skipped.
                    // For example, "<cn>" gives posB 0 and posE 3, so the value is "cn".
                    if (posB == -1 || posE == -1 || posE <= posB)
                    {
                        continue;
                    }

                    var webSite = line.Substring(posB + 1, posE - posB - 1);

                    if (string.IsNullOrWhiteSpace(webSite))
                    {
                        continue;
                    }


                    if (url.IndexOf("?") == -1)
                    {
                        url += string.Format("?RegCountry={0}", webSite);
                    }
                    else
                    {
                        url += string.Format("&RegCountry={0}", webSite);
                    }

                    break;
                }
            }

            // The new account system registers through LogonOnBuyCN with no follow-up check. The
            // other path registers through the __nabaa111dbbab812e2ffa3ab7 instance and afterwards
            // calls RegisterHelper.AutoCheckRegisterState with the current culture and product
            // name.
            if (isNewAccountSystem) //响应新的账户系统
            {
                ShowBrowser(url, owner, webHeight, AotoRegisterAccountSystem);
            }
            else
            {
                ShowBrowser(url, owner, webHeight,
                    __nabaa111dbbab812e2ffa3ab7.Instance().Register, 
                    win => RegisterHelper.AutoCheckRegisterState(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, win));
            }
        } 

        /// <summary>
        /// 展示注册界面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowRegister()
        {
            // When registered, a custom account-center handler takes priority and receives
            // ShowLogonView as its callback. Only without a handler does the built-in account view
            // open.
            if (IsRegisted)
            {
                if (CustomAccountCenter != null)
                {
                    CustomAccountCenter(ShowLogonView);
                    return;
                }

                ShowAccountCenterView();
            }
            else
            {
                ShowLogonView();
            }
        }

        ///<summary> 
        ///只显示不带邮箱登陆界面，并自动登陆
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowRegister(string mail, string code)
        {
            // The dialog is taller, 700 instead of 500, when a logon banner resource is present.
            // ShowLogonView uses the same rule.
            double height = (ResourceDictionaryHelper.LogonBanner == null) ? 500 : 700;

            // Pre-fills the logon view with the given mail and code only when not registered;
            // otherwise the mail and code are ignored and the account center opens.
            if (!IsRegisted)
                DialogHelper.ShowSingtonDialog(new LogonView(mail, code), height);
            else
                ShowAccountCenterView();
        }

        // 展示未登陆界面
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowLogonView()
        {
            double height = (ResourceDictionaryHelper.LogonBanner == null) ? 500 : 700;

            DialogHelper.ShowSingtonDialog(new LogonView(), height);
        }

        // 展示账户中心界面
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowAccountCenterView()
        {
            DialogHelper.ShowSingtonDialog(new AccountView(), 700);
        }

        /// <summary>
        /// 关闭注册窗口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseRegisterWin()
        {
            try
            {
                // Reads the property once into a local before the null check. Exceptions from
                // Close are swallowed, so calling this with no open window or an already closed
                // one does nothing.
                var winView = CurrentRegisterWin;
                if (winView == null) return;
                winView.Close();
            }
            catch
            {
                //ignore
            }
        }
        /// <summary> 
        /// 注册设备
        /// </summary>
        /// <param name="deviceids">硬件设备</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsExceedDeviceLimit(string[] deviceids)
        {
            string[] oldids;

            // Without a logged-on user the method reports the limit as exceeded and does not query
            // the server.
            if (UserInfo == null)
            {
                return true;
            }
            else
            {
                oldids = LogonViewModel.QueryDevices();
            }

            // Except drops ids that are already registered and also removes duplicates. For
            // example, deviceids {A, B, B} with oldids {A} leaves {B}, and only B is sent to
            // RegisterDevices.
            string[] newdeviceids = deviceids.Except(oldids).ToArray();

            // When every id is already registered, nothing is sent and the limit is reported as
            // not exceeded.
            if (newdeviceids.Length == 0)
            {
                return false;
            }

            int result = LogonViewModel.RegisterDevices(newdeviceids);

            // Any non-zero registration result counts as exceeding the limit.
            return (result != 0);
        }

        /// <summary> 
        /// 检查设备ID是否已经存在
        /// </summary>
        /// <param name="deviceid"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExistDeviceID(string deviceid)
        {
            string[] oldids = LogonViewModel.QueryDevices();

            bool result = false;

            // Exact, case-sensitive string match against the ids the server currently lists for
            // this account.
            if (oldids.Contains(deviceid))
                result = true;

            return result;
        }

        /// <summary> 
        /// 检查设备id是否一致
        /// </summary>
        /// <param name="devices"> </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExistDevicesID(string[] devices)
        {
            bool result = false;

            string[] id = LogonViewModel.QueryDevices();

            // An empty server list always gives false, even though Except on an empty list would
            // also have a count of zero.
            if (id.Count() == 0) return result;

            // True when every server-side id appears in devices; extra local ids are allowed.
            // Server {A} with devices {A, B} gives true, while server {A, C} with devices {A}
            // gives false.
            if (id.Except(devices).Count() == 0)
            {
                result = true;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowDeviceLimitDialog()
        {
            // Reads the result code left by the last device registration and logs it both as an
            // EnumResultType name and as a number.
            int result = LogonViewModel.ViewData.RegisterDeviceResult;

            LogHelper.WriteLog(string.Format("[200632]检测许可信息无效:[{1}]{0}", (EnumResultType)result, result));

            // A result of 0 is treated as the device-limit case, so this dialog never shows the
            // generic invalid-licence text for a zero code.
            if (result == 0)
            {
                result = 200016;
            }

            string content = "";

            string title = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlProductPurchaseLimitOut");
            string buyHtml = "";

            switch (result)
            {
                case 200016:
                    //200016超过绑定设备数
                    content = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlProductDeviceLimit");
                    // Only the device-limit case passes purchase HTML to the message box; the
                    // other cases pass an empty string.
                    buyHtml = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlBuyAlriRaWeb");
                    title = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlProductDeviceLimitOut");
                    break;
                case 200006:
                    //200006购买次数超过限制
                    content = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlProductPurchaseLimit");
                    break;
                default:
                    content = CommonRegister.HelpersInternal.ViewHelper.GetResource("StringControlLicenseInvalid");
                    break;
            }

            var messageBox = new MessageBoxView(title, content, buyHtml);
            DialogHelper.ShowDialog(messageBox, 522);

            if (result == 200016)
            {
                CommonUrlAction.OnGACollect("提示购买授权数界面", "提示购买授权数界面显示", "");

                // For the device-limit case, a false dialog result reopens logon and true opens
                // the purchase page. A null result, for example from closing the window, does
                // neither.
                if (false == messageBox.DialogResult)
                {
                    CommonUrlAction.OnGACollect("提示购买授权数界面", "提示购买授权数界面点击了“重新注册”按钮", "");
                    ShowLogonView();
                }
                else if (true == messageBox.DialogResult)
                {
                    CommonUrlAction.OnGACollect("提示购买授权数界面", "提示购买授权数界面点击了“管理许可”按钮", "");
                    CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
                }
            }
            else if (result == 200006)
            {
                CommonUrlAction.OnGACollect("购买次数超限窗口", "显示提示购买次数超限窗口", "");

                if (true == messageBox.DialogResult)
                {
                    CommonUrlAction.OnGACollect("购买次数超限窗口", "提示购买次数超限窗口点击了确定按钮", "");
                }
            }
            else if (true == messageBox.DialogResult)
            {
                ShowLogonView();
            }
        }
        /// <summary> 
        /// 启动是是否需要推送网页
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WebPage CheckWebPageUrlOnStart()
        {
            return __nabaa111dbbab812e2ffa3ab7.Instance().CheckWebPageUrlOnStart();
        }

        //提供外部接口，自定义账号中心的显示方式
        public static Action<Action> CustomAccountCenter {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } 

        /// <summary> 
        /// 调用推送接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogonResponseData RefreshAuth(string token)
        {
            // res stays null unless the GetInfo callback runs before GetInfo returns. The method
            // returns whatever res holds at that moment.
            LogonResponseData res = null;
            var userInfo = LogonViewModel?.ViewData?.UserInfo;
            if (userInfo == null)
            {
                return null;
            }

            HttpClientHelper.GetInfo(token, AccountApi.RefreshAuthApi, null, (LogonResponseData responsejson) =>
            {
                if (responsejson!=null)
                {
                    res = responsejson;

                    try
                    {
                        // The cached auth value is replaced only when it differs from the
                        // response. If the cached auth is null, Equals throws, the catch swallows
                        // it, and the response is still returned unchanged.
                        if (!LogonViewModel.ViewData.UserInfo.auth.Equals(responsejson.auth))
                        {
                            LogonViewModel.ViewData.UserInfo.auth = responsejson.auth;
                        }
                    }
                    catch
                    {
                        //ignore
                    }
                }
            });


            return res;
        }

        /// <summary> 
        /// 调用订单列表接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AccountOrdersResponseData Orders(string token)
        {
            AccountOrdersResponseData res = null;
            // With no logged-on user the method returns null without calling the API. Otherwise it
            // returns whatever the callback assigned before GetInfo returned.
            if (LogonViewModel?.ViewData?.UserInfo == null)
            {
                return null;
            }

            HttpClientHelper.GetInfo(token, AccountApi.OrdersApi, null, (AccountOrdersResponseData responsejson) =>
            {
                res = responsejson;
            });


            return res;
        }

        /// <summary> 
        /// 调用产品权限接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AccountPermissionsResponseData ProductsPermissions(string token)
        {
            AccountPermissionsResponseData res = null;
            // With no logged-on user the method returns null without calling the API. The result
            // depends on the callback having run before GetInfo returns, as in Orders.
            if (LogonViewModel?.ViewData?.UserInfo == null)
            {
                return null;
            }

            HttpClientHelper.GetInfo(token, AccountApi.ProductsPermissionsApi, null, (AccountPermissionsResponseData responsejson) =>
            {
                res = responsejson;
            });


            return res;
        }
    }
}
