using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxdeNia.Models
{
    /// <summary>
    /// 已支付订单详情（UnpaidOrderDetail 的 data）
    /// </summary>
    public class OrderInformation
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [JsonProperty("custom_oid")]
        public string CustomOid { get; set; }

        /// <summary>
        /// 订单商品
        /// </summary>
        [JsonProperty("items")]
        public List<LineItemsBean> Items { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 注册邮箱
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// 支付平台：1 支付宝
        /// </summary>
        [JsonProperty("platform_type")]
        public int PlatformType { get; set; }
    }
}
