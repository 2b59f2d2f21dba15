/*
 * Turns a TextBlock into a clickable link. At initialization it replaces its inlines with a
 * Hyperlink to LinkUri whose text is the existing Text or, if that is blank, the URI itself, and a
 * click passes the URI to Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;
using System.Diagnostics;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 超链接
    /// </summary>
    public class HyperlinkControl : TextBlock
    {
        /// <summary>
        /// Read only once, in OnInitialized; changing it later does not rebuild the link.
        /// </summary>
        public static readonly DependencyProperty LinkUriProperty =
            DependencyProperty.Register("LinkUri", typeof(string), typeof(HyperlinkControl), new UIPropertyMetadata(string.Empty));

        Hyperlink link = new Hyperlink();


        /// <summary>
        /// 构造函数
        /// </summary>
        public HyperlinkControl()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            try
            {
                base.OnInitialized(e);
                // Without a URI the control stays a plain TextBlock.
                if (string.IsNullOrWhiteSpace(LinkUri))
                {
                    return;
                }
                this.Inlines.Clear();
                string linkText = string.Empty;
                if (string.IsNullOrWhiteSpace(this.Text))
                {
                    linkText = LinkUri;
                }
                else
                {
                    linkText = this.Text;
                }

                Run r = new Run(linkText);
                link.Inlines.Add(r);
                // new Uri throws for a relative or malformed string; the catch below logs that as
                // a warning instead of letting initialization fail.
                link.NavigateUri = new Uri(LinkUri);
                link.Click += link_Click;
                this.Inlines.Add(link);
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("UI.Controls.HyperlinkInitError", "Hyperlink初始化错误,") + ex.Message);
            }
        }

        private void link_Click(object sender, RoutedEventArgs e)
        {
            // Uses the AbsoluteUri of the stored NavigateUri, not the current LinkUri value.
            Process.Start(new ProcessStartInfo(link.NavigateUri.AbsoluteUri));
        }

        public string LinkUri
        {
            get
            {
                return (string)this.GetValue(LinkUriProperty);
            }
            set
            {
                this.SetValue(LinkUriProperty, value);
            }
        }
    }
}
