/*
 * Code-behind for the no-data control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// 无数据提示；刷新按钮的 Click 冒泡给所在的列表视图
    /// </summary>
    public partial class CtlNoData : UserControl
    {
        public CtlNoData()
        {
            InitializeComponent();
        }
    }
}
