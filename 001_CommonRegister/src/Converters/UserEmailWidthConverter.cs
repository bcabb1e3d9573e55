/*
 * Fits an email address into a width limit by measuring its rendered text, and shortens it with a
 * fixed trailing marker when it is too wide. The seven bound values supply, in order: the email, a
 * suffix that sits beside it, a Thickness whose left and right sides count as padding, the font
 * family, the font size, the brush and the maximum width. A null array, a count other than seven,
 * a null email or suffix, or a non-finite maximum returns Binding.DoNothing, so the target keeps
 * its current value.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace CommonRegister.Converters
{
	internal partial class UserEmailWidthConverter : IMultiValueConverter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values == null)
			{
				return Binding.DoNothing;
			}
			if (values.Length != 7)
			{
				return Binding.DoNothing;
			}
			if (values[0] == null || values[1] == null)
			{
				return Binding.DoNothing;
			}
			string email = values[0].ToString();
			string suffix = values[1].ToString();
			Thickness thickness = (Thickness)values[2];
			double padding = thickness.Left + thickness.Right;
			FontFamily fontFamily = values[3] as FontFamily;
			double fontSize = (double)values[4];
			Brush brush = values[5] as Brush;
			double maxWidth = (double)values[6];
			if (IsInfinite(maxWidth) || double.IsNaN(maxWidth))
			{
				return Binding.DoNothing;
			}
			double emailWidth = new FormattedText(email, (CultureInfo)GetInvariantCulture(), FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, brush).WidthIncludingTrailingWhitespace;
			double suffixWidth = new FormattedText(suffix, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, brush).WidthIncludingTrailingWhitespace;
			// When the full email plus suffix plus padding fits, the email is returned unchanged.
			// For example, widths of 120 + 40 + 10 = 170 against a maximum of 200 return the email
			// as is.
			if (!(emailWidth + suffixWidth + padding > maxWidth))
			{
				return email;
			}
			// The marker is measured once and reused in every pass; the brush colour does not
			// change a measured width.
			double ellipsisWidth = GetTextWidth(new FormattedText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25126), CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, Brushes.Black));
			// The loop starts two characters short and drops one character per pass, so the first
			// match is the longest tried prefix that leaves room for the marker, the suffix and
			// the padding. An email of length 0 or 1 starts below zero, so the loop never runs.
			for (int length = email.Length - 2; length >= 0; length--)
			{
				if (GetTextWidth(new FormattedText(email.Substring(0, length), CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, (Brush)GetBlackBrush())) + ellipsisWidth + suffixWidth + padding <= maxWidth)
				{
					return (string)ConcatText(email.Substring(0, length), GetText(25126));
				}
			}
			// This line is reached only when even the empty prefix plus marker overflows, or when
			// the loop never ran; in both cases the full email is returned.
			return email;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UserEmailWidthConverter()
		{
			InitializeRuntime();
			B3KqXiocf6fpc2CM0Xa(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsInfinite(double value)
		{
			return double.IsInfinity(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetInvariantCulture()
		{
			return CultureInfo.InvariantCulture;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double GetTextWidth(object formattedText)
		{
			return ((FormattedText)formattedText).WidthIncludingTrailingWhitespace;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetBlackBrush()
		{
			return System.Windows.Media.Brushes.Black;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetText(int a)
		{
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatText(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.Q0omRSdzoydl2();
		}
	}
}
