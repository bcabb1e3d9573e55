/*
 * Shows a small icon in this control when TSResourceResetHelper supplies one, and hides it
 * otherwise; the check runs each time the control loads.
 */
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// ProductNmaeIocView.xaml 的交互逻辑
    /// </summary>
    public partial class ProductNmaeIocView : UserControl
    {
        public ProductNmaeIocView()
        {
            InitializeComponent();
        }
        private void ProductNmaeIoc_Loaded(object sender, RoutedEventArgs e)
        {
            //没有图片则隐藏图片
            if (TSResourceResetHelper.WinBannerIoc == null)
            {
                // Hidden alone still reserves layout space, so the size is also set to 0 and the
                // icon takes no room.
                WinIoc.Visibility = Visibility.Hidden;
                WinIoc.Width = 0;
                WinIoc.Height = 0;
                return;
            }

            WinIoc.Visibility = Visibility.Visible;
            // A shown icon is fixed at 17 by 17 before its source is assigned.
            WinIoc.Width = 17;
            WinIoc.Height = 17;
            WinIoc.Source = TSResourceResetHelper.WinBannerIoc;

        }
    }
}
