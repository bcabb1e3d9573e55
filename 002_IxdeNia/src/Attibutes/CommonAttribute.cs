/*
 * Defines WPF attached properties that carry styling and content values (corner radii, an image
 * source, a Visibility, text and hint strings, a boolean flag), so that XAML styles and templates
 * can read them from any element. A static constructor registers each property once, with metadata
 * that re-renders on change and inherits down the element tree. Each static Get/Set pair then
 * reads or writes its registered property on the given object. XAML finds the accessors by
 * matching the registered name to their suffix, for example "CornerRadius" with GetCornerRadius,
 * so the two must stay in step.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace IxdeNia.Attibutes
{
    public class CommonAttribute
    {

        /// <summary>
        /// Each field holds the identifier returned by registration. They are readonly and assigned
        /// only in the static constructor, which the runtime runs before any accessor below can
        /// touch them.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;
        public static readonly DependencyProperty SourceProperty;
        public static readonly DependencyProperty VisibilityProperty;
        public static readonly DependencyProperty TextboBoxCornerRadiusProperty;
        public static readonly DependencyProperty TextContentProperty;
        public static readonly DependencyProperty TextContentHintProperty;
        public static readonly DependencyProperty VisibilityBoolProperty;
        public static readonly DependencyProperty BtnCornerRadiusProperty;
        public static readonly DependencyProperty CornerComboRadiusProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CommonAttribute()
        {
            // All nine registrations share these flags. AffectsRender makes a value change
            // invalidate the element's rendering. Inherits lets descendants without their own
            // value see a value set on an ancestor, so one setting on a container reaches nested
            // template parts.
            const FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits;

            // An unset corner radius is an all-zero CornerRadius, so corners stay square until
            // something sets a value.
            CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(default(CornerRadius), options));
            // The ImageSource and string properties default to null, so their getters can return
            // null and anything bound to them must tolerate that.
            SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(ImageSource), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, options));
            // Registering the same name twice under this owner type throws, so each name appears
            // exactly once here.
            VisibilityProperty = DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(CommonAttribute), new FrameworkPropertyMetadata(Visibility.Visible, options));
            TextboBoxCornerRadiusProperty = DependencyProperty.RegisterAttached("TextboBoxCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(default(CornerRadius), options));
            TextContentProperty = DependencyProperty.RegisterAttached("TextContent", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, options));
            TextContentHintProperty = DependencyProperty.RegisterAttached("TextContentHint", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, options));
            VisibilityBoolProperty = DependencyProperty.RegisterAttached("VisibilityBool", typeof(bool), typeof(CommonAttribute), new FrameworkPropertyMetadata(false, options));
            BtnCornerRadiusProperty = DependencyProperty.RegisterAttached("BtnCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(default(CornerRadius), options));
            CornerComboRadiusProperty = DependencyProperty.RegisterAttached("CornerComboRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(default(CornerRadius), options));
        }

        /// <summary>
        /// The browsable attribute only limits which element types a designer lists the property
        /// on. The getter itself accepts any DependencyObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            // GetValue returns the highest-precedence value: a local value, a style value, an
            // inherited value or the registered default. It never returns null here, so the
            // unboxing cast is sound. A null obj throws before any lookup.
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            // SetValue stores a local value that outranks style and inherited values, and that
            // value flows to descendants through Inherits. The value is checked against the
            // registered type.
            obj.SetValue(CornerRadiusProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static ImageSource GetSource(DependencyObject obj)
        {
            // A cast of null to ImageSource yields null rather than throwing, so an unset source
            // comes back as null.
            return (ImageSource)obj.GetValue(SourceProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(SourceProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj)
        {
            // The default of Visible means elements read as shown until something sets this
            // property.
            return (Visibility)obj.GetValue(VisibilityProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(VisibilityProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetTextboBoxCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(TextboBoxCornerRadiusProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextboBoxCornerRadius(DependencyObject obj, CornerRadius value)
        {
            // This setter follows the same local-value and inheritance rules as SetCornerRadius.
            obj.SetValue(TextboBoxCornerRadiusProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContent(DependencyObject obj)
        {
            return (string)obj.GetValue(TextContentProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextContent(DependencyObject obj, string value)
        {
            // Setting null stores null as a local value, which still hides any value inherited
            // from an ancestor.
            obj.SetValue(TextContentProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContentHint(DependencyObject obj)
        {
            return (string)obj.GetValue(TextContentHintProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextContentHint(DependencyObject obj, string value)
        {
            obj.SetValue(TextContentHintProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetVisibilityBool(DependencyObject obj)
        {
            // The registered default of false means an unset element reads false, and the unboxing
            // cast never sees null.
            return (bool)obj.GetValue(VisibilityBoolProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetVisibilityBool(DependencyObject obj, bool value)
        {
            obj.SetValue(VisibilityBoolProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetBtnCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(BtnCornerRadiusProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBtnCornerRadius(DependencyObject obj, CornerRadius value)
        {
            // A value set on a container also reaches descendant buttons through inheritance,
            // unless they set their own.
            obj.SetValue(BtnCornerRadiusProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerComboRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerComboRadiusProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCornerComboRadius(DependencyObject obj, CornerRadius value)
        {
            // This setter triggers a re-render like every other setter here, because all of them
            // share the AffectsRender flag.
            obj.SetValue(CornerComboRadiusProperty, value);
        }
    }
}
