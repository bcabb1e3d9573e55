/*
 * Static helpers on the partial AidedBase reset its session fields, replace WPF application
 * resources, turn color strings into brushes and colors, load JSON files, build query strings and
 * API URLs, read one top-level JSON property, report the OS name and bitness through WMI, and
 * change a color's alpha. Most helpers catch their own exceptions and return a fallback, such as
 * opaque black, an empty string or the input color. Errors are logged through LogProt where a
 * logger is set, and dropped otherwise.
 */
using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Management;
using System.Security;
using System.Windows.Media;
using System.Collections.Generic;

namespace IxdeNia.Helpers.Context
{
    using TS.Base;
    using Newtonsoft.Json;
    using IxdeNia.Services;

    /// <summary>
    /// 资源默认数据
    /// </summary>
    public partial class AidedBase
    {
        #region 嵌入页面数据

        /// <summary>
        /// 设备功能 最小产品Id
        /// </summary>
        public static int ProductMinPid { get; set; }

        /// <summary>
        /// 续费提示标示
        /// </summary>
        public static bool ComboIsCheckedType { get; set; }

        /// <summary>
        /// 是否同意条款
        /// </summary>
        public static bool AcceptTerms { get; set; } = true;

        #endregion

        internal static IGABase GABasePort { get; set; }
        internal static IRegisters RegistersPort { get; set; }
        /// <summary>
        /// 旧标识Http参数
        /// </summary>
        internal static Dictionary<string, string> OldParamenter { get; set; }


        /// <summary>
        /// 此方法 初始设置
        /// </summary>
        internal static void InitData()
        {
            try
            {
                // Clears the verify-code flag and the stored phone, discount and combo values.
                // OldParamenter gets a new dictionary, so code still holding the previous instance
                // keeps its old entries.
                IsClickVerifyCode = false;
                OldParamenter = new Dictionary<string, string>();
                OldPhone = string.Empty;
                OldDiscount = string.Empty;
                HttpComboGA = string.Empty;
            }
            catch (Exception error)
            {
                // The null-conditional call means errors are silently dropped when LogProt has not
                // been set.
                LogProt?.Error("InitData...", error);
            }
        }

        /// <summary>
        /// 此方法替换 重新赋值某个字段 TS/Widget/ButtonHighLight
        /// </summary>
        internal static void ResetResource(string resourceKey, object resourceValue)
        {
            try
            {
                // Application.Current must exist. If it is null, the resulting exception is caught
                // and logged and no resource changes.
                var rd = Application.Current.Resources;
                rd.BeginInit();
                // Removing any existing entry and then assigning means the key ends up holding
                // resourceValue whether or not it existed before. BeginInit and EndInit bracket
                // the change.
                if (rd.Contains(resourceKey))
                {
                    rd.Remove(resourceKey);
                }
                rd[resourceKey] = resourceValue;
                rd.EndInit();
            }
            catch (Exception error)
            {
                LogProt?.Error("ResetResource...", error);
            }
        }

        /// <summary>
        /// 获取颜色  GetColorBrush
        /// </summary>
        internal static SolidColorBrush GetColorBrush(string color)
        {
            var converter = new BrushConverter();
            // Opaque black is the fallback. A null or unparsable color string throws in
            // ConvertFromString, the error is logged, and black is returned.
            var colorBrush = (SolidColorBrush)converter.ConvertFromString("#FF000000");
            try
            {
                colorBrush = (SolidColorBrush)converter.ConvertFromString(color);
            }
            catch (Exception e)
            {
                LogProt?.Error("GetColorBrush...", e);
            }
            return colorBrush;
        }

        /// <summary>
        /// 获取颜色  GetStrColor
        /// </summary>
        internal static System.Windows.Media.Color GetStrColor(string color)
        {
            // Same fallback as GetColorBrush: an invalid string is logged and opaque black is
            // returned.
            System.Windows.Media.Color colorTo = (System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF000000");
            try
            {
                colorTo = (System.Windows.Media.Color)ColorConverter.ConvertFromString(color);
            }
            catch (Exception error)
            {
                LogProt?.Error("GetStrColor...", error);
            }
            return colorTo;
        }

        /// <summary>
        /// 读取指定的资源文件
        /// </summary>
        public static T ReadJson<T>(string jsonName)
        {
            // There is no catch here, so a missing file or malformed JSON throws to the caller.
            // The path is relative to the application base directory, and JSON nulls are skipped,
            // so those members keep their defaults.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, jsonName)), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Http参数字符串
        /// </summary>
        internal static string GetHttpPatamenter(Dictionary<string, string> pairs)
        {
            // Keys and values are joined as given, in dictionary enumeration order. For example,
            // {a:"1", b:"2"} gives "?a=1&b=2", and an empty dictionary gives "".
            string query = "";
            if (pairs.Count > 0)
            {
                bool isFirst = true;
                foreach (KeyValuePair<string, string> keyValue in pairs)
                {
                    if (isFirst)
                    {
                        query = "?" + keyValue.Key + "=" + keyValue.Value;
                    }
                    else
                    {
                        query = query + "&" + keyValue.Key + "=" + keyValue.Value;
                    }
                    isFirst = false;
                }
            }
            return query;
        }

        /// <summary>
        /// 拼接地址
        /// </summary>
        internal static string GetHttpUrlStitch(string url)
        {
            // Plain concatenation with no separator added, so the slash between
            // PurchaseApi.HttpUrl and url must come from one of them.
            return PurchaseApi.HttpUrl + url;
        }

        /// <summary>
        /// 拼接地址
        /// </summary>
        internal static string GetHttpUrlStitchCommon(string url)
        {
            return PurchaseApi.HttpUrlCommon + url;
        }

        /// <summary>
        /// 读取对象某个关键字 Key
        /// </summary>
        public static string ReadJsonObjectKey(string json, string key)
        {
            string value;
            // Null or empty input returns "" without parsing.
            if (string.IsNullOrEmpty(json)) { return ""; }
            value = string.Empty;
            try
            {
                // An untyped deserialize of an object yields a JObject whose items are properties
                // with Name and Value. The first property whose name equals key wins. A failed
                // parse or value conversion is logged at Info level and leaves "".
                foreach (dynamic p in (System.Collections.IEnumerable)JsonConvert.DeserializeObject(json))
                {
                    if (p.Name == key)
                    {
                        value = p.Value;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogProt?.Info("ReadJsonObjectKey catch " + e.Message);
            }
            return value;
        }

        /// <summary>
        /// 计算机操作系统名称
        /// </summary>
        public static string ComputerOS_Version()
        {
            string info = string.Empty;
            try
            {
                using ManagementClass wmi = new ManagementClass("Win32_OperatingSystem");
                using ManagementObjectCollection instances = wmi.GetInstances();
                foreach (ManagementObject mo in instances)
                {
                    // The WMI Name is pipe-separated, and its first segment is the OS caption. For
                    // example, "Microsoft Windows 10 Pro|C:\Windows|..." becomes " Windows 10
                    // Pro", with the leading space kept. If there are several instances, the last
                    // one wins.
                    info = mo["Name"].ToString().Split('|')[0].Replace("Microsoft", "");
                }
            }
            catch
            {
                info = string.Empty;
            }
            return info;
        }

        /// <summary>
        /// 计算机核心数
        /// </summary>
        public static string ComputerNumber()
        {
            string info = string.Empty;
            try
            {
                using ManagementObjectSearcher wmi = new ManagementObjectSearcher("Select NumberOfCores from Win32_Processor"); // 核心数
                using ManagementObjectCollection cores = wmi.Get();
                cores.Cast<ManagementObject>().Select(mo => mo.GetPropertyValue("NumberOfCores")).FirstOrDefault();
                // The returned text depends only on Environment.Is64BitOperatingSystem: "x64" or
                // "x86". If WMI throws first, the method returns "x32".
                info = (Environment.Is64BitOperatingSystem ? "x64" : "x86");
            }
            catch
            {
                info = "x32";
            }
            return info;
        }

        /// <summary>
        /// 计算机版本信息
        /// </summary>
        internal static string ComputerInformation()
        {
            string info = "Unknown";
            try
            {
                // For example, " Windows 10 Pro" and "x64" give " Windows 10 Pro_x64", which Trim
                // turns into "Windows 10 Pro_x64". An empty OS name yields "_x64".
                info = (ComputerOS_Version() + "_" + ComputerNumber()).Trim();
            }
            catch
            {

            }
            return info;
        }

        /// <summary>
        /// 颜色添加透明度
        /// </summary>
        /// <param name="color">源颜色</param>
        /// <param name="value">透明度</param>
        public static System.Windows.Media.Color ColorAddTransparency(System.Windows.Media.Color color, string value)
        {
            var result = color;
            try
            {
                string code = "";
                // A 9-character string is "#AARRGGBB", so its alpha digits are skipped. For
                // example, #FF3366CC with value "80" gives "#803366CC". A 7-character "#RRGGBB"
                // keeps all six digits.
                if (color.ToString().Length == 9)
                {
                    code = "#" + value + color.ToString().Substring(3, 6);
                }
                else if (color.ToString().Length == 7)
                {
                    code = "#" + value + color.ToString().Substring(1, 6);
                }
                // Any other string length leaves code empty, and the input color is returned
                // unchanged.
                if (!string.IsNullOrEmpty(code))
                {
                    // If value does not produce a parsable code, the exception is swallowed and
                    // the original color is returned.
                    result = (System.Windows.Media.Color)(ColorConverter.ConvertFromString(code));
                }
            }
            catch
            {
            }
            return result;
        }
    }
}
