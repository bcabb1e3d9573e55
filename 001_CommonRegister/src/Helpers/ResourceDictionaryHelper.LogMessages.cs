/*
 * Part of the UI resource helper. It keeps a built-in table of log message texts that works before
 * any language resources load, and it exposes the application's current resource dictionary.
 */
using System.Collections.Generic;
using System.Windows;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 界面资源设置帮助类：内部日志文本与已加载的语言资源
    /// </summary>
    public partial class ResourceDictionaryHelper
    {
        /// <summary>
        /// 设计师配置文件（json），位于入口程序目录
        /// </summary>
        private const string kDesignerFileName = "RegisterDesigner.json";

        /// <summary>
        /// 内部日志文本；在语言资源加载前也要可用，所以不取自语言资源
        /// </summary>
        private static readonly Dictionary<string, string> _langMsgs = new Dictionary<string, string>
        {
            { "frameWorkRes", "[注册框架]" },
            { "LogInitializeLanguage", "初始化语言资源：{0}" },
            { "UnabledToSetLanguage", "无法设置语言资源：" },
            { "configOpenError", "读取产品配置文件失败：" },
            { "styleLoadError", "加载全局样式失败：" },
            { "setViewColorError", "设置界面颜色失败：" },
        };

        /// <summary>
        /// 已加载的语言资源（两个加载函数都写入应用程序资源）
        /// </summary>
        internal static ResourceDictionary CurrentResource
        {
            // Returns null when no WPF Application exists, so callers must handle a null
            // dictionary.
            get { return Application.Current?.Resources; }
        }

        /// <summary>
        /// 取内部日志文本，不会抛出异常；未知的键原样返回
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string LangMsg(string key)
        {
            string msg;
            // The null check comes first because Dictionary.TryGetValue throws on a null key. For
            // example, LangMsg("styleLoadError") returns its stored text, LangMsg("x") returns "x"
            // and LangMsg(null) returns an empty string.
            if (key != null && _langMsgs.TryGetValue(key, out msg))
            {
                return msg;
            }
            return key ?? string.Empty;
        }
    }
}
