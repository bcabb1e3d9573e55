/*
 * Places an order for a combo by posting form parameters to the "api_buy" endpoint and records the
 * outcome in static and instance properties. GetInstance builds an object whose constructor runs
 * the whole request synchronously, so callers read _isBuyComboSuccess, _serverStatusCode, _massage
 * and _shoppingCart after construction. Parameters come either from the combo, phone and optional
 * codes, or, when isflush is false and more than one stored entry exists, from
 * AidedBase.OldParamenter with "verify" removed. Whichever set is used is stored back there for
 * the next call. Because the status fields are static and reset first, each new instance
 * overwrites the previous results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using TS.Base;
using System.Net.Http;
using Newtonsoft.Json;
using System.Linq;
 
namespace IxdeNia.Services
{
    public class BuyProductcComboServer
    {
        /// <summary>
        /// 下单失败原因
        /// </summary>
        public enum ProperEnum
        {
            CodeIsIncorrect
        }

        private readonly string address;
        private Dictionary<string, string> _paramenter;
        /// <summary>
        /// Replaced with an empty cart at the start of every order and filled from the response
        /// only on success.
        /// </summary>
        public static ShoppingCart _shoppingCart = new ShoppingCart();

        /// <summary>
        /// True only when the response's status_code equals "GD_10000".
        /// </summary>
        public bool _isBuyComboSuccess { get; set; }
        /// <summary>
        /// Set to "GD_FAIL" for an empty or "GD_10008" response, otherwise to the raw status_code,
        /// which may be empty.
        /// </summary>
        public static string _serverStatusCode { get; set; } = "";
        public static string _massage { get; set; } = "";
 
        public static BuyProductcComboServer GetInstance(Combo combo, string phone, string verify = "", string discount = "", bool isflush = true)
        {
            return new BuyProductcComboServer(combo, phone, verify, discount, isflush);
        }
 
        private BuyProductcComboServer(Combo combo, string phone, string verify, string discount, bool isflush)
        {
            address = "api_buy";
            _paramenter = new Dictionary<string, string>();
            InitServer(combo, phone, verify, discount, isflush);
        }
 
        private void InitServer(Combo combo, string phone, string verify = "", string discount = "", bool isflush = true)
        {
            _serverStatusCode = "";
            _massage = "";
            _shoppingCart = new ShoppingCart();
            _isBuyComboSuccess = false;
            try
            {
                HttpHelperBase helper = new HttpHelperBase();
                // Count() > 1 means a stored set with a single entry is not reused.
                if (AidedBase.OldParamenter.Count() > 1 && !isflush)
                {
                    if (AidedBase.LogProt != null) AidedBase.LogProt.Info("使用原订单参数重新创建订单", new object[0]);
                    // The stored dictionary is shared rather than copied, so removing "verify"
                    // here also removes it from AidedBase.OldParamenter.
                    _paramenter = AidedBase.OldParamenter;
                    if (_paramenter.ContainsKey("verify"))
                    {
                        _paramenter.Remove("verify");
                    }
                }
                else
                {
                    if (AidedBase.LogProt != null) AidedBase.LogProt.Info("创建订单", new object[0]);
                    _paramenter.Add("shopping_cart", combo.Cart.ToString());
                    _paramenter.Add("site", combo.SiteId.ToString());
                    // The key embeds the combo id, so id 42 sends "combo_type[42]=1".
                    _paramenter.Add("combo_type[" + combo.Id.ToString() + "]", "1");
                    _paramenter.Add("currency", combo.Currency);
                    _paramenter.Add("language", combo.Language.ToString());
                    _paramenter.Add("channel", "embedded");
                    _paramenter.Add("platform", "windows");
                    _paramenter.Add("phone", phone);
                    // Verify is always sent, even when empty, while discount is added only when
                    // non-empty.
                    _paramenter.Add("verify", verify);
                    if (!string.IsNullOrEmpty(discount))
                    {
                        _paramenter.Add("discount", discount);
                    }
                    var advertisementChannel = ReadAdvertisementChannel();
                    if (!String.IsNullOrEmpty(advertisementChannel))
                    {
                        _paramenter.Add("advertisement", advertisementChannel);
                        _paramenter.Add("is_advertisement", "1");
                        _paramenter.Add("advertisement_type", "1");
                    }
                }
                // Stored before the request, so a later retry with isflush false reuses these
                // parameters even if this request fails.
                AidedBase.OldParamenter = _paramenter;
                string data = helper.GetBuyInformation(AidedBase.GetHttpUrlStitchCommon(this.address), AidedBase.GetHttpPatamenter(_paramenter));
                if (string.IsNullOrEmpty(data))
                {
                    _isBuyComboSuccess = false;
                    _massage = "创建订单失败";
                    _serverStatusCode = "GD_FAIL";
                    return;
                }
                // Checked before any JSON parsing because this code arrives as the whole response
                // body.
                if (data == "GD_10008")
                {
                    _isBuyComboSuccess = false;
                    _massage = "订单被拦截";
                    _serverStatusCode = "GD_FAIL";
                    GAHelpers.GAPaySubmitFailedReason("拦截");
                    return;
                }
                string statusCode = AidedBase.ReadJsonObjectKey(data, "status_code");
                _serverStatusCode = statusCode;
                _isBuyComboSuccess = statusCode == "GD_10000";
                // An empty status code is reported as a timeout and then also takes the failure
                // branch below.
                if (string.IsNullOrEmpty(statusCode))
                {
                    GAHelpers.GAPaySubmitFailedReason("超时");
                }
                if (_isBuyComboSuccess)
                {
                    var cartJson = AidedBase.ReadJsonObjectKey(data, "shopping_cart");
                    // With an empty cart value the cart stays the empty one set during the reset.
                    if (cartJson != "")
                    {
                        _shoppingCart = JsonConvert.DeserializeObject<ShoppingCart>(cartJson);
                    }
                    else
                    {
                        if (AidedBase.LogProt != null) AidedBase.LogProt.Info("创建订单返回：" + _massage, new object[0]);
                    }
                }
                else
                {
                    if (AidedBase.LogProt != null) AidedBase.LogProt.Info("创建订单返回_buyError:" + statusCode, new object[0]);
                    GAHelpers.GAPaySubmitFailedReason("失败_" + statusCode);
                    // The message is read from the "date" key with the text "message" stripped
                    // out.
                    _massage = AidedBase.ReadJsonObjectKey(data, "date").Replace("message", "");
                    if (AidedBase.LogProt != null) AidedBase.LogProt.Info("创建订单返回：" + _massage, new object[0]);
                }
            }
            catch (Exception ex)
            {
                if (AidedBase.LogProt != null) AidedBase.LogProt.Error("BuyComboServer", ex);
            }
        }

        /// <summary>
        /// Returns the text between the last '[' and the last ']' of the settings file, trimmed;
        /// for example "[abc ]" gives "abc". A missing file gives an empty string.
        /// </summary>
        string ReadAdvertisementChannel()
        {
            string channel = "";
            try
            {
                string fullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings\\AdvertismentChannle.ini");
                if (File.Exists(fullName))
                {
                    string contentText;
                    using (var contents = new FileStream(fullName, FileMode.Open))
                    {
                        contentText = new StreamReader(contents, Encoding.GetEncoding("gb2312"), true).ReadToEnd();
                    }
                    int start = contentText.LastIndexOf("[");
                    int end = contentText.LastIndexOf("]");
                    // If either bracket is absent, start or end is -1, Substring throws, and the
                    // catch below returns an empty string.
                    channel = contentText.Substring(start + 1, end - start - 1).Trim();
                }
                else
                {
                    channel = string.Empty;
                }
            }
            catch (Exception ex)
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Error("ReadAdvertisementChannel Read form File Falied:", ex);
                channel = string.Empty;
            }
            return channel;
        }

    }
}
