namespace IxdeNia.Models
{
    /// <summary>
    /// 样式资源文件的通用设置
    /// </summary>
    public class StyleCommon
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }
    }
}
