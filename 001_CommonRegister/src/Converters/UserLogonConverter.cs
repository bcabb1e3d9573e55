/*
 * Chooses a header object for the view from a bool binding: the logon header when the value is
 * true, the no-logon header when it is false. Both headers come from static properties on
 * ResourceDictionaryHelper. ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Windows.Data;
using CommonRegister.Helpers;using System.Runtime.CompilerServices;

namespace CommonRegister.Converters
{
    class UserLogonConverter:IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = null;
            // The value is cast straight to bool, so the binding has to supply a bool.
            if ((bool)value)
            {
                if (ResourceDictionaryHelper.LogonHeader != null)
                {
                    result = ResourceDictionaryHelper.LogonHeader;
                }
            }
            else
            {
                if (ResourceDictionaryHelper.NoLogonHeader != null)
                {
                    result = ResourceDictionaryHelper.NoLogonHeader;
                }
            }
          
            // Stays null when the selected header is not set, which leaves the bound property
            // empty.
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
