namespace IxdeNia.Models
{
    /// <summary>
    /// 激活订单类型（Loading 为默认值：首次自动激活时显示加载中）
    /// </summary>
    public enum ActivationType
    {
        Loading = 0,
        Succes,
        Failed
    }
}
