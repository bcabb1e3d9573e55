/*
 * Holds the host program's callbacks as static delegate properties. The host assigns them, and
 * library code calls the matching On... method, which invokes the delegate only when it has been
 * set. Because the properties are static, one assignment applies to every caller in the process,
 * and a later assignment replaces an earlier one. Statistics name constants and the buying window
 * title are kept alongside them.
 */
using System;
using DllWrapper.Register;
using CommonRegister.ViewModels;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 宿主程序的回调入口：宿主设置各个委托，库内通过 On... 方法转交给宿主；未设置时什么也不做
    /// <remarks>On... 方法可能在后台线程中被调用</remarks>
    /// </summary>
    public static class CommonUrlAction
    {
        #region 统计常量
        /// <summary>
        /// Category and action names for statistics about the official buy, support and browser
        /// flows, suitable as arguments to OnGACollect.
        /// </summary>
        public const string OfficalCatena = "OfficalCatena";
        public const string OfficalPVActionShowBuyView = "OfficalPVActionShowBuyView";
        public const string OfficalPVActionShowSupport = "OfficalPVActionShowSupport";
        public const string OfficalPVActionShowBuyAlriRa = "OfficalPVActionShowBuyAlriRa";
        public const string OfficalPVActionCloseBuyView = "OfficalPVActionCloseBuyView";
        public const string OfficalPVActionRegisterTimeoutOnBrowser = "OfficalPVActionRegisterTimeoutOnBrowser";
        public const string OfficalPVActionAdd64BitSuport = "OfficalPVActionAdd64BitSuport";
        /// <summary>
        /// 购买窗口标题
        /// </summary>
        public const string BuyProduct = "购买";
        #endregion

        #region 宿主设置的回调
        /// <summary>
        /// 统计（类别, 动作, 标签）
        /// </summary>
        public static Action<string, string, string> GACollect { get; set; }
        /// <summary>
        /// 注册状态改变（结果, 注册信息，可能为null）
        /// </summary>
        public static Action<RegisterResult, RegisterInfoModel> RegisterStateChanged { get; set; }
        /// <summary>
        /// 打开官网购买
        /// </summary>
        public static Action<EnumBuyType> OfficalBuyProduct { get; set; }
        /// <summary>
        /// 技术支持
        /// </summary>
        public static Action Support { get; set; }
        /// <summary>
        /// 注销成功
        /// </summary>
        public static Action UnRegisterSuccess { get; set; }
        /// <summary>
        /// 注册成功后打开网页
        /// </summary>
        public static Action RegisterSuccessNaviWebUrl { get; set; }
        /// <summary>
        /// 查询注册信息
        /// </summary>
        public static Action RegisterQuery { get; set; }
        /// <summary>
        /// 订单问题
        /// </summary>
        public static Action OrderProblem { get; set; }
        /// <summary>
        /// 用系统浏览器打开网址
        /// </summary>
        public static Action<string> OpenBrowser { get; set; }
        /// <summary>
        /// 压缩日志，返回日志所在文件夹
        /// </summary>
        public static Func<string> CompressLog { get; set; }
        #endregion

        #region 库内调用
        /// <summary>
        /// The null-conditional call reads the property only once. A delegate cleared by another
        /// thread between the check and the call therefore cannot cause a NullReferenceException.
        /// When no delegate is set, the event is dropped silently.
        /// </summary>
        public static void OnGACollect(string category, string action, string label)
        {
            GACollect?.Invoke(category, action, label);
        }

        /// <summary>
        /// info is forwarded unchanged and may be null, so the host's handler has to accept null.
        /// </summary>
        public static void OnRegisterStateChanged(RegisterResult result, RegisterInfoModel info)
        {
            RegisterStateChanged?.Invoke(result, info);
        }

        /// <summary>
        /// buyType tells the host where the purchase started: the logon view, the account center or
        /// the buy web page.
        /// </summary>
        public static void OnOfficalBuyProduct(EnumBuyType buyType)
        {
            OfficalBuyProduct?.Invoke(buyType);
        }

        public static void OnSupport()
        {
            Support?.Invoke();
        }

        public static void OnUnRegisterSuccess()
        {
            UnRegisterSuccess?.Invoke();
        }

        public static void OnRegisterSuccessNaviWebUrl()
        {
            RegisterSuccessNaviWebUrl?.Invoke();
        }

        public static void OnRegisterQuery()
        {
            RegisterQuery?.Invoke();
        }

        public static void OnOrderProblem()
        {
            OrderProblem?.Invoke();
        }

        /// <summary>
        /// The url is passed on exactly as given. Nothing here validates it, and nothing opens a
        /// browser when OpenBrowser is unset.
        /// </summary>
        public static void OnOpenBrowser(string url)
        {
            OpenBrowser?.Invoke(url);
        }
        #endregion
    }
}
