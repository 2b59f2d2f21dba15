/*
 * Defines the common shape of a page: identity, icon, title, content and ordering hints. A
 * subclass sets all of these in SetPageInfo.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Diagnosis
{
    /// <summary>
    /// 每个Page需要从BasePage继承
    /// </summary>
    public abstract class BasePage : UserControl
    {
        public virtual PageType Type { get; protected set; }

        public virtual BitmapImage Image { get; protected set; } = null;

        public virtual ContentControl PageContent { get; protected set; } = null;

        public virtual string ID { get; protected set; } = string.Empty;

        /// <summary>
        /// InsertBefore and InsertAfter hold comma-separated page IDs that TopologicalSort uses to
        /// reorder pages. An empty value adds no constraint.
        /// </summary>
        public virtual string InsertBefore { get; protected set; } = string.Empty;

        public virtual string InsertAfter { get; protected set; } = string.Empty;

        public virtual string Title { get; protected set; } = string.Empty;

        public abstract void SetPageInfo();
    }
}
