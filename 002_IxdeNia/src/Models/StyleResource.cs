namespace IxdeNia.Models
{
    /// <summary>
    /// 样式资源文件 Languages/StyleResource.json
    /// </summary>
    public class StyleResource
    {
        /// <summary>
        /// 通用设置
        /// </summary>
        public StyleCommon Common { get; set; }

        /// <summary>
        /// 嵌入购买窗口样式
        /// </summary>
        public EmbeddedPurchase EmbeddedPurchases { get; set; }
    }
}
