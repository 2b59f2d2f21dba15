using System.Windows;
using System.Windows.Media;

namespace NcConfig.Controls
{
    public static class VisualTreeExtensions
    {
        /// <summary>The first descendant of the type in the visual tree (depth first), or null.</summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? child.FindVisualChild<T>();
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>All descendants of the type in the visual tree (depth first).</summary>
        public static System.Collections.Generic.IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; parent != null && i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T t)
                    yield return t;
                foreach (var found in child.FindVisualChildren<T>())
                    yield return found;
            }
        }
    }
}
