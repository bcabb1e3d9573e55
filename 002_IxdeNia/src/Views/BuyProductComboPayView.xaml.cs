using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// 购买商品组合的支付类视图的交互逻辑
    /// </summary>
    public partial class BuyProductComboPayView : Window
    {
        /// <summary>
        /// 构造类
        /// </summary>
        public BuyProductComboPayView()
        {
            // 向 WPF 解析并设置资源字典
            TSResourceResetHelper.SetWinFontFamily(this);
            // 构造设置
            InitializeComponent();
        }

        /// <summary>
        /// 左键点击后可拖拽窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductComboPay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 设置窗口可拉动
            DragMove();
        }
    }
}
