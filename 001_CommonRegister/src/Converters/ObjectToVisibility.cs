/*
 * Maps a bound value to a WPF Visibility. With no converter parameter, any value whose trimmed
 * text is non-empty shows the element, and a null or blank value collapses it. With a parameter,
 * the parameter is split on '|', and the element shows only when the trimmed value equals one of
 * those options, ignoring case under the current culture. Any exception while deciding yields
 * Collapsed. The static helpers are thin wrappers over the string operations that Convert uses.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
namespace CommonRegister.Converters
{
	internal class ObjectToVisibility : IValueConverter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null is treated as empty text. It therefore collapses when there is no parameter,
			// and can match only an empty option: a parameter of 'A||B' splits into 'A', '' and
			// 'B', so a null value shows the element.
			string text = "";
			if (value != null)
			{
				// Because of trimming, ' Yes ' compares as 'Yes', and whitespace-only text counts
				// as empty.
				text = value.ToString().Trim();
			}
			object result;
			try
			{
				if (parameter == null)
				{
					result = IsEmpty(text) ? Visibility.Collapsed : Visibility.Visible;
				}
				else
				{
					string[] options = (string[])SplitText(parameter.ToString(), new char[1] { '|' });
					bool found = false;
					for (int index = 0; index < options.Length; index++)
					{
						if (EqualsText(text, options[index], StringComparison.CurrentCultureIgnoreCase))
						{
							found = true;
							break;
						}
					}
					result = found ? Visibility.Visible : Visibility.Collapsed;
				}
			}
			catch
			{
				result = Visibility.Collapsed;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectToVisibility()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.Q0omRSdzoydl2();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsEmpty(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool EqualsText(object text, object other, StringComparison comparison)
		{
			return ((string)text).Equals((string)other, comparison);
		}
	}
}
