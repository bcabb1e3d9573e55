using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 页面加载失败
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
    }
}
