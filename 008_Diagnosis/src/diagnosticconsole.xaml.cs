/*
 * Code-behind for the addressing console page: it sets the page's id, neighbours, icon and
 * localized texts, then hands the work to a DConsoleViewModelEx that is also its DataContext. The
 * pin list gets a context menu whose delete item passes the selected PinData rows to the view
 * model, the multiline box switches the input between wrapped multi-line entry and single-line
 * entry, and the execute button calls DoDiagonst.
 */
namespace Diagnosis
{
    using Diagnosis.Model;
    using Diagnosis.ViewModel;
    using Bravevia.Phoenix.Localization;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// DiagnosticConsole.xaml 的交互逻辑
    /// </summary>
    public partial class DiagnosticConsole : BasePage
    {
        private DConsoleViewModelEx dConsoleViewModel;

        public override void SetPageInfo()
        {
            ID = "Diagnosis.DiagnosticConsole";
            // InsertBefore and InsertAfter give the ids of the pages this one is ordered against.
            InsertBefore = "Diagnosis.DiagnosticTools";
            InsertAfter = "Diagnosis.SystemExamination";
            var uriSource = @"pack://application:,,,/Diagnosis;component/Images/health/ico_SysRepair.png";
            Image = new BitmapImage(new Uri(uriSource, UriKind.RelativeOrAbsolute));
            Title = "Diagnosis.ConsoleTabTitle".LS("寻址");
            PageContent = this;

            multiline.Content = "Diagnosis.Consolemultiline".LS("启用多行");
            ok.Content = "Diagnosis.ConsoleClickOk".LS("执行");
            PathName.Header = "Diagnosis.ConsolePathName".LS("寻址路径");
            PathValue.Header = "Diagnosis.ConsolePathValue".LS("值");
        }

        public DiagnosticConsole()
        {
            InitializeComponent();
            // SetPageInfo writes to named controls, so it must follow InitializeComponent, which
            // creates them.
            SetPageInfo();
            this.dConsoleViewModel = new DConsoleViewModelEx(this);
            this.DataContext = this.dConsoleViewModel;
            var contextMenu = new ContextMenu();
            var deletePins = new MenuItem()
            {
                Header = "Diagnosis.ConsoleDelete".LS("删除")
            };
            deletePins.Click += (s, e) =>
            {
                this.DeletePins();
            };
            contextMenu.Items.Add(deletePins);
            PinDatas.ContextMenu = contextMenu;
            // Focus is requested on Loaded, once the page's controls are in the visual tree.
            this.Loaded += (s, e) =>
            {
                this.input.TextBox.Focus();
            };
        }

        private void DeletePins()
        {
            var datas = PinDatas.SelectedItems;
            // With nothing selected a localized hint is appended to the output instead of calling
            // the view model.
            if (datas.Count == 0)
            {
                this.output.Text += "Diagnosis.ConsoleChoseToDelete".LS("\r 请选择要删除的条目");
                return;
            }
            var selects = new List<PinData>();
            foreach (var item in datas)
            {
                // Selected rows of any other type are skipped.
                if (item is PinData pin) { selects.Add(pin); }
            }
            this.dConsoleViewModel.DeletePins(selects);
        }

        private void multiline_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking only recentres the text; the wrapping and return-key settings made when
            // checking stay as they were.
            if (multiline.IsChecked == true)
            {
                //输入多行
                this.dConsoleViewModel.DeleteKeys();
                this.input.TextBox.TextWrapping = TextWrapping.Wrap;
                this.input.TextBox.AcceptsReturn = true;
                this.input.TextBox.VerticalContentAlignment = VerticalAlignment.Top;
            }
            else
            {
                //输入单行，默认map '\n'
                this.dConsoleViewModel.AddKeys();
                this.input.TextBox.VerticalContentAlignment = VerticalAlignment.Center;
            }
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            this.dConsoleViewModel.DoDiagonst();
        }
    }
}
