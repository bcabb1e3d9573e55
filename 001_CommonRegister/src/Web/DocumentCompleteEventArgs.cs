using System;

namespace CommonRegister.Web
{
    /// <summary>
    /// 页面加载完成
    /// </summary>
    public class DocumentCompleteEventArgs : EventArgs
    {
    }
}
