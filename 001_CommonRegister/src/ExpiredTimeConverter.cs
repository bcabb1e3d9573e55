/*
 * Formats a count of seconds since 1970-01-01 as a local date-time string for display. A missing,
 * unparsable or zero count shows the "TS_UI_UrgentSigns" resource text instead. A time already in
 * the past shows the "TS_UI_HasExpiredTime" text, unless a converter parameter is given.
 */
using System;
using System.Windows;
using System.Windows.Data;

using System.Runtime.CompilerServices;namespace CommonRegister.Converters
{
    public class ExpiredTimeConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType,
             object parameter, System.Globalization.CultureInfo culture)
        {
            ulong timeSense1970 = 0;
            if (value != null)
            {
                // Text that is not a non-negative whole number, such as "abc" or "-5", falls back
                // to 0 and so takes the urgent-signs branch below.
                if (!ulong.TryParse(value.ToString(), out timeSense1970))
                {
                    timeSense1970 = 0;
                }
            }
            //秒数为空
            if (timeSense1970 == 0)
            {
                return Application.Current.TryFindResource("TS_UI_UrgentSigns").ToString();
            }

            // The 1970-01-01 start is moved into the machine's local time zone, so the seconds are
            // added to a local instant and the result is shown in local time.
            DateTime dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            DateTime expiredTime = dt1970.AddSeconds(timeSense1970);

            //当时间
            if (DateTime.Now > expiredTime && parameter == null)
            {
                return Application.Current.TryFindResource("TS_UI_HasExpiredTime").ToString();
            }
                 
            else
                return expiredTime.ToString("yyyy-MM-dd HH:mm:ss");

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
