/*
 * Shows a web page inside the view, switching between loading, page and error panels. OpenUrl
 * collapses the page, shows the loading grid, records the start time and navigates.
 * DocumentComplete then reveals the page, or NavigateError shows the error panel instead. Either
 * outcome reports the whole seconds elapsed to the GA collector, once per instance.
 */
using CommonRegister.Helpers;
using CommonRegister.Web;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// BrowserView.xaml 的交互逻辑
    /// </summary>
    public partial class BrowserView : BrowserViewBase
    {
        /// <summary>
        /// Start of the latest navigation, set in OpenUrl and read by both completion handlers to
        /// compute load time.
        /// </summary>
        protected DateTime _beginLoad;
        /// <summary>
        /// Set by whichever handler fires first and never cleared here, so later loads, refreshes
        /// included, send no timing event.
        /// </summary>
        protected bool _gaUploadFlag;

        public BrowserView(CommonRegister.Web.JSObj.BuyObjForScript scriptObj, double webHeight)
        {
            InitializeComponent();
            gridWeb.Height = webHeight;
            // 网页通过 window.external 调用脚本对象
            browser.ObjectForScripting = scriptObj;
            browser.DocumentComplete += Browser_NavigateSuccess;
            browser.NavigateError += Browser_NavigateError;
        }

        public override void OpenUrl(string url)
        {
            this.browserHost.Visibility = Visibility.Collapsed;
            this._url = url;
            _beginLoad = DateTime.Now;
            this.gridNavigating.Visibility = Visibility.Visible;
            this.gridNavigateError.Visibility = Visibility.Collapsed;
            //从当前页面点击对应的链接如果是同域名不会触发页面的刷新 手动重置一下
            browser.Reset();
            this.browser.Url = new Uri(url, UriKind.RelativeOrAbsolute);
        }

        protected override void BrowserInvokeScript(string scriptName, object[] param)
        {
            browser.Document.InvokeScript(scriptName, param);
        }

        private void Browser_NavigateSuccess(object sender, DocumentCompleteEventArgs e)
        {
            try
            {
                if (!this._gaUploadFlag)
                {
                    // The cast truncates, so a 2.9 s load is reported as 2.
                    int seconds = (int)(DateTime.Now - this._beginLoad).TotalSeconds;
                    this._gaUploadFlag = true;
                    CommonUrlAction.OnGACollect(GAKeys.WebBrowserLoadTime, GAValues.Success, string.Format(GAFormatKeys.CusDimInt, seconds));
                }
            }
            catch { }
            // An analytics failure is swallowed above so the page is still shown; the show step
            // goes through the dispatcher so it runs on the UI thread.
            this.Dispatcher.Invoke(new Action(ShowBrowser));
        }

        private void Browser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (!this._gaUploadFlag)
                {
                    int seconds = (int)(DateTime.Now - this._beginLoad).TotalSeconds;
                    this._gaUploadFlag = true;
                    CommonUrlAction.OnGACollect(GAKeys.WebBrowserLoadTime, GAValues.Fail, string.Format(GAFormatKeys.CusDimInt, seconds));
                }
            }
            catch { }
            // The error panel replaces both the page and the loading grid, and the base class's
            // refresh button retries through OpenUrl.
            this.browserHost.Visibility = Visibility.Collapsed;
            this.gridNavigating.Visibility = Visibility.Collapsed;
            this.imgError.Visibility = Visibility.Visible;
            this.gridNavigateError.Visibility = Visibility.Visible;
        }

        private void ShowBrowser()
        {
            this.browserHost.Visibility = Visibility.Visible;
        }
    }
}
