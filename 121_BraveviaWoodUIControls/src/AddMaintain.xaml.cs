/*
 * Runs a modal dialog that builds one new maintenance item, validates it, copies its chosen image
 * into the save folder and hands the item to the shared maintenance view model. The constructor
 * binds the window to itself. When there is more than one machine, it also fills the machine list
 * and records where each listed name sits in Machines. View_Click stores the picked image path.
 * Confirm_Click runs check, copies that file, attaches the selected machine, adds the item and
 * closes. Cancel closes without adding anything.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Wood.UI.Controls
{
    using Uri = System.Uri;

    /// <summary>
    /// AddMaintain.xaml 的交互逻辑
    /// </summary>
    public partial class AddMaintain : Window
    {
        /// <summary>
        /// The item being edited. The constructor replaces it, XAML bindings read it through
        /// DataContext, and Confirm_Click passes it to the view model.
        /// </summary>
        public MaintainData Maintain { get; set; } = null;

        // Position in Machines of each entry shown in the machine combo box.
        private readonly List<int> machineIndices = new List<int>();

        public AddMaintain()
        {
            // Maintain is replaced before InitializeComponent, so bindings created there see the
            // new object; the window raises no change notice for this property.
            this.DataContext = this;
            this.Maintain = new MaintainData();
            InitializeComponent();
            // 多机床UI需要变化
            if (MaintainManagementViewModel.Instance.Machines.Count == 1)
            {
                chooseMachine.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // index counts every machine, including those skipped for an empty name, so
                // machineIndices maps a combo position to a Machines position; for names "A", "",
                // "C" the combo shows A and C, and the indices are 0 and 2.
                int index = 0;
                foreach (var item in MaintainManagementViewModel.Instance.Machines)
                {
                    if (!string.IsNullOrEmpty(item.MachineName))
                    {
                        machine.Items.Add(item.MachineName);
                        machineIndices.Add(index);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns a new array of all TimeUnit values on each read, for the unit selector to bind
        /// to.
        /// </summary>
        public Array TimeUnits
        {
            get { return Enum.GetValues(typeof(TimeUnit)); }
        }

        public Array TimingTypes
        {
            get { return Enum.GetValues(typeof(TimingType)); }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            if(!check())
            {
                return;
            }

            // The copy happens only when ImagePath names an existing file, so the default empty
            // path skips it; Maintain.ImagePath keeps the source path, not the copy's.
            string sourceFile = Maintain.ImagePath;
            if (System.IO.File.Exists(sourceFile))
            {
                string desFile = ConfigPath.GetSavePath("Maintain\\Image\\" + System.IO.Path.GetFileName(sourceFile));
                using (System.Drawing.Image dd = System.Drawing.Image.FromFile(sourceFile))
                {
                    dd.Save(desFile);
                }
            }
            // 多机床UI需要变化
            if(MaintainManagementViewModel.Instance.Machines.Count > 1)
            {
                // Only set with several machines; with one machine the item keeps its default
                // Machine (ChIndex 0). check has already ensured SelectedItem is not null, so
                // SelectedIndex is a valid index into machineIndices.
                Maintain.Machine = new Machine()
                {
                    ChIndex = machineIndices[machine.SelectedIndex],
                    MachineName = machine.SelectedItem.ToString()
                };
            }

            MaintainManagementViewModel.Instance.Add(Maintain);
            this.Close();
        }

        private void View_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openfileDialog = new Microsoft.Win32.OpenFileDialog();
            // The filter text is localized, with the given pattern as the fallback.
            openfileDialog.Filter = Localizer.LS("Maintain.ImageFilter", "图片|*.jpg;*.png;*.gif;*.bmp;*.jpeg");
            if (openfileDialog.ShowDialog().GetValueOrDefault())
            {
                string file = openfileDialog.FileName;
                imagePath.Text = file;
                Maintain.ImagePath = file;
                // The preview loads the picked file from an absolute URI.
                imageShow.Source = new BitmapImage(new Uri(file, UriKind.Absolute));
            }
        }

        /// <summary>
        /// Stops at the first failing rule and writes its message to errorInfo. The rules are
        /// checked in order: non-empty name, a numeric period, a period from 1 to 99999, then a
        /// machine when several exist. For example, "abc" fails the parse, while "0" parses but
        /// fails the range.
        /// </summary>
        private bool check()
        {
            if(string.IsNullOrEmpty(projectName.Text))
            {
                errorInfo.Text = Localizer.LS("Maintain.CannotNull", "保养项目不能为空！");
                return false;
            }
            int period = 0;
            if(!Int32.TryParse(this.period.Text, out period))
            {
                errorInfo.Text = Localizer.LS("Maintain.PeriodIsNumber", "保养周期应为数字！");
                return false;
            }
            if(period<1 || period>99999)
            {
                errorInfo.Text = string.Format(Localizer.LS("Maintain.MaintainRange", "保养周期范围为[{0},{1}]"), 1, 99999);
                return false;
            }
            if (MaintainManagementViewModel.Instance.Machines.Count > 1 && machine.SelectedItem == null)
            {
                errorInfo.Text = Localizer.LS("Maintain.ChooseMachine", "请选择机床！");
                return false;
            }
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the cursor in the project name box when the window opens.
            projectName.Focus();
        }
    }
}
