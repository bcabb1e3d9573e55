/*
 * Round button control that calls ViewHelper.ClipCircle on itself each time its size changes,
 * keeping its circular clip.
 */
using CommonRegister.HelpersInternal;
using System.Windows;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// CtlCircleButton.xaml 的交互逻辑
    /// </summary>
    public partial class CtlCircleButton : ViewControlBase
    {
        public CtlCircleButton()
        {
            InitializeComponent();
        }

        private void CtlCircleButton_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewHelper.ClipCircle(this);
        }
    }
}
