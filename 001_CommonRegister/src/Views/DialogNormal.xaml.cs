/*
 * Builds a dialog whose corner radius, border brush and shadow come from ResourceDictionaryHelper
 * values after InitializeComponent. Its flow direction follows ResourceDictionaryHelper.IsArabel,
 * and on each size change the Grid found under the name PART_DialogBorder is passed to
 * ClipCornerRadius.
 */
using CommonRegister.Helpers;
using System.Runtime.CompilerServices;
using System.Windows;
using static System.Windows.FlowDirection;
using static CommonRegister.HelpersInternal.ViewHelper;
using System.Windows.Controls;
using static System.Windows.Style;

namespace CommonRegister.Views
{
    public partial class DialogNormal : DialogBase
    {
        public DialogNormal()
        {
            InitializeComponent();
            // 窗口圆角、边框色、阴影取自宿主的设置
            HelpersInternal.CommonAttachedHelper.SetCornerRadius(this, ResourceDictionaryHelper.WindowCorner);
            BorderBrush = ResourceDictionaryHelper.WindowBorderBrush;
            Effect = ResourceDictionaryHelper.WindowShadow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DialogNormal_Loaded(object sender, RoutedEventArgs e)
        {
            if (ResourceDictionaryHelper.IsArabel)
            {
                FlowDirection = RightToLeft;
            }
            else
            {
                FlowDirection = LeftToRight;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DialogNormal_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // This runs on every size change, so ClipCornerRadius gets the Grid again each time
            // the dialog's size changes.
            ClipCornerRadius(GetChildElement<Grid>(this, "PART_DialogBorder"));
        }
    }
}
