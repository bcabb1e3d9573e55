using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// 定价与创建订单详情信息的视图交互代码
    /// </summary>
    public partial class PriceAndOrderCreationView : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PriceAndOrderCreationView()
        {
            // 初始化组件
            InitializeComponent();
            // 向 WPF 解析并设置资源字典
            TSResourceResetHelper.SetWinFontFamily(this);
        }

        /// <summary>
        /// 加载后让定价订单的宽度与窗口匹配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PriceAndOrderCreation_Loaded(object sender, RoutedEventArgs e)
        {
            // 获取控件资源
            var winBanner = TSResourceResetHelper.OrderPriceWinBanner;
            // 控件不为空时
            if (winBanner != null)
            {
                // 设置最小宽度
                this.MinWidth = 1130;
                // 设置最大宽度
                this.MaxWidth = 1131;

                // 设置遮罩层宽度
                WinMask.Width = 1122;

                // 加载控件
                contentPresenter.Content = winBanner;
            }
            // 为空时
            else
            {
                // 设置遮罩层宽度
                WinMask.Width = 882;
                // 设置窗口最小宽度
                PriceAndOrderCreation.MinWidth = 890;
                // 设置窗口最大宽度
                PriceAndOrderCreation.MaxWidth = 891;
            }
        }

        /// <summary>
        /// 左键点击后可拖拽窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PriceAndOrderCreation_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 拖动窗口
            DragMove();
        }
    }
}
