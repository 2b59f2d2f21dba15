/*
 * Holds, in one shared instance, what a diagnosis package build needs: the installed software
 * folder, the output folder, an optional extra tool, and settings read from the software's own
 * configuration files. Assigning SourcePath validates the folder and, when it exists, parses
 * PackUp.cfg, Bin\Bootstrapper.cfg and the app config that PackUp.cfg names. It then refreshes
 * PackageName and resets TargetPath to a default drive. UI-bound properties re-read drive state
 * from TargetPath on each get, and the Check methods validate paths and store their absolute form.
 * WriteInstallXmlFile later writes the parsed settings to TempDir\Installer.config for
 * CreateInstallation.
 */
using GalaSoft.MvvmLight;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using NcConfig;
using System.Text;
using System.Windows;

namespace Package
{
	public class PackageInfo :ObservableObject
	{
		#region 常量

		/// <summary>
		/// Must match the Installer.config name that CreateInstallation opens from TempDir, because
		/// that class spells the name itself.
		/// </summary>
		internal const string INSTALLER_CONFIG = "Installer.config";

		/// <summary>
		/// 工具大小100M，Byte
		/// </summary>
		private const long TOOL_LIMIT = 100 * 1024 * 1024;
		private const string PACKUP = "PackUp.exe";
		private const string BOOTSTRAPPER_FILE_NAME = "Bootstrapper.cfg";
		private const string PACKUP_CFG = "PackUp.cfg";

		/// <summary>
		/// 软件安装的Bin目录下的资源文件（构造Bootstrapper时的字符串参数）
		/// </summary>
		private Bootstrapper bootstrapper;

		public const string STRING_BRAVEVIA = "Bravevia";
		/// <summary>
		/// Evaluated left to right, 3 * 1024 * 1024 is the int 3145728, and only the final * 1024L
		/// widens to long, giving 3221225472 bytes (3 GiB) without int overflow.
		/// </summary>
		private const long SPACE_ENOUGH_LIMIT = 3 * 1024 * 1024 * 1024L;

		#endregion
		internal bool IsPackTool { get; set; } = true;
		internal string AppName { get; set; } = "MelroRix";
		internal string Vendor { get; set; } = STRING_BRAVEVIA;


		/// <summary>
		/// Set in the constructor to TempDir\Package\MelroRix; DiagnosisInfoDir likewise becomes
		/// TempDir\Package\Info.
		/// </summary>
		internal readonly string MelroRixDir = string.Empty;

		internal readonly string DiagnosisInfoDir = string.Empty;
		/// <summary>
		/// CreateInstallation zips everything under TempDir\Package, including DiagnosisInfoDir and
		/// MelroRixDir. The zip, Installer.config and the copied installer sit directly in TempDir,
		/// so they stay out of the archive.
		/// </summary>
		internal readonly string TempDir = Path.Combine(Path.GetTempPath(), STRING_BRAVEVIA, "DP");
		/// <summary>
		/// Folder of the assembly that contains CreateInstallation; CreatePakage copies
		/// Installation.exe from here.
		/// </summary>
		internal readonly string AddInPackagePath = string.Empty;

		/// <summary>
		/// Written only by CheckSourePath. IsSourceValid starts true, so the default source counts
		/// as valid until it is first checked, and the flag decides whether UpdatePackageName
		/// builds a name.
		/// </summary>
		internal bool IsSourceValid { get; set; } = true;
		internal string SourceError { get; set; } = string.Empty;

		/// <summary>
		/// 默认的USB相关的路径，AIO时需要
		/// </summary>
		public string DefaultBagPath { get; set; } = "bags";

		#region 从Config配置文件读取的相关项
		/// <summary>
		/// Filled from PackUp.cfg by UpdateConfig and copied unchanged into Installer.config by
		/// WriteInstallXmlFile; appConfig also names the file that ParseAppConfig searches for.
		/// </summary>
		private string appConfig = string.Empty;
		private string installType = string.Empty;
		private string exeName = string.Empty;
		private string autoStartType = string.Empty;
		private string isCreateShortcut = string.Empty;
		private string isInstallSunloginClient = string.Empty;
		private string isStartup = string.Empty;
		private string backgroundProcesses = string.Empty;
		private string bootstrapperFilePath = string.Empty;
		#endregion

		#region 从Info配置文件读取的相关项

		/// <summary>
		/// Set by ParseAppConfig and used only to build PackageName.
		/// </summary>
		private string name = string.Empty;
		private string version = string.Empty;
		private string versionLevel = string.Empty;
		#endregion

		private readonly char[] invalidPathChars = Path.GetInvalidPathChars();


		private string sourcePath = "C:\\Program Files\\Bravevia\\MelroRix";
		private string targetPath = string.Empty;

		private string diskCheckInfo = string.Empty;

		private static PackageInfo instance = null;

		/// <summary>
		/// 软件目录
		/// </summary>
		public string SourcePath
		{
			get {
				return sourcePath;
			}
			// Validation runs first because it may replace sourcePath with its absolute form and
			// reparse name and version, which UpdatePackageName then uses; an invalid path empties
			// PackageName.
			set {
				sourcePath = value;
				CheckSourePath();
				UpdatePackageName();
				RaisePropertyChanged(() => SourcePath);
				RaisePropertyChanged(() => PackageName);
			}
		}

		/// <summary>
		/// 构建目标路径
		/// </summary>
		public string TargetPath
		{
			get { return targetPath; }
			// Both visibility properties are computed from TargetPath, so they are re-announced on
			// every change; no validation happens here.
			set
			{
				targetPath = value;
				RaisePropertyChanged(() => TargetPath);
				RaisePropertyChanged(() => IsRemovableDiskShow);
				RaisePropertyChanged(() => IsHasEnoughDiskSpace);
			}
		}

		public bool IsRemovableDisk
		{
			get
			{
				var driver = GetDriveInfo(TargetPath);
				if (driver == null)
				{
					return false;
				}
				return driver.DriveType == DriveType.Removable;
			}

		}

		public Visibility IsRemovableDiskShow
		{
			get
			{
				Visibility value = System.Windows.Visibility.Collapsed;
				// Visible only in AIO mode when the target is not on a removable drive, which
				// includes a target whose drive cannot be resolved.
				if (!IsRemovableDisk && DiagnosisPackViewModel.Instance.IsAIO)
				{
					value = System.Windows.Visibility.Visible;
				}
				return value;
			}
		}


		public Visibility IsHasEnoughDiskSpace
		{
			get
			{
				Visibility value = System.Windows.Visibility.Collapsed;
				if (!HasEnoughDiskSpace)
				{
					value = System.Windows.Visibility.Visible;
				}
				return value;
			}
		}

		/// <summary>
		/// 是否有足够的Disk
		/// </summary>
		public bool HasEnoughDiskSpace
		{
			// An unresolvable drive counts as enough space. Otherwise the space available to the
			// current user must exceed SPACE_ENOUGH_LIMIT, so exactly 3 GiB free still shows the
			// warning.
			get
			{
				var driver = GetDriveInfo(TargetPath);
				if (driver == null)
				{
					return true;
				}

				return driver.AvailableFreeSpace > SPACE_ENOUGH_LIMIT;
			}
		}

		/// <summary>
		/// Matches Path.GetPathRoot against drive names such as C:\. A relative path yields an
		/// empty root and a UNC path a share root, neither of which matches a drive. Any exception
		/// from the lookup also yields null.
		/// </summary>
		private DriveInfo GetDriveInfo(string path)
		{
			DriveInfo driverInfo = null;
			try
			{
				var disk = Path.GetPathRoot(path);
				driverInfo = DriveInfo.GetDrives().FirstOrDefault(drive => drive.Name.Equals(disk, StringComparison.OrdinalIgnoreCase));
			}
			catch
			{
				// ignored
			}
			return driverInfo;
		}

		private string toolPath = string.Empty;

		/// <summary>
		/// 附加工具地址
		/// </summary>
		public string ToolPath
		{
			get { return toolPath; }
			set
			{
				toolPath = value;
				RaisePropertyChanged(() => ToolPath);
			}
		}

		/// <summary>
		/// 安装包文件名称
		/// </summary>
		public string PackageName { get; set; }



		/// <summary>
		/// 默认配置路径
		/// </summary>
		internal string DefaultConfigDir { get; set; }

		/// <summary>
		/// 活动配置路径
		/// </summary>
		internal string ActiveConfigDir { get; set; }

		internal string OEMConfigDir { get; set; }


		/// <summary>
		/// Copied into Installer.config by WriteInstallXmlFile under their own property names.
		/// </summary>
		internal string OSFullName { get; set; }
		internal string OSVersion { get; set; }
		internal string OSArchitecture { get; set; }
		internal string FrameworkVersion { get; set; }

		/// <summary>
		/// The working folders and AddInPackagePath are fixed first. Then a default TargetPath is
		/// chosen, and SourcePath is optionally taken from the MelroRixPath app setting.
		/// </summary>
		private PackageInfo()
		{
			DiagnosisInfoDir = Path.Combine(TempDir, "Package", "Info");
			MelroRixDir = Path.Combine(TempDir, "Package", "MelroRix");
			string fullPathFilename = System.Reflection.Assembly.GetAssembly(typeof(CreateInstallation)).Location;
			AddInPackagePath = System.IO.Path.GetDirectoryName(fullPathFilename);
			try
			{
				if (!string.IsNullOrEmpty(Vendor))
				{
					SetDefaultTargetPath();
				}
			}
			catch
			{
				// ignored
			}
			// Outside any try, so if no drive is available the exception escapes the constructor
			// and Instance.
			SetDefaultTargetPath();
			try
			{
				// A missing "MelroRixPath" key makes the setting null, and the resulting exception
				// is swallowed. A relative value resolves against the application base directory
				// and is adopted only if that folder exists. Otherwise the built-in default stays,
				// unvalidated until SourcePath is next set.
				string sourceValue = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["MelroRixPath"].Value;
				string fullFilePath = GetFullPath(sourceValue);
				if (Directory.Exists(fullFilePath))
				{
					SourcePath = fullFilePath;
				}
			}
			catch
			{
				// ignored
			}
		}
		/// <summary>
		/// With AIO set and a removable drive present, the first removable drive is used. Otherwise
		/// the second enumerated drive is used when it is fixed, else the first; drives C: and D:
		/// both fixed give D:\bags. UpdateConfig calls this too, so re-reading a source replaces
		/// any target chosen before.
		/// </summary>
		private void SetDefaultTargetPath()
		{
			DriveInfo[] driverInfoList = DriveInfo.GetDrives();
			if (driverInfoList == null || driverInfoList.Length == 0)
			{
				throw new Exception(ResourceService.GetString("NcConfig.Package.CurrentComputorDiskUnavaliable"));
			}

			var firstRemovableDrive = driverInfoList.FirstOrDefault(d => d.DriveType == DriveType.Removable);
			if (DiagnosisPackViewModel.Instance.IsAIO && firstRemovableDrive != null)
			{
				TargetPath = Path.Combine(firstRemovableDrive.Name, DefaultBagPath);
			}
			else
			{
				if (driverInfoList.Length > 1 && driverInfoList[1].DriveType == DriveType.Fixed)
				{
					TargetPath = Path.Combine(driverInfoList[1].Name, DefaultBagPath);
				}
				else
				{
					TargetPath = Path.Combine(driverInfoList[0].Name, DefaultBagPath);
				}
			}
		}



		/// <summary>
		/// 单例模式
		/// </summary>
		public static PackageInfo Instance
		{
			get
			{
				return instance ?? (instance = new PackageInfo());
			}
		}

		internal void Reset()
		{
			IsPackTool = true;
			ResetPath();
		}
		/// <summary>
		/// An empty source is replaced by the default through the setter, which revalidates it,
		/// while a nonempty one is rechecked in place. If the check fails, SourcePath is set to
		/// empty, giving the empty-path error and an empty PackageName. Then the name gets a fresh
		/// timestamp, and a target that fails CheckTargetPath is cleared.
		/// </summary>
		private void ResetPath()
		{
			if (string.IsNullOrWhiteSpace(sourcePath))
			{
				SourcePath = "C:\\Program Files\\Bravevia\\MelroRix";
			}
			else
			{
				CheckSourePath();
			}
			if (!IsSourceValid)
			{
				SourcePath = "";
			}
			UpdatePackageName();
			string message;


			if (!CheckTargetPath(out message))
			{
				TargetPath = "";
			}
		}
		/// <summary>
		/// 检验目标地址是否合法
		/// </summary>
		internal bool CheckTargetPath(out string errorMessage)
		{
			// Fails on an empty path, an invalid character or a root that matches no drive, so
			// relative targets are rejected before GetFullPath is reached. On success the absolute
			// form is written back through the setter, raising its notifications; the local
			// targetPath shadows the field.
			try
			{
				errorMessage = "";
				var targetPath = TargetPath;
				if (string.IsNullOrWhiteSpace(targetPath))
				{

					errorMessage = ResourceService.GetString("NcConfig.Package.DiagnosisPackagePathIsEmpty");
					return false;
				}
				foreach (char invalidChar in invalidPathChars)
				{
					if (targetPath.Contains(invalidChar.ToString()))
					{
						errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ExistInvalidChar"), targetPath, invalidChar);
						return false;
					}
				}
				var fullPath = GetDriveInfo(TargetPath);
				if (fullPath == null)
				{
					errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.PackagePathInvalid"), targetPath, string.Empty);
					return false;
				}
				TargetPath = GetFullPath(targetPath);
				return true;
			}
			catch (Exception ex)
			{

				errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.PackagePathInvalid"), TargetPath, ex.Message);
				return false;
			}

		}

		/// <summary>
		/// Unlike CheckTargetPath it does not return early: an empty path keeps scanning, and an
		/// invalid character found later overwrites the empty-path message. The scan stops at the
		/// first such character.
		/// </summary>
		private bool CheckPathInvalid(string path, out string errorMessage)
		{
			bool result = true;
			try
			{
				errorMessage = string.Empty;
				if (string.IsNullOrWhiteSpace(path))
				{
					errorMessage = ResourceService.GetString("NcConfig.Package.DiagnosisPackagePathIsEmpty");
					result = false;

				}
				foreach (char invalidChar in invalidPathChars)
				{
					if (path.Contains(invalidChar.ToString()))
					{
						errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ExistInvalidChar"), path, invalidChar);
						result = false;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.PackagePathInvalid"), TargetPath, ex.Message);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// 校验路径是否有效
		/// </summary>
		private void CheckSourePath()
		{
			// The checks run in order: empty, invalid characters, existence, then parsing.
			// IsSourceValid becomes true only after UpdateConfig succeeds, and any exception from
			// parsing marks the source invalid with its message in SourceError.
			try
			{
				SourceError = "";

				if (string.IsNullOrWhiteSpace(SourcePath))
				{
					SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathIsEmpty"));
					IsSourceValid = false;
					return;
				}
				foreach (char invalidChar in invalidPathChars)
				{
					if (SourcePath.Contains(invalidChar.ToString()))
					{
						SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathExistInvalidChar"), SourcePath, invalidChar);
						IsSourceValid = false;

						return;
					}
				}
				var fullPath = GetFullPath(SourcePath);
				if (!Directory.Exists(fullPath))
				{
					SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathNotExist"), fullPath);
					IsSourceValid = false;
					return;
				}
				// Assigned to the field, not the property, so the setter is not re-entered;
				// ParseBootstrapper and ParseAppConfig read this absolute value.
				sourcePath = fullPath;
				UpdateConfig(fullPath);
				IsSourceValid = true;
			}
			catch (Exception ex)
			{
				SourceError = string.Format(ResourceService.GetString("NcConfig.Package.SoftwarePathInvalid"), SourcePath, ex.Message);
				IsSourceValid = false;
			}
		}

		/// <returns>True表示路径有效</returns>
		internal bool CheckToolPath(out string errorMessage)
		{
			// An empty tool path passes. A relative one resolves against the application base
			// folder, and the absolute form is stored without a change notification.
			try
			{
				errorMessage = "";
				if (string.IsNullOrWhiteSpace(ToolPath))
				{
					errorMessage = "";
					return true;

				}
				foreach (char invalidChar in invalidPathChars)
				{
					if (ToolPath.Contains(invalidChar.ToString()))
					{
						errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFileExistInvalidChar"), ToolPath, invalidChar);
						return false;
					}
				}
				var fullPath = GetFullPath(ToolPath);
				if (!File.Exists(fullPath))
				{
					errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFileNotExist"), fullPath);
					return false;
				}

				toolPath = fullPath;
				return true;
			}
			catch (Exception ex)
			{

				errorMessage = string.Format(ResourceService.GetString("NcConfig.Package.ToolPathFilePathInvalid"), ToolPath, ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 检测Tool的大小（100M）
		/// </summary>
		internal bool CheckToolSize(out string errorMessage)
		{
			// Compared with TOOL_LIMIT, 100 * 1024 * 1024 = 104857600 bytes, so a file of exactly
			// that size passes and one byte more fails. A size failure leaves errorMessage empty;
			// only an exception fills it.
			try
			{
				errorMessage = "";
				if (string.IsNullOrWhiteSpace(ToolPath))
				{
					return true;

				}
				var fileInfo = new FileInfo(GetFullPath(ToolPath));
				if (fileInfo.Length > TOOL_LIMIT)
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{

				errorMessage = ResourceService.GetString("NcConfig.Package.FailedToCheckToolPathFile") + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Blank input comes back unchanged. Relative paths resolve against AppDomain BaseDirectory
		/// rather than the working folder, so ..\x with base C:\App\ gives C:\x.
		/// </summary>
		private string GetFullPath(string path)
		{
			var fullPath = path;
			if (!string.IsNullOrWhiteSpace(fullPath))
			{
				if (!Path.IsPathRooted(fullPath))
				{
					fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
				}
				
				fullPath = Path.GetFullPath(fullPath);
			}
			return fullPath;
		}

		/// <summary>
		/// 更新安装包文件名称
		/// </summary>
		private void UpdatePackageName()
		{
			// SetupName SetupX, version 2.0 and level Alpha give Diagnosis-SetupX-2.0_Alpha-
			// followed by a 14-digit local timestamp, so each call yields a new name.
			if (IsSourceValid)
			{
				PackageName = "Diagnosis-" + name + "-" + version + "_" + versionLevel + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
			}
			else
			{
				PackageName = "";
			}
		}

		/// <summary>
		/// 解析XML配置文件
		/// </summary>
		private void UpdateConfig(string sourcePath)
		{
			// Uses the first PackUp.cfg that a recursive search under the source returns. Blank
			// flag values fall back to True for IsCreateShortcut and False for the other two
			// before the bootstrapper and app config are parsed. Any failure is rethrown with only
			// its message appended to ConfigFileInitializeError.
			try
			{
				var files = Directory.GetFiles(sourcePath, PACKUP_CFG, SearchOption.AllDirectories);
				if (files == null || files.Length == 0)
				{
					throw new Exception(ResourceService.GetString("NcConfig.Package.PackupConfigurationFileNotExist"));
				}
				var setupInfo = XElement.Load(GetFullPath(files[0]));
				appConfig = FileHelper.GetXmlValue(setupInfo, "AppConfig");


				isCreateShortcut = FileHelper.GetXmlValue(setupInfo, "IsCreateShortcut");
				isInstallSunloginClient = FileHelper.GetXmlValue(setupInfo, "IsInstallSunloginClient");
				isStartup = FileHelper.GetXmlValue(setupInfo, "IsStartup");
				autoStartType = FileHelper.GetXmlValue(setupInfo, "AutoStartType");
				backgroundProcesses = FileHelper.GetXmlValue(setupInfo, "BackgroundProcesses");
				installType = FileHelper.GetXmlValue(setupInfo, "InstallType");
				
				var vendorStr = FileHelper.GetXmlValue(setupInfo, nameof(Vendor));
				// The stored Vendor string passes through Phoenix.Instance.Decrypt, and a blank
				// result restores STRING_BRAVEVIA.
				var vendorValue = Phoenix.Instance.Decrypt(vendorStr);
				if (!string.IsNullOrWhiteSpace(vendorValue))
				{
					Vendor = vendorValue;
				}
				else
				{
					Vendor = STRING_BRAVEVIA;
				}
				SetDefaultTargetPath();

				if (string.IsNullOrWhiteSpace(isCreateShortcut))
				{
					isCreateShortcut = "True";
				}
				if (string.IsNullOrWhiteSpace(isInstallSunloginClient))
				{
					isInstallSunloginClient = "False";
				}
				if (string.IsNullOrWhiteSpace(isStartup))
				{
					isStartup = "False";
				}

				ParseBootstrapper();



				ParseAppConfig();


			}
			catch (Exception ex)
			{

				throw new Exception(ResourceService.GetString("NcConfig.Package.ConfigFileInitializeError") + ex.Message);
			}
		}


		/// <summary>
		/// A blank AppConfig leaves name, version and AppName from any earlier parse in place.
		/// Every file matching the name anywhere under the source is read, and the last one wins.
		/// Each file needs a SetupName starting with Setup, and a missing element surfaces as
		/// SoftwareConfigFileInvalid; versionLevel defaults to Alpha.
		/// </summary>
		private void ParseAppConfig()
		{
			if (string.IsNullOrWhiteSpace(appConfig))
			{
				return;
			}
			var files = Directory.GetFiles(sourcePath, appConfig, SearchOption.AllDirectories);
			if (files.Length == 0)
			{
				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.PackupConfigNotExist"), appConfig));
			}
			try
			{
				foreach (var configFile in files)
				{
					var config = XElement.Load(configFile);
					name = config.Element("SetupName").Value;
					if (!name.StartsWith("Setup"))
					{
						throw new Exception(ResourceService.GetString("NcConfig.Package.SetupNameMustStartWithSetup"));
					}
					version = config.Element("Version").Value;
					versionLevel = config.Element("VersionLevel").Value;
					AppName = config.Element("Name").Value;
					exeName = AppName + ".exe";
				}
				if (string.IsNullOrWhiteSpace(versionLevel))
				{
					versionLevel = "Alpha";
				}
			}
			catch (Exception ex)
			{

				throw new Exception(string.Format(ResourceService.GetString("NcConfig.Package.SoftwareConfigFileInvalid"), appConfig, ex.Message));
			}
		}

		/// <summary>
		/// Bin\Bootstrapper.cfg is required and is deserialized into bootstrapper, which
		/// WriteInstallXmlFile later reads. Relative config folders resolve against the Bin folder,
		/// so ..\Config under source S becomes S\Config.
		/// </summary>
		private void ParseBootstrapper()
		{
			bootstrapperFilePath = Path.Combine(sourcePath, "Bin", BOOTSTRAPPER_FILE_NAME);
			if (!File.Exists(bootstrapperFilePath))
			{
				throw new Exception(ResourceService.GetString("NcConfig.Package.BootConfigFileNotFound"));
			}
			XmlReaderSettings settings = new XmlReaderSettings
			{
				IgnoreWhitespace = true,
				IgnoreComments = true
			};
			using (var reader = XmlReader.Create(bootstrapperFilePath, settings))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Bootstrapper));
				bootstrapper = serializer.Deserialize(reader) as Bootstrapper;
				if (Path.IsPathRooted(bootstrapper.DefaultConfigDir))
				{
					DefaultConfigDir = Path.GetFullPath(bootstrapper.DefaultConfigDir);
				}
				else
				{
					DefaultConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), bootstrapper.DefaultConfigDir));
				}
				if (Path.IsPathRooted(bootstrapper.ActiveConfigDir))
				{
					ActiveConfigDir = Path.GetFullPath(bootstrapper.ActiveConfigDir);
				}
				else
				{
					ActiveConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), bootstrapper.ActiveConfigDir));
				}
				if (Path.IsPathRooted(bootstrapper.OEMConfigDir))
				{
					OEMConfigDir = Path.GetFullPath(bootstrapper.OEMConfigDir);
				}
				else
				{
					OEMConfigDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(bootstrapperFilePath), bootstrapper.OEMConfigDir));
				}
			}
		}


		/// <summary>
		/// Needs a parsed source, because bootstrapper is set only by ParseBootstrapper. The three
		/// config folders are written as stored in Bootstrapper.cfg, not in the resolved form kept
		/// in the properties, and Save overwrites any Installer.config already in TempDir.
		/// </summary>
		internal void WriteInstallXmlFile()
		{
			if (DiagnosisPackViewModel.IsCancel)
			{
				return;
			}
			XElement setupConfg = new XElement("Configuration");
			FileHelper.AddXml(setupConfg, (nameof(OSFullName)), OSFullName);
			FileHelper.AddXml(setupConfg, (nameof(OSVersion)), OSVersion);
			FileHelper.AddXml(setupConfg, (nameof(OSArchitecture)), OSArchitecture);
			FileHelper.AddXml(setupConfg, (nameof(FrameworkVersion)), FrameworkVersion);

			FileHelper.AddXml(setupConfg, "AppConfig", appConfig);
			FileHelper.AddXml(setupConfg, "AppName", AppName);
			FileHelper.AddXml(setupConfg, "ExeName", exeName);
			FileHelper.AddXml(setupConfg, "AutoStartType", autoStartType);
			FileHelper.AddXml(setupConfg, "IsCreateShortcut", isCreateShortcut);
			FileHelper.AddXml(setupConfg, "IsInstallSunloginClient", isInstallSunloginClient);
			FileHelper.AddXml(setupConfg, "IsStartup", isStartup);
			FileHelper.AddXml(setupConfg, "BackgroundProcesses", backgroundProcesses);
			FileHelper.AddXml(setupConfg, "DefaultConfigDir", bootstrapper.DefaultConfigDir);
			FileHelper.AddXml(setupConfg, "OEMConfigDir", bootstrapper.OEMConfigDir);
			FileHelper.AddXml(setupConfg, "ActiveConfigDir", bootstrapper.ActiveConfigDir);

			FileHelper.AddXml(setupConfg, "InstallType", installType);
			FileHelper.AddXml(setupConfg, nameof(Vendor), Vendor);

			var setupConfigFileName = Path.Combine(TempDir, INSTALLER_CONFIG);
			setupConfg.Save(setupConfigFileName);
		}

	}
}
