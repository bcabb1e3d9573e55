/*
 * Shows one of three panels for a feedback send: sending, success or failure. It switches between
 * them by toggling the Visibility of PART_FeedbackSend, PART_FeedbackSuccess and
 * PART_FeedBackSendFailed for a FeedBackState. The constructor applies the first state, and the
 * internal FeedBackMessageBox can be called again on the same window to change it. When the window
 * loads, its DataContext is set to the shared MainViewModel.Instance.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.ViewModels;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using static System.Double;

namespace CommonRegister.Views
{
    /// <summary>
    /// FeedbackDialogMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class FeedbackDialogMessageBox : Window
    {
        public FeedbackDialogMessageBox(FeedBackState state)
        {
            InitializeComponent();
            // This call has to come after InitializeComponent, because the PART_ element fields
            // are only assigned there.
            FeedBackMessageBox(state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FeedBackMessageBox (FeedBackState feedBackState)
        {
            if (feedBackState == FeedBackState.IsSending)
            {
                PART_FeedBackSendFailed.Visibility = Visibility.Collapsed;
                PART_FeedbackSuccess.Visibility = Visibility.Collapsed;
                PART_FeedbackSend.Visibility = Visibility.Visible;
            }
            else
            {
                switch (feedBackState)
                {
                    // Any state other than IsSending and SendSuccess shows only the failure panel,
                    // and that includes enum values not listed here.
                    default:
                        PART_FeedBackSendFailed.Visibility = Visibility.Visible;
                        PART_FeedbackSuccess.Visibility = Visibility.Collapsed;
                        PART_FeedbackSend.Visibility = Visibility.Collapsed;
                        return;
                    case FeedBackState.SendSuccess:
                        PART_FeedBackSendFailed.Visibility = Visibility.Collapsed;
                        PART_FeedbackSuccess.Visibility = Visibility.Visible;
                        PART_FeedbackSend.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException when the left mouse button is not
                // down, for example on a right-click. The empty catch swallows that and any other
                // exception.
                this.DragMove();
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = MainViewModel.Instance;
        }
    }
}
