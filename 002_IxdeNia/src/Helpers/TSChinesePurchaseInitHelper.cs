/*
 * Loads the purchase dialog's shared WPF resources once per AppDomain and lets a host program
 * route dialog actions to its own handlers. The static constructor merges the theme dictionary,
 * then eight language dictionaries, into Application.Current.Resources. It then reads
 * Languages/StyleResource.json and pushes each style value that is set into TSResourceResetHelper,
 * grouped by dialog area. Host code plugs in logging, GA tracking and the registers service
 * through AidedBase, and subscribes to the static events. Internal dialog code calls the Invoke
 * wrappers, which record a GA click before raising the event.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;

using TS.Base;
using IxdeNia.Controls;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;

namespace IxdeNia.Helpers
{
    /// <summary>
    /// All state is static: the events, the _isInit flag and the ports stored on AidedBase are
    /// shared by the whole AppDomain. The first touch of any member, or creating an instance, runs
    /// the resource loading in the static constructor before that member's code runs.
    /// </summary>
    public class TSChinesePurchaseInitHelper
    {
        /// <summary>
        /// 显示反馈使用的方法
        /// </summary>
        public static event Action FeedBackFunc;

        /// <summary>
        /// 显示打开网页支付使用的方法
        /// </summary>
        public static event Action JumpWebBuyFunc;

        /// <summary>
        /// 显示隐私使用的方法
        /// </summary>
        public static event Action PrivacyPolicyFunc;

        /// <summary>
        /// 显示用户协议使用的方法
        /// </summary>
        public static event Action UserAgreementFunc;

        /// <summary>
        /// 用户注册成功
        /// </summary>
        public static event Action UserRegisterSuccesFunc;

        #region Invoke方法

        /// <summary>
        /// 全局方法
        /// </summary>
        internal static void FeedBack()
        {
            // Each wrapper in this region records the GA click first, so the click is tracked even
            // when no handler is subscribed. The null-conditional Invoke then does nothing when
            // the event has no subscribers. With several subscribers they run in subscription
            // order, and an exception from one stops the rest and propagates to the dialog code
            // that called the wrapper.
            GAHelpers.GAOnlineServiceClicks();
            FeedBackFunc?.Invoke();
        }

        /// <summary>
        /// 全局方法
        /// </summary>
        internal static void JumpWebBuy()
        {
            GAHelpers.GAWebSiteUrlClicks();
            JumpWebBuyFunc?.Invoke();
        }

        /// <summary>
        /// 全局方法
        /// </summary>
        internal static void PrivacyPolicy()
        {
            GAHelpers.GAPrivacyClicks();

            PrivacyPolicyFunc?.Invoke();
        }

        /// <summary>
        /// 全局方法
        /// </summary>
        internal static void UserRegisterSucces()
        {
            // Unlike the other wrappers, this one records no GA event. It only raises
            // UserRegisterSuccesFunc, if anything is subscribed.
            UserRegisterSuccesFunc?.Invoke();
        }

        /// <summary>
        /// 用户协议
        /// </summary>
        internal static void UserAgreement()
        {
            GAHelpers.GATermsConditionsClicks();
            UserAgreementFunc?.Invoke();
        }
        #endregion

        /// <summary>
        /// Set to true at the end of AppDomainInitializer whether or not loading succeeded. After
        /// that, a second call returns at once and a failed load is never retried. The field
        /// initializer runs before the static constructor body, so the flag starts out false.
        /// </summary>
        static bool _isInit = false;

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        static TSChinesePurchaseInitHelper()
        {
            // Because the type has an explicit static constructor, the runtime runs it exactly
            // once, at the first access to a static member or the first instance. Any exception
            // that escaped here would make the type unusable for the rest of the AppDomain. The
            // try/catch blocks in AppDomainInitializer and InitThemeResource keep failures inside
            // them.
            AppDomainInitializer();
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        static void AppDomainInitializer()
        {
            // The static constructor already runs only once. This guard also covers any other call
            // to AppDomainInitializer after _isInit has been set.
            if (_isInit)
            {
                return;
            }

            // The theme dictionary is merged ahead of the language dictionaries. InitThemeResource
            // catches its own errors, so a failed theme load still lets the languages and the JSON
            // styles load.
            InitThemeResource();

            try
            {
                // This runs inside the static constructor. Calling InitLogger is itself a first
                // access that triggers it, so these messages go to whatever logger AidedBase
                // already held, or are dropped if LogProt is still null.
                AidedBase.LogProt?.Info("开始初始化语言包");

                // WPF looks up merged dictionaries from the last added back to the first. For a
                // key defined in several of these files, the dictionary added later in this list
                // supplies the value. Reordering the list therefore changes which text a shared
                // key resolves to.
                List<string> paths = new List<string>();
                paths.Add("Languages/Languages.zh-CN.xaml");
                paths.Add("Languages/Languages.en-US.xaml");
                paths.Add("Languages/Languages.zh-TW.xaml");
                paths.Add("Languages/Languages.de-DE.xaml");
                paths.Add("Languages/Languages.gb-GB.xaml");
                paths.Add("Languages/Languages.ja-JP.xaml");
                paths.Add("Languages/Languages.ru-RU.xaml");
                paths.Add("Languages/Languages.fr-FR.xaml");

                Uri uri = null;
                foreach (var item in paths)
                {
                    // Pack URI relative to the IxdeNia assembly. It only resolves if
                    // the XAML files are compiled into that assembly under the Languages folder.
                    uri = new Uri($"/IxdeNia;component/{item}", UriKind.RelativeOrAbsolute);
                    // Each ResourceDictionary loads its XAML when Source is assigned. A missing
                    // file throws before the Add happens. It also skips every later path and
                    // LoadAllDialogStyle, because they share this try block. If no WPF Application
                    // exists, Application.Current is null and this line throws too.
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
                }

                //对用户设置的窗口、下拉框、按钮和提示加载资源文件
                LoadAllDialogStyle();

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Dictionaries merged before the failure
                // stay merged, and nothing after the failing step runs.
                AidedBase.LogProt?.Error("加载语言包出错", ex);
            }
            // Reached after both success and a caught failure, so a partial load counts as done.
            _isInit = true;
        }

        /// <summary>
        /// The instance constructor has no body of its own. Creating the first instance still runs
        /// the static constructor before it if no static member has been touched yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public TSChinesePurchaseInitHelper()
        {
        }

        /// <summary>
        /// 初始化主题资源文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        static void InitThemeResource()
        {
            try
            {
                // Same pack URI form as the language paths: /IxdeNia;component/ followed by the
                // path inside the IxdeNia assembly.
                Uri uri = new Uri("/IxdeNia;component/Themes/Themes.xaml", UriKind.RelativeOrAbsolute);

                // A missing theme file or a null Application.Current throws here and lands in the
                // catch below. No theme dictionary is merged in that case.
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });

            }
            catch (Exception ex)
            {
                // A theme failure is logged under the same message as a language-pack failure, so
                // the exception details are the only way to tell them apart in the log.
                AidedBase.LogProt?.Error("加载语言包出错", ex);
            }
        }


        /// <summary>
        /// 初始化日志
        /// </summary>
        /// <param name="logBase"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitLogger(ILogBase logBase)
        {
            // Replaces the shared logger that every method here reads through AidedBase.LogProt,
            // and the last call wins. Messages written during the static constructor, which runs
            // before this body on first access, do not reach the logger passed here unless
            // AidedBase.LogProt was already set.
            AidedBase.LogProt = logBase;
        }

        /// <summary>
        /// 初始化GA
        /// </summary>
        /// <param name="ga"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitGABase(IGABase ga)
        {
            // Stores the GA instance in shared AidedBase state, replacing any earlier one. Calling
            // this also triggers the static constructor, if it has not run yet, before the
            // assignment.
            AidedBase.GABasePort = ga;
        }

        /// <summary>
        /// 初始化验证码接口实例
        /// </summary>
        /// <param name="register"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRegisters(IRegisters register)
        {
            // Stores the registers instance in shared AidedBase state, replacing any earlier one.
            // As with the other Init methods, the first call runs the resource loading before this
            // assignment.
            AidedBase.RegistersPort = register;
        }


        #region 先加载常规样式文件，部分样式可由用户设置

        /// <summary>
        /// Reads the style JSON once and applies it in two stages. The product name and the
        /// show-buy URL are always assigned. The EmbeddedPurchases settings are applied only if
        /// that section exists. Everything goes through TSResourceResetHelper, which holds the
        /// changed values. The window-level settings come first, then the four area loaders in a
        /// fixed order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadAllDialogStyle()
        {
            try
            {
                // Called from AppDomainInitializer after the language dictionaries have been
                // merged, and skipped entirely if a language path failed. Style values set here
                // can therefore override resources that the theme or language files define under
                // the same keys, but that depends on TSResourceResetHelper.
                AidedBase.LogProt?.Info("开始加载样式Json文件");

                // A missing or unreadable file, or one without these sections, leaves styleResource or its
                // parts null. The null-conditional reads below then pass null on instead of
                // throwing.
                var styleResource = AidedBase.ReadJson<StyleResource>("Languages/StyleResource.json");

                // Assigned even when null, so a JSON without Common.product_name clears both the
                // helper's product name and BuyShowCountServer.ProducterNmae rather than keeping
                // an earlier value.
                TSResourceResetHelper.SetProProductName(styleResource?.Common?.product_name);
                BuyShowCountServer.ProducterNmae = styleResource?.Common?.product_name;

                // Likewise assigned unconditionally. A missing EmbeddedPurchases section or
                // ShowBuyUrl sets BuyCountuRL to null.
                IxdeNia.Services.BuyShowCountServer.BuyCountuRL = styleResource?.EmbeddedPurchases?.ShowBuyUrl;

                //加载完常规样式资源文件后，判断是否存在用户自己设置的样式资文件
                var dialogStyle = styleResource?.EmbeddedPurchases;
                // Without an EmbeddedPurchases section, none of the setters below run, including
                // the four area loaders. Every style keeps the value the merged dictionaries gave
                // it.
                if (dialogStyle != null)
                {
                    // The same rule applies to every string setting here and in the area loaders.
                    // A null, missing or empty value is skipped and the existing resource stays.
                    // Non-empty strings are passed through unchanged, without checking that they
                    // parse as colors or flags.
                    if (!string.IsNullOrEmpty(dialogStyle.IsAcceptTerms))
                    {
                        TSResourceResetHelper.SetIsAcceptTerms(dialogStyle.IsAcceptTerms);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedStye))
                    {
                        TSResourceResetHelper.SetComboCheckedStye(dialogStyle.ComboCheckedStye);
                    }

                    // Numeric settings apply only at 1 or above, so 0, which is what an absent
                    // number most likely yields, and negative values keep the default. For
                    // example, WinCornerRadius 8 becomes new CornerRadius(8), which rounds all
                    // four corners by 8.
                    if (dialogStyle.WinCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetWinCornerRadius(new CornerRadius(dialogStyle.WinCornerRadius));
                    }
                    if (dialogStyle.TextboBoxCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetTextboBoxCornerRadius(new CornerRadius(dialogStyle.TextboBoxCornerRadius));
                    }
                    if (dialogStyle.ButtonCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetButtonCornerRadius(new CornerRadius(dialogStyle.ButtonCornerRadius));
                    }
                    // WinTopHeight follows the same at-least-1 rule, but it is passed as a plain
                    // number rather than wrapped in a CornerRadius.
                    if (dialogStyle.WinTopHeight >= 1)
                    {
                        TSResourceResetHelper.SetTitleHeight(dialogStyle.WinTopHeight);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.Accentcolor))
                    {
                        TSResourceResetHelper.SetAccentcolor(dialogStyle.Accentcolor);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.AccentBackcolor))
                    {
                        TSResourceResetHelper.SetAccentBackcolor(dialogStyle.AccentBackcolor);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.AccentcolorTwo))
                    {
                        TSResourceResetHelper.SetAccentcolorTwo(dialogStyle.AccentcolorTwo);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.ErrorPrompt))
                    {
                        TSResourceResetHelper.SetErrorPrompt(dialogStyle.ErrorPrompt);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.SuccesPrompt))
                    {
                        TSResourceResetHelper.SetSuccesPrompt(dialogStyle.SuccesPrompt);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.OneLevelText))
                    {
                        TSResourceResetHelper.SetOneLevelText(dialogStyle.OneLevelText);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.TwoLevelText))
                    {
                        TSResourceResetHelper.SetTwoLevelText(dialogStyle.TwoLevelText);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.PromptAndIocn))
                    {
                        TSResourceResetHelper.SetPromptAndIocn(dialogStyle.PromptAndIocn);
                    }


                    if (!string.IsNullOrEmpty(dialogStyle.BackgroundGreyVital))
                    {
                        TSResourceResetHelper.SetBackgroundGreyVital(dialogStyle.BackgroundGreyVital);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.BackgroundGrey))
                    {
                        TSResourceResetHelper.SetBackgroundGrey(dialogStyle.BackgroundGrey);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.WinTilteColor))
                    {
                        TSResourceResetHelper.SetWinTilteColor(dialogStyle.WinTilteColor);
                    }


                    if (!string.IsNullOrEmpty(dialogStyle.WinBorderBrush))
                    {
                        TSResourceResetHelper.SetWinBorderBrush(dialogStyle.WinBorderBrush);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.WinBackGround))
                    {
                        TSResourceResetHelper.SetWinBackGround(dialogStyle.WinBackGround);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.CloseBtnColor))
                    {
                        // From here on, several JSON property names differ from their setter
                        // names: CloseBtnColor feeds SetCloseColor, and CloseBtnFouscColor feeds
                        // SetCloseFouscColor. When tracing a resource, search by the setter as
                        // well as by the JSON key.
                        TSResourceResetHelper.SetCloseColor(dialogStyle.CloseBtnColor);
                    }

                    if (!string.IsNullOrEmpty(dialogStyle.CloseBtnFouscColor))
                    {
                        TSResourceResetHelper.SetCloseFouscColor(dialogStyle.CloseBtnFouscColor);
                    }


                    if (!string.IsNullOrEmpty(dialogStyle.CloseBtnDisableColor))
                    {
                        TSResourceResetHelper.SetCloseDisableColor(dialogStyle.CloseBtnDisableColor);
                    }

                    //加载样式文件
                    LoadDialogStyleCombo(dialogStyle);
                    // Each area loader catches its own exceptions. A failing setter therefore
                    // stops only the rest of that loader, and the next loader still runs. A throw
                    // in any setter above, however, skips all four loaders, because they share
                    // this method's try block.
                    LoadDialogStyleMinor(dialogStyle);
                    LoadDialogStylePay(dialogStyle);
                    LoadDialogStyleActivation(dialogStyle);

                }
            }
            catch (Exception ex)
            {
                // Covers JSON reading failures that escape ReadJson and any setter above. Settings
                // applied before the failure stay applied.
                AidedBase.LogProt?.Error("加载样式Json文件失败", ex);
            }
        }



        /// <summary>
        /// 加载下拉商品样式文件
        /// </summary>
        /// <param name="dialogStyle"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDialogStyleCombo(EmbeddedPurchase dialogStyle)
        {
            // dialogStyle is dereferenced without a null check. LoadAllDialogStyle only calls this
            // after its own null test. A direct call with null throws, and the catch below logs it
            // and returns.
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderColor))
                {
                    TSResourceResetHelper.SetOrderBorderColor(dialogStyle.ComboBorderColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderCheckedColor(dialogStyle.ComboBorderCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackColorStart(dialogStyle.ComboContentBackColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackColorEnd(dialogStyle.ComboContentBackColorEnd);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorStart(dialogStyle.ComboContentBackCheckedColorStart);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorEnd(dialogStyle.ComboContentBackCheckedColorEnd);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuColor(dialogStyle.ComboRecommendLabelMinRadiuColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuIsCheckedColor(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckBoxBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckBoxBackColor(dialogStyle.ComboCheckBoxBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartColor))
                {
                    // The ring settings map to differently named setters: ComboMaxRircleStartColor
                    // and ComboMaxRircleEndColor feed SetOrderBorderBackColorOne and Two. Their
                    // Checked forms feed the Checked One and Two setters. ComboMinRircleColor
                    // feeds the Three setters.
                    TSResourceResetHelper.SetOrderBorderBackColorOne(dialogStyle.ComboMaxRircleStartColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorTwo(dialogStyle.ComboMaxRircleEndColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorOne(dialogStyle.ComboMaxRircleStartCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorTwo(dialogStyle.ComboMaxRircleEndCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorThree(dialogStyle.ComboMinRircleColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorThree(dialogStyle.ComboMinRircleCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboProjectionColor))
                {
                    TSResourceResetHelper.SetOrderProjectionColor(dialogStyle.ComboProjectionColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColor(dialogStyle.ComboCheckedIocColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColorTwo(dialogStyle.ComboCheckedIocColorTwo);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColor(dialogStyle.ComboCheckedIocBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColorTwo(dialogStyle.ComboCheckedIocBackColorTwo);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelBackColor))
                {
                    // ComboRecommendLabelBackColor feeds SetOrderRecommendLabelColor, which has no
                    // "Back" in its name. ComboLeftRight* values likewise feed
                    // SetOrderDetailLeftRight* setters, except for the mask color.
                    TSResourceResetHelper.SetOrderRecommendLabelColor(dialogStyle.ComboRecommendLabelBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelTitleColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelTitleColor(dialogStyle.ComboRecommendLabelTitleColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextColor(dialogStyle.ComboRecommendTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextCheckedColor(dialogStyle.ComboRecommendTextCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextColor(dialogStyle.ComboNewPriceTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextCheckedColor(dialogStyle.ComboNewPriceTextCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextColor(dialogStyle.ComboFollowMonthTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextCheckedColor(dialogStyle.ComboFollowMonthTextCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackColor(dialogStyle.ComboDetailBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackCheckedColor(dialogStyle.ComboDetailBackCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightBtnBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightColor(dialogStyle.ComboLeftRightBtnBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightIocColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightIocColor(dialogStyle.ComboLeftRightIocColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightMaskColor))
                {
                    TSResourceResetHelper.SetComboLeftRightMaskColor(dialogStyle.ComboLeftRightMaskColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageColor(dialogStyle.ComboDetailPageColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageCheckedColor(dialogStyle.ComboDetailPageCheckedColor);
                }
            }
            catch (Exception ex)
            {
                // Only this loader's remaining settings are lost on a failure. LoadAllDialogStyle
                // goes on to call LoadDialogStyleMinor.
                AidedBase.LogProt?.Error("读取XMl的时候出错", ex);
            }
        }

        /// <summary>
        /// 加载次要组件样式文件
        /// </summary>
        /// <param name="dialogStyle"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDialogStyleMinor(EmbeddedPurchase dialogStyle)
        {
            try
            {
                // The same null-dereference precondition as LoadDialogStyleCombo applies. The
                // TextBox* and SubmitBtn* settings all feed setters prefixed SetCombo, for example
                // TextBoxBackColor feeds SetComboTextBoxPhoneBackColor.
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBackColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBackColor(dialogStyle.TextBoxBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBorderColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBrushColor(dialogStyle.TextBoxBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxTextColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneTextColor(dialogStyle.TextBoxTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxFouseColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneFouseColor(dialogStyle.TextBoxFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxErrorColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneErrorColor(dialogStyle.TextBoxErrorColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.BtnVerifyCodeColor))
                {
                    TSResourceResetHelper.SetComboVerifyCodeColor(dialogStyle.BtnVerifyCodeColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnTextColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextColor(dialogStyle.SubmitBtnTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackStartColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorStart(dialogStyle.SubmitBtnBackStartColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackEndColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorEnd(dialogStyle.SubmitBtnBackEndColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnFouseColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextFouseColor(dialogStyle.SubmitBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnIocColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextIocColor(dialogStyle.SubmitBtnIocColor);
                }


                if (!string.IsNullOrEmpty(dialogStyle.WinLinkColor))
                {
                    TSResourceResetHelper.SetComboHyperlinkColor(dialogStyle.WinLinkColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.WinbottomAidedTextColor))
                {
                    TSResourceResetHelper.SetWinButtomAidedTextColor(dialogStyle.WinbottomAidedTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ToastErrorIocBackColor))
                {
                    TSResourceResetHelper.SetWinToastErrorIocBackColor(dialogStyle.ToastErrorIocBackColor);
                }


                // The message-box settings swap words between JSON and setter.
                // MassageTextLeftBtnColorStart feeds SetMassageBackLeftBtnColorStart.
                // MassageTextLeftBtnTextColor feeds SetMassageTextLeftBtnColor, and
                // MassageTextRightBtnFouseColor feeds SetMassageBackFouseRightBtnColor.
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorStart(dialogStyle.MassageTextLeftBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorEnd(dialogStyle.MassageTextLeftBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorStart(dialogStyle.MassageTextRightBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorEnd(dialogStyle.MassageTextRightBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageTextFouseLeftBtnColor(dialogStyle.MassageTextLeftBtnFouseColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageBackFouseRightBtnColor(dialogStyle.MassageTextRightBtnFouseColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.MassageBackIsOutBuyIocnColor))
                {
                    TSResourceResetHelper.SetMassageBackIsOutBuyIocnColor(dialogStyle.MassageBackIsOutBuyIocnColor);
                }


                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextLeftBtnColor(dialogStyle.MassageTextLeftBtnTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextRightBtnColor(dialogStyle.MassageTextRightBtnTextColor);
                }


            }
            catch (Exception ex)
            {
                // Logged with the same message as the combo loader. Only the exception details
                // show which loader failed.
                AidedBase.LogProt?.Error("读取Xml的时候出错", ex);
            }
        }

        /// <summary>
        /// 加载支付样式文件
        /// </summary>
        /// <param name="dialogStyle"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDialogStylePay(EmbeddedPurchase dialogStyle)
        {
            try
            {
                // Called third, after the minor settings. Like the other area loaders, it needs a
                // non-null dialogStyle and skips empty strings. PayComboQRcodeMaskIocBackColor
                // feeds SetPayComboQRcodeMaskBackIocColor, with the word order changed.
                if (!string.IsNullOrEmpty(dialogStyle.PayComboDataBackColor))
                {
                    TSResourceResetHelper.SetPayComboDataBackColor(dialogStyle.PayComboDataBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocColor(dialogStyle.PayComboReturnIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocFouseColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocFouseColor(dialogStyle.PayComboReturnIocFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboWinMaskColor))
                {
                    TSResourceResetHelper.SetPayComboWinMaskColor(dialogStyle.PayComboWinMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeIocColor(dialogStyle.PayComboQRcodeIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskColor(dialogStyle.PayComboQRcodeMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocBackColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskBackIocColor(dialogStyle.PayComboQRcodeMaskIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskIocColor(dialogStyle.PayComboQRcodeMaskIocColor);
                }

            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("读取Xml的时候出错", ex);
            }
        }

        /// <summary>
        /// 激活码相关颜色
        /// </summary>
        /// <param name="dialogStyle"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDialogStyleActivation(EmbeddedPurchase dialogStyle)
        {
            try
            {
                // Called last. The Copy values feed setters without the Activation prefix, for
                // example ActivationCopySucMesBackColor feeds SetCopySuccesBackGroundColor. The
                // Order and Register values feed SetActivationPage* setters.
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingIocColor))
                {
                    TSResourceResetHelper.SetActivationLoadingIocColor(dialogStyle.ActivationLoadingIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingTextColor))
                {
                    TSResourceResetHelper.SetActivationLoadingTextColor(dialogStyle.ActivationLoadingTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesIocColor))
                {
                    TSResourceResetHelper.SetActivationSuccesIocColor(dialogStyle.ActivationSuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesTextColor))
                {
                    TSResourceResetHelper.SetActivationSuccesTextColor(dialogStyle.ActivationSuccesTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedIocColor))
                {
                    TSResourceResetHelper.SetActivationFailedIocColor(dialogStyle.ActivationFailedIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedTextColor))
                {
                    TSResourceResetHelper.SetActivationFailedTextColor(dialogStyle.ActivationFailedTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySuccesIocColor))
                {
                    TSResourceResetHelper.SetCopySuccesIocColor(dialogStyle.ActivationCopySuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMesBackColor))
                {
                    TSResourceResetHelper.SetCopySuccesBackGroundColor(dialogStyle.ActivationCopySucMesBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMessBorderInnyColor))
                {
                    TSResourceResetHelper.SetCopySuccesBorderInnyColor(dialogStyle.ActivationCopySucMessBorderInnyColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopyTextColor))
                {
                    TSResourceResetHelper.SetCopySuccesTextColor(dialogStyle.ActivationCopyTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBorderColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBorderColor(dialogStyle.ActivationOrderBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBackColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBackColor(dialogStyle.ActivationOrderBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterEmailTextColor))
                {
                    TSResourceResetHelper.SetActivationPageRegisterEmailTextColor(dialogStyle.ActivationRegisterEmailTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterCodeTextColor))
                {
                    TSResourceResetHelper.SetActivationPageRegisterCodeTexColor(dialogStyle.ActivationRegisterCodeTextColor);
                }


            }
            catch (Exception ex)
            {
                // A failure here loses only the remaining activation settings. All earlier loaders
                // have already been applied.
                AidedBase.LogProt?.Error("加载样式资源文件出错", ex);
            }

        }

        #endregion

    }
}
