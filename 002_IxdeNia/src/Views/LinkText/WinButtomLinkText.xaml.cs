using System.Windows.Controls;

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
            // The basic license is requested before the controls are built, on every construction.
            InitializeComponent();
        }
    }
}
