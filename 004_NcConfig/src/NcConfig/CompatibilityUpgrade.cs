/*
 * Brings an older imported OEM configuration in line with new default files, and moves chosen
 * module parameters into machine parameter files. TocsCompatibilityHandling and
 * ParamViewCompatibilityHandling each pair a new default staged in TempDirectory with the old
 * default under the NcConfig directory. They then let the upgrade object rewrite the matching OEM
 * file. ParamTransformToMachine scans the active Pmts folder and copies each listed parameter into
 * Machine/<module>.pmtx through WriteMachineParam. It removes the parameter from the module file
 * only after that write returned true.
 */
using ConfigManagement;
using Machine;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpZipLib.Zip;
using NcConfig;
using System.Collections.Generic;
using System;
using System.IO;
using System.Windows;
using System.Xml;

namespace NcConfig
{
	/// <summary>
	/// 供OEM配置旧版本导入时，需要升级的数据使用
	/// </summary>
	internal class CompatibilityUpgrade
	{
		private MachineComponentsViewModel machine = MachineComponentsViewModel.Instance;
		private string NcConfigPath = Directory.GetParent(ConfigManager.BaseDirectory).Parent.FullName;
		private readonly string TempDirectory = Path.GetTempPath() + "/Bravevia/CompatibleInstall/";
		
		/// <summary>
		/// Tocs、Stub、MCodeBindings的兼容处理入口函数
		/// </summary>
		/// <param name="path">OEM目录</param>
		public void TocsCompatibilityHandling(string path)
		{
			if (!Directory.Exists(NcConfigPath)) return;
			
			UpgradedFileInformation tocs = new TocsUpgrade(Path.Combine(TempDirectory, "Tocs.lua"), Path.Combine(NcConfigPath, "DefaultConfig/Tocs.lua"));
			UpgradedFileInformation stub1 = new StubUpgrade(Path.Combine(TempDirectory, "Stub.ncprog"), Path.Combine(NcConfigPath, "DefaultConfig/Stub.ncprog"));
			UpgradedFileInformation stub2 = new StubUpgrade(Path.Combine(TempDirectory, "Stub.target"), Path.Combine(NcConfigPath, "DefaultConfig/Stub.target"));
			UpgradedFileInformation mcodeBindings = new MCodeBindingsUpgrade(Path.Combine(TempDirectory, "MCodeBindings.ncprog"), Path.Combine(NcConfigPath, "DefaultConfig/MCodeBindings.ncprog"));
			
			List<UpgradedFileInformation> infos = new List<UpgradedFileInformation>() { tocs, stub1, stub2, mcodeBindings };
			foreach (UpgradedFileInformation info in infos) {
				// A file that is named and exists but whose dictionary stayed null stops the whole
				// run before any OEM path is set, so none of the four OEM files is touched. An
				// empty path or a missing file passes the check.
				if (info.OldDefaultFilePath != "" && File.Exists(info.OldDefaultFilePath) && info.OldDefaultConfigDic == null) return;
				if (info.NewDefaultFilePath != "" && File.Exists(info.NewDefaultFilePath) && info.NewDefaultConfigDic == null) return;
			}
			
			// OEM paths are assigned only after every check passed, and each OEM file carries the
			// same file name as its default.
			infos[infos.IndexOf(tocs)].OEMConfigFilePath = Path.Combine(path, "Tocs.lua");
			infos[infos.IndexOf(stub1)].OEMConfigFilePath = Path.Combine(path, "Stub.ncprog");
			infos[infos.IndexOf(stub2)].OEMConfigFilePath = Path.Combine(path, "Stub.target");
			infos[infos.IndexOf(mcodeBindings)].OEMConfigFilePath = Path.Combine(path, "MCodeBindings.ncprog");

			// The four upgrades run in list order: Tocs, the two Stub files, then MCodeBindings.
			foreach(UpgradedFileInformation info in infos)
				info.UpgradeHandling();
		}
		
		/// <summary>
		/// ParamView的兼容处理入口函数
		/// </summary>
		/// <param name="paramPath">工艺参数配置项的路径</param>
		public void ParamViewCompatibilityHandling(string paramPath)
		{
			if (!Directory.Exists(NcConfigPath)) return;
			
			string newParamView = Path.Combine(TempDirectory, "ParamView.xml");
			if (!File.Exists(newParamView)) return;
			
			PatamViewUpgrade upgrade = new PatamViewUpgrade(newParamView, Path.Combine(NcConfigPath, "Data/Parameter/ParamView.xml"));
			// If the new ParamView file is missing or the old default gave no dictionary, the
			// method returns and paramPath is left unchanged.
			if (upgrade.OldDefaultConfigDic == null) return;
			
			upgrade.OEMConfigFilePath = paramPath;
			upgrade.UpgradeHandling();
		}

		public void ParamTransformToMachine()
		{
			string machinePmtsPath = Path.Combine(machine.ActivePath, "Pmts\\");
			
			// Keys are matched as file-name prefixes, so Home.pmtx and, for example, Home2.pmtx
			// both qualify, and only the two listed parameters move.
			Dictionary<string, List<string>> rewriteParams = new Dictionary<string, List<string>> { { "Home", new List<string> {"OriginOffsetPos", "IsInitFinished"} } };
			WriteParamsByPath(machinePmtsPath, rewriteParams);
		}
		
		/// <summary>
		/// 将指定模块的参数转移到机床参数中
		/// </summary>
		/// <param name="path">模块参数文件所在目录</param>
		private void WriteParamsByPath(string path, Dictionary<string, List<string>> rewriteParams)
		{
			if (!Directory.Exists(path)) return;
			
			string[] files = Directory.GetFiles(path);
			foreach (string file in files) {
				foreach (string mod in rewriteParams.Keys) {
					string moduleFileName = Path.GetFileName(file);
					// Both tests are case-sensitive, and a file must start with the module key and
					// end with .pmtx.
					if (!moduleFileName.StartsWith(mod) || !moduleFileName.EndsWith(".pmtx")) continue;
					
					foreach (string param in rewriteParams[mod]) {
						// The file is reloaded for each parameter, so the removal saved for one
						// parameter is seen before the next is read. A malformed file skips only
						// that parameter.
						XmlDocument modDoc = new XmlDocument();
						try {
							modDoc.Load(file);
						} catch (XmlException) {
							continue;
						}
						
						XmlNode node = modDoc.SelectSingleNode("/Pmt/" + param);
						if (node == null) continue;
						
						// The module name comes from the file name, so Home2.pmtx writes into
						// Machine/Home2.pmtx. If the write fails, the parameter stays in the
						// module file.
						if (WriteMachineParam(Path.GetFileNameWithoutExtension(file), param, node.InnerText)) {
							modDoc["Pmt"].RemoveChild(node);
							modDoc.Save(file);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Loads Machine/&lt;modName&gt;.pmtx, or builds a new document with a &lt;Pmt
		/// Name="modName"&gt; root and an XML declaration. It adds or overwrites the paramName
		/// element with value.ToString() and saves. Any exception inside the try returns false, but
		/// a failure creating the directory is thrown to the caller.
		/// </summary>
		private bool WriteMachineParam(string modName, string paramName, object value)
		{
			XmlDocument document = new XmlDocument();
			
			string pmtDirName = Path.Combine(MachineComponentsViewModel.Instance.ActivePath, "Machine/");
			if (!Directory.Exists(pmtDirName)) Directory.CreateDirectory(pmtDirName);
			string file = Path.Combine(pmtDirName, modName + ".pmtx");
			
			try {
				if (File.Exists(file)) {
					document.Load(file);
				} else {
					XmlElement ele = document.CreateElement("Pmt");
					ele.SetAttribute("Name", modName);
					document.AppendChild(ele);
					XmlDeclaration dec = document.CreateXmlDeclaration("1.0", null, null);
					document.InsertBefore(dec, document.DocumentElement);
				}
				
				// If a loaded file's root is not Pmt, rootNode is null; the resulting exception is
				// caught and the method returns false.
				XmlNode rootNode = document.SelectSingleNode("Pmt");
				if (rootNode[paramName] == null) {
					rootNode.AppendChild(document.CreateElement(paramName));
				}
				rootNode[paramName].InnerText = value.ToString();
				document.Save(file);
				return true;
			} catch (XmlException) {
				return false;
			} catch (Exception) {
				return false;
			}
		}
	}
}
