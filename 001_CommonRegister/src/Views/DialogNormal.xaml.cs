using CommonRegister.Behaviors;
using CommonRegister.Helpers;
using System.Runtime.CompilerServices;
using System.Windows;
using TS.MvvmLightHelper;
using static System.Windows.FlowDirection;
using static CommonRegister.HelpersInternal.ViewHelper;
using System.Windows.Controls;
using static System.Windows.Style;

namespace CommonRegister.Views
{
    public class DialogNormal : DialogBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DialogNormal_Loaded(object sender, RoutedEventArgs e)
        {
            // Arabic lays the dialog out right to left; every other language resets it to left to
            // right.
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
            // The border grid is looked up again on each resize so the corner clip follows the new
            // size.
            var bd = GetChildElement<Grid>(this, "PART_DialogBorder");
            ClipCornerRadius(bd);
        }
    }
}
