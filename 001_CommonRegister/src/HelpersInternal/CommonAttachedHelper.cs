/*
 * Declares general-purpose WPF attached properties (brushes, icons, corner radii, thicknesses,
 * numbers, a flag, a string and layout enums) that XAML styles and templates can put on any
 * element and read back through bindings. Every property here is registered with this class as
 * owner and with the AffectsRender and Inherits flags. A value set on an ancestor therefore flows
 * down to every descendant that holds no value of its own. A change requests only a re-render, not
 * a new layout pass. Each Get and Set pair is a thin wrapper over GetValue or SetValue on the
 * field beside it, and XAML attribute syntax finds the pair by the Get or Set prefix plus the
 * registered name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 附加属性帮助类
    /// </summary>
    internal class CommonAttachedHelper
    {
        #region 依赖注入属性 —— 圆角

        /// <summary>
        /// 圆角依赖注入属性
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.RegisterAttached(
                "CornerRadius",
                typeof(CornerRadius),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(new CornerRadius(),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取圆角
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            // Returns the effective value. That is a local or style value if this element has one,
            // otherwise the nearest ancestor's value through inheritance, otherwise the all-zero
            // CornerRadius default. Unboxing yields a copy, so editing the returned struct changes
            // nothing on the element; write it back with SetCornerRadius.
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        /// <summary>
        /// 设置圆角
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            // Stores a local value, which outranks any inherited value. After
            // SetCornerRadius(panel, new CornerRadius(4)), each descendant of panel reads 4 here
            // unless it sets its own. Style setters and bindings write through the field and never
            // call this method, so logic added here would not run for them.
            obj.SetValue(CornerRadiusProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 圆角2

        /// <summary>
        /// 圆角依赖注入属性
        /// </summary>
        public static readonly DependencyProperty CornerRadius2Property =
            DependencyProperty.RegisterAttached(
                "CornerRadius2",
                typeof(CornerRadius),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(new CornerRadius(),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取圆角
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius2(DependencyObject obj)
        {
            // Reads a property registered separately from CornerRadius, so an element can carry
            // two independent radii; setting one never changes the other. With nothing set on the
            // element or any ancestor, it returns the all-zero default.
            return (CornerRadius)obj.GetValue(CornerRadius2Property);
        }

        /// <summary>
        /// 设置圆角2
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerRadius2(DependencyObject obj, CornerRadius value)
        {
            // Setting the default value is still a local value. SetCornerRadius2(child, new
            // CornerRadius()) blocks a radius of 6 inherited from the parent, and the child reads
            // 0 rather than 6. Only ClearValue(CornerRadius2Property) restores inheritance.
            obj.SetValue(CornerRadius2Property, value);
        }
        #endregion

        #region 依赖注入属性 —— 选中笔刷

        /// <summary>
        /// 选中笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty PressCheckBrushProperty =
            DependencyProperty.RegisterAttached(
                "PressCheckBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取选中
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetPressCheckBrush(DependencyObject obj)
        {
            // The default is null. A template that binds this into a Background or Fill draws
            // nothing when no element up the tree has set it. A stored null passes through the
            // reference cast as null without throwing.
            return (Brush)obj.GetValue(PressCheckBrushProperty);
        }

        /// <summary>
        /// 设置选中
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPressCheckBrush(DependencyObject obj, Brush value)
        {
            // A null argument is stored as a real local value. So SetPressCheckBrush(element,
            // null) hides a brush set on an ancestor, which differs from never calling the setter.
            // Because the metadata has AffectsRender, a change while the element is shown
            // invalidates its rendering.
            obj.SetValue(PressCheckBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 禁用笔刷

        /// <summary>
        /// 禁用笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty DisableBrushProperty =
            DependencyProperty.RegisterAttached(
                "DisableBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取禁用笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetDisableBrush(DependencyObject obj)
        {
            // Reads a property independent of ForeDisableBrush; although both carry the same
            // label, each keeps its own value and reading one never returns the other's. It is
            // null when neither this element nor any ancestor sets it.
            return (Brush)obj.GetValue(DisableBrushProperty);
        }

        /// <summary>
        /// 设置禁用笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDisableBrush(DependencyObject obj, Brush value)
        {
            // A local value set here outranks style setters and style triggers, so a trigger that
            // swaps this brush on a state change has no visible effect on an element that was
            // given a value through this method.
            obj.SetValue(DisableBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 前景悬停笔刷

        /// <summary>
        /// 前景悬停笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty ForeOverBrushProperty =
            DependencyProperty.RegisterAttached(
                "ForeOverBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取前景悬停笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeOverBrush(DependencyObject obj)
        {
            // Inheritance follows the element tree. An element that is not yet in a tree, or whose
            // ancestors set nothing, reads the null default even if some unrelated element has a
            // brush stored.
            return (Brush)obj.GetValue(ForeOverBrushProperty);
        }

        /// <summary>
        /// 设置前景悬停笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetForeOverBrush(DependencyObject obj, Brush value)
        {
            // Animations rank above local values. A storyboard animating this property wins while
            // it runs, and the value set here shows again once the animation is removed.
            obj.SetValue(ForeOverBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 前景选中笔刷

        /// <summary>
        /// 前景选中笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty ForePressCheckBrushProperty =
            DependencyProperty.RegisterAttached(
                "ForePressCheckBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取前景选中笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForePressCheckBrush(DependencyObject obj)
        {
            // The string passed to RegisterAttached, the field name without its Property suffix,
            // and the suffix of these Get and Set method names must stay identical. XAML resolves
            // the property by that name.
            return (Brush)obj.GetValue(ForePressCheckBrushProperty);
        }

        /// <summary>
        /// 设置前景选中笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetForePressCheckBrush(DependencyObject obj, Brush value)
        {
            // The owner type given at registration is this class, and WPF rejects a second
            // registration of the same name for the same owner. So a new property added to this
            // class needs a name not used by any field here.
            obj.SetValue(ForePressCheckBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 禁用笔刷

        /// <summary>
        /// 禁用笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty ForeDisableBrushProperty =
            DependencyProperty.RegisterAttached(
                "ForeDisableBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取禁用笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeDisableBrush(DependencyObject obj)
        {
            // Reads a property independent of DisableBrush, even though both sit under the same
            // label; one can be null while the other holds a brush. The default is null.
            return (Brush)obj.GetValue(ForeDisableBrushProperty);
        }

        /// <summary>
        /// 设置禁用笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetForeDisableBrush(DependencyObject obj, Brush value)
        {
            // Every descendant inherits the value unless it sets its own. Setting a brush on a
            // window therefore reaches each element below it whose template reads
            // ForeDisableBrush.
            obj.SetValue(ForeDisableBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 禁用图标

        /// <summary>
        /// 禁用图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty =
            DependencyProperty.RegisterAttached(
                "DisableIcon",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取禁用图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetDisableIcon(DependencyObject obj)
        {
            // The property is typed object, so no cast is applied and whatever was stored comes
            // back as is, null by default. The template that consumes it decides how that value is
            // shown.
            return obj.GetValue(DisableIconProperty);
        }

        /// <summary>
        /// 设置禁用图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDisableIcon(DependencyObject obj, object value)
        {
            // Any value, including null, passes the object type check, so this setter cannot fail
            // on type. If the value is a UIElement and several inheriting descendants present it
            // as content, WPF allows that one element only a single parent.
            obj.SetValue(DisableIconProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 第三图标

        /// <summary>
        /// 第三图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty ThirdIconProperty =
            DependencyProperty.RegisterAttached(
                "ThirdIcon",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取第三图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetThirdIcon(DependencyObject obj)
        {
            // Returns the stored object untouched, null unless this element or an ancestor set it.
            // It is unrelated to DisableIcon, Icon2 and the press icons, which are separate
            // registrations.
            return obj.GetValue(ThirdIconProperty);
        }

        /// <summary>
        /// 设置第三图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetThirdIcon(DependencyObject obj, object value)
        {
            // Because the property inherits, setting it on a container gives the same object to
            // each descendant that reads ThirdIcon. A descendant that needs a different icon must
            // set its own.
            obj.SetValue(ThirdIconProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 按下图标

        /// <summary>
        /// 按下图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty PressIconProperty =
            DependencyProperty.RegisterAttached(
                "PressIcon",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取按下图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon(DependencyObject obj)
        {
            // This is a separate registration from PressIcon2 and PressCheckIcon; the three never
            // share a value. With nothing set up the tree, it returns null.
            return obj.GetValue(PressIconProperty);
        }

        /// <summary>
        /// 设置按下图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPressIcon(DependencyObject obj, object value)
        {
            // A local value here outranks values from styles and templates, but an animation on
            // the property ranks above it while running.
            obj.SetValue(PressIconProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 选中图标

        /// <summary>
        /// 选中图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty PressCheckIconProperty =
            DependencyProperty.RegisterAttached(
                "PressCheckIcon",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取选中图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressCheckIcon(DependencyObject obj)
        {
            // Returns the inherited or local object for PressCheckIcon, or null. The caller must
            // handle null, because the default metadata value is null and nothing substitutes a
            // fallback icon.
            return obj.GetValue(PressCheckIconProperty);
        }

        /// <summary>
        /// 设置选中图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPressCheckIcon(DependencyObject obj, object value)
        {
            // Setting the default null locally stops inheritance from an ancestor;
            // ClearValue(PressCheckIconProperty) is what restores it.
            obj.SetValue(PressCheckIconProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 悬停笔刷

        /// <summary>
        /// 悬停笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty OverBrushProperty =
            DependencyProperty.RegisterAttached(
                "OverBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取悬停笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetOverBrush(DependencyObject obj)
        {
            // Reads a brush independent of ForeOverBrush, so a template can keep one brush for the
            // background and one for the foreground. It is null when unset everywhere up the tree.
            return (Brush)obj.GetValue(OverBrushProperty);
        }

        /// <summary>
        /// 设置悬停笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetOverBrush(DependencyObject obj, Brush value)
        {
            // The metadata has AffectsRender but not AffectsMeasure or AffectsArrange, so a change
            // redraws the element without asking for a new layout pass.
            obj.SetValue(OverBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 方向

        /// <summary>
        /// 方向依赖注入属性
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached(
                "Orientation",
                typeof(Orientation),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(Orientation.Horizontal,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取方向
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Orientation GetOrientation(DependencyObject obj)
        {
            // The default is Orientation.Horizontal. An element with no value on itself or any
            // ancestor reads Horizontal, and the unbox cast always succeeds because SetValue only
            // stores Orientation values.
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        /// <summary>
        /// 设置方向
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            // No validate callback is registered, so an enum value outside the named members, such
            // as (Orientation)5, is stored as given. How it behaves then depends on whatever reads
            // it.
            obj.SetValue(OrientationProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 文字

        /// <summary>
        /// 文字依赖注入属性
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached(
                "Text",
                typeof(string),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>  
        /// 取文字
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetText(DependencyObject obj)
        {
            // The default is null, not an empty string. Code that reads this and calls string
            // members must check for null when no element up the tree has set Text.
            return (string)obj.GetValue(TextProperty);
        }

        /// <summary>  
        /// 设置文字
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetText(DependencyObject obj, string value)
        {
            // The property inherits, so SetText(container, "x") makes every descendant that reads
            // Text see "x". A descendant that needs a different string must set its own.
            obj.SetValue(TextProperty, value);
        }
        #endregion

        #region 附加属性 —— 边距

        /// <summary>
        /// 边距附加属性
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.RegisterAttached(
               "Padding",
               typeof(Thickness),
               typeof(CommonAttachedHelper),
               new FrameworkPropertyMetadata(new Thickness(),
               FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 取Padding
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetPadding(DependencyObject obj)
        {
            // This property is registered with this class as owner, so it is distinct from
            // Control.Padding even though the name is the same. The default is an all-zero
            // Thickness, and the unbox returns a copy.
            return (Thickness)obj.GetValue(PaddingProperty);
        }

        /// <summary>
        /// 设置Padding
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPadding(DependencyObject obj, Thickness value)
        {
            // Only AffectsRender is set, so changing this value does not itself request a new
            // measure. Any layout change comes from the metadata of whatever property a template
            // binds it into.
            obj.SetValue(PaddingProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 边距

        /// <summary>
        /// 边距依赖注入属性
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.RegisterAttached(
                "Thickness",
                typeof(Thickness),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(new Thickness(),
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取边距
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetThickness(DependencyObject obj)
        {
            // This is separate from Padding despite sharing its label, and each keeps its own
            // value. The default is an all-zero Thickness on every side.
            return (Thickness)obj.GetValue(ThicknessProperty);
        }

        /// <summary>
        /// 设置边距
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetThickness(DependencyObject obj, Thickness value)
        {
            // A Thickness with negative sides is stored without any check here. Whether it is
            // rejected depends on the property it is later bound into.
            obj.SetValue(ThicknessProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 整数值

        /// <summary>
        /// 整数值依赖注入属性
        /// </summary>
        public static readonly DependencyProperty IntValueProperty =
            DependencyProperty.RegisterAttached(
                "IntValue",
                typeof(int),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取整数值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static int GetIntValue(DependencyObject obj)
        {
            // The default is the int 0, and it must box as an int to match the registered type.
            // The cast therefore always succeeds for values set through SetIntValue or SetValue.
            return (int)obj.GetValue(IntValueProperty);
        }

        /// <summary>
        /// 设置整数值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIntValue(DependencyObject obj, int value)
        {
            // Any int is accepted, negatives and int.MinValue included. Because the property
            // inherits, a value set on a container reaches each descendant that reads IntValue.
            obj.SetValue(IntValueProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 距离

        /// <summary>
        /// 距离依赖注入属性
        /// </summary>
        public static readonly DependencyProperty DoubleValueProperty =
            DependencyProperty.RegisterAttached(
                "DoubleValue",
                typeof(double),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取距离
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetDoubleValue(DependencyObject obj)
        {
            // The metadata default is written 0.0 and not 0, because WPF requires the default to
            // match the registered double type exactly. An int literal would box as int and
            // registration would throw when this class's static fields initialize.
            return (double)obj.GetValue(DoubleValueProperty);
        }

        /// <summary>
        /// 设置距离
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDoubleValue(DependencyObject obj, double value)
        {
            // No validate or coerce callback exists, so NaN, infinities and negative numbers are
            // all stored exactly as passed.
            obj.SetValue(DoubleValueProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 线宽

        /// <summary>
        /// 线宽依赖注入属性
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.RegisterAttached(
                "StrokeThickness",
                typeof(double),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取线宽
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetStrokeThickness(DependencyObject obj)
        {
            // The default is 0.0. A shape that binds its stroke width to this reads zero when
            // neither the element nor any ancestor sets it.
            return (double)obj.GetValue(StrokeThicknessProperty);
        }

        /// <summary>
        /// 设置线宽
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetStrokeThickness(DependencyObject obj, double value)
        {
            // There is no lower bound, so a negative thickness is stored as given. Inheritance
            // means a value set on a container applies to every descendant that reads
            // StrokeThickness.
            obj.SetValue(StrokeThicknessProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 布尔值

        /// <summary>
        /// 布尔值依赖注入属性
        /// </summary>
        public static readonly DependencyProperty BoolValueProperty =
            DependencyProperty.RegisterAttached(
                "BoolValue",
                typeof(bool),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取布尔值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetBoolValue(DependencyObject obj)
        {
            // The default is false. The unbox to bool succeeds because only bool values can be
            // stored under this registered type.
            return (bool)obj.GetValue(BoolValueProperty);
        }

        /// <summary>
        /// 设置布尔值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetBoolValue(DependencyObject obj, bool value)
        {
            // Setting true on a container switches on every descendant whose template reads
            // BoolValue. A descendant that sets false locally opts out, and ClearValue restores
            // inheritance.
            obj.SetValue(BoolValueProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 可见性

        /// <summary>
        /// 可见性依赖注入属性
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.RegisterAttached(
                "Visibility",
                typeof(Visibility),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(Visibility.Visible,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取可见性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj)
        {
            // This is independent of UIElement.Visibility. Reading or setting it does not show or
            // hide the element unless a template binds it into a real Visibility. The default is
            // Visible.
            return (Visibility)obj.GetValue(VisibilityProperty);
        }

        /// <summary>
        /// 设置可见性
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVisibility(DependencyObject obj, Visibility value)
        {
            // Setting Collapsed on a container gives every inheriting descendant Collapsed for
            // this property, while their own UIElement.Visibility stays as it was.
            obj.SetValue(VisibilityProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 图标宽度

        /// <summary>
        /// 图标宽度依赖注入属性
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.RegisterAttached(
                "IconWidth",
                typeof(double),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取图标宽度
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconWidth(DependencyObject obj)
        {
            // The default is 0.0. A template that binds an icon's Width to this gets zero width
            // when nothing up the tree sets IconWidth.
            return (double)obj.GetValue(IconWidthProperty);
        }

        /// <summary>
        /// 设置图标宽度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIconWidth(DependencyObject obj, double value)
        {
            // No range check is applied, so a negative or NaN width is stored as given. Whether it
            // is accepted later depends on the property it is bound into.
            obj.SetValue(IconWidthProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 图标高度

        /// <summary>
        /// 图标高度依赖注入属性
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.RegisterAttached(
                "IconHeight",
                typeof(double),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取图标高度
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconHeight(DependencyObject obj)
        {
            // This pairs with IconWidth but is registered separately, so setting one leaves the
            // other at its own inherited or default 0.0.
            return (double)obj.GetValue(IconHeightProperty);
        }

        /// <summary>
        /// 设置图标高度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIconHeight(DependencyObject obj, double value)
        {
            // The value inherits down the tree. Setting it on a list container gives every item
            // that reads IconHeight the same height unless an item sets its own.
            obj.SetValue(IconHeightProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 图标

        /// <summary>
        /// 图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty Icon2Property =
            DependencyProperty.RegisterAttached(
                "Icon2",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetIcon2(DependencyObject obj)
        {
            // Returns the stored object without a cast, null by default. This is a separate
            // property from ThirdIcon, DisableIcon and the press icons.
            return obj.GetValue(Icon2Property);
        }

        /// <summary>
        /// 设置图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIcon2(DependencyObject obj, object value)
        {
            // Any object, including null, is accepted. A null set here is a local value and hides
            // an icon set on an ancestor.
            obj.SetValue(Icon2Property, value);
        }
        #endregion

        #region 依赖注入属性 —— 按下图标

        /// <summary>
        /// 按下图标依赖注入属性
        /// </summary>
        public static readonly DependencyProperty PressIcon2Property =
            DependencyProperty.RegisterAttached(
                "PressIcon2",
                typeof(object),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取按下图标
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon2(DependencyObject obj)
        {
            // This is independent of PressIcon, so both can hold different objects on the same
            // element. It returns null when nothing up the tree sets it.
            return obj.GetValue(PressIcon2Property);
        }

        /// <summary>
        /// 设置按下图标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPressIcon2(DependencyObject obj, object value)
        {
            // Because the property inherits, a value set on a container reaches each descendant
            // reading PressIcon2 unless that descendant has its own local or style value.
            obj.SetValue(PressIcon2Property, value);
        }
        #endregion

        #region 依赖注入属性 —— 图标笔刷

        /// <summary>
        /// 图标笔刷依赖注入属性
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty =
            DependencyProperty.RegisterAttached(
                "IconBrush",
                typeof(Brush),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取图标笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetIconBrush(DependencyObject obj)
        {
            // The default is null. A template that paints an icon with this brush draws nothing
            // when neither the element nor an ancestor supplies one.
            return (Brush)obj.GetValue(IconBrushProperty);
        }

        /// <summary>
        /// 设置图标笔刷
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIconBrush(DependencyObject obj, Brush value)
        {
            // A change while the element is shown invalidates its rendering because of
            // AffectsRender, so the new brush appears without a layout pass.
            obj.SetValue(IconBrushProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 位置

        /// <summary>
        /// 位置依赖注入属性
        /// </summary>
        public static readonly DependencyProperty PlacementProperty =
            DependencyProperty.RegisterAttached(
                "Placement",
                typeof(PlacementMode),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(PlacementMode.Absolute,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>  
        /// 取位置
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static PlacementMode GetPlacement(DependencyObject obj)
        {
            // The default is PlacementMode.Absolute. It is only a stored value, so nothing is
            // positioned by it unless a template binds it into a popup or tooltip Placement.
            return (PlacementMode)obj.GetValue(PlacementProperty);
        }

        /// <summary>  
        /// 设置位置
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPlacement(DependencyObject obj, PlacementMode value)
        {
            // No validate callback is registered, so any PlacementMode value, including one
            // outside the named members, is stored as given.
            obj.SetValue(PlacementProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 透明度

        /// <summary>
        /// 透明度依赖注入属性
        /// </summary>
        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.RegisterAttached(
                "Opacity",
                typeof(double),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// 获取透明度
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetOpacity(DependencyObject obj)
        {
            // The default is 0.0, unlike UIElement.Opacity, which defaults to 1.0. Anything bound
            // to this with nothing set up the tree therefore reads 0.0.
            return (double)obj.GetValue(OpacityProperty);
        }

        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetOpacity(DependencyObject obj, double value)
        {
            // Values are not clamped to the range 0 to 1. A value such as 1.5 or -0.2 is stored
            // exactly, and any limiting happens in the property it is bound into.
            obj.SetValue(OpacityProperty, value);
        }
        #endregion

        #region 依赖注入属性 —— 位置

        /// <summary>
        /// 位置依赖注入属性
        /// </summary>
        public static readonly DependencyProperty DockProperty =
            DependencyProperty.RegisterAttached(
                "Dock",
                typeof(Dock),
                typeof(CommonAttachedHelper),
                new FrameworkPropertyMetadata(Dock.Left,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>  
        /// 取位置
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Dock GetDock(DependencyObject obj)
        {
            // This is separate from DockPanel.Dock, so it does not place children in a DockPanel
            // by itself. The default is Dock.Left, and the unbox always yields a Dock.
            return (Dock)obj.GetValue(DockProperty);
        }

        /// <summary>  
        /// 设置位置
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDock(DependencyObject obj, Dock value)
        {
            // The property inherits, so a side set on a container reaches every descendant that
            // reads Dock. A child that needs another side must set its own value.
            obj.SetValue(DockProperty, value);
        }
        #endregion
    }
}
