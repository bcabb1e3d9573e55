using CommonRegister.Views;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    public partial class MessageBoxView : ViewControlBase
    {
        
        /// <summary>
        /// Stays null until a button is clicked, so a null result means the dialog closed without
        /// either choice.
        /// </summary>
        public bool? DialogResult { get; private set; }
        protected override void OnViewLoad()
        {
            base.OnViewLoad();

            ParentWindow.ShowCloseWindow = false;

        }

        private void Btn1_Click(object sender, RoutedEventArgs e)
        {
            // Set before closing so the result is in place when the host window closes.
            DialogResult = false;
            CloseParentWindow();
        }
        private void Btn2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            CloseParentWindow();
        }
        
    }
}
