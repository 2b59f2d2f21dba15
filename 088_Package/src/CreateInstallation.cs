/*
 * Assembles a single installer executable from files staged in PackageInfo.TempDir. Execute runs
 * the steps in a fixed order: PackageInfo writes Installer.config, then CreateZipFile compresses
 * TempDir\Package into Package.zip. CreatePakage prepares the target folder and copies
 * Installation.exe into TempDir, and CreateExe joins the three files with five-byte markers into
 * the output .exe. Each step checks DiagnosisPackViewModel.IsCancel and returns early rather than
 * throwing, and each adds to ProgressValue while posting localized text to ProgressInfo.Message.
 */
namespace Package
{
	using System;
	using System.IO;
	using System.Linq;
	using ICSharpCode.SharpZipLib.Zip;
	public class CreateInstallation : PackageEntity
	{
		/// <summary>
		/// Applied to the summed uncompressed size of the files under tempPackage. 2147483648 is
		/// 2^31 bytes, or 2 GiB, and a total exactly equal to it still passes because the test is
		/// strictly greater.
		/// </summary>
		private const long SIZE_LIMIT = 2147483648;
		private const string ZIP_FILE_NAME = "Package.zip";
		private readonly string tempPackage = string.Empty;
		private readonly string setupToolName = "Installation.exe";
		public CreateInstallation()
		{
			SetLocalizeKeyForName("NcConfig.Package.GenerateInstallation");
			// This is the parent of DiagnosisInfoDir and MelroRixDir, so everything gathered there
			// goes into the archive.
			tempPackage = Path.Combine(PackageInfo.TempDir, "Package");

		}

		/// <summary>
		/// The order matters because CreateExe reads the config, zip and stub written by the
		/// earlier steps. ProgressValue goes 5, then 15, 35 after zipping, 45 once the target
		/// folder is ready and 55 after CheckFile, then 60, 70 and 90 inside CreateExe. A cancelled
		/// run returns from its steps without throwing, so it still reaches the 100 and Completed
		/// set here.
		/// </summary>
		public override void Execute()
		{
			try
			{
				Status = PackStatus.Ongoing;
				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartGenerateInstallation");
				ProgressValue = 5;
				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateInstallConfigFile");
				PackageInfo.WriteInstallXmlFile();
				ProgressValue += 10;
				CreateZipFile();
				CreatePakage();
				ProgressValue = 100;
				Status = PackStatus.Completed;
				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.GenerateInstallationCompleted");
			}
			catch (Exception ex)
			{
				// One level of wrapping is peeled off: ex.InnerException becomes the cause when
				// present, otherwise ex itself, while only ex.Message is added to the text.
				Exception innerEx = ex;
				if (ex.InnerException != null)
				{
					innerEx = ex.InnerException;
				}
				throw new Exception(ResourceService.GetString("Failed to generate installation.") + ex.Message, innerEx);
			}

		}

		/// <summary>
		/// Rejects the build before any compression when the recursive sum of file lengths under
		/// tempPackage exceeds SIZE_LIMIT; files of 1.5 GiB and 0.6 GiB add up to 2.1 GiB and fail.
		/// Otherwise FastZip writes Package.zip into TempDir, recursing into subfolders with an
		/// empty file filter.
		/// </summary>
		private void CreateZipFile()
		{
			try
			{
				if (DiagnosisPackViewModel.IsCancel)
				{
					return;
				}
				DirectoryInfo directoryInfo = new DirectoryInfo(tempPackage);
				FileInfo[] fileInfos = directoryInfo.GetFiles("*", SearchOption.AllDirectories);
				long dirSize = 0;
				foreach (FileInfo fileInfo in fileInfos)
				{
					dirSize += fileInfo.Length;
				}
				// 2GB 大小限制  2147483648
				if (dirSize > SIZE_LIMIT)
				{
					throw new Exception(ResourceService.GetString("NcConfig.Package.PackageToLargeCannotGenerate"));
				}

				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.BuildCompressedPackage");
				string fileName = Path.Combine(PackageInfo.TempDir, ZIP_FILE_NAME);
				FastZip zip = new FastZip();
				zip.CreateZip(fileName, tempPackage, true, "");

				ProgressValue += 20;
			}
			catch (Exception ex)
			{

				// Every failure here, the size-limit one included, survives only as text inside
				// the BuildCompressedPackageError format, and no inner exception is attached.
				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.BuildCompressedPackageError"), ex.Message));
			}
		}

		/// <summary>
		/// Builds the output path from the absolute TargetPath plus PackageName and .exe. It
		/// creates the folder if it is missing, or else deletes an earlier file of that name, then
		/// copies the stub into TempDir and calls CreateExe.
		/// </summary>
		private void CreatePakage()
		{
			var buildPath = Path.Combine(Path.GetFullPath(PackageInfo.TargetPath), PackageInfo.PackageName + ".exe");
			try
			{
				if (DiagnosisPackViewModel.IsCancel)
				{
					return;
				}
				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.DeleteInstallationWithSameName");
				if (!Directory.Exists(PackageInfo.TargetPath))
				{
					Directory.CreateDirectory(PackageInfo.TargetPath);
				}
				else
				{
					if (File.Exists(buildPath))
					{
						File.Delete(buildPath);
					}
				}
				ProgressValue += 10;
			}
			catch (DirectoryNotFoundException)
			{
				// A drive root has no parent, so for a root TargetPath the message names the root
				// itself; otherwise it names the parent folder.
				string parentPath = string.Empty;
				if (PackageInfo.TargetPath == Path.GetPathRoot(PackageInfo.TargetPath))
				{
					parentPath = PackageInfo.TargetPath;
				}
				else
				{
					DirectoryInfo parentDirectoryInfo = Directory.GetParent(PackageInfo.TargetPath);
					parentPath = parentDirectoryInfo.FullName;
				}
				throw new DirectoryNotFoundException(string.Format(ResourceService.GetString("NcConfig.Package.GenerationPathNotExist"), parentPath));
			}

			// Outside the try, so copy errors reach Execute unwrapped. File.Copy without an
			// overwrite flag requires that TempDir not already hold Installation.exe.
			File.Copy(Path.Combine(PackageInfo.AddInPackagePath, setupToolName), Path.Combine(PackageInfo.TempDir, setupToolName));
			CreateExe(buildPath);
		}

		/// <summary>
		/// The output layout is stub bytes, delimiter_1, Installer.config bytes, delimiter_2,
		/// delimiter_3, zip bytes, delimiter_4. All three inputs are read whole into memory before
		/// writing, and finally closes every opened stream, including on the early cancel returns.
		/// </summary>
		private void CreateExe(string buildPath)
		{
			if (DiagnosisPackViewModel.IsCancel)
			{
				return;
			}
			ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCreateInstallation");
			FileStream packupFileStream = null;
			FileStream configFileStream = null;
			FileStream zipFileStream = null;
			FileStream buildFileStream = null;
			try
			{
				CheckFile();
				var tempPath = PackageInfo.TempDir;
				packupFileStream = new FileStream(Path.Combine(tempPath, setupToolName), FileMode.Open);
				configFileStream = new FileStream(Path.Combine(tempPath, "Installer.config"), FileMode.Open);
				zipFileStream = new FileStream(Path.Combine(tempPath, ZIP_FILE_NAME), FileMode.Open);
				// The three input lengths plus 32 bytes, which covers the four five-byte markers
				// (20 bytes).
				long totalSize = packupFileStream.Length + configFileStream.Length + zipFileStream.Length + 32;
				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.CheckingDiskMemory");
				// Drive names such as C:\ are matched case-insensitively against the root of
				// buildPath. A root that matches no drive, such as a UNC share, sets the
				// free-space limit to long.MaxValue, so the check passes.
				var targetDrive = DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Equals(Path.GetPathRoot(buildPath), StringComparison.OrdinalIgnoreCase));
				var spaceEnough = targetDrive != null ? targetDrive.TotalFreeSpace : long.MaxValue;
				if (totalSize > spaceEnough)
				{
					throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.DiskMemoryNotEnough"), Path.GetPathRoot(buildPath)));
				}
				if (DiagnosisPackViewModel.IsCancel)
				{
					return;
				}
				ProgressValue += 5;

				// File.Create truncates any earlier file at buildPath, and a cancel return after
				// this point leaves the partly written file there.
				buildFileStream = File.Create(buildPath);
				byte[] packupBytes = new byte[packupFileStream.Length];
				byte[] configBytes = new byte[configFileStream.Length];
				byte[] zipBytes = new byte[zipFileStream.Length];

				packupFileStream.Read(packupBytes, 0, (int)packupFileStream.Length);
				configFileStream.Read(configBytes, 0, (int)configFileStream.Length);
				zipFileStream.Read(zipBytes, 0, (int)zipFileStream.Length);

				// Only the first two of the int's four bytes, in machine byte order, replace the
				// last two bytes of the in-memory zip copy; Package.zip on disk is untouched.
				byte[] bytes = BitConverter.GetBytes(5);
				zipBytes[zipFileStream.Length - 2] = bytes[0];
				zipBytes[zipFileStream.Length - 1] = bytes[1];
				byte[] delimiter_1 = new byte[5];
				byte[] delimiter_2 = new byte[5];
				byte[] delimiter_3 = new byte[5];
				byte[] delimiter_4 = new byte[5];
				delimiter_1[0] = 27;
				delimiter_1[1] = 99;
				delimiter_1[2] = 102;
				delimiter_1[3] = 103;
				delimiter_1[4] = 64;
				delimiter_2[0] = 64;
				delimiter_2[1] = 99;
				delimiter_2[2] = 102;
				delimiter_2[3] = 103;
				delimiter_2[4] = 27;
				delimiter_3[0] = 27;
				delimiter_3[1] = 99;
				delimiter_3[2] = 97;
				delimiter_3[3] = 98;
				delimiter_3[4] = 64;
				delimiter_4[0] = 64;
				delimiter_4[1] = 99;
				delimiter_4[2] = 97;
				delimiter_4[3] = 98;
				delimiter_4[4] = 27;
				if (DiagnosisPackViewModel.IsCancel)
				{
					return;
				}

				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.WrittingInstallation");
				buildFileStream.Write(packupBytes, 0, (int)packupFileStream.Length);
				buildFileStream.Write(delimiter_1, 0, delimiter_1.Length);
				buildFileStream.Write(configBytes, 0, (int)configFileStream.Length);
				buildFileStream.Write(delimiter_2, 0, delimiter_2.Length);
				ProgressValue += 10;
				if (DiagnosisPackViewModel.IsCancel)
				{
					return;
				}

				ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.WrittingCompressedPackage");

				buildFileStream.Write(delimiter_3, 0, delimiter_3.Length);
				buildFileStream.Write(zipBytes, 0, (int)zipFileStream.Length);
				buildFileStream.Write(delimiter_4, 0, delimiter_4.Length);

				ProgressValue += 20;
				buildFileStream.Flush();
			}
			catch (IOException)
			{
				// Any I/O error from opening, reading or writing ends here and is rethrown with a
				// message naming the absolute TargetPath, without the original as inner exception.
				var drivers = DriveInfo.GetDrives();
				var path = Path.GetFullPath(PackageInfo.TargetPath);
				foreach (var driver in drivers)
				{
					if (path.Contains(driver.RootDirectory.FullName) && driver.DriveType == DriveType.Removable)
					{
						ResourceService.GetString("NcConfig.Package.CheckRemovableDiskAvaliable");
					}
				}
				
				throw new IOException(string.Format(ResourceService.GetString("NcConfig.Package.InstallationGeneratePathCannotWrite"), Path.GetFullPath(PackageInfo.TargetPath)));
			} catch (OutOfMemoryException ex)
			{
				throw new OutOfMemoryException(ResourceService.GetString("NcConfig.Package.PackageToLargeCannotGenerate"), ex);
			}
			finally
			{
				if (buildFileStream != null)
				{
					buildFileStream.Close();
				}
				if (packupFileStream != null)
				{
					packupFileStream.Close();
				}
				if (configFileStream != null)
				{
					configFileStream.Close();
				}
				if (zipFileStream != null)
				{
					zipFileStream.Close();
				}
			}
		}

		/// <summary>
		/// Verifies that Installer.config, the copied stub and Package.zip exist in TempDir, in
		/// that order, and throws for the first missing one.
		/// </summary>
		private void CheckFile()
		{
			ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.CheckingRequireFileExist");
			var tempPath = PackageInfo.TempDir;
			// 检查配置文件是否存在
			var configFileName = Path.Combine(tempPath, "Installer.config");
			if (!File.Exists(configFileName))
			{
				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.ConfigurationFileNotExist"), configFileName));
			}
			var installationFileName = Path.Combine(tempPath, setupToolName);
			if (!File.Exists(installationFileName))
			{
				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.InstallationNotExist"), installationFileName));
			}
			var zipFileName = Path.Combine(tempPath, ZIP_FILE_NAME);
			if (!File.Exists(zipFileName))
			{
				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.InstallationNotExist"), zipFileName));
			}
			ProgressValue += 10;

		}
	}
}
