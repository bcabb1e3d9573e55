/*
 * Holds the shared appearance and language settings for the registration screens: UI texts,
 * brushes, sizes, image paths, window styling and optional custom content. The static constructor
 * calls Init, so the first access to any member of the class loads the language texts, reads the
 * product file, merges the global style, applies the designer file and calls the browser emulation
 * setup. Application.Current.Resources is the shared store: the language loaders and designer
 * values write into it, and the public Set methods then replace single keys. Other settings are
 * kept in static properties that the windows read. Since Init has already run before any public
 * setter's body, values passed to those setters override the file-based defaults.
 */
using CommonRegister.Helpers;
using CommonRegister.Models;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Xml;
using System.Linq;
using TS.Base;
using CommonRegister.Enums;
using System.Windows.Interop;
using System.Security.Cryptography;
using Timer = System.Threading.Timer;
using System.Threading;
using CommonRegister.ViewModels;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 界面资源设置帮助类
    /// </summary>
    public partial class ResourceDictionaryHelper
    {
        /// <summary>
        /// Starts as an empty ProductInfo. Init replaces it when the product file exists, and
        /// InitProductInfo can replace it again afterwards.
        /// </summary>
        public static ProductInfo ProductInfo { get; private set; } = new ProductInfo();

        /// <summary>
        /// Stays null until the first InitLanguageResource call, which Init makes with the thread's
        /// culture. While it is null, the flag helpers fall back to "zh".
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCulture { get; private set; }

        /// <summary>
        /// Static field and property initializers in this file run before this body, so the default
        /// IconPath is already set when the designer file may overwrite it.
        /// </summary>
        static ResourceDictionaryHelper()
        {
            Init();
        }

        /// <summary>
        /// 初始产品信息
        /// </summary>
        /// <param name="info"></param>
        public static void InitProductInfo(ProductInfo info)
        {
            // Calling this runs the static constructor first, so the product file read by Init is
            // what gets replaced. A null info or an empty ProductName throws a plain Exception,
            // and ProductInfo keeps its previous value.
            if (info == null)
            {
                throw new Exception("productInfo 不能为空");
            }
            if (string.IsNullOrEmpty(info.ProductName))
            {
                throw new Exception("产品名称不能为空");
            }
            ProductInfo = info;
        }

        /// <summary>
        /// 初始化日志实现
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="isLogTest"></param>
        public static void InitLogger(ILogBase logger, bool isLogTest = false)
        {
            // The static constructor runs before this body, so any log lines that Init writes go
            // to whatever logger LogHelper had before this call.
            LogHelper.InitLogger(logger);
            LogHelper.IsLogTest = isLogTest;
        }

        /// <summary>
        /// 初始化语言资源
        /// </summary>
        /// <param name="culture"></param>
        public static void InitLanguageResource(CultureInfo culture)
        {
            // CultureInfo does not overload ==, so this is a reference comparison: an equal
            // culture held in a separate instance still reloads both resource sets.
            if (culture == CurrentCulture)
            {
                return;
            }
            try
            {
                // The culture is stored before loading, so the flag helpers used by both loaders
                // see the new value. If loading throws, the culture stays changed and the error is
                // only logged.
                CurrentCulture = culture;
                WriteLog(string.Format(LangMsg("LogInitializeLanguage"), culture));
                LoadXmlLanguageResource();
                // The XAML dictionary loads after the XML texts, so a key found in both ends up
                // with the XAML value. A flag without a XAML dictionary loads the English one.
                LoadXamlLanguageResource();
            }
            catch (Exception ex)
            {
                // Errors that escape the loaders end up here, for example a XAML dictionary that
                // cannot be parsed for a reason other than IOException. They are logged, and any
                // keys already written stay in place.
                WriteLog(LangMsg("UnabledToSetLanguage") + ex.Message + "");
            }

        }

        /// <summary>
        /// 加载XML语言资源
        /// </summary>
        private static void LoadXmlLanguageResource()
        {
            Stream stream = null;
            XmlReader reader = null;
            var assemble = Assembly.GetExecutingAssembly();
            // The manifest resource name is built from the language flag, so a culture whose flag
            // is "fr" looks for "RegisterAndLog.Resource.lang.fr.xml" in the executing assembly.
            stream = assemble.GetManifestResourceStream(string.Format("RegisterAndLog.Resource.lang.{0}.xml", GetCurrentLangugeFlag()));
            if (stream == null)
            {
                // When neither the flag's file nor the English file is embedded, no XML texts are
                // loaded, and only the XAML dictionary supplies keys.
                stream = assemble.GetManifestResourceStream("RegisterAndLog.Resource.lang.en.xml");//默认英文
                if (stream == null)
                {
                    return;
                }
            }

            // The reader closes the stream when it is disposed.
            reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = true });
            if (reader == null)
            {
                return;
            }

            // Without a running Application there is nowhere to store the texts, so the reader is
            // disposed and nothing is loaded.
            if (Application.Current == null)
            {
                reader.Dispose();
                return;
            }

            try
            {
                // Any exception inside this loop ends it silently. Keys written before the failure
                // stay in the application resources, and later keys are skipped.
                while (reader.Read())
                {
                    if (XmlNodeType.Element != reader.NodeType)
                        continue;

                    // Only elements named "sys" are used. Each one needs a "key" attribute, and
                    // its trimmed text becomes a string resource.
                    if (reader.Name.Equals("sys"))
                    {
                        string key = reader.GetAttribute("key");
                        // ReadElementString consumes the whole element and leaves the reader after
                        // its end tag, so the next Read call continues from there.
                        string value = reader.ReadElementString().Trim();

                        // The key is added when it is new and overwritten when it exists, so
                        // loading a second language replaces earlier texts instead of failing on
                        // duplicate keys.
                        if (!Application.Current.Resources.Contains(key))
                        {
                            Application.Current.Resources.Add(key, value);
                        }
                        else
                        {
                            Application.Current.Resources[key] = value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // 加载文件失败就不管了
            }
            finally
            {
                // Disposing the reader also closes the manifest stream, because of CloseInput.
                if (reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
        }

        /// <summary>
        /// 加载XAML
        /// </summary>
        private static void LoadXamlLanguageResource()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            // If there is no dictionary for the flag, English is used, as for the XML texts.
            try
            {
                // Setting Source loads the dictionary at once, so a missing pack resource fails
                // here and reaches the catch below.
                resourceDictionary.Source = new Uri($"/CommonRegister;component/Resource/Lang/MsgResource.{GetCurrentLangugeFlag()}.xaml", UriKind.RelativeOrAbsolute);
            }
            catch (IOException)
            {
                resourceDictionary.Source = new Uri("/CommonRegister;component/Resource/Lang/MsgResource.en.xaml", UriKind.RelativeOrAbsolute);//默认英文
            }
            var enumerator = resourceDictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;
                try
                {
                    // Each entry is stored as a string through ToString, whatever its type in the
                    // XAML. An entry that throws is skipped on its own, and the loop moves on to
                    // the next one.
                    if (item is DictionaryEntry)
                    {
                        DictionaryEntry entry = (DictionaryEntry)item;
                        string key = entry.Key.ToString();
                        string value = entry.Value.ToString();
                        if (Application.Current.Resources.Contains(key))
                            Application.Current.Resources[key] = value;
                        else
                            Application.Current.Resources.Add(key, value);
                    }
                }
                catch
                { }

            }
        }

        /// <summary>
        /// 获取当前语言标识
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentLangugeFlag()
        {
            // While no culture has been set, Chinese is the default flag, matching the default of
            // GetCurrentCultureName.
            if (CurrentCulture == null)
            {
                return "zh";
            }

            string lang = string.Empty;
            CultureInfo zhcn = new CultureInfo("zh-CHS");
            var enUsCultureInfo = new CultureInfo("en-US");
            // Comparing Windows three-letter names maps every culture that shares that name with
            // zh-CHS to "zh" and en-US to "en". Other cultures fall through to the two-letter ISO
            // name, so "fr-FR" gives "fr", and an English region with a different three-letter
            // name still gives "en".
            if (zhcn.ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
            {
                lang = "zh";
            }
            else if (enUsCultureInfo.ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
            {
                lang = "en";
            }
            else
            {
                lang = CurrentCulture.TwoLetterISOLanguageName;
            }
            return lang;
        }
        /// <summary>
        /// 获取当前语言代码
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentCultureName()
        {
            // English cultures keep their region and every other culture is cut to its language,
            // lower-cased. For example, "en-GB" gives "en-gb", "de-DE" gives "de", and a null
            // culture gives "zh".
            string lang = "zh";
            if (CurrentCulture != null)
            {
                if (CurrentCulture.TwoLetterISOLanguageName.Equals("en", StringComparison.InvariantCultureIgnoreCase))
                {
                    lang = CurrentCulture.Name;
                }
                else
                {
                    lang = CurrentCulture.TwoLetterISOLanguageName;
                }
            }
            return lang.ToLower();
        }

        /// <summary>
        /// 是否是阿拉伯语言
        /// </summary>
        internal static bool IsArabel
        {
            get
            {
                // True only when the current flag is "ar", which the else branch of
                // GetCurrentLangugeFlag yields for Arabic cultures through their two-letter ISO
                // name.
                return CurrentCulture != null && GetCurrentLangugeFlag() == "ar";
            }
        }

        #region 复杂颜色处理

        /// <summary>
        /// 将颜色文本转换为画刷
        /// </summary>
        /// <param name="converter">颜色转换类</param>
        /// <param name="color">颜色文本，例如#FF7633</param>
        /// <param name="colorDefault">无效颜色返回的默认颜色</param>
        /// <returns>返回颜色画刷</returns>
        private static SolidColorBrush GetColorBrush(BrushConverter converter, string color, string colorDefault = "#000000")
        {
            try
            {
                // A null or blank color uses the default, and so does any text the converter
                // rejects. For example, "notacolor" with the default "#858585" returns the gray
                // brush. An invalid default throws from the catch block to the caller.
                if (string.IsNullOrWhiteSpace(color))
                {
                    color = colorDefault;
                }

                return (SolidColorBrush)converter.ConvertFromString(color);
            }
            catch
            {
                return (SolidColorBrush)converter.ConvertFromString(colorDefault);
            }

        }
        #endregion

        /// <summary>
        /// Set only at the end of Init, so a repeat call is a no-op only after a full pass has
        /// finished.
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// 初始化
        /// </summary>
        internal static void Init()
        {
            // The steps run in a fixed order: language first, because the log messages of later
            // steps use LangMsg, and the designer colors after the global style.
            if (_isInit)//已经初始化了
            {
                return;
            }

            // 1.初始化语言资源
            InitLanguageResource(CultureInfo.CurrentCulture);

            // 2.读取产品配置文件
            try
            {
                // The product file is a file named "CommonRegister" with no extension in the
                // application base directory. If it is missing, the ProductInfo set by the
                // initializer stays.
                var productFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommonRegister");
                if (File.Exists(productFilePath))
                {
                    ProductInfo = CommonRegister.HelpersInternal.ConvertHelper.DeserializeObject<ProductInfo>(File.ReadAllText(productFilePath));
                    // An empty ProductName is filled from Product, which keeps the non-empty name
                    // rule that InitProductInfo enforces.
                    if (string.IsNullOrEmpty(ProductInfo.ProductName))
                    {
                        ProductInfo.ProductName = ProductInfo.Product;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(LangMsg("configOpenError") + ex.Message + "");
            }

            // 3.加载全局样式
            try
            {
                var resourceUri = new Uri("/CommonRegister;component/Resource/Style/GlobalStyle.xaml", UriKind.RelativeOrAbsolute);

                // The global style is added as a merged dictionary, and the designer colors are
                // written directly into Application.Current.Resources afterwards. If no
                // Application exists, the exception is logged and Init goes on.
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary()
                {
                    Source = resourceUri
                });
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(LangMsg("styleLoadError") + ex.Message + "");
            }


            //4. 根据设计师的配置文件修改颜色
            DesignColorOrFont();

            Web.ExtendedWebBrowser.SetBrowserEmulation();//5.设置浏览器仿真版本


            // The language, product and style steps catch their own exceptions, so a failure there
            // does not keep the flag from being set.
            _isInit = true;
        }

        /// <summary>
        /// 根据设计师的配置文件修改颜色
        /// </summary>
        private static void DesignColorOrFont()
        {
            // Every brush, size and flag set here can be replaced later through the public Set
            // methods.
            double titleHeight = 0;

            try
            {
                CommonRegister.RegisterData designerData = null;//设计师配置的文件
                try
                {
                    // The designer file sits beside the entry assembly. A missing, empty or
                    // unreadable file is ignored silently and leads to a default RegisterData, so
                    // all fallbacks below apply.
                    var fileLocalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), kDesignerFileName);
                    if (System.IO.File.Exists(fileLocalPath))
                    {
                        using (var stream = new System.IO.FileStream(fileLocalPath, System.IO.FileMode.Open, FileAccess.Read))
                        {
                            using (var reader = new System.IO.StreamReader(stream))
                            {
                                var jsonStr = reader.ReadToEnd();
                                if (!string.IsNullOrEmpty(jsonStr))
                                {
                                    designerData = CommonRegister.HelpersInternal.ConvertHelper.DeserializeObject<RegisterData>(jsonStr);
                                }
                            }
                        }
                    }
                }
                catch { }
                // From here on designerData is never null, so the property reads below need no
                // null checks.
                if (designerData == null)
                {
                    designerData = new RegisterData();
                }
                try
                {

                    var colorConverter = new BrushConverter();
                    double fontSize = 0;
                    titleHeight = 0;

                    #region 界面字体大小
                    //界面字体大小
                    if (!double.TryParse(designerData.TextFontSize, out fontSize))//控件字体大小
                    {
                        // TryParse sets its out value to 0 on failure, so this assignment is what
                        // gives a 14 font size for a missing or non-numeric value. Parsing uses
                        // the current culture's number format.
                        fontSize = 14;
                    }
                    //标题高度
                    if (!double.TryParse(designerData.TitleHeightPx, out titleHeight))//标题高度
                    {
                        // The same rule applies to the title height: "32" gives 32, while null or
                        // "abc" gives 28.
                        titleHeight = 28;
                    }
                    #endregion

                    #region 界面颜色
                    //1.焦点框颜色
                    SetResource("FocusBorderBrush", GetColorBrush(colorConverter, designerData.ButtonBackColor, "#000000"));
                    //2.文本颜色
                    SetResource("TextBrush", GetColorBrush(colorConverter, designerData.TextForeColor, "#858585"));
                    //3.标题背景色
                    SetResource("titlebg", GetColorBrush(colorConverter, designerData.TitleBackColor, "#EEEEEE"));
                    //4.购买按钮背景色
                    SetResource("buyBackColor", GetColorBrush(colorConverter, designerData.BuyButtonBackColor, "#2a2a2a"));
                    //5.超链接颜色
                    SetResource("linkBrush", GetColorBrush(colorConverter, designerData.LinkForeColor, "#000000"));
                    //6.标题高度与字体大小
                    SetResource("TitleHeight", titleHeight);
                    // Plain doubles are stored for the two size keys, while the color keys get
                    // SolidColorBrush values.
                    SetResource("StandardTextSize", fontSize);
                    //7.界面主色
                    SetResource("PrimaryBrush", GetColorBrush(colorConverter, designerData.CheckBoxAndAddImageColor, "#000000"));
                    //8.错误提示色
                    SetResource("ErrorBrush", GetColorBrush(colorConverter, null, "#000000"));
                    //9.控制绑定设备的数量是否可见
                    IsShowDeviceLimit = designerData.IsShowDeviceLimit;
                    //10.图标路径
                    if (!String.IsNullOrWhiteSpace(designerData.IconPath))
                    {
                        // A blank IconPath in the file keeps the default pack URI of the icon.
                        IconPath = designerData.IconPath;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure here, for example a brush default that cannot be converted, stops
                    // the remaining assignments. Resources already set keep their values.
                    WriteLog(LangMsg("setViewColorError") + ex.Message + "");
                }
            }
            catch (Exception ex)
            {
                WriteLog(LangMsg("setViewColorError") + ex.Message + "");
            }
        }

        /// <summary>
        /// 设置资源
        /// </summary>
        /// <param name="resourceKey"></param>
        /// <param name="resourceValue"></param>
        private static void SetResource(string resourceKey, object resourceValue)
        {
            try
            {
                // The indexer adds a missing key or replaces an existing one. Any exception, for
                // example when there is no Application, is swallowed.
                Application.Current.Resources[resourceKey] = resourceValue;
            }
            catch { }
        }

        internal static void WriteLog(string log)
        {
            // Every message gets the localized "frameWorkRes" text in front, so it depends on the
            // language texts loaded by InitLanguageResource.
            LogHelper.WriteLog(LangMsg("frameWorkRes") + log);
        }

        /// <summary>
        /// 改变资源属性
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="resourceValue"></param>
        private static void ChangeResource(string resourceName, object resourceValue)
        {
            // Unlike SetResource, this does not catch exceptions, so the public setters throw when
            // no Application exists. The old entry is removed before the new value is stored,
            // inside BeginInit and EndInit.
            var rd = Application.Current.Resources;
            rd.BeginInit();
            if (rd.Contains(resourceName))
            {
                rd.Remove(resourceName);
            }
            rd[resourceName] = resourceValue;
            rd.EndInit();
        }

        #region 授权界面上的设备数量

        /// <summary>
        /// 是否显示设备数量限制
        /// </summary>
        internal static bool IsShowDeviceLimit { get; private set; }

        /// <summary>
        /// 控制绑定设备的数量是否可见
        /// </summary>
        /// <param name="value"></param>
        public static void SetIsShowDeviceLimit(bool value)
        {
            // The designer file sets this during Init, which runs before this body, so a value
            // passed here overrides the file.
            IsShowDeviceLimit = value;
        }
        #endregion 授权界面上的设备数量

        #region 颜色设置

        /// <summary>
        /// 界面颜色
        /// </summary>
        /// <param name="value"></param>
        public static void SetCheckBoxAndAddImageColor(Brush value)
        {
            // Each of these setters replaces one application resource key that the designer file
            // or the global style also fills. The key names must match the ones used in
            // DesignColorOrFont and in the style dictionaries.
            ChangeResource("PrimaryBrush", value);
        }

        /// <summary>
        /// 注册按钮
        /// </summary>
        /// <param name="value"></param>
        public static void SetRegisterButtonStyle(Style value)
        {
            ChangeResource("RegistButtonStyle", value);
        }

        /// <summary>
        /// 购买按钮样式
        /// </summary>
        /// <param name="value"></param>
        public static void SetBuyButtonStyle(Style value)
        {
            ChangeResource("BuyButtonStyle", value);
        }

        /// <summary>
        /// 购买按钮背景色
        /// </summary>
        /// <param name="value"></param>
        public static void SetBuyButtonBrush(Brush value)
        {
            ChangeResource("buyBackColor", value);
        }

        /// <summary>
        /// 边框按钮
        /// </summary>
        /// <param name="value"></param>
        public static void SetBorderButtonStyle(Style value)
        {
            ChangeResource("BorderButtonStyle", value);
        }

        /// <summary>
        /// 确认取消弹框按钮
        /// </summary>
        /// <param name="value"></param>
        public static void SetMsgBoxStyle(Style value)
        {
            ChangeResource("BtnMsgBoxStyle", value);
        }

        /// <summary>
        /// 错误提示色
        /// </summary>
        /// <param name="value"></param>
        public static void SetErrorBrush(Brush value)
        {
            ChangeResource("ErrorBrush", value);
        }

        /// <summary>
        /// 焦点框阴影色
        /// </summary>
        /// <param name="value"></param>
        public static void SetFocusBorderBrush(Brush value)
        {
            ChangeResource("FocusBorderBrush", value);
        }

        /// <summary>
        /// 超链接
        /// </summary>
        /// <param name="value"></param>
        public static void SetLinkBrush(Brush value)
        {
            ChangeResource("linkBrush", value);
        }

        /// <summary>
        /// 所有文本色
        /// </summary>
        /// <param name="value"></param>
        public static void SetTextBrush(Brush value)
        {
            ChangeResource("TextBrush", value);
        }

        /// <summary>
        /// 标题背景色
        /// </summary>
        /// <param name="value"></param>
        public static void SetTitleBackgroundBrush(Brush value)
        {
            ChangeResource("titlebg", value);
        }

        #endregion 颜色设置

        #region 字体设置

        /// <summary>
        /// 字体大小
        /// </summary>
        /// <param name="value"></param>
        public static void SetFontSize(double value)
        {
            ChangeResource("StandardTextSize", value);
        }

        /// <summary>
        /// 标题高度
        /// </summary>
        /// <param name="value"></param>
        public static void SetTitleHeight(double value)
        {
            ChangeResource("TitleHeight", value);
        }

        #endregion 字体设置

        #region UI图片路径

        /// <summary>
        /// 图标路径。也是欢迎界面上的图片资源
        /// </summary>
        internal static String IconPath { get; private set; } = "/CommonRegister;component/Images/icon.png";

        /// <summary>
        /// 设置图标路径
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetIconPath(string imagePath)
        {
            // No check is made on the path, so an empty or null value is stored as given and
            // replaces the designer or default icon.
            IconPath = imagePath;
        }

        /// <summary>
        /// 异常图片
        /// </summary>
        internal static string ErrorImagePath { get; private set; } = "/CommonRegister;component/Images/bg_remote.jpg";

        /// <summary>
        /// 设置异常图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetErrorImagePath(string imagePath)
        {
            // By default this image and SmallErrorImagePath point to the same image, and each one
            // can be changed on its own.
            ErrorImagePath = imagePath;
        }

        /// <summary>
        /// 异常图片
        /// </summary>
        internal static string SmallErrorImagePath { get; private set; } = "/CommonRegister;component/Images/bg_remote.jpg";

        /// <summary>
        /// 设置异常图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetSmallErrorImagePath(string imagePath)
        {
            SmallErrorImagePath = imagePath;
        }

        /// <summary>
        /// 成功图片
        /// </summary>
        internal static string SuccessImagePath { get; private set; } = "/CommonRegister;component/Images/successCheck.png";

        /// <summary>
        /// 设置成功图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetSuccessImagePath(string imagePath)
        {
            SuccessImagePath = imagePath;
        }
        #endregion

        #region 窗体样式

        /// <summary>
        /// 窗口圆角度
        /// </summary>
        internal static CornerRadius WindowCorner { get; private set; } = new CornerRadius(10);

        /// <summary>
        /// 设置窗口圆角度
        /// </summary>
        /// <param name="corner"></param>
        public static void SetWindowCorner(CornerRadius corner)
        {
            // The default rounding is 10 on all four corners.
            WindowCorner = corner;
        }

        /// <summary>
        /// 窗阴影
        /// </summary>
        internal static Effect WindowShadow { get; private set; } = null;

        /// <summary>
        /// 设置窗口阴影
        /// </summary>
        /// <param name="effect"></param>
        public static void SetWindowShadow(Effect effect)
        {
            // The default is null, which means no effect until one is set here.
            WindowShadow = effect;
        }

        /// <summary>
        /// 窗边框色
        /// </summary>
        internal static Brush WindowBorderBrush { get; private set; } = new SolidColorBrush(Color.FromRgb(238, 238, 238));

        /// <summary>
        /// 设置窗口边框色
        /// </summary>
        /// <param name="brush"></param>
        public static void SetWindowBorderBrush(Brush brush)
        {
            // The default border, RGB 238,238,238, is the same color as the "#EEEEEE" title
            // background fallback, because 238 is EE in hex.
            WindowBorderBrush = brush;
        }
        #endregion

        #region 自定义界面

        /// <summary>
        /// 展示logo页的弹框内容
        /// </summary>
        internal static object LogonBanner { get; private set; } = null;

        /// <summary>
        /// 显示登录页内容
        /// </summary>
        internal static object NoLogonHeader { get; private set; } = null;

        /// <summary>
        /// 登录成功后的页面
        /// </summary>
        internal static object LogonHeader { get; private set; } = null;

        /// <summary>
        /// 设置默认展示页弹框内容
        /// </summary>
        /// <param name="banner">可以是xaml，也可以是控件</param>
        public static void SetLogonBanner(object banner)
        {
            // The object is only stored here and is read later as the pop-up content of the logo
            // page.
            LogonBanner = banner;
        }

        /// <summary>
        /// 设置未登录时展示的页面
        /// </summary>
        /// <param name="obj">可以是xaml，也可以是控件</param>
        public static void SetNoLogonHeader(object obj)
        {
            NoLogonHeader = obj;
        }

        /// <summary>
        /// 设置登录成功显示的页面
        /// </summary>
        /// <param name="obj">可以是xaml，也可以是控件</param>
        public static void SetLogonHeader(object obj)
        {
            LogonHeader = obj;
        }

        #region 字体设置

        protected static FontFamily _fontFamily = null;

        public static void SetFontFamily(FontFamily obj)
        {
            // Only stored here. It takes effect when SetFontFamilyForWindow runs for a window.
            _fontFamily = obj;
        }

        internal static void SetFontFamilyForWindow(Window win)
        {
            // When no font family has been set, the window keeps its own FontFamily, and a window
            // that is already open does not change.
            if (_fontFamily != null)
            {
                win.FontFamily = _fontFamily;
            }
        }
        #endregion

        #region 登录成功后的操作
        /// <summary>
        /// 登录成功后的时候的动作
        /// </summary>
        /// <param name="isShowDefaultView">用户登录成功后是否默认展示界面，如果不默认展示界面则显示logonheader的页面</param>
        /// <param name="logonSuccessAction">登录成功后执行的任务</param>
        public static void SetLogonSuccess(bool isShowDefaultView, Action logonSuccessAction)
        {
            // Both values are replaced together. The defaults are true, which shows the default
            // view after login, and null, which means no action is run.
            IsShowDefaultViewAtLogonSuccess = isShowDefaultView;
            LogonSuccessAction = logonSuccessAction;
        }

        /// <summary>
        /// 登录成功后是否展示登录界面
        /// </summary>
        public static bool IsShowDefaultViewAtLogonSuccess { get; protected set; } = true;

        /// <summary>
        /// 登录成功后执行函数
        /// </summary>
        public static Action LogonSuccessAction { get; protected set; } = null;
        #endregion
        #endregion 自定义界面
    }
}
