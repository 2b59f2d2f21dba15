/*
 * Generates C# source from a list of CompileEntity descriptions, compiles it in memory and runs it
 * at once. Compile writes using directives, local variable declarations built from each entity's
 * Instance, Holder and index entries, and one statement per link chosen by the entity's Behavior.
 * Entities that share a Classname become one generated class, whose Invoke method holds their
 * statements. DoCompile references the entities' assemblies, compiles, rebinds each entity's
 * Instance to the generated type with the same full name, and calls Invoke once per class.
 * IsWindows selects between alternate spellings of the generated code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;
using System.IO.Compression;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace Bravevia.Phoenix.Framework
{
    public static class GCompileHelper
    {
        /// <summary>
        /// True on every platform other than PlatformID.Unix, so it is also true for the MacOSX
        /// value.
        /// </summary>
        internal readonly static bool IsWindows;

        static GCompileHelper()
        {
            IsWindows = Environment.OSVersion.Platform != PlatformID.Unix;
        }

        /// <summary>
        /// 编译函数
        /// </summary>
        /// <param name="enties"></param>
        /// <returns></returns>
        public static object Compile(List<CompileEntity> enties)
        {
            // Empty or null namespaces are dropped and duplicates merged, so each namespace yields
            // one using directive.
            List<string> nameSpaces = enties.Select(p => p.Type.Namespace).Where(ns => !string.IsNullOrEmpty(ns)).Distinct().ToList();
            StringBuilder usingStr = new StringBuilder();
            foreach (var ns in nameSpaces)
            {
                usingStr.AppendLine("using " + ns + ";");
            }

            StringBuilder linkStrBuilder = new StringBuilder();
            StringBuilder instancesStr = new StringBuilder();
            // Interface types and string get no local variable; string entities still take part in
            // the statement pass below, which skips only interfaces.
            foreach (var ent in enties.Where(p => !p.Type.IsInterface && p.Type != typeof(string)))
            {
                string link = string.Empty;
                // Reference-type instances are cast directly; value types are read through
                // GetValue on a variable named after the holder with the suffix _Instance.
                if (ent.Instance.IsClass)
                {
                    link = string.Format("(({0})", TypeTransForm(ent.Instance));
                }
                else
                {
                    link = string.Format("(({0}){1}.GetValue(", TypeTransForm(ent.Instance), ent.Holder.Name + "_Instance");
                }
                // When the instance is its own holder, the expression starts from the Invoke
                // parameter source; otherwise it starts from the local named after the holder,
                // which C# requires to be declared earlier in the generated text.
                string prev = ent.Instance == ent.Holder ? "source" : ent.Holder.Name;
                if (ent.IsString)
                {
                    // String entities use the starting object itself if it is already a string and
                    // call ToString on it otherwise; the prefix differs by platform.
                    link += string.Format(" {0})({1} is string ? {1} : {1}.ToString())", GCompileHelper.IsWindows ? "__refvalue" : "__refvalue((TypedReference)", prev);
                }
                else
                {
                    // Other entities convert through TransTo(valuetype), where valuetype is the
                    // Type passed to Invoke.
                    link += string.Format(" {0})({1}).TransTo(valuetype))", "__refvalue((TypedReference)", prev);
                }
                // Example: an entity named speed with instance type int and link L produces the
                // line "int speed = L;", and the same link is stored on the entity for the
                // statement pass.
                instancesStr.AppendLine(string.Format("{1} {0} = {2};", ent.Name, TypeTransForm(ent.Instance), link));
                ent.JoinLink(link);

                foreach (var item in ent.IndexsAndProperties)
                {
                    // Each index entry becomes an element variable typed with the entity's Type;
                    // for item Name a and Index 2 on entity speed, this is "T a = speed[2];".
                    instancesStr.AppendLine(string.Format("{0} {1} = {2}[{3}];", TypeTransForm(ent.Type), item.Name, ent.Name, item.Index));
                }
            }

            foreach (var ent in enties.Where(p => !p.Type.IsInterface))
            {
                // Cleared for each entity, so each entity's Code holds only its own statements.
                linkStrBuilder.Clear();
                foreach (var link in ent.Links)
                {
                    // Method emits link(Args);, Delta emits link Calc Value; (for Calc "+=" and
                    // Value 1 that is "link += 1;"), and Property emits link = Value;. Any other
                    // Behavior adds nothing for that link.
                    switch (ent.Behavior)
                    {
                        case CompileEntity.Method:
                            linkStrBuilder.AppendLine(string.Format("{0}({1});", link, ent.Args));
                            break;
                        case CompileEntity.Delta:
                            linkStrBuilder.AppendLine(string.Format("{0} {1} {2};", link, ent.Calc, ent.Value));
                            break;
                        case CompileEntity.Property:
                            linkStrBuilder.AppendLine(string.Format("{0} = {1};", link, ent.Value));
                            break;
                        default:
                            break;
                    }
                }
                ent.Code = linkStrBuilder.ToString();
            }

            StringBuilder typeStrBuilder = new StringBuilder();
            IGrouping<string, CompileEntity> collection = null;
            // Groups keep the order in which their keys first appear, and the loop below consumes
            // them front to back.
            List<IGrouping<string, CompileEntity>> groups = enties.GroupBy(p => p.Classname).ToList();
            while (groups.Count > 0)
            {
                collection = groups[0];
                // The group's statements are joined with a newline plus indentation so they line
                // up inside Invoke.
                string conts = string.Join("\r\n            ", collection.Select(p => p.Code));
                groups.Remove(collection);

                // Every generated class receives the local declarations of all entities, not only
                // those of its own group, followed by its group's statements; the class name is
                // also used as the GClass UniqueTag.
                typeStrBuilder.AppendLine(@"[GClass(UniqueTag = """ + collection.Key + @""")]
    public class " + collection.Key + @"
    {
        public void Invoke(Type type, object source, object newValue)
        {
            Type valuetype = type;
            " + instancesStr.ToString() + @"
            " + conts + @"
        }
    }");
            }
            // All classes are placed in the namespace Bravevia.Phoenix.Manager, which DoCompile
            // uses as the prefix when it looks them up by Classname.
            string code = @" using System;
" + usingStr.ToString() + @"
namespace Bravevia.Phoenix.Manager
{
    " + typeStrBuilder.ToString() + @"
}
";
            // DoCompile returns true on success or a CompilerError on failure; only failure is
            // logged, first the whole generated source and then the error text.
            var r = DoCompile(code, enties);
            if (r is CompilerError)
            {
                Bravevia.Phoenix.Framework.Core.Loger.Error(code);
                Bravevia.Phoenix.Framework.Core.Loger.Error(((CompilerError)r).ErrorText);
            }
            return r;
        }

        static object DoCompile(string code, List<CompileEntity> enties)
        {
            CompilerParameters parameters = new CompilerParameters();
            foreach (var ent in enties)
            {
                // Off Windows, entities whose Type is System.RuntimeType add no assembly
                // reference.
                if (!GCompileHelper.IsWindows && ent.Type.FullName == "System.RuntimeType") continue;
                parameters.ReferencedAssemblies.Add(ent.Type.Assembly.Location);
            }
            // This assembly is always referenced so that the generated code can use GClass and
            // other framework types.
            parameters.ReferencedAssemblies.Add(typeof(GCompileHelper).Assembly.Location);
            parameters.GenerateInMemory = true;

            CSharpCodeProvider provider = new CSharpCodeProvider();
            CompilerResults results = provider.CompileAssemblyFromSource(parameters, code);
            if (!results.Errors.HasErrors && results.CompiledAssembly != null)
            {
                foreach (var ent in enties.Where(p => !p.Type.IsInterface))
                {
                    // Looks up a type with the same full name in the compiled assembly;
                    // Assembly.GetType returns null when there is none, and Instance then becomes
                    // null.
                    ent.Instance = results.CompiledAssembly.GetType(ent.Instance.FullName);
                }

                // Invoke is called once for each class, as its Invoke already holds the code of
                // every entity sharing that Classname.
                foreach (var ent in enties.Where(p => !p.Type.IsInterface).GroupBy(p => p.Classname).Select(g => g.First()))
                {
                    Type instance = results.CompiledAssembly.GetType("Bravevia.Phoenix.Manager." + ent.Classname);
                    // Each class gets a fresh instance and is invoked with the Type, Source and
                    // NewValue of the first entity in its group.
                    instance.GetMethod("Invoke").Invoke(Activator.CreateInstance(instance), new object[] { ent.Type, ent.Source, ent.NewValue });
                }
            }
            else
            {
                CompilerError ce = new CompilerError();
                // The generated source is split into lines so that the line marking the start of
                // Invoke's body can be found.
                List<string> linesTxt = new List<string>();
                string line;
                using (StringReader sr = new StringReader(code))
                {
                    do
                    {
                        line = sr.ReadLine();
                        if (line != null)
                        {
                            linesTxt.Add(line);
                        }
                    } while (line != null);
                }

                var ie = results.Errors.GetEnumerator();
                while (ie.MoveNext())
                {
                    ce = (CompilerError)ie.Current;
                    for (int i = 0; i < linesTxt.Count; i++)
                    {
                        if (string.IsNullOrEmpty(ce.FileName) && linesTxt[i].Contains("valuetype = type"))
                        {
                            ce.Line += i + 1;
                            ce.Column = i + 1;
                            ce.FileName = "Compile";
                        }
                    }
                }
                // Only the last error from the enumeration is returned; if the results held no
                // errors but also no assembly, this is the empty CompilerError created above.
                return ce;
            }
            return true;
        }

        /// <summary>
        /// Runtime不同于Reflection获取CLR类型=>反射，输入对象是Type
        /// </summary>
        static string MemberBinderString
        {
            // Returns source text for a static GetMember helper: the Windows variant reads the
            // field through a TypedReference and switches on its element type, and the other
            // variant calls FieldInfo.GetValue.
            get
            {
                return IsWindows ? @"private static object GetMember(System.Reflection.FieldInfo memberinfo, object source)
        {
            TypedReference tr = CORElementMethods.CORElement.MakeTypedReference(memberinfo, source);
            Type t = memberinfo.FieldType;
            CORElementMethods.CORElement.STElementType ct = CORElementMethods.CORElement.GetMethodStElementType(t);
            switch (ct)
            {
                case CORElementMethods.CORElement.STElementType.Boolean: return (bool)__refvalue(tr, bool);
                case CORElementMethods.CORElement.STElementType.I1: return (sbyte)__refvalue(tr, sbyte);
                case CORElementMethods.CORElement.STElementType.I2: return (Int16)__refvalue(tr, Int16);
                case CORElementMethods.CORElement.STElementType.I4: return (Int32)__refvalue(tr, Int32);
                case CORElementMethods.CORElement.STElementType.I8: return (Int64)__refvalue(tr, Int64);
                case CORElementMethods.CORElement.STElementType.U1: return (byte)__refvalue(tr, byte);
                case CORElementMethods.CORElement.STElementType.U2: return (UInt16)__refvalue(tr, UInt16);
                case CORElementMethods.CORElement.STElementType.U4: return (UInt32)__refvalue(tr, UInt32);
                case CORElementMethods.CORElement.STElementType.U8: return (UInt64)__refvalue(tr, UInt64);
                case CORElementMethods.CORElement.STElementType.I: return (IntPtr)__refvalue(tr, IntPtr);
                case CORElementMethods.CORElement.STElementType.U: return (UIntPtr)__refvalue(tr, UIntPtr);
                case CORElementMethods.CORElement.STElementType.R4: return (float)__refvalue(tr, float);
                case CORElementMethods.CORElement.STElementType.R8: return (double)__refvalue(tr, double);
                case CORElementMethods.CORElement.STElementType.Ptr:
                case CORElementMethods.CORElement.STElementType.FnPtr:
                case CORElementMethods.CORElement.STElementType.ByRef:
                case CORElementMethods.CORElement.STElementType.SzArray:
                case CORElementMethods.CORElement.STElementType.FileSystemCharacter:
                default: return __refvalue(tr, object);
            }
        }" : @"private static object GetMember(System.Reflection.FieldInfo memberinfo, object source)
        {
            return memberinfo.GetValue(source);
        }";
            }
        }

        static string FastReflectString
        {
            // Returns source text for a FastReflectHelper class: the Windows variant caches
            // delegates by type handle and builds them from Construct or DefaultConstruct types,
            // and the other variant wraps the parameterless constructor.
            get
            {
                return IsWindows ? @"public static class FastReflectHelper
    {
        /// <summary>
        /// 创建基于委托的对象构造器
        /// 由 Type 获得 ConstructorInfo
        /// ConstructorInfo.Invoke()即反射调用构造函数。
        /// </summary>
        /// <param name=""t"">Type类的实例</param>
        /// <returns>基于委托的构造函数</returns>
        public static Func<object> CreateConstructDelegate(this Type t)
        {
            if (t == null)
                throw new ArgumentNullException(""t"");

            ISetStructInstanceDelegate setter = GetInstance(t);
            return setter.Delegate;
        }

        private static ISetStructInstanceDelegate GetInstance(Type t, bool defVal = true)
        {
            ISetStructInstanceDelegate ret;
            if (type2delegateCache.TryGetValue(t.TypeHandle.Value, out ret))
            {
                return ret;
            }
            else
            {
                Type constructType = typeof(Construct<>).MakeGenericType(t.IsGenericType ? new Type[] { typeof(object) } : new Type[] { t });
                BindingFlags bf = BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
                MethodInfo mci = constructType.GetMethod(""Get"" + t.Name);
                if (mci == null)
                {
                    Type type = typeof(DefaultConstruct<>).MakeGenericType(t.IsGenericType ? new Type[] { typeof(object) } : new Type[] { t });
                    MethodInfo defMi = type.GetMethod(""Get"" + t.Name);

                    if (defVal)
                    {
                        constructType.GetMethod(""Set"" + t.Name, bf).Invoke(null, new object[] { DynamicMethods.Tool.CreateConstructDelegate(defMi, constructType.GetMethod(""Set"" + t.Name, bf).GetParameters()[0].ParameterType) });
                        return GetInstance(t);
                    }

                    return InstanceEx.StaticInstance(
                        constructType.GetGenericTypeDefinition().MakeGenericType(typeof(object)),
                        t,
                        DynamicMethods.Tool.CreateConstructDelegate(defMi, MethodInfoEx.InvokeMethod.GetParameters()[0].ParameterType)
                        );
                }
                else
                {
                    return InstanceEx.StaticInstance(
                        constructType,
                        t,
                        DynamicMethods.Tool.CreateConstructDelegate(mci, MethodInfoEx.InvokeMethod.GetParameters()[0].ParameterType)
                        );
                }
            }
        }
    }" : @"public static class FastReflectHelper
    {
        /// <summary>
        /// 创建基于委托的对象构造器
        /// 由 Type 获得 ConstructorInfo
        /// ConstructorInfo.Invoke()即反射调用构造函数。
        /// </summary>
        /// <param name=""t"">Type类的实例</param>
        /// <returns>基于委托的构造函数</returns>
        public static Func<object> CreateConstructDelegate(this Type t)
        {
            return t.GetConstructor(Type.EmptyTypes).CreateConstructDelegate<object>();
        }
    }";
            }
        }

        /// <summary>
        /// Maps common CLR types to C# keywords. Other types use the C# code provider's type
        /// output.
        /// </summary>
        public static string TypeTransForm(Type type)
        {
            // Example: typeof(long) gives "long", while typeof(short) is not listed and is spelled
            // by the code provider.
            if (type == typeof(byte))
            {
                return "byte";
            }
            else if (type == typeof(int))
            {
                return "int";
            }
            else if (type == typeof(uint))
            {
                return "uint";
            }
            else if (type == typeof(string))
            {
                return "string";
            }
            else if (type == typeof(float))
            {
                return "float";
            }
            else if (type == typeof(double))
            {
                return "double";
            }
            else if (type == typeof(long))
            {
                return "long";
            }
            else if (type == typeof(Boolean))
            {
                return "bool";
            }
            else if (type == typeof(Type))
            {
                return "Type";
            }
            else
            {
                return new CSharpCodeProvider().GetTypeOutput(new CodeTypeReference(type));
            }
        }
    }

}
