/*
 * Models a variable that refers to a dotted path and generates the C# source of its getter and
 * setter. The constructor resolves the path's TypeItem and throws VariableException when there is
 * none. Init then runs strong-type resolution and accessor code generation. PLC-shared references
 * read and write a generated global field directly. Other references use an AccessorVar plus the
 * two private field names, with Interlocked calls for double and string. The IO attribute decides
 * whether Get, Set or both are produced, and CallName picks the generated container class from the
 * current network level.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class ReferVar : Variable
    {
        private string strongPLCPath;

        /// <summary>
        /// Leaves Path and TypeInfo null, and Path is only set by the other constructor, so
        /// IsPLCShare, the IO properties and Init need TypeInfo assigned before use.
        /// </summary>
        public ReferVar()
            : base(string.Empty, string.Empty)
        {

        }
        public ReferVar(string name, string path)
            : base(name, "Refer")
        {
            Path = path;
            TypeInfo = Compiler.GetObjectTypeItem(Path);
            if (TypeInfo == null)
            {
                throw new VariableException(null, string.Format("引用变量{0}的初始值{1}无效", Name, Path), Name, CompileFlag.Error);
            }
            Type = TypeInfo.Type;
        }

        internal void Init()
        {
            InitStrongRefVar();
            AnalysisAddressablePath();
        }

        /// <summary>
        /// "a.b.c" splits into RefPath "a.b" and MemberName "c". In "a.b[2]" the last dot (index 1)
        /// lies before the last bracket (index 5), and a path with no dot gives -1 &lt;= -1. Both
        /// of these cases take RawTypeName from the accessor object instead.
        /// </summary>
        private void InitStrongRefVar()
        {
            if (IsPLCShare) return;
            var lastIndex = Path.LastIndexOf('.');
            if (lastIndex <= Path.LastIndexOfAny(new char[] { '[', ']' }))
            {
                RawTypeName = GetRawTypeName();
                return;
            }
            RefPath = Path.Substring(0, lastIndex);
            MemberName = Path.Substring(lastIndex + 1);
            var type = PLC.GetPhoenixObjectType(RefPath);

            // When no type is found, nothing is set and RawTypeName stays null. When the type
            // exists, only a public property named MemberName takes the strong branch, which sets
            // Assembly and thereby makes IsStrong true.
            if (type != null)
            {
                var propertyInfo=type.GetProperty(MemberName);

                if (propertyInfo != null)
                {
                    RefType = CompilerHelper.GetRefType(type);
                    StrongName = "strong_" + CompilerHelper.GenerateName(RefPath);
                    Assembly = type.Assembly;
                    IsEnum = propertyInfo.PropertyType.IsEnum;
                    RawTypeName = CompilerHelper.GetRefType(propertyInfo.PropertyType);
                }
                else
                {
                    RawTypeName = GetRawTypeName();
                }
            }
        }

        private string GetRawTypeName()
        {
            var accessor = AccessorObjectFactory.GetAccessorObject(Path);
            return CompilerHelper.GetRefType(accessor.MemberType);
        }

        /// <summary>
        /// For a shared path "p.Proj.x", StrongPLCPath is "CSPLC_Proj.GlobalVars.Global_x". Get is
        /// emitted unless the IO attribute is W, and Set unless it is R.
        /// </summary>
        private void AnalysisAddressablePath()
        {
            if (IsPLCShare)
            {
                var seg = Path.Split('.');
                if (seg.Length != 3)
                {
                    throw new Exception("无效的PLC共享路径");
                }
                if (TypeInfo.IOAttr != PlcIO.W)
                {
                    Get = string.Format("return {0};", StrongPLCPath);
                }

                if (TypeInfo.IOAttr != PlcIO.R)
                {
                    Set = string.Format("{0} = value;", StrongPLCPath);
                }
            }
            else
            {
                // The return value is discarded; the call matters for setting the AccessorVar
                // property.
                GenerateAccessorVar();
                
                if (Type == "System.Double")
                {
                    // CompareExchange with 0D and 0D reads the field atomically and can only write
                    // 0 over 0, so it never changes the value. Each Exchange in Set is atomic, but
                    // the two writes are not atomic together.
                    if (TypeInfo.IOAttr != PlcIO.W)
                        Get = string.Format("return System.Threading.Interlocked.CompareExchange(ref {0}, 0D, 0D);", PrivateDeclareName_In);

                    if (TypeInfo.IOAttr != PlcIO.R)
                        Set = string.Format("System.Threading.Interlocked.Exchange(ref {0}, value);\n" +
                            " System.Threading.Interlocked.Exchange(ref {1}, value);", PrivateDeclareName, PrivateDeclareName_In);
                }
                else if (Type == "System.String")
                {
                    if (TypeInfo.IOAttr != PlcIO.W)
                        Get = string.Format("return System.Threading.Interlocked.CompareExchange(ref {0}, null, null);", PrivateDeclareName_In);

                    if (TypeInfo.IOAttr != PlcIO.R)
                        Set = string.Format("System.Threading.Interlocked.Exchange(ref {0}, value);\n" +
                            " System.Threading.Interlocked.Exchange(ref {1}, value);", PrivateDeclareName, PrivateDeclareName_In);
                }
                else
                {
                    if (TypeInfo.IOAttr != PlcIO.W)
                        Get = string.Format("return {0};", PrivateDeclareName_In);

                    // The chained assignment gives both private fields the new value, the _In
                    // field being the one Get reads.
                    if (TypeInfo.IOAttr != PlcIO.R)
                        Set = string.Format("{1} = {0} = value;", PrivateDeclareName, PrivateDeclareName_In);
                }
            }
        }

        /// <summary>
        /// 获取或设置ReferVar 关联的AccessorVar
        /// </summary>
        public AccessorVar AccessorVar { get; set; }

        /// <summary>
        /// Reuses the program's accessor for the same path when one exists. Otherwise it creates
        /// one named from the path, which is not registered with the program here.
        /// </summary>
        private AccessorVar GenerateAccessorVar()
        {
            AccessorVar = Program.curProgram.GetAccessorVarByPath(Path);
            if (AccessorVar == null)
            {
                var name = CompilerHelper.GenerateName(Path);
                AccessorVar = new AccessorVar(name, TypeInfo);
            }
            return AccessorVar;
        }

        /// <summary>
        /// 标识变量是否已被读取过
        /// </summary>
        public bool HasRead { get; set; }

        /// <summary>
        /// 表示引用路径，指向一个属性或者字段
        /// </summary>
        [XmlIgnore]
        public string Path { get; private set; }

        /// <summary>
        /// 获取值的方法
        /// </summary>
        [XmlIgnore]
        public string Get { get; set; }

        /// <summary>
        /// 赋值的方法
        /// </summary>
        [XmlIgnore]
        public string Set { get; set; }

        /// <summary>
        /// 引用对象类型
        /// </summary>
        public TypeItem TypeInfo { get; set; }

        public NetworkLevel TargetNetworkLevel { get; set; }

        /// <summary>
        /// 当前变量所处在的Network
        /// </summary>
        public NetworkLevel CurrentNetworkLevel { get; set; }

        /// <summary>
        /// 是否PLC共享变量
        /// </summary>
        public bool IsPLCShare { get { return TypeInfo.Prefix == Prefix.PLC; } }

        /// <summary>
        /// 强类引用路径
        /// </summary>
        public string StrongPLCPath
        {
            get
            {
                // Built once and cached; a path with fewer than three segments throws here, which
                // AnalysisAddressablePath rules out by checking the count first.
                if (strongPLCPath == null)
                {
                    var segments = Path.Split('.');
                    strongPLCPath = string.Format("{0}_{1}.{2}.Global_{3}", "CSPLC", segments[1], "GlobalVars", segments[2]);
                }
                return strongPLCPath;
            }
        }

        /// <summary>
        /// 强类名称
        /// </summary>
        public string StrongName { get; set; }
        
        /// <summary>
        /// 强类引用对象程序集
        /// </summary>
        public Assembly Assembly { get; set; }

        public bool IsEnum { get; set; }

        public string RawTypeName { get; set; }

        /// <summary>
        /// 引用类型,属性的父级类型
        /// </summary>
        public string RefType { get; set; }

        /// <summary>
        /// 引用类型的FullName
        /// </summary>
        public string RefPath { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 是否强类
        /// </summary>
        public bool IsStrong
        {
            get
            {
                return Assembly != null;
            }
        }
        /// <summary>
        /// 引用对象是否具有读权限
        /// </summary>
        public bool CanRead
        {
            get
            {
                return TypeInfo.IOAttr == PlcIO.R || TypeInfo.IOAttr == PlcIO.RW;
            }
        }
        /// <summary>
        /// 引用对象是否具有写权限
        /// </summary>
        public bool CanWrite
        {
            get
            {
                return TypeInfo.IOAttr == PlcIO.W || TypeInfo.IOAttr == PlcIO.RW;
            }
        }

        /// <summary>
        /// 追加网络层后，对于被不同工作台引用变量的处理方式
        /// </summary>
        [XmlIgnore]
        public override string CallName
        {
            get
            {
                // With Realtime, Pre "G" and Name "x" the result is "RealtimeReferVars.G_x". Any
                // level other than the three listed falls to NormalReferVars.
                string category = null;
                switch (CurrentNetworkLevel)
                {
                    case NetworkLevel.Idle:
                        category = "IdleReferVars";
                        break;
                    case NetworkLevel.Critical:
                        category = "CriticalReferVars";
                        break;
                    case NetworkLevel.Realtime:
                        category = "RealtimeReferVars";
                        break;
                    default:
                        category = "NormalReferVars";
                        break;
                }
                return string.Format("{0}.{1}_{2}", category, Pre, Name);
            }
        }
    }
}
