using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using IxdeNia.Helpers.Context;
using IxdeNia.Helpers;
using TS.Base;

namespace IxdeNia.Helpers
{
    /// <summary>
    /// All state is static, so every setter changes values shared by the whole process. There are
    /// three kinds of member. Some are properties kept here: banner, icon, font, corner radii and
    /// title height. Some setters forward flags to AidedBase. The rest turn a string into a colour
    /// value and store it under a named key through AidedBase.ResetResource. Several keys are
    /// written by more than one setter, so the order in which setters run decides the final value
    /// of those keys.
    /// </summary>
    public class TSResourceResetHelper
    {
        /// <summary>
        /// Held as a plain object and returned exactly as passed to SetOrderPriceWinBanner. No type
        /// check is made, and it stays null until that setter runs.
        /// </summary>
        internal static object OrderPriceWinBanner { get; private set; }

        /// <summary>
        /// Changes the minimum product id and then calls InitData. The steps run in a fixed order:
        /// the first-start flag is raised, the new id is stored, and only then is InitData called.
        /// Any read of ProductMinPid inside InitData therefore gets the new id, not the previous
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetProductMinPid(int minpid)
        {
            // The reset runs first and swallows its own exceptions, so a failure here never stops
            // the id from being stored.
            GripDataReset();
            AidedBase.ProductMinPid = minpid;
            AidedBase.InitData();
        }

        /// <summary>
        /// Sets GAHelpers._isFirstStrat back to true. Any exception from that assignment is caught
        /// and not rethrown, so callers such as SetProductMinPid always continue past this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GripDataReset()
        {
            try
            {
                GAHelpers._isFirstStrat = true;
            }
            catch (Exception ex)
            {
                // LogProt is read once into a local, so the null check and the Error call use the
                // same instance even if the property changes in between.
                ILogBase logProt = AidedBase.LogProt;
                if (logProt == null)
                {
                    // Without a logger the exception is dropped silently; the method returns
                    // normally in both branches.
                    return;
                }
                logProt.Error("自动生成订单周期重置错误:", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetOrderPriceWinBanner(object banner)
        {
            // No copy is made, so later reads get the same reference, and passing null clears it.
            OrderPriceWinBanner = banner;
        }
        /// <summary>
        /// Set only through SetWinBannerIoc and starts null. Nothing here checks or freezes the
        /// ImageSource.
        /// </summary>
        internal static ImageSource WinBannerIoc { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWinBannerIoc(ImageSource banner)
        {
            WinBannerIoc = banner;
        }
        /// <summary>
        /// Starts as a FontFamily built from a fixed family name string, which is passed to WPF
        /// unchanged.
        /// </summary>
        internal static FontFamily WinFontFamily { get; private set; } = new FontFamily("DEFAULT_FONT_FAMILY");

        /// <summary>
        /// Accepts null. A null value turns SetWinFontFamily into a no-op, so each window keeps its
        /// own FontFamily.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFontFamily(FontFamily family)
        {
            WinFontFamily = family;
        }

        /// <summary>
        /// Copies the shared FontFamily onto one window. Only this call touches a window, so a
        /// later SetFontFamily does not reach windows already handled here; they need this call
        /// again. When WinFontFamily is non-null, win must not be null or the assignment throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinFontFamily(Window win)
        {
            // Skipped when null, so the window keeps its existing font instead of being given a
            // null FontFamily.
            if (WinFontFamily != null)
            {
                // The same FontFamily instance is assigned to every window passed in.
                win.FontFamily = WinFontFamily;
            }
        }
        /// <summary>
        /// The default new CornerRadius(5d) rounds all four corners by 5 device-independent units.
        /// The setter only replaces the stored value; nothing here pushes it to windows that
        /// already read it.
        /// </summary>
        internal static CornerRadius WinCornerRadius { get; private set; } = new CornerRadius(5d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinCornerRadius(CornerRadius radius)
        {
            WinCornerRadius = radius;
        }
        /// <summary>
        /// Same uniform default of 5 as the window radius, but a separate value, so text boxes can
        /// change without affecting windows or buttons.
        /// </summary>
        internal static CornerRadius TextboBoxCornerRadius { get; private set; } = new CornerRadius(5d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextboBoxCornerRadius(CornerRadius radius)
        {
            TextboBoxCornerRadius = radius;
        }
        /// <summary>
        /// A third independent radius with the same default of 5; the three radius setters never
        /// write each other's property.
        /// </summary>
        internal static CornerRadius ButtonCornerRadius { get; private set; } = new CornerRadius(5d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonCornerRadius(CornerRadius radius)
        {
            ButtonCornerRadius = radius;
        }

        /// <summary>
        /// Default title bar height is 44.0. SetTitleHeight stores any double as given, including
        /// zero, negative values or NaN, with no range check.
        /// </summary>
        internal static double TitleHeight { get; private set; } = 44.0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTitleHeight(double height)
        {
            TitleHeight = height;
        }

        /// <summary>
        /// Writes the product name under the tsProductName key. Called with no argument, the
        /// default parameter value is used; a null argument is passed to ResetResource unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProProductName(string name = "Peldabex")
        {
            AidedBase.ResetResource("tsProductName", name);
        }

        /// <summary>
        /// Updates AidedBase.ComboIsCheckedType only when the text parses as a Boolean.
        /// bool.TryParse accepts true or false in any letter case with surrounding white space, so
        /// " TRUE " sets true. Null, empty, "1" or "yes" fail to parse and leave the current value
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboCheckedStye(string text)
        {
            bool value;
            if (bool.TryParse(text, out value))
            {
                AidedBase.ComboIsCheckedType = value;
            }
        }
        /// <summary>
        /// Same parse-or-ignore rule as SetComboCheckedStye, applied to AidedBase.AcceptTerms:
        /// "False" sets false, while unparsable input keeps whatever value was there before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsAcceptTerms(string text)
        {
            bool value;
            if (bool.TryParse(text, out value))
            {
                AidedBase.AcceptTerms = value;
            }
        }

        /// <summary>
        /// Spreads one accent colour over eleven keys. The string is converted once by GetStrColor,
        /// and the resulting Color, a value type, is reused for every key. Nine keys get it
        /// unchanged and two get a copy adjusted by ColorAddTransparency. Ten of these keys also
        /// have setters of their own below, so a specific value for such a key survives only if its
        /// setter runs after this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccentcolor(string color)
        {
            System.Windows.Media.Color accentColor = AidedBase.GetStrColor(color);
            AidedBase.ResetResource("Accentcolor", accentColor);
            // Accentcolorstart and the next key, OderItemCheckcolorEnd, are the same keys written
            // by SetOrderContentBackCheckedColorStart and SetOrderContentBackCheckedColorEnd.
            AidedBase.ResetResource("Accentcolorstart", accentColor);
            AidedBase.ResetResource("OderItemCheckcolorEnd", accentColor);
            AidedBase.ResetResource("OrderBorderCheckBackcolor", accentColor);
            // These two adjusted keys are also written raw, with no transparency change, by
            // SetOrderBorderBackColorOne and SetOrderBorderBackColorTwo. Whichever call runs later
            // decides whether they hold the adjusted or the plain colour.
            AidedBase.ResetResource("tsButtonBackcolor", AidedBase.ColorAddTransparency(accentColor, "f0"));
            AidedBase.ResetResource("OrderBorderBackcolorTwo", AidedBase.ColorAddTransparency(accentColor, "30"));
            // This key has a lower-case p, so it differs from OrderNewPriceTextColor written by
            // SetOrderNewPriceTextColor. It matches the key written by SetOrderProjectionColor.
            AidedBase.ResetResource("OrderNewpriceTextcolor", accentColor);
            // This key is shared with SetComboSubmitBtnTextBackColorStart, and the next key is
            // shared with SetComboSubmitBtnTextBackColorEnd.
            AidedBase.ResetResource("orderCheckedColor", accentColor);
            AidedBase.ResetResource("ComboSubmitBtnTextBackColorEnd", accentColor);
            // Both right-button gradient keys are also written one at a time by
            // SetMassageBackRightBtnColorStart and SetMassageBackRightBtnColorEnd.
            AidedBase.ResetResource("MassageBackRightBtnColorStart", accentColor);
            AidedBase.ResetResource("MassageBackRightBtnColorEnd", accentColor);
        }

        /// <summary>
        /// Writes only AccentBackcolor; unlike SetAccentcolor, it derives no other keys from the
        /// colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccentBackcolor(string color)
        {
            AidedBase.ResetResource("AccentBackcolor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Writes one key, OrderIsEnableMessageScendColor, with the Color from GetStrColor; no
        /// accent key written by SetAccentcolor changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccentcolorTwo(string color)
        {
            AidedBase.ResetResource("OrderIsEnableMessageScendColor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// The error and success prompt setters write separate keys, so setting one leaves the
        /// other's colour in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetErrorPrompt(string color)
        {
            AidedBase.ResetResource("OderIsEnableMessageTextColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSuccesPrompt(string color)
        {
            AidedBase.ResetResource("OderMessageSuccesTextColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOneLevelText(string color)
        {
            AidedBase.ResetResource("ComboTextColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTwoLevelText(string color)
        {
            // Second-level texts have a Color key of their own, as the first level has ComboTextColor.
            AidedBase.ResetResource("ComboTwoLevelTextColor", AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// One key serves both prompt text and icons, so this setter cannot colour them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPromptAndIocn(string color)
        {
            AidedBase.ResetResource("ComboDataPromptAndIocColor", AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// The Vital and plain background variants use separate keys, OderTextBorderBackVital and
        /// OderTextBorderBack, set by this and the next setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundGreyVital(string color)
        {
            AidedBase.ResetResource("OderTextBorderBackVital", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundGrey(string color)
        {
            AidedBase.ResetResource("OderTextBorderBack", AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// From here, many setters pass the string through GetColorBrush instead of GetStrColor.
        /// The choice is fixed per key, so switching a setter between the two helpers changes what
        /// every consumer of that key receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinTilteColor(string color)
        {
            AidedBase.ResetResource("WinTitleForeColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Border and title colours are separate keys; the next setter stores the window background
        /// under WinTitleBackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinBorderBrush(string color)
        {
            AidedBase.ResetResource("WindowBorderForeColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinBackGround(string color)
        {
            AidedBase.ResetResource("WinTitleBackColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// The close button has separate keys for its normal icon colour and, via
        /// SetCloseFouscColor, its focus background.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseColor(string color)
        {
            AidedBase.ResetResource("btn_closeIoc", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseFouscColor(string color)
        {
            AidedBase.ResetResource("btn_closeIocBack", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// The key written here is btn_MinIoc, not a btn_close key, so it shares no value with the
        /// two close-button setters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseDisableColor(string color)
        {
            AidedBase.ResetResource("btn_MinIoc", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// OrderBorderBackcolor, a GetColorBrush result, is not the same key as
        /// OrderBorderCheckBackcolor, the Color written by SetOrderCheckBoxBackColor and
        /// SetAccentcolor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderColor(string color)
        {
            AidedBase.ResetResource("OrderBorderBackcolor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderCheckedColor(string color)
        {
            AidedBase.ResetResource("OrderBorderForecolor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Start and End form the unchecked pair of item background colours; both are written with
        /// GetStrColor, so they hold a Color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderContentBackColorStart(string color)
        {
            AidedBase.ResetResource("OderItemBackStart", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderContentBackColorEnd(string color)
        {
            AidedBase.ResetResource("OderItemBackEnd", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Shares the Accentcolorstart key with SetAccentcolor; running SetAccentcolor after this
        /// replaces the value set here with the accent colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderContentBackCheckedColorStart(string color)
        {
            AidedBase.ResetResource("Accentcolorstart", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Shares OderItemCheckcolorEnd with SetAccentcolor, under the same ordering rule as the
        /// start colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderContentBackCheckedColorEnd(string color)
        {
            AidedBase.ResetResource("OderItemCheckcolorEnd", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// The unchecked and checked recommend-label keys differ in the case of their first letter,
        /// so each must be spelled exactly as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendLabelMinRadiuColor(string color)
        {
            AidedBase.ResetResource("OrderRecommendLabelMinRadiuColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendLabelMinRadiuIsCheckedColor(string color)
        {
            AidedBase.ResetResource("orderRecommendLabelMinRadiuIsCheckedColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Writes OrderBorderCheckBackcolor, which SetAccentcolor also sets; the later of the two
        /// calls decides the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderCheckBoxBackColor(string color)
        {
            AidedBase.ResetResource("OrderBorderCheckBackcolor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Writes tsButtonBackcolor with the colour exactly as parsed, whereas SetAccentcolor
        /// writes the same key with a transparency-adjusted accent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackColorOne(string color)
        {
            AidedBase.ResetResource("tsButtonBackcolor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Same as above for OrderBorderBackcolorTwo, the key SetAccentcolor fills with the accent
        /// adjusted by "30".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackColorTwo(string color)
        {
            AidedBase.ResetResource("OrderBorderBackcolorTwo", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// The checked One and Two keys are not written by SetAccentcolor, so they keep their
        /// values when the accent changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackCheckedColorOne(string color)
        {
            AidedBase.ResetResource("OrderBorderBackCheckedColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackCheckedColorTwo(string color)
        {
            AidedBase.ResetResource("OrderBorderBackCheckedColorTwo", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Level Three keys use GetColorBrush while levels One and Two use GetStrColor, so the
        /// three levels do not share one value kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackColorThree(string color)
        {
            AidedBase.ResetResource("OrderBorderBackcolorThree", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBorderBackCheckedColorThree(string color)
        {
            AidedBase.ResetResource("OrderBorderBackCheckedColorThree", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Writes OrderNewpriceTextcolor, which SetAccentcolor also fills.
        /// SetOrderNewPriceTextColor further down writes a differently cased key and does not
        /// affect this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderProjectionColor(string color)
        {
            AidedBase.ResetResource("OrderNewpriceTextcolor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// The checked icon colour and icon background each have a plain and a Two variant, four
        /// separate keys across these setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderCheckedIocColor(string color)
        {
            AidedBase.ResetResource("OrderCheckedIocColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderCheckedIocColorTwo(string color)
        {
            AidedBase.ResetResource("OrderCheckedIocColorTwo", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderCheckedIocBackColor(string color)
        {
            AidedBase.ResetResource("orderCheckedIocBackColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderCheckedIocBackColorTwo(string color)
        {
            AidedBase.ResetResource("orderCheckedIocBackColorTwo", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendLabelColor(string color)
        {
            AidedBase.ResetResource("OrderRecommendlabelColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendLabelTitleColor(string color)
        {
            AidedBase.ResetResource("OrderRecommendLabelTitleColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendTextColor(string color)
        {
            AidedBase.ResetResource("OrderRecommendTextColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderRecommendTextCheckedColor(string color)
        {
            AidedBase.ResetResource("OrderRecommendTextCheckedColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Plain and checked price text keys; SetAccentcolor writes neither of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderNewPriceTextColor(string color)
        {
            AidedBase.ResetResource("OrderNewPriceTextColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderNewPriceTextCheckedColor(string color)
        {
            AidedBase.ResetResource("OrderNewPriceTextCheckedColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderFollowMonthTextColor(string color)
        {
            AidedBase.ResetResource("OrderFollowMonthTextColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderFollowMonthTextCheckedColor(string color)
        {
            AidedBase.ResetResource("OrderFollowMonthTextCheckedColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailBackColor(string color)
        {
            AidedBase.ResetResource("OrderDetailBackColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailBackCheckedColor(string color)
        {
            AidedBase.ResetResource("OrderDetailBackCheckedColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailLeftRightColor(string color)
        {
            AidedBase.ResetResource("OrderDetailLeftRightColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailLeftRightIocColor(string color)
        {
            AidedBase.ResetResource("OrderDetailLeftRightIocColor", AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Stores a Color from GetStrColor, unlike the surrounding detail setters, which store
        /// GetColorBrush results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboLeftRightMaskColor(string color)
        {
            AidedBase.ResetResource("ComboLeftRightMaskColor", AidedBase.GetStrColor(color));
        }
        /// <summary>
        /// The key written is DetailPageColor, without the Order prefix in the method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailPageColor(string color)
        {
            AidedBase.ResetResource("DetailPageColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderDetailPageCheckedColor(string color)
        {
            AidedBase.ResetResource("DetailPageCheckedColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboTextBoxPhoneBackColor(string color)
        {
            // The background has a key of its own, so the border colour set by
            // SetComboTextBoxPhoneBrushColor stays.
            AidedBase.ResetResource("TextBoxPhoneBackColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboTextBoxPhoneBrushColor(string color)
        {
            AidedBase.ResetResource("TextBoxPhoneForeColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboTextBoxPhoneTextColor(string color)
        {
            AidedBase.ResetResource("ComboTextBoxPhoneTextColor", AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Focus and error border colours have their own keys, so they leave the normal border set
        /// by SetComboTextBoxPhoneBrushColor unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboTextBoxPhoneFouseColor(string color)
        {
            AidedBase.ResetResource("TextBoxPhoneFoucsForeColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboTextBoxPhoneErrorColor(string color)
        {
            AidedBase.ResetResource("TextBoxPhoneErriorForeColor", AidedBase.GetColorBrush(color));
        }
        /// <summary>
        /// Writes ComboTextBoxPhoneForeColor, a different key from TextBoxPhoneForeColor used by
        /// SetComboTextBoxPhoneBrushColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboVerifyCodeColor(string color)
        {
            AidedBase.ResetResource("ComboTextBoxPhoneForeColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSubmitBtnTextColor(string color)
        {
            AidedBase.ResetResource("ComboSubmitBtnTextColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Writes orderCheckedColor rather than a ComboSubmitBtn key. SetAccentcolor also writes
        /// this key, so the later call decides the gradient start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSubmitBtnTextBackColorStart(string color)
        {
            AidedBase.ResetResource("orderCheckedColor", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// ComboSubmitBtnTextBackColorEnd is the other submit-button key that SetAccentcolor also
        /// writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSubmitBtnTextBackColorEnd(string color)
        {
            AidedBase.ResetResource("ComboSubmitBtnTextBackColorEnd", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSubmitBtnTextFouseColor(string color)
        {
            AidedBase.ResetResource("ComboSubmitBtnTextFouseColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Stores a Color via GetStrColor, whereas the submit-button text and focus setters store
        /// GetColorBrush results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSubmitBtnTextIocColor(string color)
        {
            AidedBase.ResetResource("ComboSubmitBtnTextIocColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboHyperlinkColor(string color)
        {
            AidedBase.ResetResource("ComboHyperlinkColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinButtomAidedTextColor(string color)
        {
            AidedBase.ResetResource("WinButtomAidedTextColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWinToastErrorIocBackColor(string color)
        {
            AidedBase.ResetResource("WinToastErrorIocBackColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Text colours for message buttons use GetColorBrush, while the background gradient Start
        /// and End setters below use GetStrColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageTextLeftBtnColor(string color)
        {
            AidedBase.ResetResource("MassageTextLeftBtnColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageTextRightBtnColor(string color)
        {
            AidedBase.ResetResource("MassageTextRightBtnColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackLeftBtnColorStart(string color)
        {
            AidedBase.ResetResource("MassageBackLeftBtnColorStart", AidedBase.GetStrColor(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackLeftBtnColorEnd(string color)
        {
            AidedBase.ResetResource("MassageBackLeftBtnColorEnd", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// The right-button gradient keys are also written by SetAccentcolor, but the left-button
        /// pair is not. An accent change therefore recolours only the right button's background.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackRightBtnColorStart(string color)
        {
            AidedBase.ResetResource("MassageBackRightBtnColorStart", AidedBase.GetStrColor(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackRightBtnColorEnd(string color)
        {
            AidedBase.ResetResource("MassageBackRightBtnColorEnd", AidedBase.GetStrColor(color));
        }

        /// <summary>
        /// Focus colours cover left button text and right button background, each a single
        /// GetColorBrush key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageTextFouseLeftBtnColor(string color)
        {
            AidedBase.ResetResource("MassageTextFouseLeftBtnColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackFouseRightBtnColor(string color)
        {
            AidedBase.ResetResource("MassageBackFouseRightBtnColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMassageBackIsOutBuyIocnColor(string color)
        {
            AidedBase.ResetResource("MassageBackIsOutBuyIocnColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Each pay combo setter writes one GetColorBrush key and touches no other resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboDataBackColor(string color)
        {
            AidedBase.ResetResource("PayComboDataBackColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboReturnIocColor(string color)
        {
            AidedBase.ResetResource("PayComboReturnIocColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboReturnIocFouseColor(string color)
        {
            AidedBase.ResetResource("PayComboReturnIocFouseColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboWinMaskColor(string color)
        {
            AidedBase.ResetResource("PayComboWinMaskColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// The QR code area has four keys: icon, mask, mask background icon and mask icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboQRcodeIocColor(string color)
        {
            AidedBase.ResetResource("PayComboQRcodeIocColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboQRcodeMaskColor(string color)
        {
            AidedBase.ResetResource("PayComboQRcodeMaskColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboQRcodeMaskBackIocColor(string color)
        {
            AidedBase.ResetResource("PayComboQRcodeMaskBackIocColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayComboQRcodeMaskIocColor(string color)
        {
            AidedBase.ResetResource("PayComboQRcodeMaskIocColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// The loading, success and failed activation states each have an icon key and a text key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationLoadingIocColor(string color)
        {
            AidedBase.ResetResource("ActivationLoadingIocColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationLoadingTextColor(string color)
        {
            AidedBase.ResetResource("ActivationLoadingTextColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationSuccesIocColor(string color)
        {
            AidedBase.ResetResource("ActivationSuccesIocColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationSuccesTextColor(string color)
        {
            AidedBase.ResetResource("ActivationSuccesTextColor", AidedBase.GetColorBrush(color));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationFailedIocColor(string color)
        {
            AidedBase.ResetResource("ActivationFailedIocColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationFailedTextColor(string color)
        {
            AidedBase.ResetResource("ActivationFailedTextColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// Copy-success keys hold GetColorBrush results, except the inner border, which stores a
        /// Color from GetStrColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCopySuccesIocColor(string color)
        {
            AidedBase.ResetResource("CopySuccesIocColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCopySuccesBackGroundColor(string color)
        {
            AidedBase.ResetResource("CopySuccesBackGroundColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCopySuccesBorderInnyColor(string color)
        {
            AidedBase.ResetResource("CopySuccesBorderInnyColor", AidedBase.GetStrColor(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCopySuccesTextColor(string color)
        {
            AidedBase.ResetResource("CopySuccesTextColor", AidedBase.GetColorBrush(color));
        }

        /// <summary>
        /// The last four setters each write one activation page key with its own GetColorBrush
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationPageOrderBorderColor(string color)
        {
            AidedBase.ResetResource("ActivationPageOrderBorderColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationPageOrderBackColor(string color)
        {
            AidedBase.ResetResource("ActivationPageOrderBackColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationPageRegisterEmailTextColor(string color)
        {
            AidedBase.ResetResource("ActivationPageRegisterEmailTextColor", AidedBase.GetColorBrush(color));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActivationPageRegisterCodeTexColor(string color)
        {
            AidedBase.ResetResource("ActivationPageRegisterCodeTexColor", AidedBase.GetColorBrush(color));
        }
    }
}
