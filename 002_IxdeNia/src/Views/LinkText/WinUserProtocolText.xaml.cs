using System.Windows.Controls;
using IxdeNia.ViewModels.LinkText;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinUserProtocolText.xaml 的交互逻辑
    /// </summary>
    public partial class WinUserProtocolText : UserControl
    {
        public WinUserProtocolText()
        {
            //获取基础授权
            TSPurChase.GetTsLicense();
            // The basic license is requested before the controls are built.
            InitializeComponent();
            // Set after InitializeComponent, so bindings resolve against a fresh WinUserProtocolTextModel
            // for each instance.
            this.DataContext = new WinUserProtocolTextModel();
        }
    }
}
