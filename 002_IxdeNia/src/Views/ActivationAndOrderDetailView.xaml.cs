/*
 * Activation and order detail window whose code only sets up fonts and lets a left-button press
 * drag it.
 */
using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// ActivationAndOrderDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class ActivationAndOrderDetailView : Window
    {
        public ActivationAndOrderDetailView()
        {
            // 向 WPF 解析并设置资源字典
            TSResourceResetHelper.SetWinFontFamily(this);
            // 初始化组件
            InitializeComponent();
        }

        /// <summary>
        /// DragMove works only while the left mouse button is held down, which is why it runs from
        /// this event.
        /// </summary>
        private void ActivationAndOrderDetail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 设置窗口可拉动
            DragMove();
        }
    }
}
