/*
 * Extends the WPF text box with two bindable dependency properties: a command that is null by
 * default, and a boolean that starts true. The class only stores them for a style, template or
 * binding to use; it never executes the command or reads the flag itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdeNia.Controls
{
    public class VerifyCodeTextBoxEX : TextBox
    {
        #region Dependency properties
        /// <summary>
        /// Icommand
        /// </summary>
        public static readonly DependencyProperty CodeCmdProperty =
            DependencyProperty.Register(nameof(CodeCmd), typeof(ICommand), typeof(VerifyCodeTextBoxEX),
                                    new PropertyMetadata(null));

        public ICommand CodeCmd
        {
            // Null until assigned, so anything consuming this must tolerate a missing command.
            get { return (ICommand)GetValue(CodeCmdProperty); }
            set { SetValue(CodeCmdProperty, value); }
        }

        /// <summary>
        /// IsEnabledLink
        /// </summary>
        public static readonly DependencyProperty IsEnabledLinkProperty =
            DependencyProperty.Register(nameof(IsEnabledLink), typeof(bool), typeof(VerifyCodeTextBoxEX),
                                    new PropertyMetadata(true));

        public bool IsEnabledLink
        {
            get { return (bool)GetValue(IsEnabledLinkProperty); }
            set { SetValue(IsEnabledLinkProperty, value); }
        }
        #endregion
    }
}
