using Newtonsoft.Json;

namespace IxdeNia.Models
{
    /// <summary>
    /// 套餐支持的支付方式
    /// </summary>
    public class PaymentMethod
    {
        /// <summary>
        /// 支付类型：1 微信，2 支付宝
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }
    }
}
