/*
 * Extension methods that walk WPF element trees. Two lazy generators search downward depth-first
 * and yield every descendant of type T in pre-order, one through the visual tree and one through
 * the logical tree. Two methods climb upward and return the nearest ancestor of type T, or null
 * once no parent is left. A null start yields nothing for the downward searches.
 */
using Diagnosis.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Diagnosis
{
    public static class Extentions
    {
        /// <summary>
        /// 根据可视化树，向下寻找子节点
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Children are visited in index order, and each child's whole subtree is yielded
                // before its next sibling. A Panel whose first child is a Grid holding a TextBox
                // yields the Grid, then the TextBox, then the Panel's second child.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// 根据逻辑树，向下寻找子节点
        /// </summary>
        public static IEnumerable<T> FindLogicalChildren<T>(this DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // OfType drops logical children that are not DependencyObjects, such as plain
                // strings used as content.
                foreach (DependencyObject child in LogicalTreeHelper.GetChildren(depObj).OfType<DependencyObject>())
                {
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindLogicalChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// The search starts from the parent, so the starting element itself is never returned even
        /// when it is of type T.
        /// </summary>
        public static T FindVisualAncestor<T>(this DependencyObject dependencyObject) where T : class
        {
            DependencyObject target = dependencyObject;
            do
            {
                target = VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));
            return target as T;
        }

        /// <summary>
        /// 根据逻辑树，向上寻找父节点
        /// </summary>
        public static T FindLogicalAncestor<T>(this DependencyObject dependencyObject) where T : class
        {
            DependencyObject target = dependencyObject;
            do
            {
                var temp = target;
                // Where the logical tree has no parent, as for parts created from a template, the
                // visual parent is used instead, so the climb can continue past them.
                target = LogicalTreeHelper.GetParent(target);
                if (target == null)
                    target = VisualTreeHelper.GetParent(temp);
            }
            while (target != null && !(target is T));
            return target as T;
        }
    }
}
