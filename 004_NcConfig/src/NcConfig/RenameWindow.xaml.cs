/*
 * A rename dialog for one configuration entry. The constructor snapshots the Chinese and English
 * names of every entry in the shared configuration collection. On load, the two text boxes are
 * filled from the entry's stored names. On confirm, the new names are checked and written to the
 * entry's folder, then to the in-memory object. For the active entry they are also written to the
 * OEM folder, the window title is updated and Config.cfg is copied into the active folder. Any
 * exception is reported in a message box and appended to the build message view.
 */
using Machine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;

namespace NcConfig
{
    /// <summary>
    /// RenameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RenameWindow : Window
    {
        /// <summary>
        /// Parallel name lists captured once at construction, so entries added or renamed
        /// afterwards are not seen by the uniqueness checks.
        /// </summary>
        private List<String> chnNameList = new List<String>();
        private List<String> engNameList = new List<String>();
        private ConfigInfo Info;
        public RenameWindow(ConfigInfo config)
        {
            Info = config;
            InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            foreach (ConfigInfo info in ConfigManagementViewModel.Instance.ConfigCollection)
            {
                chnNameList.Add(info.ChineseName);
                engNameList.Add(info.EnglishName);
            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var configPath = Info.ConfigPath;
            // For the active entry the names are read from the OEM folder if it holds Config.cfg,
            // otherwise from the active folder if that does, and otherwise from the entry's own
            // folder.
            if(Info.IsActive)
            {
                if (File.Exists(Path.Combine(MachineComponentsViewModel.Instance.OEMPath,"Config.cfg")))
                    configPath = MachineComponentsViewModel.Instance.OEMPath;
                else if(File.Exists(Path.Combine(MachineComponentsViewModel.Instance.ActivePath, "Config.cfg")))
                    configPath = MachineComponentsViewModel.Instance.ActivePath;
            }
            // Index 0 of the returned name array fills the Chinese box and index 1 fills the
            // English box.
            ChnName.Text = ConfigManagementViewModel.GetConfigName(configPath)[0];
            EngName.Text = ConfigManagementViewModel.GetConfigName(configPath)[1];
            Keyboard.Focus(ChnName);
        }

        private void ConfirmClick(object sender, RoutedEventArgs e)
        {
            try
            {
                string chnName = ChnName.Text;
                string engName = EngName.Text;
                if (string.IsNullOrEmpty(chnName))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChineseCannotBeEmpty"), ResourceService.GetString("NcConfigAddins.ConfigManagement.Rename"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(engName))
                {
                    MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.EnglishCannotBeEmpty"), ResourceService.GetString("NcConfigAddins.ConfigManagement.Rename"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // The snapshot includes this entry, so keeping its current name is allowed: with
                // another entry named "A" and this one "B", typing "A" is rejected and "B" passes.
                // Comparison is case-sensitive.
                if (chnNameList.Contains(chnName) && !chnName.Equals(Info.ChineseName))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.ChineseIsExist"), chnName), ResourceService.GetString("NcConfigAddins.ConfigManagement.Rename"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (engNameList.Contains(engName) && !engName.Equals(Info.EnglishName))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.ConfigManagement.EnglishIsExist"), engName), ResourceService.GetString("NcConfigAddins.ConfigManagement.Rename"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // The file is written before the object's properties change, so if this throws,
                // Info keeps its old names.
                ConfigManagementViewModel.SetConfigName(chnName, engName, Info.ConfigPath);
                Info.ChineseName = chnName;
                Info.EnglishName = engName;
                if(Info.IsActive)
                {
                    string currentLanguage = SD.ResourceService.Language;
                    // Only the exact language code "zh" selects the Chinese name; every other
                    // language uses the English name.
                    string title = currentLanguage.Equals("zh") ? chnName: engName;
                    MachineComponentsViewModel.Instance.SetTitle(title);
                    ConfigManagementViewModel.SetConfigName(chnName, engName, MachineComponentsViewModel.Instance.OEMPath);
                    // Overwrites the active folder's Config.cfg with the renamed file from the
                    // entry's folder.
                    File.Copy(Path.Combine(Info.ConfigPath, "Config.cfg"), Path.Combine(MachineComponentsViewModel.Instance.ActivePath, "Config.cfg"),true);
                }
                Window win = Window.GetWindow(this);
                win.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.RenameError"), ResourceService.GetString("NcConfigAddins.ConfigManagement.Rename"), MessageBoxButton.OK, MessageBoxImage.Error);
                TaskService.BuildMessageViewCategory.AppendLine("Rename error: " + ex.Message);
            }
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this);
            win.Close();
        }
    }
}
