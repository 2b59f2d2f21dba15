/*
 * Lets the user pick an .ico file and copies it into the configuration base directory under a
 * fixed icon file name, asking first when an icon is already there.
 */
using System.IO;
using System.Windows;
using System.Windows.Forms;
using NcConfig;
using ICSharpCode.Core;

namespace Machine
{
    public class CustomIconCommand : AbstractMenuCommand
	{		
		public override void Run()
		{
			
			FileDialog openFile = new OpenFileDialog { RestoreDirectory = true, Title = ResourceService.GetString("NcConfigAddins.Machine.CustomIcon"), Filter = "*.ico | *.ico"};
			// Closing or cancelling the file dialog ends the command with no change.
			if (openFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			DirectoryInfo sourceInfo = new DirectoryInfo(openFile.FileName);
			var destFile = Path.Combine(ConfigManager.BaseDirectory, "Melrorix.ico");

			if (File.Exists(destFile))
			{
				// Cancelling here leaves the existing icon untouched; on OK the copy below
				// overwrites it.
				if (System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.Machine.IcoConfirm"), ResourceService.GetString("NcConfigAddins.Machine.CustomIcon"), MessageBoxButton.OKCancel) != MessageBoxResult.OK)
					return;
			}

			File.Copy(sourceInfo.FullName, destFile, true);
			System.Windows.MessageBox.Show(ResourceService.GetString("NcConfigAddins.Machine.CustomIconSuccess"), ResourceService.GetString("NcConfigAddins.Machine.CustomIcon"), MessageBoxButton.OK);
		}

    }
}
