/*
 * Turns a numeric order status into display text looked up through ViewHelper. The bound value's
 * text is parsed as an integer. Codes 1, 8 and 9 share one resource key, codes 2 to 4 share
 * another, and code 5 has its own. Any other number uses the default key. A null value yields an
 * empty string, and converting back always returns null.
 */
using System;
using System.Windows.Data;
using CommonRegister.HelpersInternal;

namespace CommonRegister.Converters
{
	internal class OrderStatusConverter : IValueConverter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return string.Empty;
			}
			int status;
			// A failed parse leaves status at 0, which falls to the default branch, so text such
			// as 'abc' or '2.5' is treated like an unknown status.
			int.TryParse(value.ToString(), out status);
			switch (status)
			{
			case 1:
			case 8:
			case 9:
				return ViewHelper.GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24770));
			case 2:
			case 3:
			case 4:
				return GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24804));
			case 5:
				return GetResource(GetText(24846));
			default:
				return GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24890));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OrderStatusConverter()
		{
			InitializeRuntime();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResource(object key)
		{
			return ViewHelper.GetResource((string)key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetText(int a)
		{
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.Q0omRSdzoydl2();
		}
	}
}
