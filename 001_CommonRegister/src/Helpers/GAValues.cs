/*
 * Success and failure labels for web page statistics events.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 网页统计的结果值
    /// </summary>
    public static class GAValues
    {
        public const string Success = "Success";
        public const string Fail = "Fail";
    }
}
