/*
 * Maps a RegisterState to Visible only for CanRegister and RegisterSuccess, the two states where
 * the bound element should appear. Every other listed state, and any value outside the listed
 * cases, collapses the element. The bound value is cast straight to RegisterState, so the binding
 * must supply that enum. ConvertBack throws, so bindings must be one-way.
 */
using System;
using CommonRegister.HelpersInternal;
using System.Windows.Data;
using System.Windows;

using System.Runtime.CompilerServices;namespace CommonRegister.Converters
{
    class StateTovisibilityConverter: IValueConverter
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            switch ((RegisterState)value)
            {
                // Each state is listed on its own, even where the result matches the default, so
                // the visibility of every state can be read and changed in one place.
                case RegisterState.None:
                    return Visibility.Collapsed;
                case RegisterState.CanRegister:
                    return Visibility.Visible;
                case RegisterState.IsRegisting:
                    return Visibility.Collapsed;
                case RegisterState.RegisterSuccess:
                    return Visibility.Visible;
                case RegisterState.RegisterOutOffNetWork:
                    return Visibility.Collapsed;
                case RegisterState.RegisterFailed:
                    return Visibility.Collapsed;
                case RegisterState.BlackOrWithOutAccount:
                    return Visibility.Collapsed;

                // Catches enum values with no case of their own, so anything unlisted stays
                // collapsed.
                default:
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
