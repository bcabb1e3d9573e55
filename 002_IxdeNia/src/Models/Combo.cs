using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using Newtonsoft.Json;

namespace IxdeNia.Models
{
    /// <summary>
    /// 产品套餐（product/getcombos 返回的数组项）
    /// </summary>
    public class Combo : ContextBase
    {
        private bool _isChecked;

        /// <summary>
        /// 套餐Id
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        [JsonProperty("combo_title")]
        public string ComboTitle { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        [JsonProperty("new_price")]
        public string NewPrice { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        [JsonProperty("old_price")]
        public string OldPrice { get; set; }

        /// <summary>
        /// 价格标签（如 "首年"）
        /// </summary>
        [JsonProperty("price_label")]
        public string PriceLabel { get; set; }

        /// <summary>
        /// 折合每月价格
        /// </summary>
        [JsonProperty("monthly_price")]
        public string MonthlyPrice { get; set; }

        /// <summary>
        /// 授权说明
        /// </summary>
        [JsonProperty("license_text")]
        public string LicenseText { get; set; }

        /// <summary>
        /// 是否推荐：1 为推荐（默认选中）
        /// </summary>
        [JsonProperty("recommend")]
        public int Recommend { get; set; }

        /// <summary>
        /// 购物车Id
        /// </summary>
        [JsonProperty("cart")]
        public int Cart { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        [JsonProperty("site_id")]
        public int SiteId { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// 语言Id
        /// </summary>
        [JsonProperty("language")]
        public int Language { get; set; }

        /// <summary>
        /// 是否支持续费
        /// </summary>
        [JsonProperty("is_support_renewal")]
        public bool IsSupportRenewal { get; set; }

        /// <summary>
        /// 支持的支付方式
        /// </summary>
        [JsonProperty("payment_methods")]
        public List<PaymentMethod> PaymentMethods { get; set; } = new List<PaymentMethod>();

        /// <summary>
        /// 是否选中（界面双向绑定）
        /// </summary>
        [JsonIgnore]
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }
}
