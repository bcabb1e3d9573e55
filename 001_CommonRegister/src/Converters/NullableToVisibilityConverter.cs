/*
 * Maps any value to a Visibility by first reducing it to a string, where null and false both count
 * as empty. The converter parameter then chooses one of four rules for the empty and non-empty
 * cases. The rules differ in whether the element is hidden, which keeps its layout space, or
 * collapsed, which gives it up. ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Runtime.CompilerServices;using System.Windows.Media;using System.Security.AccessControl;

namespace CommonRegister.Converters
{
    internal class NullableToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String oriString = string.Empty;
            String strParam = parameter as string;
            Visibility returnVisibility;

            // A false bool becomes the empty string so that it hides the element exactly like
            // null; true keeps its text "True" and counts as present.
            if (value is bool)
            {
                oriString = ((bool)value) ? value.ToString() : string.Empty;
            }
            else if (value != null)
            {
                oriString = value.ToString();
            }

            // Hidden rather than Collapsed keeps the element's layout space while it has no value,
            // so nearby content does not shift when a value arrives.
            if (strParam == "OverlapIfValueExist")
            {
                returnVisibility = string.IsNullOrEmpty(oriString) ? Visibility.Hidden : Visibility.Visible;
            }
            else if (strParam == "Invert")
            {
                // Shows the element only while the value is empty, for example a prompt that
                // stands in until data arrives.
                returnVisibility = string.IsNullOrEmpty(oriString) ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (strParam == "ParameterPlaceholder1" || strParam == "ParameterPlaceholder2")
            {
                // Like "Invert", but the element is Hidden instead of Collapsed once a value
                // exists, so the space it takes stays reserved.
                returnVisibility = string.IsNullOrEmpty(oriString) ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                // With a null or any other parameter, the element shows only when the value is
                // non-empty.
                returnVisibility = string.IsNullOrEmpty(oriString) ? Visibility.Collapsed : Visibility.Visible;
            }
            return returnVisibility;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
