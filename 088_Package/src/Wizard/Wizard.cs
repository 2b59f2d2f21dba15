using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Package.Wizard
{
    /// <summary>
    /// Wizard holding WizardPage items and showing one at a time, with Back, Next, Finish and
    /// Cancel buttons bound to the routed commands NextPage, PreviousPage, Finish and Cancel.
    /// Once Finish has been pressed without closing the window, Back and Next stay disabled.
    /// </summary>
    public class Wizard : ItemsControl
    {
        private const string TEMPLATE = @"
<ControlTemplate TargetType='ItemsControl'
    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
    xmlns:w='clr-namespace:Package.Wizard;assembly=DiagnosisPack'>
  <DockPanel>
    <StackPanel DockPanel.Dock='Bottom' Orientation='Horizontal' HorizontalAlignment='Right' Margin='10'>
      <Button Content='&lt;' MinWidth='75' Margin='5,0,0,0' Command='{x:Static w:Wizard.PreviousPageCommand}' />
      <Button Content='&gt;' MinWidth='75' Margin='5,0,0,0' Command='{x:Static w:Wizard.NextPageCommand}' />
      <Button Content='{Binding FinishContent}' MinWidth='75' Margin='5,0,0,0' Command='{x:Static w:Wizard.FinishCommand}' />
      <Button Content='{Binding CancelButtonContent, RelativeSource={RelativeSource TemplatedParent}}' MinWidth='75' Margin='5,0,0,0' Command='{x:Static w:Wizard.CancelCommand}' />
    </StackPanel>
    <ContentPresenter Margin='10' Content='{Binding CurrentPage, RelativeSource={RelativeSource TemplatedParent}}' />
  </DockPanel>
</ControlTemplate>";

        public static readonly RoutedCommand NextPageCommand = new RoutedCommand("NextPage", typeof(Wizard));
        public static readonly RoutedCommand PreviousPageCommand = new RoutedCommand("PreviousPage", typeof(Wizard));
        public static readonly RoutedCommand FinishCommand = new RoutedCommand("Finish", typeof(Wizard));
        public static readonly RoutedCommand CancelCommand = new RoutedCommand("Cancel", typeof(Wizard));

        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register(
            "CurrentPage", typeof(WizardPage), typeof(Wizard),
            new PropertyMetadata(null, (d, e) => ((Wizard)d).PageChanged?.Invoke(d, new RoutedEventArgs())));

        public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register(
            "CancelButtonContent", typeof(object), typeof(Wizard), new PropertyMetadata("Cancel"));

        private bool finishStarted;

        public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);

        public class CancelRoutedEventArgs : RoutedEventArgs
        {
            public bool Cancel { get; set; }
        }

        public static Wizard Instance { get; private set; }

        public event CancelRoutedEventHandler Next;

        public event RoutedEventHandler Finish;

        public event RoutedEventHandler PageChanged;

        public WizardPage CurrentPage
        {
            get { return (WizardPage)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        public object CancelButtonContent
        {
            get { return GetValue(CancelButtonContentProperty); }
            set { SetValue(CancelButtonContentProperty, value); }
        }

        public bool CanFinish { get; set; } = true;

        public bool FinishButtonClosesWindow { get; set; } = true;

        public Wizard()
        {
            Instance = this;
            Template = (ControlTemplate)XamlReader.Parse(TEMPLATE);
            CommandBindings.Add(new CommandBinding(NextPageCommand, ExecuteSelectNextPage, (s, e) => e.CanExecute = !finishStarted && PageAfter(CurrentPage) != null));
            CommandBindings.Add(new CommandBinding(PreviousPageCommand, (s, e) => CurrentPage = PageBefore(CurrentPage), (s, e) => e.CanExecute = !finishStarted && PageBefore(CurrentPage) != null));
            CommandBindings.Add(new CommandBinding(FinishCommand, ExecuteFinish, (s, e) => e.CanExecute = CanFinish && (CurrentPage == null || CurrentPage.CanFinish)));
            CommandBindings.Add(new CommandBinding(CancelCommand, (s, e) => Window.GetWindow(this)?.Close()));
            Loaded += (s, e) => CurrentPage = CurrentPage ?? Items.OfType<WizardPage>().FirstOrDefault();
        }

        public WizardPage GetWizardPage(string name)
        {
            return Items.OfType<WizardPage>().FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Asks the Next handlers, then shows the current page's NextPage, else the following item.
        /// </summary>
        public void ExecuteSelectNextPage(object sender, ExecutedRoutedEventArgs e)
        {
            var args = new CancelRoutedEventArgs();
            Next?.Invoke(this, args);
            var next = PageAfter(CurrentPage);
            if (!args.Cancel && next != null)
            {
                CurrentPage = next;
            }
            CommandManager.InvalidateRequerySuggested();
        }

        private void ExecuteFinish(object sender, ExecutedRoutedEventArgs e)
        {
            Finish?.Invoke(this, new RoutedEventArgs());
            if (FinishButtonClosesWindow)
            {
                Window.GetWindow(this)?.Close();
                return;
            }
            finishStarted = true;
            CanFinish = false;
            CommandManager.InvalidateRequerySuggested();
        }

        private WizardPage PageAfter(WizardPage page)
        {
            if (page?.NextPage != null)
            {
                return page.NextPage;
            }
            var index = Items.IndexOf(page);
            return index >= 0 && index + 1 < Items.Count ? Items[index + 1] as WizardPage : null;
        }

        private WizardPage PageBefore(WizardPage page)
        {
            var index = Items.IndexOf(page);
            return index > 0 ? Items[index - 1] as WizardPage : null;
        }
    }
}
