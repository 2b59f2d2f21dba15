/*
 * Holds the per-POU state that the converter fills and then prints as C# source: the parsed
 * projectTypesPou, local variables keyed by name (or by path for localized strings), networks
 * keyed by body name, and the RET field names. The Add methods reject duplicate local names with
 * VariableException, while AddBody silently keeps the first body with a name. The Get...String and
 * Get...Init methods walk these tables to emit field declarations and initializers, choosing plain
 * fields, Interlocked-backed properties or level-specific function-block classes. The
 * parameterless and name/type constructors serve the XML-serialized shape and leave LocalVars and
 * Networks unset.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    [XmlType("Pou")]
    public class Pou
    {
        internal readonly projectTypesPou OriginalPou;
        internal bool HasRET;

        [XmlIgnore]
        internal string PouName { get; set; }
        [XmlIgnore]
        internal string ClassName { get; set; }

        /// <summary>
        /// 类名
        /// </summary>
        [XmlIgnore]
        public string DebuggingName { get; set; }


        [XmlElement("Body")]
        public List<Body> Body;

        /// <summary>
        /// 本POU的局部变量
        /// </summary>
        internal Dictionary<string, LocalVar> LocalVars { get; set; }

        /// <summary>
        /// 存储网格
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Network> Networks { get; set; }

        /// <summary>
        /// Each key becomes a public System.Boolean field in both local-variable declaration
        /// builders.
        /// </summary>
        internal Dictionary<string, int> RetDict = new Dictionary<string, int>();
        internal Dictionary<string, int> RetDebugDict = new Dictionary<string, int>();

        /// <summary>
        /// Only this constructor creates LocalVars and Networks, each with an initial capacity of
        /// 128.
        /// </summary>
        public Pou(projectTypesPou pou)
        {
            this.OriginalPou = pou;
            PouName = pou.name;
            Networks = new System.Collections.Generic.Dictionary<string, Network>(128);
            LocalVars = new System.Collections.Generic.Dictionary<string, LocalVar>(128);
        }
        public LocalVar AddLocalVar(string name, string type, string value)
        {
            if (LocalVars.ContainsKey(name))
            {
                throw new VariableException(this, string.Format("局部变量{0}重复定义", name), name,CompileFlag.Error);
            }
            LocalVar var = new LocalVar(name, type, value);
            LocalVars.Add(name, var);
            return var;
        }

        /// <summary>
        /// Looks up by name only and returns null when the name is absent.
        /// </summary>
        public LocalVar GetLocalVarByName(string name, string typeName)
        {
            if (LocalVars.ContainsKey(name))
                return LocalVars[name];
            else
                return null;
        }

        /// <summary>
        /// text可定义FB实例，或者类型
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public FunctionBlockVar AddLocalFunctionBlockVar(string name, string type, string value, Body body, FunctionBlock fb)
        {
            FunctionBlockVar var = null;
            // Same duplicate rule as AddLocalVar: a function-block instance cannot reuse any
            // existing local name.
            if (LocalVars.ContainsKey(name))
            {
                throw new VariableException(this, string.Format("局部变量{0}重复定义", name), name,CompileFlag.Error);
            }
            else
            {
                var = new FunctionBlockVar(name, type, value, body, fb);
                LocalVars.Add(name, var);
            }
            return var;
        }
        /// <summary>
        /// Localized strings are keyed by their path text, so asking twice for the same path
        /// returns the stored entry. A new entry gets the name var plus the current count, so with
        /// three locals already present the name is var3. If the key belongs to a local of another
        /// kind, the as cast returns null.
        /// </summary>
        public LocalizedStringVar AddLocalizedStringVar(string path)
        {
            if (LocalVars.ContainsKey(path))
                return LocalVars[path] as LocalizedStringVar;
            string lvarName = string.Format("var{0}", LocalVars.Count);
            LocalizedStringVar varItem = new LocalizedStringVar(lvarName, path, this);
            LocalVars.Add(path, varItem);
            return varItem;
        }
        /// <summary>
        /// The first body registered under a name wins; a later body with the same name is ignored.
        /// </summary>
        protected virtual void AddBody(Body body)
        {
            if (Networks.ContainsKey(body.BodyName))
                return;
            Networks.Add(body.BodyName, body as Network);
        }

        protected void AddLocalVar(string ModuleName, varListPlainVariable var)
        {
            string varName = var.name;
            if (this.LocalVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("局部变量{0}重复定义", varName), varName,CompileFlag.Error);
            }
            // Declaration-based locals use the local prefix, and the LocalVar constructor checks
            // their type and value.
            LocalVar lv = new LocalVar(var, "local");
            this.LocalVars.Add(varName, lv);
        }

        protected virtual void GenerateNetworkCode(body body)
        {
            try
            {
                bodyLD bellPro = body.Item as bodyLD;
                if (bellPro != null && bellPro.Items != null)
                {
                    // The network is registered before its ladder is built, and elements are added
                    // before code generation; both steps run at the network's own level.
                    Network network = new Network(body, this);
                    this.AddBody(network);
                    network.Ladder.AddElements(bellPro.Items, network.Level);
                    network.Ladder.GenerateLadderCode(network.Level);
                }
            }
            catch
            {
                throw;
            }
        }

        protected virtual void GenerateSubroutineCode(body body)
        {
            try
            {
                bodyLD bellPro = body.Item as bodyLD;
                if (bellPro != null && bellPro.Items != null)
                {
                    // Subroutines are always built at Normal level, regardless of any level a
                    // network would carry.
                    SubRoutine routine = new SubRoutine(body, this);
                    this.AddBody(routine);
                    routine.Ladder.AddElements(bellPro.Items, NetworkLevel.Normal);
                    routine.Ladder.GenerateLadderCode(NetworkLevel.Normal);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the local_-prefixed name, such as local_X for X, or an empty string when the
        /// name is not a local of this POU.
        /// </summary>
        internal virtual string GenerateLocalVarString(string varName)
        {
            if (LocalVars.ContainsKey(varName))
            {
                return "local_" + varName;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Emits three lines for each network: create its debugging Body, add it to this POU's
        /// debugging object, then add the ladder's own debug initialization.
        /// </summary>
        public string GetDebugVarsInit()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var i in Networks)
            {
                Network network = i.Value;
                sb.AppendLine(string.Format("this.{0} = new Body(\"{1}\");", network.DebuggingName, network.BodyName));
                sb.AppendLine(string.Format("this.{0}.Add({1});", DebuggingName, network.DebuggingName));
                sb.AppendLine(network.Ladder.GetDebugVarsInit());
            }

            return sb.ToString();
        }

        /// <summary>
        /// 内部表达的module变量初始化
        /// </summary>
        /// <returns></returns>
        public string GetModuleLocalVarsInit()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            //module local vars
            foreach (var i in LocalVars)
            {
                LocalVar var = i.Value;
                // Function-block locals are constructed as Type_Level followed directly by Value,
                // with Level taken from the owning Network, so Value must carry any argument-list
                // text. For example, Type TON in a Normal network gives new TON_Normal followed by
                // Value. Other locals are assigned their Value text as written.
                if (var is FunctionBlockVar)
                {
                    //判断网络类型
                    Network net = (var as FunctionBlockVar).OwnerBody as Network;
                    s.AppendLine(string.Format("{0} = new {1}_{2}{3};"
                        , var.DeclareName, var.Type, net.Level.ToString(), var.Value));
                }
                else
                {
                    s.AppendLine(string.Format("{0} = {1};", var.DeclareName, var.Value));
                }
            }
            return s.ToString();
        }

        public string GetFBLocalVarsInit(NetworkLevel level)
        {
            // Same output as GetModuleLocalVarsInit, except that the function-block class level
            // comes from the caller rather than from each owning network.
            System.Text.StringBuilder fbi = new System.Text.StringBuilder();

            //module local vars
            foreach (var i in LocalVars)
            {
                LocalVar var = i.Value;
                if (var is FunctionBlockVar)
                {
                    fbi.AppendLine(string.Format("{0} = new {1}_{2}{3};"
                        , var.DeclareName, var.Type, level.ToString(), var.Value));
                }
                else
                {
                    fbi.AppendLine(string.Format("{0} = {1};", var.DeclareName, var.Value));
                }
            }
            return fbi.ToString();
        }

        /// <summary>
        /// 内部表达的module变量初始化
        /// </summary>
        /// <returns></returns>
        public string GetModuleLocalVarsString()
        {
            // Declares each local as C# source. Function blocks become a public field of the
            // level-specific class. Other locals become a public field or, when used from more
            // than one network level, a private backing field plus a property.
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            /*  System.Double -> double CFC = 100;
                System.Boolean -> bool Flag = false; 
             */
            //module local vars
            foreach (var i in LocalVars)
            {
                LocalVar var = i.Value;
                if (var is FunctionBlockVar)
                {
                    //判断网络类型
                    Network net = (var as FunctionBlockVar).OwnerBody as Network;
                    s.AppendLine(string.Format("public {0}_{1} {2};"
                        , var.Type, net.Level.ToString(), var.DeclareName));
                }
                else
                {
                    // Doubled braces are escapes so the property body comes through string.Format
                    // intact.
                    string propertyPattern = @"public {0} {1} 
                                            {{ 
                                                get{{ {2} }} 
                                                set{{ {3} }} 
                                            }}";
                    //关联变量是调用功能块实例，属性全部加入
                    if (var.AssociatedNetworkLevels.Count > 1 && var.Type == "System.Double")
                    {
                        // CompareExchange with an equal comparand and value never changes the
                        // field, so it serves as an atomic read; Exchange is the atomic write.
                        string get = $"return System.Threading.Interlocked.CompareExchange(ref {var.DeclareFieldName}, 0D, 0D);";
                        string set = $"System.Threading.Interlocked.Exchange(ref {var.DeclareFieldName}, value);";
                        s.AppendLine(string.Format("private {0} {1};", var.Type, var.DeclareFieldName));
                        s.AppendLine(string.Format(propertyPattern, var.Type, var.DeclareName, get, set));
                    }
                    else if (var.AssociatedNetworkLevels.Count > 1 && !(var is LocalizedStringVar) && var.Type == "System.String")
                    {
                        // Same pattern for string references, using null for both arguments;
                        // localized strings are excluded and stay plain fields.
                        string get = $"return System.Threading.Interlocked.CompareExchange(ref {var.DeclareFieldName}, null, null);";
                        string set = $"System.Threading.Interlocked.Exchange(ref {var.DeclareFieldName}, value);";
                        s.AppendLine(string.Format("private {0} {1};", var.Type, var.DeclareFieldName));
                        s.AppendLine(string.Format(propertyPattern, var.Type, var.DeclareName, get, set));
                    }
                    else
                    {
                        s.AppendLine(string.Format("public {0} {1};", var.Type, var.DeclareName));
                    }
                }
            }
            //机械结果相关
            foreach (var i in this.RetDict)
            {
                s.AppendLine(string.Format("public System.Boolean {0};", i.Key));
            }
            return s.ToString();
        }

        //fb local vars
        public string GetFBLocalVarsString(NetworkLevel level)
        {
            // Unlike GetModuleLocalVarsString, every local becomes a plain public field here, and
            // function blocks use the caller's level.
            System.Text.StringBuilder fb = new System.Text.StringBuilder();

            foreach (var i in LocalVars)
            {
                LocalVar var = i.Value;
                if (var is FunctionBlockVar)
                {
                    fb.AppendLine(string.Format("public {0}_{1} {2};", var.Type, level.ToString(), var.DeclareName));
                }
                else
                {
                    fb.AppendLine(string.Format("public {0} {1};", var.Type, var.DeclareName));
                }
            }
            //机械结果相关
            foreach (var i in this.RetDict)
            {
                fb.AppendLine(string.Format("public System.Boolean {0};", i.Key));
            }
            return fb.ToString();
        }
        #region 属性 及 方法 表格
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Type { get; set; }


        #endregion


        /// <summary>
        /// Parameterless constructor for XmlSerializer; it leaves Body null.
        /// </summary>
        public Pou() { }
        public Pou(string name, string type = "Module")
        {
            this.Name = name;
            this.Type = type;
            this.Body = new System.Collections.Generic.List<Body>(16);
        }

        /// <summary>
        /// Adds the body only if the list does not already contain it by Equals.
        /// </summary>
        public void Add(Body body)
        {
            if (!this.Body.Contains(body))
                this.Body.Add(body);
        }
    }
}
