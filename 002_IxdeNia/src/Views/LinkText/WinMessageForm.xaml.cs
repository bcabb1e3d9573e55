/*
 * A dialog whose buttons each set DialogResult and close it: Ok and ReturnTrue give true, while
 * the close button, Cancel and ReturnFalse give false, so ShowDialog returns the choice.
 */
using System.Windows;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinMessageForm.xaml 的交互逻辑
    /// </summary>
    public partial class WinMessageForm : Window
    {
        public WinMessageForm()
        {
            InitializeComponent();
            // The font is applied after InitializeComponent, once the window's elements exist.
            TSResourceResetHelper.SetWinFontFamily(this);
        }

        #region 关闭本窗口
        private void CloseWin_Click(object sender, RoutedEventArgs e)
        {

            // DialogResult can only be set on a window opened with ShowDialog; otherwise WPF
            // throws InvalidOperationException.
            this.DialogResult = false;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void ReturnFalse_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        private void ReturnTrue_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        #endregion
    }
}
