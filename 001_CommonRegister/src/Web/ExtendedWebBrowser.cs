/*
 * A WinForms WebBrowser that hooks the browser's COM event interface to raise two extra .NET
 * events: DocumentComplete, for the top-level page only, and NavigateError. CreateSink connects a
 * BrowserEventSink through a connection point cookie, and DetachSink disconnects it. The sink
 * forwards each COM call to the owner's private handlers. Reset navigates to about:blank, which
 * the completion handler ignores. A static helper writes the per-user browser emulation registry
 * value for the running executable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonRegister.Helpers;
using Microsoft.Win32;

namespace CommonRegister.Web
{
    /// <summary>
    /// 扩展的浏览器控件：提供页面加载完成和加载失败事件
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        private const string BlankUrl = "about:blank";
        private AxHost.ConnectionPointCookie _cookie;

        /// <summary>
        /// 主页面加载完成
        /// </summary>
        public event EventHandler<DocumentCompleteEventArgs> DocumentComplete;

        /// <summary>
        /// 页面加载失败
        /// </summary>
        public event EventHandler<WebBrowserNavigateErrorEventArgs> NavigateError;

        /// <summary>
        /// 设置当前进程的IE仿真版本（IE11），解决网站兼容性的问题
        /// </summary>
        public static void SetBrowserEmulation()
        {
            try
            {
                // Only the executable's file name is used, because FeatureControl values are keyed
                // by process image name.
                var exeName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                // CreateSubKey opens or creates the key under HKEY_CURRENT_USER. Any failure is
                // logged and otherwise ignored.
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    key?.SetValue(exeName, 11001, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("SetBrowserEmulation", ex);
            }
        }

        /// <summary>
        /// 重置到空白页，使随后对同域名网址的导航重新加载页面
        /// </summary>
        public void Reset()
        {
            Navigate(BlankUrl);
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            // The cookie subscribes the sink to the control's DWebBrowserEvents2 connection point.
            // It is stored so that DetachSink can disconnect it.
            _cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new BrowserEventSink(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (_cookie != null)
            {
                // The sink is disconnected before the base detach runs, while the ActiveX instance
                // still exists. Nulling the field makes a repeated detach skip this step.
                _cookie.Disconnect();
                _cookie = null;
            }
            base.DetachSink();
        }

        private void OnDocumentComplete(object pDisp, string url)
        {
            // 只通知主页面（框架页面和重置用的空白页不通知）
            if (pDisp != ActiveXInstance || url == BlankUrl)
            {
                return;
            }
            DocumentComplete?.Invoke(this, new DocumentCompleteEventArgs());
        }

        private void OnNavigateError()
        {
            // The event arguments carry no detail, because the sink drops the URL, frame and
            // status code.
            NavigateError?.Invoke(this, new WebBrowserNavigateErrorEventArgs());
        }

        /// <summary>
        /// Interop declaration of the browser's event dispinterface. Only the two handled members
        /// are declared; events on an IDispatch interface are matched by DispId, not by position.
        /// </summary>
        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
        internal interface DWebBrowserEvents2
        {
            [DispId(259)]
            void DocumentComplete([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL);

            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
        }

        private class BrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly ExtendedWebBrowser _owner;

            public BrowserEventSink(ExtendedWebBrowser owner)
            {
                _owner = owner;
            }

            public void DocumentComplete(object pDisp, ref object URL)
            {
                // URL arrives as a boxed variant: ToString gives its text, and a null variant
                // becomes a null url.
                _owner.OnDocumentComplete(pDisp, URL?.ToString());
            }

            public void NavigateError(object pDisp, ref object URL, ref object frame, ref object statusCode, ref bool cancel)
            {
                // cancel is left unchanged, so the browser's own handling of the error goes ahead.
                _owner.OnNavigateError();
            }
        }
    }
}
