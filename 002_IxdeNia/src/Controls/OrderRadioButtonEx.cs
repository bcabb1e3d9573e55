/*
 * Extends the WPF radio button with bindable dependency properties that hold display data for one
 * option: a corner radius, title and license texts, new, old and monthly prices with a price
 * label, two visibility switches and a boolean flag. The class adds no behaviour of its own. Each
 * property only stores a value through GetValue and SetValue, so styles, templates or bindings can
 * read and set it. XAML bindings and styles go straight to the registered property and skip the
 * CLR wrappers, so any logic placed in a wrapper would not run for them.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdeNia.Controls
{
    public class OrderRadioButtonEx : RadioButton
    {
        #region Dependency properties
        /// <summary>
        /// CornerRadius
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(new CornerRadius()));
        /// <summary>
        /// CornerRadius
        /// </summary>
        public CornerRadius CornerRadius
        {
            // The default is a CornerRadius with all four corners at zero, which gives square
            // corners unless a style or caller sets one.
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            // Setting through SetValue stores a local value, which outranks style setters for this
            // property.
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// VisibilityTitle
        /// </summary>
        public static readonly DependencyProperty VisibilityTitleProperty =
            DependencyProperty.Register(nameof(VisibilityTitle), typeof(Visibility), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Defaults to Collapsed, so anything bound to it takes no layout space until it is set to
        /// Visible.
        /// </summary>
        public Visibility VisibilityTitle
        {
            get { return (Visibility)GetValue(VisibilityTitleProperty); }
            set { SetValue(VisibilityTitleProperty, value); }
        }
        /// <summary>
        /// ComboTitle
        /// </summary>
        public static readonly DependencyProperty ComboTitleProperty =
            DependencyProperty.Register(nameof(ComboTitle), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(string.Empty));

        public string ComboTitle
        {
            // Reading calls ToString on the stored value, so it relies on that value being
            // non-null; the empty-string default satisfies this until something assigns null.
            get { return GetValue(ComboTitleProperty).ToString(); }
            set { SetValue(ComboTitleProperty, value); }
        }

        /// <summary>
        /// NewPrice
        /// </summary>
        public static readonly DependencyProperty NewPriceProperty =
            DependencyProperty.Register(nameof(NewPrice), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(string.Empty));

        public string NewPrice
        {
            get { return GetValue(NewPriceProperty).ToString(); }
            set { SetValue(NewPriceProperty, value); }
        }

        /// <summary>
        /// PriceLabel
        /// </summary>
        public static readonly DependencyProperty PriceLabelProperty =
            DependencyProperty.Register(nameof(PriceLabel), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata("--"));

        public string PriceLabel
        {
            // Unlike the other price strings, this one starts as "--" instead of an empty string.
            get { return GetValue(PriceLabelProperty).ToString(); }
            set { SetValue(PriceLabelProperty, value); }
        }

        /// <summary>
        /// OldPrice
        /// </summary>
        public static readonly DependencyProperty OldPriceProperty =
            DependencyProperty.Register(nameof(OldPrice), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(string.Empty));

        public string OldPrice
        {
            get { return GetValue(OldPriceProperty).ToString(); }
            set { SetValue(OldPriceProperty, value); }
        }

        /// <summary>
        /// VisibilityMonthlyProperty
        /// </summary>
        public static readonly DependencyProperty VisibilityMonthlyProperty =
            DependencyProperty.Register(nameof(VisibilityMonthly), typeof(Visibility), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// Hidden by default: a bound element is invisible but still occupies layout space, so
        /// surrounding content keeps its position when this is switched to Visible.
        /// </summary>
        public Visibility VisibilityMonthly
        {
            get { return (Visibility)GetValue(VisibilityMonthlyProperty); }
            set { SetValue(VisibilityMonthlyProperty, value); }
        }

        /// <summary>
        /// MonthlyPrice
        /// </summary>
        public static readonly DependencyProperty MonthlyPriceProperty =
            DependencyProperty.Register(nameof(MonthlyPrice), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(string.Empty));

        public string MonthlyPrice
        {
            get { return GetValue(MonthlyPriceProperty).ToString(); }
            set { SetValue(MonthlyPriceProperty, value); }
        }

        /// <summary>
        /// LicenseText
        /// </summary>
        public static readonly DependencyProperty LicenseTextProperty =
            DependencyProperty.Register(nameof(LicenseText), typeof(string), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata("License"));

        public string LicenseText
        {
            // Starts as the literal text "License" rather than empty.
            get { return GetValue(LicenseTextProperty).ToString(); }
            set { SetValue(LicenseTextProperty, value); }
        }

        /// <summary>
        /// TemplateChoose
        /// </summary>
        public static readonly DependencyProperty TemplateChooseProperty =
            DependencyProperty.Register(nameof(TemplateChoose), typeof(bool), typeof(OrderRadioButtonEx),
                                        new PropertyMetadata(false));

        public bool TemplateChoose
        {
            // False by default; this class never reads the flag, so its meaning comes only from
            // whatever binds to it.
            get { return (bool)GetValue(TemplateChooseProperty); }
            set { SetValue(TemplateChooseProperty, value); }
        }
        #endregion
    }
}
