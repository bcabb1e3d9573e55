/*
 * Static helpers for views: look up application resource text, search the visual tree for a child
 * of an exact type, set flow direction over a whole subtree, and clip an element to an ellipse or
 * a rounded rectangle. The tree helpers recurse through VisualTreeHelper, so they only reach
 * elements already in the visual tree. The clip helpers read ActualWidth and ActualHeight, so they
 * are meant to run after layout has sized the element.
 */
using System.Windows;

using System.Runtime.CompilerServices;using System.Windows.Media;

namespace CommonRegister.HelpersInternal
{
    class ViewHelper
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetResource(string key)
        {
            return Application.Current.TryFindResource(key).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static T GetChildElement<T>(DependencyObject parent, string childName = "") where T : FrameworkElement
        {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject depObj = VisualTreeHelper.GetChild(parent, i);
                if (depObj.GetType() == typeof(T))
                {
                    if (((T)depObj).Name == childName || childName == "")
                    {
                        return (T)depObj;
                    }
                }
                T childElement = GetChildElement<T>(depObj, childName);
                if (childElement != null)
                {
                    return childElement;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlowDirection(DependencyObject parent, FlowDirection value)
        {
            // Elements that are not FrameworkElements are skipped, but their children are still
            // visited.
            FrameworkElement parentElement = parent as FrameworkElement;
            if (parentElement != null)
            {
                parentElement.FlowDirection = value;
            }
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                SetFlowDirection(child, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClipCircle(FrameworkElement fe)
        {
            // Half the size gives both the centre and the radii; a 100 by 60 element gets an
            // ellipse centred at (50, 30) with radii 50 and 30.
            double radiusX = fe.ActualWidth / 2;
            double radiusY = fe.ActualHeight / 2;

            fe.Clip = new EllipseGeometry(new Point(radiusX, radiusY), radiusX, radiusY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClipCornerRadius(FrameworkElement grid, double radiusX)
        {
            if (grid == null)
            {
                return;
            }
            else
            {
                // A negative radius is clamped to 0, which gives square corners.
                if (radiusX < 0)
                    radiusX = 0;
            }

            // The given value is halved before use, so passing 10 rounds each corner with a radius
            // of 5.
            grid.Clip = new RectangleGeometry(new Rect(0, 0, grid.ActualWidth, grid.ActualHeight), radiusX / 2, radiusX / 2);
        }
    }
}
