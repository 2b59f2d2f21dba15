/*
 * Opens the configuration management dialog, but only when the named mutex did not already exist
 * and there are no unsaved edits to the machine components or any addin. Otherwise it shows an
 * information message and returns. MachineModel is a value holder whose Equals always compares the
 * Chinese and English names, and also compares MachineModelValue when both instances are active.
 * Its hash sums the ASCII bytes of the two names.
 */
using ICSharpCode.Core;
using Machine;
using NcConfig.Controls;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;

namespace NcConfig
{
    /// <summary>
    /// ConfigManagementCommand
    /// </summary>
    public class ConfigManagementCommand : AbstractCommand
    {
        public override void Run()
        {
            bool bNew;
            // bNew is false when the named mutex already exists. The mutex is disposed when the
            // using block ends, so it guards only this check, not the dialog's lifetime.
            using (new Mutex(true, "SingletonPhoenixAppMutex", out bNew))
            {
                if (!bNew)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.MelroRixIsRun"), ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigManagement"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            //判断配置是否有改动，有改动则先保存
            if (MachineComponentsViewModel.Instance.IsModified || MachineComponentsViewModel.Instance.Addins.Any(p => p.IsModified))
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.ConfigManagement.SaveFirst"), ResourceService.GetString("NcConfigAddins.ConfigManagement.ConfigManagement"), MessageBoxButton.OK);
                return;
            }

            var window = new ConfigManagementView();
            // ShowDialog blocks until the dialog is closed.
            window.ShowDialog();
        }
    }

    /// <summary>
    /// 机床型号类
    /// </summary>
    class MachineModel
    {
        public string MachineModelValue { get; set; } = "";
        public string ChineseName { get; set; } = "";
        public string EnglishName { get; set; } = "";
        public string ConfigPath { get; set; } = "";
        public bool IsMachineModelActive { get; set; }

        public override bool Equals(object obj)
        {
            MachineModel machineModel = obj as MachineModel;
            if (machineModel == null)
            {
                return false;
            }
            // Only when both sides are active does the model value also have to match.
            if (IsMachineModelActive && machineModel.IsMachineModelActive)
            {
                return MachineModelValue.Equals(machineModel.MachineModelValue) && ChineseName.Equals(machineModel.ChineseName) && EnglishName.Equals(machineModel.EnglishName);
            }
            return ChineseName.Equals(machineModel.ChineseName) && EnglishName.Equals(machineModel.EnglishName);
        }

        public override int GetHashCode()
        {
            // Both branches hash only the names, which Equals always compares, so equal instances
            // get equal hashes.
            if (IsMachineModelActive)
            {
                return GetAsciiCode(ChineseName) + GetAsciiCode(EnglishName);
            }
            return GetAsciiCode(ChineseName) + GetAsciiCode(EnglishName);
        }

        // get ascii
        private int GetAsciiCode(string str)
        {
            // Non-ASCII characters are encoded as '?' (63). For example, "AB" sums to 65+66=131,
            // and a two-character Chinese name sums to 126.
            var asciiChars = Encoding.ASCII.GetBytes(str);
            int sum = 0;
            for (int i = 0; i < asciiChars.Length; i++)
            {
                sum += asciiChars[i];
            }
            return sum;
        }
    }
}
