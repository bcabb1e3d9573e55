/*
 * Formats the device and PC counts of a LogonAuthData into display text for a binding. Convert
 * returns null for anything that is not a LogonAuthData. Otherwise the parameter chooses usage
 * text when its lower-cased form equals one fixed string. The totals text is used when there is no
 * parameter or it matches nothing. Both paths fetch format strings through ViewHelper.GetResource
 * and fill them with the counts, choosing a format by which counts are positive. The static
 * helpers wrap string casts, comparison, formatting and concatenation.
 */
using System;
using System.Windows;
using System.Windows.Data;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;

namespace CommonRegister.Converters
{
	internal partial class PermissionInfoConverter : IValueConverter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			if (!(value is LogonAuthData))
			{
				return null;
			}
			LogonAuthData logonAuthData = value as LogonAuthData;
			if (logonAuthData == null)
			{
				return null;
			}
			if (parameter == null)
			{
				return TotalInfo(logonAuthData);
			}
			// The parameter is lower-cased before an exact comparison, so only its own casing is
			// ignored.
			if (AreEqual(parameter.ToString().ToLower(), GetText(24930)))
			{
				return UsedInfo(logonAuthData);
			}
			return TotalInfo(logonAuthData);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string UsedInfo(LogonAuthData data)
		{
			int totalDevices = data.total_devices;
			int usedPcs = data.used_pcs;
			int usedDevices = GetUsedDevices(data);
			// The choice depends on total_devices, not on the used counts. When total_devices is
			// zero or negative, only used_pcs is shown. Otherwise used_devices and used_pcs fill
			// the two placeholders in that order.
			if (totalDevices <= 0)
			{
				return string.Format((string)GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24942)), usedPcs);
			}
			return (string)FormatTwo(ViewHelper.GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24996)), usedDevices, usedPcs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string TotalInfo(LogonAuthData data)
		{
			int totalPcs = data.total_pcs;
			int totalDevices = data.total_devices;
			string text = (string)GetResource(GetText(20078));
			// There are four cases, chosen by which totals are positive. If neither is positive,
			// the plain fallback text is returned. With devices only, the device count is
			// formatted, then a separator and the fallback text are appended. With PCs only, the
			// PC count is formatted. With both, a two-value format is filled with devices first.
			// For example, total_devices 3 and total_pcs 0 takes the devices-only case.
			if (totalDevices <= 0 && totalPcs <= 0)
			{
				return text;
			}
			if (totalPcs <= 0)
			{
				return (string)ConcatThree(string.Format((string)GetResource(GetText(25076)), totalDevices), GetText(17046), text);
			}
			if (totalDevices <= 0)
			{
				// This branch uses the same format key as the PC-only branch of UsedInfo, so the
				// totals and usage texts share that wording.
				return (string)FormatOne(GetResource(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24942)), totalPcs);
			}
			return (string)FormatTwo(GetResource(GetText(24996)), totalDevices, totalPcs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PermissionInfoConverter()
		{
			InitializeRuntime();
			fMuPAOo1IJbMdI2t1We(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetText(int a)
		{
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetUsedDevices(object authData)
		{
			return ((LogonAuthData)authData).used_devices;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResource(object key)
		{
			return ViewHelper.GetResource((string)key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatTwo(object format, object arg0, object arg1)
		{
			return string.Format((string)format, arg0, arg1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object FormatOne(object format, object arg0)
		{
			return string.Format((string)format, arg0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.Q0omRSdzoydl2();
		}
	}
}
