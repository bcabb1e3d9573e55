/*
 * Shared behaviour for web-page views: script calls routed to the UI thread, a refresh button that
 * reopens the stored URL, and buy and support links that report through optional callbacks.
 * OpenUrl and BrowserInvokeScript do nothing here; a derived view such as BrowserView overrides
 * them and stores _url.
 */
using CommonRegister.Helpers;
using CommonRegister.Web;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    public class BrowserViewBase : ViewControlBase
    {
        public Action ActionGABuy { get; set; }
        public Action ActionGASupport { get; set; }

        protected string _url;
        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            // Hides the parent window's close option as soon as the view loads.
            this.ParentWindow.ShowCloseWindow = false;
        }

        public virtual void OpenUrl(string url)
        {

        }

        /// <summary>
        /// 在界面线程中调用网页脚本
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="param"></param>
        public void InvokeScript(string scriptName, params object[] param)
        {
            // Dispatcher.Invoke is synchronous, so the caller blocks until the script has run on
            // the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                this.BrowserInvokeScript(scriptName, param);
            });
        }

        protected virtual void BrowserInvokeScript(string scriptName, object[] param)
        {

        }

        protected void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            this.OpenUrl(this._url); 
        }

        protected void TextBlock_Buy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.WebBrowser); 
            this.ActionGABuy?.Invoke();
        }

        protected void TextBlock_Support_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnSupport();
            this.ActionGASupport?.Invoke();
        }
    }
}
