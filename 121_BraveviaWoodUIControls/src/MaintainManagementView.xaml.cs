/*
 * Code-behind for the maintenance list panel, bound to the view model singleton. Add opens
 * AddMaintain modally, and that dialog adds the item itself. Delete calls the view model directly;
 * Reset calls it only after a yes/no prompt answers "Yes". A checked checkbox may require a
 * password dialog before it stays checked. The machine selector is hidden when only one machine
 * exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Interactions.Controls;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// MaintainManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class MaintainManagementView : UserControl
    {
        public MaintainManagementView()
        {
            this.DataContext = MaintainManagementViewModel.Instance;
            InitializeComponent();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            AddMaintain Amaintain = new AddMaintain();
            // Blocks until the dialog closes; the result is not read, because the dialog adds its
            // item itself.
            Amaintain.ShowDialog();
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            MaintainManagementViewModel.Instance.Delete();
        }

        public void Reset_Click(object sender, RoutedEventArgs e)
        {
            string respond = Input.Lua_ShowYesNo(Localizer.LS("Maintain.SureToReset","确定执行重置保养操作？"), "MelroRix", Localizer.LS("UI.Yes","是"), Localizer.LS("UI.No", "否"), "Warning");
            if(respond == "Yes")
            {
                // Runs only on the exact response "Yes"; any other answer leaves the items as they
                // are.
                MaintainManagementViewModel.Instance.Reset();
            }
        }

        private void checkbox1_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            string res = "Yes";
            // Without the password check, res stays "Yes" and the box simply stays checked; with
            // it, any dialog result other than "Yes" unchecks the box.
            if (MaintainManagementViewModel.Instance.IsCheckPassword)
            {
                res = Input.Lua_ShowDialog("MelroRix", Bravevia.Phoenix.Framework.Phoenix.G.Setting.UIDir + "Pages\\DialogBox\\PasswordDialog.xaml", "Manufacturer"); 
            }
            if(res=="Yes")
            {
                checkbox.IsChecked = true;
            }
            else
            {
                checkbox.IsChecked = false;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // 多机床UI需要变化
            if (MaintainManagementViewModel.Instance.Machines.Count == 1)
            {
                chooseMachine.Visibility = System.Windows.Visibility.Collapsed;
            }

        }
    }
}
