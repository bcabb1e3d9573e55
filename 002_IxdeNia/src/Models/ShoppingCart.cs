using Newtonsoft.Json;

namespace IxdeNia.Models
{
    /// <summary>
    /// 创建订单返回的购物车信息（api_buy 的 shopping_cart）
    /// </summary>
    public class ShoppingCart
    {
        /// <summary>
        /// 待支付金额
        /// </summary>
        [JsonProperty("amount")]
        public string Amount { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goods_name")]
        public string GoodsName { get; set; }

        /// <summary>
        /// 支付二维码图片（前缀,Base64）
        /// </summary>
        [JsonProperty("body")]
        public string Body { get; set; }

        /// <summary>
        /// 订单令牌
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
