using Newtonsoft.Json;

namespace IxdeNia.Models
{
    /// <summary>
    /// 订单商品项
    /// </summary>
    public class LineItemsBean
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goods_name")]
        public string GoodsName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// 注册码
        /// </summary>
        [JsonProperty("reg_code")]
        public string RegCode { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [JsonProperty("amount")]
        public double Amount { get; set; }
    }
}
