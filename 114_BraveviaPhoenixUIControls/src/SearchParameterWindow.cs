/*
 * Builds a small fixed-size dialog in code, without XAML, around the SearchContext of the given
 * ParameterView. The editable combo box lists the context's search history, and the search button
 * hands the typed text to the context. Closing the window makes the context save its history.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// The search dialog of a ParameterView: a value (editable, with the search history) looked up through the view's
    /// SearchContext; each search selects the next match in the view.
    /// </summary>
    public class SearchParameterWindow : Window
    {
        private readonly SearchContext context;
        private readonly ComboBox valueBox;

        public SearchParameterWindow(ParameterView view)
        {
            // The binding to SearchHistoryList below resolves against this context because it
            // becomes the window's DataContext.
            context = view.SearchParameter;
            DataContext = context;
            Title = Localizer.LS("UI.Controls.SearchParameter", "查找参数");
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;

            valueBox = new ComboBox { IsEditable = true, MinWidth = 240, Margin = new Thickness(8) };
            valueBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("SearchHistoryList"));
            var search = new Button { Content = Localizer.LS("UI.Controls.Search", "查找"), IsDefault = true, MinWidth = 80, Margin = new Thickness(8) };
            // This only sets SearchValue; the lookup itself happens inside the context. IsDefault
            // lets Enter trigger this button, and IsCancel on the close button lets Escape close
            // the window.
            search.Click += (s, e) => context.SearchValue = valueBox.Text;
            var close = new Button { Content = Localizer.LS("UI.Controls.Close", "关闭"), IsCancel = true, MinWidth = 80, Margin = new Thickness(8) };
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(valueBox);
            panel.Children.Add(search);
            panel.Children.Add(close);
            Content = panel;
            // History is saved whenever the window closes, whether by the close button, Escape or
            // the title bar.
            Closed += (s, e) => context.SaveSearchHistory();
        }
    }
}
