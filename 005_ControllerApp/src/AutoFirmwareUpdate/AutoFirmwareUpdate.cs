/*
 * Checks every controller reachable on a device against a firmware catalogue and, once the user
 * agrees, flashes the newer images one after another. Execute drives the run: ReadConfigFile fills
 * ConfigEntities from the XML catalogue, GetControllers flattens the device's buses, Analyze pairs
 * controllers with catalogue entries into UpdateEntities, and DoUpdate runs those entries while a
 * progress dialog tracks them. The catalogue, the pending list, FinishCount and ErrorCode are
 * instance state shared by these steps, so ReadConfigFile must run before Analyze and Analyze
 * before DoUpdate. Once an update has been attempted, Execute shows the result and ends the
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Bravevia.MotionControl;
using Bravevia.Phoenix.ConfigService;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace ControllerApp.AutoFirmwareUpdate
{
    public class AutoFirmwareUpdate:IAutoFirmwareUpdate
    {
        /// <summary>
        /// Folder name under the boot directory that ConfigDir can resolve to; it is also the
        /// default value of the ConfigDir option.
        /// </summary>
        public const string FIRMWARE_DIRECTORY = "Firmware";
        /// <summary>
        /// Catalogue file name, looked up inside ConfigDir.
        /// </summary>
        public const string FIRMWARE_CONFIG = "Firmware.cfg";
        public const string FIRMWARE_APP = "FirmWareupdate";

        /// <summary>
        /// Catalogue keyed by "{controller name}-R{major version}". Only entries whose firmware
        /// file exists are kept, so Analyze can match a controller with one lookup.
        /// </summary>
        Dictionary<string, ConfigEntity> ConfigEntities;
        /// <summary>
        /// Updates chosen by Analyze, run in list order by DoUpdate.
        /// </summary>
        List<UpdateEntity> UpdateEntities;

        private IGenericUIExtension IConfirmDialog;
        private IProgressUIExtension IProgressDialog;
        /// <summary>
        /// Number of updates already finished in the current DoUpdate run; it is the base of the
        /// overall progress value.
        /// </summary>
        int FinishCount;

        /// <summary>
        /// Private, so the only instance comes from Instance. Reads Enable and ConfigDir from the
        /// options service and resolves ConfigDir against the boot directory.
        /// </summary>
        private AutoFirmwareUpdate()
        {
            ConfigEntities = new Dictionary<string, ConfigEntity>();
            UpdateEntities = new List<UpdateEntity>();
            IConfirmDialog = GenericUIFactory.Create();
            IProgressDialog = ProcessUIFactory.Create();

            IAutoFirmwareUpdate options = ConfigService.Build<IAutoFirmwareUpdate>("ControllerApp.AutoFirmwareUpdate");
            this.Enable = options.Enable;
            if (Path.IsPathRooted(options.ConfigDir))
                this.ConfigDir = Path.Combine(Runtime.Instance.Setting.BootDir, FIRMWARE_DIRECTORY);
            else
                this.ConfigDir = Path.Combine(Runtime.Instance.Setting.BootDir, options.ConfigDir);
        }

        //单例
        private static AutoFirmwareUpdate instance;
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public static AutoFirmwareUpdate Instance 
        {
            get 
            {
                if (instance == null)
                    instance = new AutoFirmwareUpdate();
                return instance;
            }
        }

        public bool Enable { get; set; }
        public string ConfigDir { get; set; }


        public ErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// Returns at once when disabled, when nothing needs updating, or when the user cancels the
        /// prompt. Otherwise it runs every pending update and ends the process with exit code 0
        /// after reporting success or failure. Any exception before that point is only logged, so
        /// startup goes on without updating.
        /// </summary>
        public void Execute(Device device) 
        {
            if (!Enable)
                return;
            try
            {
                ReadConfigFile();
                List<Controller> controllers = GetControllers(device);
                Analyze(controllers);
                // No controller needs new firmware, so the user is not asked anything.
                if (UpdateEntities.Count == 0) return;
                if (!IConfirmDialog.ShowOKCancel(Localizer.LS("ControllerApp.ConfirmExcuteUpdate", "新固件已就绪，是否更新固件？"), Localizer.LS("ControllerApp.AutoFirmwareUpdate", "固件自动升级"), Localizer.LS("ControllerApp.Yes", "是"), Localizer.LS("ControllerApp.No", "否")))
                    return;//用户取消升级
                DoUpdate();
                if (ErrorCode == ErrorCode.NoError)
                {
                    IConfirmDialog.ShowOK(Localizer.LS("ControllerApp.UpdateSuccess", "固件更新完毕，请断电重启设备"), Localizer.LS("ControllerApp.AutoFirmwareUpdate", "固件自动升级"), "Information");
                    System.Environment.Exit(0);//退出
                }
                else
                {
                    // The failure dialog shows the numeric ErrorCode next to its localized text
                    // from GetErrorMessage, e.g. 5 for UpdateTimeOut.
                    string message = string.Format(Localizer.LS("ControllerApp.UpdateFailed", "固件升级失败，请断电重启设备后重新升级固件\r\n错误码:{0}\r\n错误信息:{1}"), (int)this.ErrorCode, GetErrorMessage(this.ErrorCode));
                    IConfirmDialog.ShowOK(message, Localizer.LS("ControllerApp.AutoFirmwareUpdate", "固件自动升级"), "Warning");
                    System.Environment.Exit(0);//退出
                }
            }
            catch (Exception ex)
            {
                Log.Error(Localizer.LS("ControllerApp.AutoFirmwareUpdate.UnknowError", "【固件自动升级】失败，未知错误!\r\n" + ex.Message));
            }
        }

        /// <summary>
        /// Runs the pending updates one after another and stops at the first one that fails,
        /// copying its ErrorCode here so Execute can report it. The progress range is 100 units per
        /// update, e.g. 3 updates give 0 to 300.
        /// </summary>
        private void DoUpdate()
        {
            FinishCount = 0;
            IProgressDialog.Begin((uint)(UpdateEntities.Count * 100));
            IProgressDialog.SetDescription(Localizer.LS("ControllerApp.AutoFirmwareUpdate.Description", "固件正在进行更新，请保持设备通信正常！"));
            Thread.Sleep(1000);
            try
            {
                foreach (var item in UpdateEntities)
                {
                    string process, currentVersion, targetVersion;
                    // Labels read like "Name(2.1.7)": major, minor and build. The current version
                    // comes from the controller and the target from the catalogue entry.
                    currentVersion = string.Format("{0}({1}.{2}.{3})", item.Controller.TypeName, item.Controller.FirmwareVersion, item.Controller.FirmwareMinorVersion, item.Controller.FirmwareBuildNo);
                    targetVersion = string.Format("{0}({1}.{2}.{3})", item.ConfigEntity.ControllerName, item.ConfigEntity.MajorVersion, item.ConfigEntity.MinorVersion, item.ConfigEntity.BuildVersion);
                    process = string.Format(Localizer.LS("ControllerApp.AutoFirmwareUpdatting", "{0} 正在更新为 {1}"), currentVersion, targetVersion);
                    IProgressDialog.SetProcessInfo(process);
                    // The handler is subscribed only while this item runs and is removed on both
                    // the failure and success paths, so a finished item cannot push progress
                    // later.
                    item.ProgressChanged += OnProgressChanged;
                    item.DoUpdate();
                    if (item.ErrorCode != ErrorCode.NoError)
                    {
                        ErrorCode = item.ErrorCode;
                        item.ProgressChanged -= OnProgressChanged;
                        return;
                    }
                    item.ProgressChanged -= OnProgressChanged;
                    FinishCount++;
                }
                // Sets the bar to its full count once every update has finished.
                IProgressDialog.SetProcess((uint)(100 * FinishCount));
            }
            catch (Exception ex)
            {
                // Any exception ends the run as UnknowError and closes the progress dialog.
                Log.Inner("Message:\r\n" + ex.Message + "\r\nStackTrack:\r\n" + ex.StackTrace);
                ErrorCode = ErrorCode.UnknowError;
                IProgressDialog.SetProcessInfo(null);
                IProgressDialog.End();
            }
        }

        /// <summary>
        /// Overall progress is the number of finished updates times 100 plus the current item's
        /// percentage, e.g. the second of three at 40% shows 140 of 300.
        /// </summary>
        private void OnProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            IProgressDialog.SetProcess((uint)(FinishCount * 100 + e.ProgressPercentage));
        }

        /// <summary>
        /// Loads the catalogue from ConfigDir/Firmware.cfg. Each child of the root element is one
        /// firmware entry, and its own child elements are field name and value pairs passed to
        /// ConfigEntity.Read. A missing directory or file only logs that the feature is not
        /// configured and leaves the catalogue empty.
        /// </summary>
        internal void ReadConfigFile() 
        {
            string configFile = Path.Combine(ConfigDir, FIRMWARE_CONFIG);
            if (!Directory.Exists(ConfigDir) || !File.Exists(configFile))
            {
                Log.Inner(Localizer.LS("ControllerApp.AutoFirmwareUpdate.NotConfigured", "未配置【固件自动升级】功能"));
                return;
            }
            try
            {
                XmlDocument configDoc = new XmlDocument();
                // A null resolver keeps the loader from fetching external resources referenced by
                // the file.
                configDoc.XmlResolver = null;
                configDoc.Load(configFile);
                XmlNode root = configDoc.DocumentElement;//Firmware.cfg根节点
                for (XmlNode xmlNode = root.FirstChild; xmlNode != null; xmlNode = xmlNode.NextSibling)
                {
                    ConfigEntity configEntity = new ConfigEntity();

                    //校验
                    HashSet<string> ConfigFieldsSet = new HashSet<string>();
                    for (XmlNode firmWareNode = xmlNode.FirstChild; firmWareNode != null; firmWareNode = firmWareNode.NextSibling)
                    {
                        // The same field twice in one entry makes the whole catalogue invalid.
                        if (ConfigFieldsSet.Contains(firmWareNode.Name))
                            throw new Exception();
                        configEntity.Read(firmWareNode.Name, firmWareNode.InnerText);
                        ConfigFieldsSet.Add(firmWareNode.Name);
                    }
                    // Throws unless all five fields were given.
                    configEntity.Check();

                    // The key matches what Analyze builds from a controller, e.g. name "C1" with
                    // major 2 gives "C1-R2". Minor and build are not part of the key.
                    string key = string.Format("{0}-R{1}", configEntity.ControllerName, configEntity.MajorVersion.ToString());
                    //检查文件是否存在
                    string filePath = Path.Combine(ConfigDir, configEntity.FileName);
                    if (!File.Exists(filePath))
                    {
                        Log.Warning(string.Format(Localizer.LS("ControllerApp.AutoFirmwareUpdate.FirmwareFileNotExist", "固件文件不存在!\r\n{0}"), filePath));
                        // An entry without its firmware file is skipped with a warning, and the
                        // rest of the catalogue still loads.
                        continue;
                    }
                    // Add throws on a second entry with the same name and major version, which
                    // lands in the catch below.
                    ConfigEntities.Add(key, configEntity);
                }
            }
            catch
            {
                // Any bad entry, parse error or duplicate drops the whole catalogue, including
                // entries already added, so no update is offered.
                ConfigEntities.Clear();
                Log.Error(Localizer.LS("ControllerApp.AutoFirmwareUpdate.WrongConfig", "【固件自动升级】配置有误!"));
            }
        }

        /// <summary>
        /// Flattens device.Adapter.Buses[*].Controllers into one list in bus order. It passes over
        /// a null adapter, null Buses or Controllers arrays and null controller entries, and
        /// returns an empty list when nothing is found.
        /// </summary>
        internal List<Controller> GetControllers(Device device)
        {
            List<Controller> controllers = new List<Controller>();
            if (device.Adapter != null && device.Adapter.Buses != null)
                for (int i = 0; i < device.Adapter.Buses.Length; i++)
                {
                    if (device.Adapter.Buses[i].Controllers != null)
                        for (int j = 0; j < device.Adapter.Buses[i].Controllers.Length; j++)
                        {
                            Controller ctrl = device.Adapter.Buses[i].Controllers[j];
                            if (ctrl != null)
                                controllers.Add(ctrl);
                        }
                }
            return controllers;
        }

        /// <summary>
        /// Queues each controller whose name and major version match a catalogue entry and whose
        /// minor.build differs in an allowed direction.
        /// </summary>
        internal void Analyze(List<Controller> controllers)
        {
            foreach (Controller ctrl in controllers)
            {
                string key = string.Format("{0}-R{1}", ctrl.TypeName, ctrl.FirmwareVersion.ToString());
                if (ConfigEntities.ContainsKey(key))
                {
                    ConfigEntity configEntity = ConfigEntities[key];
                    // Minor and build are packed into one comparable number, minor*256+build, e.g.
                    // 2.3 gives 515 and 2.1 gives 513. Both parts are bytes, so they never
                    // overlap.
                    int ConfigVersion = (configEntity.MinorVersion << 8) + configEntity.BuildVersion;
                    int CtrlVersion = (ctrl.FirmwareMinorVersion << 8) + ctrl.FirmwareBuildNo;
                    // Upgrades whenever the catalogue is newer, downgrades only when Force is 1,
                    // and leaves equal versions alone.
                    if (ConfigVersion > CtrlVersion || (ConfigVersion < CtrlVersion && configEntity.Force == 1))
                    {
                        // UpdateEntity checks the connection here, but a disconnected controller
                        // is still queued and fails when DoUpdate runs.
                        UpdateEntity cu = new UpdateEntity(ctrl, configEntity, ConfigDir);
                        UpdateEntities.Add(cu);
                    }
                }
            }
        }

        /// <summary>
        /// Returns localized text for each update error. NoError and any unlisted value give an
        /// empty string.
        /// </summary>
        internal string GetErrorMessage(ErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ErrorCode.ControllerDisconnect: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.ControllerDisconnect", "与控制器失去连接");
                case ErrorCode.UpdateNotSupport: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.UpdateNotSupport", "不支持固件升级或设备未就绪");
                case ErrorCode.ReadFirmwareFileError: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.ReadFirmwareFileError", "读取固件文件时发生错误");
                case ErrorCode.InvalidFirmwareFile: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.InvalidFile", "无效的固件文件");
                case ErrorCode.UpdateTimeOut: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.UpdateTimeOut", "更新超时");
                case ErrorCode.WritePacketError: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.WritePacketError", "写入数据包时发生错误");
                case ErrorCode.UnknowError: return Localizer.LS("ControllerApp.AutoFirmwareUpdate.Unknow", "未知错误");
                default: return "";
            }
        }
    }
}
