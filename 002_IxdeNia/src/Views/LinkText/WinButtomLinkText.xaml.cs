/*
 * Calls TSPurChase.GetTsLicense before the XAML loads, then gives this control its own new view
 * model.
 */
using System.Windows.Controls;
using IxdeNia.ViewModels.LinkText;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinButtomLinkText.xaml 的交互逻辑
    /// </summary>
    public partial class WinButtomLinkText : UserControl
    {
        public WinButtomLinkText()
        {
            //获取基础授权
            TSPurChase.GetTsLicense();
            InitializeComponent();
            // 链接命令（意见反馈、网页购买）由本控件自己的视图模型提供
            this.DataContext = new WinButtomLinkTextModel();
        }
    }
}
