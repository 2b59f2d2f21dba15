/*
 * Receives XML commands from remote clients and resolves PLC variables for them by reflection.
 * CommandManager builds a table of every CommandBase subclass in that class's assembly, keyed by
 * Code. It decodes each UTF-16 message, reads the CODE attribute of the root CMD element, and
 * either dispatches to the matching command or replies with a failure. CommandManagerHelper turns
 * a dotted variable path into a VariableData bound to a static global property, a module field or
 * a property of a module field, caching the results per file. PropertyVariableData reads and
 * writes through a linked runtime PLC variable when one exists, and otherwise through the
 * reflected property.
 */
namespace Bravevia.Phoenix.Plc
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// BCS远程通讯命令管理器
    /// </summary>
    public class CommandManager
    {
        /// <summary>
        /// 命令集合
        /// </summary>
        private readonly Dictionary<string, CommandBase> commands = new Dictionary<string, CommandBase>();

        /// <summary>
        /// 初始化<see cref="CommandManager"/>类新实例。
        /// </summary>
        public CommandManager()
        {
            var types = typeof(CommandBase).Assembly.GetTypes();
            foreach (Type objType in types)
            {
                if (!objType.IsSubclassOf(typeof(CommandBase)))
                {
                    continue;
                }

                // Each subclass is created with its parameterless constructor. When two share a
                // Code, the first one found keeps the entry and the other is discarded.
                var cmdObj = (CommandBase)Activator.CreateInstance(objType);
                if (!this.commands.ContainsKey(cmdObj.Code))
                {
                    this.commands.Add(cmdObj.Code, cmdObj);
                }
            }

            PLC.AddObj(this);
        }

        /// <summary>
        /// 方法
        /// </summary>
        public void Initiate()
        {
            foreach (var pair in this.commands)
            {
                pair.Value.Initiate();
            }
        }

        /// <summary>
        /// 接收校验出错异常
        /// </summary>
        /// <param name="rSocket">通讯套接</param>
        /// <param name="bytes">通讯字节流</param>
        internal void OnReceiveSignError(ReplySocket rSocket, byte[] bytes)
        {
            try
            {
                var msgSrc = Encoding.Unicode.GetString(bytes);
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, the parser fetches no external DTDs or entities.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(msgSrc);
                // The failure reply reuses the command code from the message. A message that
                // cannot be parsed or lacks CMD/CODE is only logged and gets no reply.
                var cmdData = new CommandData(xDoc.SelectSingleNode("CMD").Attributes["CODE"].Value) { Fail = "传送数据标志位不合法" };
                rSocket.PostbackProcessResult(cmdData.ToString());
            }
            catch (Exception ex)
            {
                PLC.Error(ex.Message);
            }
        }

        /// <summary>
        /// 执行客户端命令
        /// </summary>
        /// <param name="rSocket">通讯套接</param>
        /// <param name="bytes">通讯字节流</param>
        [SuppressMessage("Microsoft.Design", "CA1062:VALIDATE ARGUMENTS OF PUBLIC METHODS", Justification = "<Pending>")]
        internal void OnReceiveCommand(ReplySocket rSocket, byte[] bytes)
        {
            try
            {
                var msgSrc = Encoding.Unicode.GetString(bytes);
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(msgSrc);
                var strCMD = xDoc.SelectSingleNode("CMD").Attributes["CODE"].Value;
                var cmdData = new CommandData(strCMD);
                if (this.commands.ContainsKey(strCMD))
                {
                    // Login is dispatched without checks. Every other known command runs only when
                    // the socket is already among the connected clients; otherwise the client is
                    // told to log in first. Each command posts its own reply.
                    if (strCMD == "Login")
                    {
                        this.commands[strCMD].Process(rSocket, xDoc);
                        return;
                    }

                    if (PLCExecuter.Instance.PLCServer.ConnectSocket.Clients.ContainsValue(rSocket))
                    {
                        this.commands[strCMD].Process(rSocket, xDoc);
                        return;
                    }

                    cmdData.Fail = "客户端未登录，请登录";
                    rSocket.PostbackProcessResult(cmdData.ToString());
                }
                else
                {
                    cmdData.Fail = "未知PLC通讯命令";
                    rSocket.PostbackProcessResult(cmdData.ToString());
                }
            }
            catch (Exception ex)
            {
                // Parse and dispatch errors are logged, and no reply is sent for them.
                PLC.Error(ex.Message);
            }
        }
    }

    /// <summary>
    /// 命令管理
    /// </summary>
    internal class CommandManagerHelper
    {
        internal static Assembly Assembly;

        /// <summary>
        /// PLC变量字典表
        /// </summary>
        internal static Dictionary<string, List<VariableData>> VariableDics;

        /// <summary>
        /// Initializes static members of the <see cref="CommandManagerHelper"/> class.
        /// 初始化引用类型的静态构造函数
        /// </summary>
        static CommandManagerHelper()
        {
            // Runs once, on first use of the class. The PLC assembly is loaded from PlcDllPath if
            // the file exists; otherwise Assembly stays null, and every global-variable lookup
            // yields a PropertyVariableData without a property.
            Assembly = null;
            VariableDics = new Dictionary<string, List<VariableData>>();
            if (System.IO.File.Exists(PLCExecuter.Instance.PlcDllPath))
            {
                Assembly = Assembly.LoadFrom(PLCExecuter.Instance.PlcDllPath);
            }
        }

        /// <summary>
        /// Finds the variable data.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="varName">Name of the var.</param>
        /// <param name="rSocket">The r socket.</param>
        /// <returns>VariableData.</returns>
        internal static VariableData FindVariableData(string fileName, string varName, ReplySocket rSocket)
        {
            // Only sockets registered in TransferSocket.Clients get a result; all others receive
            // null.
            if (!PLCExecuter.Instance.PLCServer.TransferSocket.Clients.ContainsKey(rSocket.Guid))
            {
                return null;
            }

            var repSocket = PLCExecuter.Instance.PLCServer.TransferSocket.Clients[rSocket.Guid];
            VariableData variableData = null;

            // 监视点
            var isMonitorPou = true;
            // Empty segments are dropped, so "A..B" splits into two parts.
            var head = varName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            // The path is treated as relative to the monitored POU only when the client is not a
            // module, has a MonitorPou, and that name ends with the first segment. In that case
            // name becomes MonitorPou + varName for caching and lookup; otherwise varName is used
            // as is.
            if (repSocket.IsModule == false && repSocket.MonitorPou != null && repSocket.MonitorPou.EndsWith(head[0]))
            {
                isMonitorPou = false;
            }

            var name = isMonitorPou ? varName : repSocket.MonitorPou + varName;
            // Results are cached per file by name, so each path is resolved by reflection only
            // once. The file's list is created on first use even if resolution later fails.
            if (VariableDics.ContainsKey(fileName))
            {
                variableData = VariableDics[fileName].Find(v => v.Name == name);
                if (variableData != null)
                {
                    return variableData;
                }
            }
            else
            {
                VariableDics.Add(fileName, new List<VariableData>());
            }

            if (varName.StartsWith("PLC."))
            {
                // 相应的全局变量类属性, 静态成员
                var fullName = string.Format("{0}_{1}.{2}", "CSPLC", head[1], "GlobalVars");
                var propertyInfo = Assembly?.GetType(fullName)?.GetProperty("Global_" + head[2], BindingFlags.Static | BindingFlags.Public);

                // 如果当前类是PLC的全局变量类（被声明为Static类），那么找到的此变量作为类属性，被装载为静态数据，属于类本身
                // 静态的GlobalVars类属性，无须提供对象
                variableData = new PropertyVariableData(varName, propertyInfo, null);
            }
            else if (head.Length == 1)
            {
                // 相应的全局变量类属性, 静态成员
                var fullName = string.Format("{0}_{1}.{2}", "CSPLC", fileName, "GlobalVars");
                // A single segment is a global of the requested file itself: "Speed" in file Main
                // resolves to CSPLC_Main.GlobalVars.Global_Speed.
                var propertyInfo = Assembly?.GetType(fullName)?.GetProperty("Global_" + varName, BindingFlags.Static | BindingFlags.Public);
                variableData = new PropertyVariableData(varName, propertyInfo, null);
            }
            else if (head.Length == 2)
            {
                // Two segments name a field of a registered module object. Normally this is the
                // object registered for the POU in the first segment, with its public field
                // local_<second>. For a monitored POU, the field comes from the object found
                // through MonitorPou: first static_<second>, then a public instance field with the
                // plain name.
                var classType = isMonitorPou ? PLC.GetObj(PLC.GetPouClassName(fileName, head[0], false)) as PlcModuleBase : PLC.GetObj(repSocket.MonitorPou.ChangeNullTo(fileName)) as PlcModuleBase;
                var fieldInfo = isMonitorPou ? classType.GetType().GetField("local_" + head[1], BindingFlags.Instance | BindingFlags.Public) : classType.GetType().GetField("static_" + head[1]) ?? classType.GetType().GetField(head[1], BindingFlags.Instance | BindingFlags.Public);
                variableData = new FieldVariableData(name, fieldInfo, classType);
            }
            else if (head.Length == 3)
            {
                var classType = isMonitorPou ? PLC.GetObj(PLC.GetPouClassName(fileName, head[0], false)) as PlcModuleBase : PLC.GetObj(repSocket.MonitorPou.ChangeNullTo(fileName)) as PlcModuleBase;
                // Three segments always read the field local_<second> from the module, take its
                // current value as the target object, and bind the property <third> of that
                // field's type.
                var fieldInfo = classType.GetType().GetField("local_" + head[1], BindingFlags.Instance | BindingFlags.Public);
                var ob = fieldInfo.GetValue(classType);
                var propertyInfo = fieldInfo.FieldType.GetProperty(head[2], BindingFlags.Instance | BindingFlags.Public);
                variableData = new PropertyVariableData(name, propertyInfo, ob);
            }

            // Paths with four or more segments match no branch, so null is returned and nothing is
            // cached.
            if (variableData != null)
            {
                VariableDics[fileName].Add(variableData);
            }

            return variableData;
        }
    }

    /// <summary>
    /// PLC Variable Class.
    /// </summary>
    public class VariableData
    {
        /// <summary>
        /// 初始化<see cref="VariableData"/>类新实例。
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">对象实例.</param>
        public VariableData(string name, object obj)
        {
            this.Name = name;
            this.Obj = obj;
        }

        /// <summary>
        /// Gets or sets PLC Variable Object.
        /// </summary>
        public object Obj { get; set; }

        /// <summary>
        /// Gets or sets PLC Variable Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Method: public virtual bool TryGetValue(out object v)
        /// </summary>
        /// <param name="v">the value of variable.</param>
        public virtual bool TryGetValue(out object v)
        {
            // The base type has no value source: reads fail with null and writes fail, so working
            // access needs a subclass that overrides both.
            v = null;
            return false;
        }

        /// <summary>
        /// Method: public virtual bool TrySetValue(string value)
        /// </summary>
        /// <param name="value">Param this: value</param>
        public virtual bool TrySetValue(string value)
        {
            return false;
        }
    }

    /// <summary>
    /// PLC Property Variable Class.
    /// </summary>
    public class PropertyVariableData : VariableData
    {
        private readonly Tc6ToCSharp.RTPLCVar linkedRTPLCVar;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyVariableData"/> class.
        /// 初始化<see cref="PropertyVariableData"/>类新实例。
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="pi">The PropertyInfo.</param>
        /// <param name="obj">对象实例.</param>
        public PropertyVariableData(string name, PropertyInfo pi, object obj)
            : base(name, obj)
        {
            this.Name = name;
            this.PI = pi;
            this.Obj = obj;

            // Attaches the first runtime PLC variable whose linked member is this same
            // PropertyInfo; with PI null, none is attached.
            foreach (var rtplcVar in Tc6ToCSharp.Program.RTPLCData.Vars)
            {
                var pi1 = rtplcVar.GetLinkedPLCVarMemberInfo() as PropertyInfo;
                if (pi1 != null && pi1 == this.PI)
                {
                    this.linkedRTPLCVar = rtplcVar;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets or sets Property Information.
        /// </summary>
        public PropertyInfo PI { get; set; }

        /// <summary>
        /// Method: public override bool TryGetValue(out object v)
        /// </summary>
        /// <param name="v">Param this: v</param>
        public override bool TryGetValue(out object v)
        {
            v = null;
            // Reading fails when no property was resolved or the property has no getter, even if a
            // runtime variable is linked. Otherwise the runtime variable's value takes precedence
            // over the reflected property.
            if (this.PI == null)
            {
                return false;
            }

            if (!this.PI.CanRead)
            {
                return false;
            }

            //// Get value from RTPLC variable(if exists) first.
            if (this.linkedRTPLCVar != null)
            {
                v = this.linkedRTPLCVar.GetValue();
            }
            else
            {
                v = this.PI.GetValue(this.Obj, null);
            }

            return true;
        }

        /// <summary>
        /// Method: public override bool TrySetValue(string value)
        /// </summary>
        /// <param name="value">Param this: value</param>
        public override bool TrySetValue(string value)
        {
            // Writes go to the linked runtime variable when one is present. Otherwise the text is
            // converted to the property type with Convert.ChangeType using the current culture,
            // e.g. "12" to Int32 12. A failed conversion or setter reports false instead of
            // throwing.
            if (this.PI == null)
            {
                return false;
            }

            try
            {
                //// Change RTPLC variable.
                if (this.linkedRTPLCVar != null)
                {
                    this.linkedRTPLCVar.SetValue(value);
                }
                else
                {
                    object ob = Convert.ChangeType(value, this.PI.PropertyType);
                    this.PI.SetValue(this.Obj, ob, null);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
