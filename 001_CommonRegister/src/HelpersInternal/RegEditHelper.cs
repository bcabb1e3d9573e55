/*
 * Reads and writes values in the local-machine registry, always through the 64-bit view when the
 * OS is 64-bit. Device entries are stored as value names encrypted by ConvertHelper.AesEncrypt and
 * read back through ConvertHelper.AesDecrypt, with the same two key arguments on both sides. Every
 * public method catches its own exceptions and logs them, so callers get an empty result or no
 * change rather than an exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using CommonRegister.Helpers;

namespace CommonRegister.HelpersInternal
{
	internal class RegEditHelper
	{
		internal static readonly string ReginfoKey = GetString(22954);

		internal static string ProductInfoPath
		{
			get
			{
				return string.Format(GetString(22524), (object)ResourceDictionaryHelper.ProductInfo.Brand, (object)ResourceDictionaryHelper.ProductInfo.Product);
			}
		}

		/// <summary>
		/// Returns the root that all reads and writes go through, so every method sees the same
		/// keys whatever the bitness of the process.
		/// </summary>
		private static RegistryKey MyLocalMachine
		{
			get
			{
				if (Environment.Is64BitOperatingSystem)
				{
					if (Environment.Is64BitProcess)
					{
						return Registry.LocalMachine;
					}
					// A 32-bit process on a 64-bit OS would otherwise be redirected to
					// WOW6432Node, so the 64-bit view is opened explicitly.
					return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
				}
				return Registry.LocalMachine;
			}
		}

		public static string GetRegistryData(string path, string name)
		{
			string text = string.Empty;
			try
			{
				using RegistryKey registryKey = MyLocalMachine.OpenSubKey(path);
				if (registryKey == null)
				{
					return text;
				}
				// When the value is absent, GetValue gives null and ToString throws; the catch
				// logs it and the empty string is returned.
				text = registryKey.GetValue(name).ToString();
				LogHelper.WriteLog(string.Concat(GetString(22560), name, GetString(22614), text));
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22632), ex);
			}
			return text;
		}

		/// <summary>
		/// With isCrypto false, the raw value names are returned; otherwise each is decrypted. An
		/// empty subkey or a missing key yields an empty array.
		/// </summary>
		public static string[] GetRegistryDevices(string path, string subkey, bool isCrypto = true)
		{
			string[] result = new string[0];
			try
			{
				if (string.IsNullOrEmpty(subkey))
				{
					return result;
				}
				RegistryKey registryKey = MyLocalMachine.OpenSubKey(path);
				if (registryKey == null)
				{
					return result;
				}
				registryKey = registryKey.OpenSubKey(subkey);
				if (registryKey == null)
				{
					return result;
				}
				if (!isCrypto)
				{
					result = registryKey.GetValueNames();
				}
				else
				{
					string[] valueNames = registryKey.GetValueNames();
					List<string> list = new List<string>();
					foreach (string value in valueNames)
					{
						string text = ConvertHelper.AesDecrypt(value, GetString(22666), GetString(22702));
						// A name whose decrypted form equals the stored name is left out of the
						// result.
						if (value != text)
						{
							list.Add(text);
						}
					}
					result = list.ToArray();
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22632), ex);
			}
			return result;
		}

		/// <summary>
		/// CreateSubKey makes any missing keys, so the first add also creates the path. The value
		/// name is the encrypted device name, and its data is true.
		/// </summary>
		public static void AddRegisteryDevice(string path, string subkey, string name)
		{
			try
			{
				RegistryKey registryKey = MyLocalMachine.CreateSubKey(path);
				if (registryKey == null)
				{
					return;
				}
				if (!string.IsNullOrWhiteSpace(subkey))
				{
					registryKey = registryKey.CreateSubKey(subkey);
				}
				if (registryKey == null)
				{
					return;
				}
				string text = ConvertHelper.AesEncrypt(name, GetString(22666), GetString(22702));
				registryKey.SetValue(text, (object)true);
				LogHelper.WriteLog(string.Concat(GetString(22738), text));
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22796), ex);
			}
		}

		public static void RemoveRegistryDevices(string path, string subkey, string name)
		{
			try
			{
				// Removal also uses CreateSubKey, so a missing path is created before the delete
				// is tried.
				RegistryKey registryKey = MyLocalMachine.CreateSubKey(path);
				if (registryKey == null)
				{
					return;
				}
				if (!string.IsNullOrWhiteSpace(subkey))
				{
					registryKey = registryKey.CreateSubKey(subkey);
				}
				string text = ConvertHelper.AesEncrypt(name, GetString(22666), GetString(22702));
				// The one-argument DeleteValue throws when the name is not there; that case ends
				// in the catch and is logged.
				registryKey.DeleteValue(text);
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22830), ex);
			}
		}

		/// <summary>
		/// When subkey is empty or whitespace, the value is written directly under path.
		/// </summary>
		public static void SetRegistryData(string path, string name, object value, string subkey = "")
		{
			try
			{
				RegistryKey registryKey = MyLocalMachine.CreateSubKey(path);
				if (registryKey == null)
				{
					return;
				}
				if (!string.IsNullOrWhiteSpace(subkey))
				{
					registryKey = registryKey.CreateSubKey(subkey);
				}
				if (registryKey == null)
				{
					return;
				}
				registryKey.SetValue(name, value);
				LogHelper.WriteLog(string.Format(GetString(22870), (object)name, value));
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22796), ex);
			}
		}

		public static void DeleteRegistryData(string path, IEnumerable<string> names, string subkey = "")
		{
			try
			{
				RegistryKey registryKey = MyLocalMachine.CreateSubKey(path);
				if (registryKey == null)
				{
					return;
				}
				if (!string.IsNullOrWhiteSpace(subkey))
				{
					registryKey = registryKey.CreateSubKey(subkey);
				}
				// A missing name is passed over, so the names after it are still deleted.
				foreach (string name in names)
				{
					registryKey.DeleteValue(name, false);
				}
			}
			catch (Exception ex)
			{
				LogHelper.WriteExceptionLog(GetString(22830), ex);
			}
		}

		private static string GetString(int id)
		{
			return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(id);
		}
	}
}
