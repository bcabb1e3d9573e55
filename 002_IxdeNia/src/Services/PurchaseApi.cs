namespace IxdeNia.Services
{
    /// <summary>
    /// 购买服务地址（由宿主设置，以 "/" 结尾）
    /// </summary>
    public static class PurchaseApi
    {
        /// <summary>
        /// 套餐服务地址（product/getcombos）
        /// </summary>
        public static string HttpUrl { get; set; }

        /// <summary>
        /// 订单服务地址（验证码、api_buy、UnpaidOrderDetail）
        /// </summary>
        public static string HttpUrlCommon { get; set; }
    }
}
