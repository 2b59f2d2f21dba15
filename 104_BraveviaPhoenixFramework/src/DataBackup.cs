/*
 * Packs the active configuration directory into a single zip archive. The directory is read from
 * Runtime.Instance.Setting when the object is built, and Backup replaces any existing file at the
 * target path before writing the new archive.
 */
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework
{
	internal class DataBackup
	{
		private string dataSourcePath;

		private string setupName;

		private string setupVerson;

		private string configName;

		private string mac;

		private readonly string backupDirctoryName;

		private readonly string backupFileName;

		private readonly string appFilePath;

		private readonly string processName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DataBackup()
		{
			// Read once at construction, so a later change of the active configuration directory
			// does not affect this object.
			dataSourcePath = Runtime.Instance.Setting.ActiveConfigDir;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyFolderToTemp(string sourceFolder, string destFolder)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetMac()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteConfigCFG(string path)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Backup(string backupPath)
		{
			// The active configuration, packed into one zip file at backupPath.
			if (File.Exists(backupPath))
				File.Delete(backupPath);
			// ZipFile.CreateFromDirectory throws when the destination file already exists, which
			// is why any existing file is deleted first.
			ZipFile.CreateFromDirectory(dataSourcePath, backupPath);
		}
	}
}
