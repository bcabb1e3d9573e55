/*
 * Fetches an unpaid order's details for a token and exposes the outcome through StatusCode and the
 * static OrderInformation. GetInstance is the only way to construct the class, and the constructor
 * sends the request at once, so both results are ready when GetInstance returns. Because
 * OrderInformation is static, each new instance resets and overwrites the value that every caller
 * reads.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using IxdeNia.Models;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{
    public class PayYesOrderDetailSever
    {
        #region 私有
        private readonly string _address;

        #endregion

        #region 公共
        /// <summary>
        /// Holds "" before any response arrives or when the request throws, "-1" for an empty
        /// response, and otherwise the server's "code" value, where only "200" leads on to reading
        /// the order.
        /// </summary>
        public string StatusCode { get; set; }
        public static OrderInformation OrderInformation { get; set; }
        #endregion

        #region 构造
        public static PayYesOrderDetailSever GetInstance(string token)
        {
            return new PayYesOrderDetailSever(token);
        }

        /// <summary>
        /// 构造函数，初始化
        /// </summary>
        private PayYesOrderDetailSever(string token)
        {
            _address = "UnpaidOrderDetail";
            StatusCode = "";
            InitServer(token);
        }

        #endregion

        private void InitServer(string token)
        {
            // Resets both results first, so a failing call never leaves an earlier order visible.
            StatusCode = "";
            OrderInformation = null;

            try
            {
                var striCmrDictionary = new Dictionary<string, string>
                 { {"Token",token }};
                var httpHelper = new HttpHelperBase();
                var getUrl = AidedBase.GetHttpUrlStitchCommon(_address);
                var patamenter = AidedBase.GetHttpPatamenter(striCmrDictionary);
                var result = httpHelper.GetPayYesOrderDetail(getUrl, token, patamenter);
                if (!string.IsNullOrEmpty(result))
                {
                    StatusCode = AidedBase.ReadJsonObjectKey(result, "code");
                    if (StatusCode != "200")
                    {
                        AidedBase.LogProt?.Info($@"登录服务请求完成 = {StatusCode}");
                        GAHelpers.GAPayFailedReason($"Pay {StatusCode}");
                        return;
                    }
                    var returnStr = AidedBase.ReadJsonObjectKey(result, "data");
                    // The data key can come back as an empty string or the literal text "null";
                    // both are treated as no order.
                    if (returnStr != "" && returnStr != "null")
                    {
                        OrderInformation = JsonConvert.DeserializeObject<OrderInformation>(returnStr);
                    }
                    else
                    {
                        OrderInformation = null;
                    }
                }
                else
                {
                    StatusCode = "-1";
                }

            }
            catch (Exception e)
            {
                // StatusCode keeps whatever was set before the exception; if deserializing fails
                // it stays "200" while OrderInformation stays null.
                GAHelpers.GAPayFailedReason("登录请求失败");
                AidedBase.LogProt?.Info($@"Pay 登录请求发生异常:{e.Message}");
            }
        }
    }
}
