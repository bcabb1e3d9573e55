using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 页面加载失败
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode)
        {
            Url = url;
            Frame = frame;
            StatusCode = statusCode;
        }

        public string Url { get; private set; }

        public string Frame { get; private set; }

        /// <summary>
        /// HTTP状态码或错误码
        /// </summary>
        public int StatusCode { get; private set; }

        /// <summary>
        /// 置为true时取消显示错误页
        /// </summary>
        public bool Cancel { get; set; }
    }
}
