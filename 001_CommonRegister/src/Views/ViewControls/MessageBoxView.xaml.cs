/*
 * Shows a dialog with a title, a message and one or two buttons. Clicking a button records the
 * choice in DialogResult and closes the parent window. The window's close control is turned off
 * when the view loads.
 */
using CommonRegister.Views;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    public partial class MessageBoxView : ViewControlBase
    {
        /// <summary>
        /// buyHtml 不为空时是设备数超限：btnReRegister 重新注册（false），btnConfirm 显示购买文字（true）；否则只显示确定（true）
        /// </summary>
        public MessageBoxView(string title, string content, string buyHtml)
        {
            InitializeComponent();
            txtTitle.Text = title;
            txtmsg.Text = content;
            // With no buyHtml, only the confirm button stays visible; otherwise the confirm
            // button's caption becomes buyHtml.
            if (string.IsNullOrEmpty(buyHtml))
                btnReRegister.Visibility = Visibility.Collapsed;
            else
                btnConfirm.Content = buyHtml;
        }

        /// <summary>
        /// Stays null until one of the buttons is clicked.
        /// </summary>
        public bool? DialogResult { get; private set; }
        protected override void OnViewLoad()
        {
            base.OnViewLoad();

            // Turns off the parent window's close control, so the buttons are left to set the
            // result.
            ParentWindow.ShowCloseWindow = false;

        }

        private void BtnReRegister_Click(object sender, RoutedEventArgs e)
        {
            // False marks the re-register choice, apart from confirm's true.
            DialogResult = false;
            CloseParentWindow();
        }
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            CloseParentWindow();
        }
        
    }
}
