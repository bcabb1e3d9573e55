using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 页面加载完成
    /// </summary>
    public class DocumentCompleteEventArgs : EventArgs
    {
        public DocumentCompleteEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}
