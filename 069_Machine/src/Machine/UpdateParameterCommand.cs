/*
 * Replaces an old-format ParamView.xml in the OEM folder. The command stops if the file is absent
 * or already has a ParameterView/Category node. Otherwise it backs the file up into an
 * _ObsoleteFile subfolder, deletes it, and has the shared model rebuild the parameter view.
 */
using System;
using System.IO;
using System.Xml;
using NcConfig.Controls.ConfigTree;
using ICSharpCode.SharpDevelop;
using Lang = ICSharpCode.Core.ResourceService;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace Machine
{
    public class UpdateParameterCommand : AbstractCommand
    {
        public override void Run()
        {
            var paramView = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "ParamView.xml");
            if (!File.Exists(paramView))
            {
                System.Windows.MessageBox.Show(string.Format(Lang.GetString("NcConfigAddins.Machine.NoNeedToUpdate"), paramView),
                    "NcConfig", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }
            if (IsCompatibleParam(paramView))
            {
                System.Windows.MessageBox.Show(Lang.GetString("NcConfigAddins.Machine.IsNewParamFile"),
                    "NcConfig", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }

            var obsFile = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "_ObsoleteFile");
            if (!Directory.Exists(obsFile))
                Directory.CreateDirectory(obsFile);
            // The backup overwrites any earlier one, and the delete comes after the copy, so a
            // failed copy throws before the original is removed.
            File.Copy(paramView, Path.Combine(obsFile, "ParamView.xml"), true);
            File.Delete(paramView);

            MachineComponentsViewModel.Instance.UpdateParamView();
            System.Windows.MessageBox.Show(Lang.GetString("NcConfigAddins.Machine.UpdateSuccessed"),
                "NcConfig", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
        }

        private bool IsCompatibleParam(string param)
        {
            // A file that cannot be loaded counts as not compatible, so it too is backed up and
            // replaced.
            try {
                XmlDocument xml = new XmlDocument();
                xml.Load(param);
                if (xml.SelectSingleNode("/ParameterView/Category") == null)
                    return false;
                return true;
            } catch(Exception) {
                return false;
            }
        }
    }
}
