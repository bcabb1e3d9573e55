/*
 * Requests a phone verification code over HTTP and records the outcome in a per-instance success
 * flag plus a static status code and message. Because those two are static, every instance shares
 * them and the latest request overwrites them. GetInstance creates a server for a phone number.
 * InitServer resets the state, sends the phone as a query parameter, then handles the reply as an
 * over-limit code, an empty reply or a JSON object. Failures are reported through GAHelpers and
 * logged when a logger is set.
 */
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{
    public partial class PhoneVerifyCodeServer
    {

        /// <summary>
        /// 获取验证码状态
        /// </summary>
        public bool _getVerifyCodeSuccess { get; set; }

        /// <summary>
        /// 将验证码状态码
        /// </summary>
        public static string _serverStatusCode { get; set; }

        /// <summary>
        /// 按钮倒计时字符
        /// </summary>
        public static string _massage { get; set; }

        /// <summary>
        /// 域名地址
        /// </summary>
        private readonly string address;

        /// <summary>
        /// 请求参数
        /// </summary>
        private Dictionary<string, string> _paramenter;

        /// <summary>
        /// Gives the shared status code and message empty values before any instance reads them, so
        /// they start non-null.
        /// </summary>
        static PhoneVerifyCodeServer()
        {
            _serverStatusCode = "";
            _massage = "";
        }

        /// <summary>
        /// 初始化域名地址
        /// </summary>
        public static PhoneVerifyCodeServer GetInstance(string phone)
        {
            return new PhoneVerifyCodeServer(phone);
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        private void InitServer(string phone)
        {
            // Clears all three results first, so a reply that ends early or throws leaves nothing
            // from an earlier request.
            this._getVerifyCodeSuccess = false;
            _serverStatusCode = "";
            _massage = "";

            try
            {
                string resultJson = null;
                string status = null;

                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("开始获取验证码");
                }

                IxdeNia.Helpers.Context.HttpHelperBase http_helper = new HttpHelperBase();
                // Dictionary.Add throws on a key already present, so this expects "phone" not to
                // be among the parameters yet; such a throw is caught below and only logged.
                this._paramenter.Add("phone", phone);
                string url = AidedBase.GetHttpUrlStitchCommon(this.address);
                string query = AidedBase.GetHttpPatamenter(this._paramenter);
                resultJson = http_helper.GetVerifyCode(url, query);

                // The raw reply "-4002" is checked before the empty check and before any JSON
                // reading, and gives status "-1" with the over-limit message.
                if (resultJson == "-4002")
                {
                    this._getVerifyCodeSuccess = false;

                    _massage = "超出或接近当前套餐限额";
                    _serverStatusCode = "-1";
                    IxdeNia.Helpers.Context.GAHelpers.GAReasonOfGetVerifCodeFailed("getVerifCodeFailedOverLimit");
                    return;
                }

                if (string.IsNullOrEmpty(resultJson))
                {
                    this._getVerifyCodeSuccess = false;

                    _massage = "网络异常";
                    _serverStatusCode = "-1";
                    return;
                }

                status = AidedBase.ReadJsonObjectKey(resultJson, "status");

                _serverStatusCode = status;

                // Only the exact status string "100" counts as success; any other value, including
                // an empty status, leaves the flag false.
                this._getVerifyCodeSuccess = (status == "100");

                if (string.IsNullOrEmpty(status))
                {
                    IxdeNia.Helpers.Context.GAHelpers.GAReasonOfGetVerifCodeFailed("getVerifCodeFailedStatusIsEmpty");
                }

                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("*************************verification code***************************" + status);
                }

                // The message comes from resInfo with double quotes stripped, for successful and
                // failed replies alike.
                _massage = AidedBase.ReadJsonObjectKey(resultJson, "resInfo").Replace("\"", "");

	            if (!this._getVerifyCodeSuccess)
	            {
	                IxdeNia.Helpers.Context.GAHelpers.GAReasonOfGetVerifCodeFailed("getVerifCodeFailedStatus|" + status);

	                if (AidedBase.LogProt != null)
	                {
	                    IxdeNia.Helpers.Context.AidedBase.LogProt.Info("检查网络状态：620" + _massage);
	                }
	            }
            }
            catch(Exception ex)
            {
                // On an exception the flag stays false, and the code and message keep whatever was
                // set before the throw.
                var logger = AidedBase.LogProt;
                if (logger != null)
                {
                    logger.Error("初始化短信服务异常：", ex);
                }

              
            }
        }
    }
}
