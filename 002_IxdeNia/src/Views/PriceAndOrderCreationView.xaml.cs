/*
 * Hosts the pricing and order creation window and sizes it around an optional banner taken from
 * TSResourceResetHelper. On load, a non-null banner is placed in contentPresenter and the window
 * is pinned to about 1130 pixels wide with a 1122 mask. Without a banner, the window is pinned to
 * about 890 pixels with an 882 mask. Minimum and maximum widths differ by one pixel, so the width
 * is in effect fixed, and in both cases the mask is 8 pixels narrower than the minimum width.
 * Closing the window clears contentPresenter. Focus changes on the phone, verification code and
 * discount boxes are passed as commands to PriceAndOrderCreationViewModel, and do nothing when
 * DataContext is null or of another type.
 */
using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;
using IxdeNia.ViewModels;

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
        /// 关闭后移出宿主横幅，下次打开（如支付页“重新选择商品”）时横幅可再次放入新窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PriceAndOrderCreation_Closed(object sender, System.EventArgs e)
        {
            // A WPF element can have only one parent at a time. If the helper hands the same
            // banner element to a later window while this presenter still holds it, attaching it
            // there would throw. Setting Content to null releases it.
            contentPresenter.Content = null;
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

        /// <summary>
        /// 手机号输入框失去焦点时交给视图模型验证
        /// </summary>
        private void PhoneBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (DataContext as PriceAndOrderCreationViewModel)?.PhoneBoxLostFocus.Execute(null);
        }

        /// <summary>
        /// 验证码输入框失去焦点时交给视图模型验证
        /// </summary>
        private void VerifyCodeBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (DataContext as PriceAndOrderCreationViewModel)?.VerifyCodeBoxLostFocus.Execute(null);
        }

        /// <summary>
        /// 折扣码输入框获得焦点时隐藏提交错误提示
        /// </summary>
        private void DiscountBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (DataContext as PriceAndOrderCreationViewModel)?.DiscountCodeBoxGotFocus.Execute(null);
        }

        /// <summary>
        /// 折扣码输入框失去焦点时交给视图模型验证
        /// </summary>
        private void DiscountBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (DataContext as PriceAndOrderCreationViewModel)?.DiscountCodeBoxLostFocus.Execute(null);
        }
    }
}
