/*
 * Text input paired with a list of the names of all WPF Brushes properties, so the user can type a
 * color name or pick one. Typing filters the list to names that start with the trimmed text, the
 * arrow keys move focus between the box and the list, and picking an item copies its name into the
 * box. Value reads and writes the box text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;
using System.ComponentModel;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// LuaInputColorPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LuaInputColorPanel : UserControl, IInputPanel
    {
        private ICollectionView view;

        public LuaInputColorPanel()
        {
            InitializeComponent();

            // Reflection on Brushes yields one name per predefined brush, such as Red, in
            // reflection order.
            PropertyInfo[] propertyInfo = typeof(Brushes).GetProperties();
            List<string> list= new List<string>();
            foreach (var item in propertyInfo)
            {
                list.Add(item.Name);
            }
            // The default view wraps the list, so Input_TextChanged can filter what is shown
            // without changing the list itself.
            view = CollectionViewSource.GetDefaultView(list);
            this.list.ItemsSource = view;
            // Focus and select-all wait for Loaded, when the box is in the visual tree and can
            // take focus.
            this.Loaded += (s, e) =>
            {
                Selection() ;
            };

        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            try
            {
                if (e.Key == Key.Down)
                {
                    // Down from the box focuses the first item's container. ContainerFromIndex
                    // returns null when that container has not been generated, and the resulting
                    // exception is caught and logged below.
                    if (Input.IsFocused && list.Items.Count > 0)
                        ((list.ItemContainerGenerator.ContainerFromIndex(0) as UIElement)).Focus();
                }
                else if (e.Key == Key.Up)
                {
                    // Up on the first item goes back to the box with its text selected.
                    if (list.SelectedIndex == 0 && !Input.IsFocused)
                    {
                        Input.Focus();
                        Input.SelectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
        }

        /// <summary>
        /// 输入内容
        /// </summary>
        public Object Value
        {
            get
            {
                return Input.Text;
            }
            set
            {
                // A null value clears and disables the box; any other value is shown through
                // ToString and re-enables it.
                if (value == null)
                {
                    Input.Text = string.Empty;
                    Input.IsEnabled = false;
                    return;
                }

                Input.Text = value.ToString();
                Input.IsEnabled = true;
            }
        }

        public void Selection()
        {
            Input.Focus();
            Input.SelectAll();
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (list.SelectedItem == null)
                return;
            this.Input.Text = list.SelectedItem.ToString();
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only typing refilters: text set from the list or through Value arrives while the box
            // lacks focus, so the filter stays as it is.
            if (!Input.IsFocused)
            { return; }
            string txt = Input.Text.Trim();

            if (this.view != null)
            {
                view.Filter = (item) =>
                {
                    // Prefix match that ignores case, so empty text matches every name; assigning
                    // Filter refreshes the view.
                    return item.ToString().StartsWith(txt, StringComparison.CurrentCultureIgnoreCase);
                };
            }
        }
    }
}
