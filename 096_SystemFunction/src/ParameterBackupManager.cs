/*
 * Backs up and restores application parameters through an XML file. The constructor takes a
 * semicolon-separated list of view files plus one extra file. Initialize loads each one, either an
 * XML ParameterView tree or a Lua script defining Users.ParameterView, into the
 * ParameterBackupContext registry, which is reached through the type. Assigning a file path to
 * Backup or Recover initializes on first use, runs the operation and sets Result. Recovery checks
 * that the file's AppName matches this setup, maps each saved path to a registered parameter,
 * applies the values in two passes, then flags every changed serializable object to save;
 * RestartAftRecover reports whether any applied change takes effect only after a restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.UI.Controls;
using System.Xml.Linq;
using System.IO;

namespace SystemFunction
{
    public class ParameterBackupManager
    {
        #region 成员变量
        /// <summary>
        /// Empty segments from the split get no extension, take the Lua branch and are skipped
        /// because File.Exists fails.
        /// </summary>
        private string[] paramViewFilePath;
        private string paramViewExtraFilePath;
        private bool isInitialize;
        /// <summary>
        /// Collects the serializable objects whose parameters changed during a recovery, so DoSave
        /// can flag them together at the end. It is cleared at the start of each recovery.
        /// </summary>
        private List<ISerializableObject> paramISerializableObjectList = new List<ISerializableObject>();
        private const string usersView = "Users.ParameterView";
        #endregion

        #region 构造函数
        public ParameterBackupManager(string paramFile, string paramExtraFile)
        {
            paramViewFilePath = (paramFile).Split(';'); 
            paramViewExtraFilePath = paramExtraFile; 
        }
        #endregion

        #region 接口
        public void Initialize()
        {
            // The registry is cleared through the type before loading, so contexts from earlier
            // loads do not linger.
            ParameterBackupContext.ClearContexts();

            foreach (string path in paramViewFilePath)
            {
                SetContext(path);
            }

            SetContext(paramViewExtraFilePath);

            // Set once; later Backup or Recover calls reuse the registry without reloading the
            // view files.
            isInitialize = true;
        }

        public string Backup
        {
            set
            {
                if (!isInitialize)
                {
                    Initialize();
                }

                BackupFunc(value);
            }
        }

        public string Recover
        {
            set
            {
                if (!isInitialize)
                {
                    Initialize();
                }

                RecoverFunc(value);
            }
        }
        /// <summary>
        /// When false, parameters marked IsMachineParam are skipped during recovery.
        /// </summary>
        public bool RecoverMachineParam
        {
            get;set;
        }

        //备份或恢复操作成功的话为true
        public bool Result { get; private set; }

        /// <summary>
        /// Reset at the start of each recovery. It becomes true when any successfully changed
        /// parameter has effecttime Restart.
        /// </summary>
        public bool RestartAftRecover { get; private set; }
        #endregion

        #region Private Methods
        private void DoSave()
        {
            foreach (var item in paramISerializableObjectList)
            {
                item.Save = true;
            }
        }

        private void SetContext(string path)
        {
            // The comparison ignores case. Any other extension, or none, is treated as a Lua
            // script.
            if (Path.GetExtension(path).ToUpper().Equals(".XML") == true)
            {
                SetXmlContext(path);
            }
            else
            {
                SetLuaContext(path);
            }
        }

        private void SetLuaContext(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            // Runs the script, then reads the Users.ParameterView table. Each non-null value's
            // string becomes a parameter path, and the table keys are ignored.
            Lua.DoFile(path);
            Dictionary<object, object> tabDictionary = Lua.GetTableItemsByPath(usersView);

            if (tabDictionary == null)
            {
                return;
            }

            foreach (var item in tabDictionary)
            {
                if (item.Value != null)
                {
                    ParameterBackupContext.Create(item.Value.ToString());
                }
            }
        }

        private void SetXmlContext(string path)
        {
            // A missing or malformed file throws here, uncaught, out of Initialize and therefore
            // out of Backup or Recover. Files whose root is not ParameterView are ignored.
            XElement root = XElement.Load(path);

            if (root == null || root.Name != "ParameterView")
            {
                return;
            }

            GetMembers(root);
        }

        /// <summary>
        /// Walks the tree recursively. Elements without children register their Path attribute as a
        /// context. Elements with children are treated as groups: they are searched further, and
        /// any Path of their own is not used.
        /// </summary>
        private void GetMembers(XElement root)
        {
            foreach (XElement element in root.Elements())
            {
                if (!element.HasElements)
                {
                    XAttribute att = element.Attribute("Path");
                    if (att != null)
                    {
                        ParameterBackupContext.Create(att.Value.ToString());
                    }
                }
                else
                {
                    GetMembers(element);
                }
            }
        }

        /// <summary>
        /// Writes a ParameterBackup root with AppName and Time, and one Item per registered context
        /// with Path, Value, and Param="Machine" for machine parameters. Contexts whose value is
        /// null are logged and left out. Result becomes true only when the save completes.
        /// </summary>
        private void BackupFunc(string backupFile)
        {
            Result = false;

            if (string.IsNullOrEmpty(backupFile))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();

            try
            {
                XmlNode node = doc.CreateXmlDeclaration("1.0", "utf-8", "");

                doc.AppendChild(node);

                XmlElement root = doc.CreateElement("ParameterBackup");

                string appName = Phoenix.GetObject("Phoenix.G.AppInfo.SetupName")?.ToString();

                root.SetAttribute("AppName",appName);

                root.SetAttribute("Time", DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));

                doc.AppendChild(root);

                foreach (var item in ParameterBackupContext.GetContexts())
                {
                    XmlElement element = doc.CreateElement("Item");
                    element.SetAttribute("Path", item.Key);
                    if (item.Value.Value == null)
                    {
                        Log.Information(Localizer.LS("ParameterBackupManager.ReadValueError", "读取值错误:") + item.Key);
                        continue;
                    }
                    element.SetAttribute("Value", item.Value.Value.ToString());
                    if (item.Value.IsMachineParam)
                    {
                        element.SetAttribute("Param", "Machine");
                    }
                    root.AppendChild(element);
                }

                doc.Save(backupFile);

                Result = true;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.GetTraceMessage());
            }
        }

        /// <summary>
        /// Fills recoverParamList with Path to Value pairs from a backup file. Items missing either
        /// attribute are skipped, and the first occurrence of a duplicate path wins. Returns false,
        /// after logging, on an empty path, a load error or a missing ParameterBackup root. The
        /// list is cleared only after the root is found.
        /// </summary>
        private bool ReadRecoverFile(string recoverFile, ref Dictionary<string, string> recoverParamList, ref string appName)
        {
            if (string.IsNullOrEmpty(recoverFile) || recoverParamList == null)
            {
                return false;
            }

            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(recoverFile);

                // The indexer returns the first child element with that name, which here is the
                // document element.
                XmlNode root = doc["ParameterBackup"];

                if (root == null)
                {
                    Log.Warning(Localizer.LS("ParameterBackupManager.ParameterBackupFileReadError", "读取导入参数文件错误!"));
                    return false;
                }

                appName = root.Attributes?["AppName"]?.Value;

                recoverParamList.Clear();

                foreach (XmlNode node in root)
                {
                    // Non-element children such as comments have null Attributes, and the
                    // null-conditional chain turns that into a skipped entry.
                    string path = node.Attributes?["Path"]?.Value;

                    if (!string.IsNullOrEmpty(path))
                    {
                        string value = node.Attributes?["Value"]?.Value;
                        if (!string.IsNullOrEmpty(value) && !recoverParamList.ContainsKey(path))
                        {
                            recoverParamList.Add(path, value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Log.Warning(Localizer.LS("ParameterBackupManager.ParameterBackupFileReadError", "读取参数文件错误!"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a saved path to a registered context key. The saved path must resolve to an
        /// accessor whose PreAccessor yields a value, and it must contain a dot. Among registered
        /// keys with the same last segment, the first whose PreAccessor value equals the saved one
        /// is returned. For example, saved "A.B.Speed" with registered "X.Speed" and "Y.Speed"
        /// picks whichever matches that value. Any failure returns null, with errorMsg naming the
        /// path.
        /// </summary>
        private string GetValidPath(string path, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            string msg = Localizer.LS("ParameterBackupManager.FindPathError", "没有找到参数：");
            var accessor = Phoenix.GetAccessor(path);

            object value;
            if (accessor == null || !accessor.PreAccessor.GetMemberValue(out value))
            {
                errorMsg = msg + path + ";";
                return null;
            }

            string variable = GetVariableName(path);

            // GetVariableName returns a path without a dot unchanged, so such paths are rejected
            // here.
            if (variable == path)
            {
                errorMsg = msg + path + ";";
                return null;
            }

            Dictionary<string, ParameterBackupContext> contexts = ParameterBackupContext.GetContexts();

            List<string> keyList = contexts.Select(p => p.Key).ToList().FindAll(p => (GetVariableName(p) == variable));

            if (!keyList.Any())
            {
                errorMsg = msg + path + ";";
                return null;
            }

            string recoverPath = string.Empty;

            foreach (string s in keyList)
            {
                object localObject;
                if (contexts[s].DataAccessor.PreAccessor.GetMemberValue(out localObject) && localObject.Equals(value))
                {
                    recoverPath = s;
                    break;
                }
            }

            if (string.IsNullOrEmpty(recoverPath))
            {
                errorMsg = msg + path + ";";
                return null;
            }

            return recoverPath;
        }

        /// <summary>
        /// Applies one value to a registered context. On failure, errorMsg combines the path with
        /// the context's error. If the context reports a change, its serializable objects and those
        /// for its reference accessors are queued for DoSave, and a restart-effective parameter
        /// sets RestartAftRecover. IsModify is reset only after a successful set.
        /// </summary>
        private bool RecoverPath(string path, object value, out string errorMsg)
        {
            errorMsg = string.Empty;

            // Throws if the path is not registered; callers pass keys taken from the registry by
            // GetValidPath.
            ParameterBackupContext context = ParameterBackupContext.GetContexts()[path];

            string error = string.Empty;
            if (!context.SetValue(value, ref error))
            {
                errorMsg = path + error + ";\n";
                return false;
            }

            if (context.IsModify)
            {
                // Union merges without duplicating objects already collected.
                paramISerializableObjectList = paramISerializableObjectList.Union(context.ISerializableObjectList).ToList();

                if (context.DataAccessor.RefAccessorList != null)
                {
                    foreach (var refAccessor in context.DataAccessor.RefAccessorList)
                    {
                        ISerializableObject serializableObject = SerializationService.GetSerializableObject(refAccessor);
                        if (serializableObject != null)
                        {
                            paramISerializableObjectList.Add(serializableObject);
                        }
                    }
                }

                // 在重启生效时
                if (context.effecttime == EffectTimes.Restart)
                {
                    RestartAftRecover = true;
                }
            }

            context.IsModify = false;

            return true;
        }

        private void RecoverFunc(string recoverFile)
        {
            RestartAftRecover = false;
            Result = false;
            //当前参数表
            Dictionary<string, ParameterBackupContext> contexts = ParameterBackupContext.GetContexts();

            // With nothing registered, recovery stops with Result false and no log entry.
            if (!contexts.Any())
            {
                return;
            }

            Dictionary<string, string> recoverParamList = new Dictionary<string, string>();

            string appName = string.Empty;

            if (!ReadRecoverFile(recoverFile,ref recoverParamList, ref appName))
            {
                return;
            }

            if (!recoverParamList.Any())
            {
                Log.Warning(Localizer.LS("ParameterBackupManager.RecoverFileEmpty", "参数文件中参数内容为空!"));
                return;
            }

            string localAppName= Phoenix.GetObject("Phoenix.G.AppInfo.SetupName")?.ToString();

            // Compared by exact string equality; a file from a different setup is rejected as a
            // whole, before any value is applied.
            if (appName != localAppName)
            {
                Log.Warning(Localizer.LS("ParameterBackupManager.AppNameError", "软件名称不匹配!"));
                return;
            }


            paramISerializableObjectList.Clear();

            string errorMsg = string.Empty;

            Dictionary<string, string> recoverList = new Dictionary<string, string>();

            foreach (KeyValuePair<string,string> pair in recoverParamList)
            {
                string path,error;

                path = GetValidPath(pair.Key, out error);

                if (string.IsNullOrEmpty(path))
                {
                    errorMsg += (error + "\n");
                    continue;
                }

                ParameterBackupContext context = contexts[path];

                if (context == null)
                {
                    continue;
                }

                //作模式参与判断，确认是否需要恢复
                if (!RecoverMachineParam && context.IsMachineParam)
                {
                    continue;
                }

                // Two saved paths that resolve to the same registered key make this Add throw an
                // exception, which is not caught here.
                recoverList.Add(path, pair.Value);
            }


            // Values that fail the first pass are retried once after every other value has been
            // applied. Only failures in this second pass are added to errorMsg.
            Dictionary<string, string> secondaryRecoverList = new Dictionary<string, string>();

            //第一次恢复
            foreach (KeyValuePair<string, string> item in recoverList)
            {
                string error;
                if (!RecoverPath(item.Key, item.Value,out error))
                {
                    secondaryRecoverList.Add(item.Key, item.Value);
                }
            }

            //第二次恢复
            foreach (KeyValuePair<string, string> item in secondaryRecoverList)
            {
                string error;
                if (!RecoverPath(item.Key, item.Value,out error))
                {
                    errorMsg += (error + "\n");
                }
            }

            // Runs even when some values failed, so the values that were applied are still flagged
            // to save.
            DoSave();

            // Unresolvable paths and second-pass failures both make Result false. Skipped machine
            // parameters do not.
            if (string.IsNullOrEmpty(errorMsg))
            {
                Result = true;
            }
            else
            {
                Log.Warning(errorMsg.TrimEnd('\n'));
            }
        }

        /// <summary>
        /// Returns the last dot-separated segment, for example "Speed" from "Axis.X.Speed", or the
        /// path itself when it has no dot.
        /// </summary>
        private string GetVariableName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            string[] item = path.Split('.');

            if (item.Length == 0)
            {
                return path;
            }

            return (item[item.Length-1]);
        }
        #endregion
    }
}
