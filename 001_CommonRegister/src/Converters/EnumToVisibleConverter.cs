/*
 * Shows an element only when the bound value names the same RegisterState as the converter
 * parameter, and collapses it in every other case. Both sides go through Enum.TryParse, so enum
 * values and their name strings compare alike. ConvertBack throws, so this converter only works in
 * one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using CommonRegister.HelpersInternal;using System.Runtime.CompilerServices;

namespace CommonRegister.Converters
{
    internal class EnumToVisibleConverter:IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            RegisterState state;
            // A null value, or one whose text is empty, cannot name a state, so the element
            // collapses.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            { 
                return Visibility.Collapsed;
            }
            if (!Enum.TryParse<RegisterState>(value.ToString(), out state))
            {
                return Visibility.Collapsed;
            }

            RegisterState stateParam;
            // For example, a value of RegisterSuccess with parameter "RegisterSuccess" gives
            // Visible, while the parameter "CanRegister" gives Collapsed.
            if (Enum.TryParse<RegisterState>(parameter.ToString(), out stateParam))
            {
                if (stateParam == state)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
