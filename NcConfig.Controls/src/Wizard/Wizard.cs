using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NcConfig.Controls.Wizard
{
    /// <summary>
    /// A wizard: its pages are shown one at a time; the last created wizard is Instance (the one on screen).
    /// </summary>
    public class Wizard : ContentControl
    {
        public static readonly RoutedCommand SelectNextPage = new RoutedCommand("SelectNextPage", typeof(Wizard));
        public static readonly RoutedCommand SelectPreviousPage = new RoutedCommand("SelectPreviousPage", typeof(Wizard));

        private WizardPage currentPage;

        public Wizard()
        {
            Instance = this;
            Loaded += delegate { if (Content == null) CurrentPage = Pages.FirstOrDefault(); };
            CommandBindings.Add(new CommandBinding(SelectNextPage, ExecuteSelectNextPage, (s, e) => e.CanExecute = CurrentPage != null && CurrentPage.CanSelectNextPage));
            CommandBindings.Add(new CommandBinding(SelectPreviousPage, (s, e) => Select(Pages.IndexOf(CurrentPage) - 1)));
        }

        public static Wizard Instance { get; private set; }

        public ObservableCollection<WizardPage> Pages { get; } = new ObservableCollection<WizardPage>();

        public WizardPage CurrentPage
        {
            get { return currentPage ?? (currentPage = Pages.FirstOrDefault()); }
            set
            {
                currentPage = value;
                Content = value;
            }
        }

        public void ExecuteSelectNextPage(object sender, ExecutedRoutedEventArgs e)
        {
            Select(Pages.IndexOf(CurrentPage) + 1);
        }

        private void Select(int index)
        {
            if (index >= 0 && index < Pages.Count)
                CurrentPage = Pages[index];
        }
    }

    /// <summary>A page of the wizard; its Content is the page's view.</summary>
    public class WizardPage : ContentControl
    {
        public bool CanSelectNextPage { get; set; } = true;
        public bool CanFinish { get; set; }
    }

    /// <summary>The view of a wizard's last page (the result of the wizard's work).</summary>
    public class FinishPage : UserControl
    {
    }
}
