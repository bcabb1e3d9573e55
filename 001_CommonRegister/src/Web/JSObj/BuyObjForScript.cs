using System;
using System.Runtime.InteropServices;

namespace CommonRegister.Web.JSObj
{
    /// <summary>
    /// 购买网页的脚本对象（网页通过 window.external 调用）
    /// </summary>
    [ComVisible(true)]
    public class BuyObjForScript
    {
        /// <summary>
        /// 网页传回订单信息（json：{Email, Code}）
        /// </summary>
        public Action<string> ActionGetOrderInfo { get; set; }

        /// <summary>
        /// 网页请求打开协议网址
        /// </summary>
        public Action<string> ActionGetAgreementUrl { get; set; }

        /// <summary>
        /// 网页调用：window.external.GetOrderInfo(json)
        /// </summary>
        public void GetOrderInfo(string orderInfoJson)
        {
            ActionGetOrderInfo?.Invoke(orderInfoJson);
        }

        /// <summary>
        /// 网页调用：window.external.GetAgreementUrl(url)
        /// </summary>
        public void GetAgreementUrl(string agreementUrl)
        {
            ActionGetAgreementUrl?.Invoke(agreementUrl);
        }
    }
}
