/*
 * Event name for collecting a web page's load time.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 网页统计的事件名
    /// </summary>
    public static class GAKeys
    {
        public const string WebBrowserLoadTime = "WebBrowserLoadTime";
    }
}
