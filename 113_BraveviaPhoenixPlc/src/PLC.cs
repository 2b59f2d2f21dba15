/*
 * Central static helper for the PLC runtime. Its core is a name-to-object registry: AddObj stores
 * objects under lowercased keys and rejects duplicates, GetObj and GetObjectEnumerable read it,
 * and every registry access takes the same lock. Around it sit thin pass-throughs to the Phoenix
 * framework for object access, accessors, logging and self-test reports. Further helpers build POU
 * class names, rewrite path prefixes and ${...} placeholders, binary-serialize objects, compare
 * doubles within a tolerance and format one-line XML elements. The registry and the placeholder
 * counter are static, so all callers share their state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace  Bravevia.Phoenix.Plc
{
    public static class PLC
    {
        #region fields
        /// <summary>
        /// Guards plcDict. AddObj, GetObj and GetObjectEnumerable all lock on this object.
        /// </summary>
        private static readonly object lockObject = new object();
        public const string PORT_SUFFIX = "_Obj";
        /// <summary>
        /// PLC 对象表
        /// </summary>
        static Dictionary<string, object> plcDict = new Dictionary<string, object>();
        /// <summary>
        /// This title is localized once, when the class is first used. AddSelfTestInfo files every
        /// entry under it.
        /// </summary>
        static readonly string lsMapping = Localizer.LS("Plc.PortMapTransformTitle", "端口映射");
        #endregion
        #region 对象操作

        /// <summary>
        /// 添加PLC对象
        /// </summary>
        public static void AddObj(object value)
        {
            lock (lockObject)
            {
                // The key is the text after the last dot of the full type name, lowercased.
                // Bravevia.Phoenix.Plc.DebuggingManager gives debuggingmanager, and a nested type
                // keeps its plus sign, so Outer+Inner gives outer+inner. A null value throws
                // NullReferenceException here.
                string[] names = value.GetType().FullName.Split('.');
                string name = names[names.Length - 1].ToLower();
                if (!plcDict.ContainsKey(name))
                {
                    plcDict.Add(name, value);
                }
                else
                {
                    // Because the namespace is dropped from the key, two same-named types from
                    // different namespaces collide here.
                    throw new Exception(string.Format("PLC中不允许含有两个相同名称的 {0}", name));
                }
            }
        }

        /// <summary>
        /// 用指定的名称添加PLC对象
        /// </summary>
        public static void AddObj(string name, object value)
        {
            lock (lockObject)
            {
                // Lowercasing makes names that differ only in case collide. GetObj lowercases as
                // well, so lookups still match.
                name = name.ToLower();
                if (!plcDict.ContainsKey(name))
                {
                    plcDict.Add(name, value);
                }
                else
                {
                    var type = plcDict[name].GetType();
                    string f = value.GetType().Namespace;
                    //BUG37701; 错误提示中,应该提示对象的 namespace 和对象名,调用者才能定位到问题
                    const string prefix = "CSPLC_";
                    // The namespaces are shown only when both start with CSPLC_. Example:
                    // CSPLC_Line1 and CSPLC_Line2 produce (Line1; Line2). Replace removes the
                    // prefix text wherever it occurs, not only at the start.
                    if (type.Namespace.StartsWith(prefix) && f.StartsWith(prefix))
                    {
                        string a = type.Namespace.Replace(prefix, "");
                        string b = f.Replace(prefix, "");
                        throw new Exception(string.Format("PLC中不允许含有两个相同名称的 {0} ({1}; {2})", name, a, b));
                    }
                    else
                    {
                        throw new Exception(string.Format("PLC中不允许含有两个相同名称的 {0}", name));
                    }
                }
            }
        }

        /// <summary>
        /// 获取PLC对象，如果PLC对象不包含指定key，则返回null
        /// </summary>
        public static object GetObj(string name)
        {
            lock (lockObject)
            {
                // A null name throws NullReferenceException. A missing key returns null rather
                // than throwing.
                name = name.ToLower();
                if (plcDict.ContainsKey(name))
                {
                    return plcDict[name];
                }
                return null;
            }
        }
        public static IEnumerable<KeyValuePair<string, object>> GetObjectEnumerable()
        {
            // Because this is an iterator, the lock is taken on the first MoveNext and held until
            // the loop ends or the enumerator is disposed. During that time, AddObj on other
            // threads waits. AddObj on the same thread re-enters the lock and changes the
            // dictionary mid-enumeration, which makes the loop throw InvalidOperationException.
            lock (lockObject)
            {
                foreach (var item in plcDict)
                {
                    yield return item;
                }
            }
        }

        #endregion

        #region Phoenix接口,只允许表达式使用
        /// <summary>
        /// 获取指定名称的 Phoenix 对象,如果返回 null,需要判断是否设置 Optional
        /// </summary>
        public static object GetPhoenixObject(string path)
        {
            return Phoenix.Framework.Phoenix.GetObject(path);
        }
        /// <summary>
        ///  获取指定名称的 Phoenix 对象,返回为 null 抛出异常.有些情况下，为 null 可能是代码的错误
        /// </summary>
        public static object GetPhoenixObjectWithoutNull(string path)
        {
            var value = Phoenix.Framework.Phoenix.GetObject(path);
            value.ThrowIfNull(path);
            return value;
        }
        /// <summary>
        /// 尝试获取 Phoenix 对象,返回 bool 表示是否成功，忽略异常，如果出错 value == null
        /// </summary>
        /// <param name="path">引用路径</param>
        /// <param name="value">对象的值</param>
        public static bool TryGetPhoenixObject(string path, out object value)
        {
            return Phoenix.Framework.Phoenix.TryGetObject(path, out value);
        }
        /// <summary>
        /// 获取指定名称的 Phoenix 对象类型,如果返回 null,需要上级用户判断是否设置 Optional
        /// </summary>
        public static Type  GetPhoenixObjectType(string path)
        {
            return Phoenix.Framework.Phoenix.GetObjectType(path);
        }
        /// <summary>
        /// 设置指定名称的 Phoenix 对象的值,异常需要上级处理或忽略
        /// </summary>
        public static void SetPhoenixObject(string path, object value)
        {
            Phoenix.Framework.Phoenix.SetObject(path, value);
        }
        /// <summary>
        /// 尝试设置指定名称的 Phoenix 对象的值,返回值标识是否成功，异常被忽略
        /// </summary>
        public static bool TrySetPhoenixObject(string path, object value)
        {
            return Phoenix.Framework.Phoenix.TrySetObject(path, value);
        }
        #endregion

        #region Accessor
        /// <summary>
        /// 获取Phoenix对象 <see cref="Phoenix.Framework.MemberAccessor"/>
        /// </summary>
        [Obsolete("reference AccessorObjectFactory")]
        public static MemberAccessor GetPhoenixMemberAccessor(string path)
        {
            return Bravevia.Phoenix.Framework.Phoenix.GetAccessor(path);
        }
        /// <summary>
        /// 获取Phoenix对象 <see cref="MemberAccessor"/>, 如果对象不存在,抛出异常.有些情况下，为 null 可能是代码的错误
        /// </summary>
        [Obsolete("reference AccessorObjectFactory")]
        public static MemberAccessor GetPhoenixMemberAccessorWithoutNull(string path)
        {
            var accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(path);
            accessor.ThrowIfNull(path);
            // Both the accessor and its MemberType are checked, so an accessor whose member type
            // is null also fails.
            accessor.MemberType.ThrowIfNull(path);
            return accessor;
        }
        #endregion

        public static string GetPhoenixDACDirectory()
        {
            // Runtime here is this class's Runtime property, which returns the same
            // Runtime.Instance used on the return line. The directory is created when missing, so
            // callers receive a path that exists.
            if (!Directory.Exists(Runtime.Instance.Setting.DAC))
            {
                Directory.CreateDirectory(Runtime.Instance.Setting.DAC);
            }
            return Framework.Runtime.Instance.Setting.DAC;
        }

        #region 平台接口

        #region POST部分
        /// <summary>
        /// 设置系统诊断错误提示信息
        /// </summary>
        public static void AddSelfTestInfo(SelfTestLogLevel level, string path, string msg)
        {
            // The path and message are wrapped into one info object and filed under the title held
            // in lsMapping.
            SelfTestLogInfo info = new SelfTestLogInfo()
            {
                Path = path,
                Context = msg
            };
            POST.AddSelfTestInfo(lsMapping, level, info);
        }
        #endregion

        #endregion

        #region Localizer&&Exception
        /// <summary>
        /// 从异常对象中获取展示给用户的信息,对ExceptionInfoAttribute修饰的异常会做处理,
        /// 没有ExceptionInfoAttribute修饰的异常,调用异常对象的 ToString()
        /// </summary>
        public static string GetExceptionMessage(System.Exception ex)
        {
            return Phoenix.Framework.ExceptionExtensions
                .GetMessage(ex);
        }

        /// <summary>
        /// return exception.ToString()
        /// </summary>
        public static string GetExceptionStackSource(Exception ex)
        {
            return Phoenix.Framework.ExceptionExtensions
                .GetStackTrace(ex);
        }
        #endregion

        /// <summary>
        /// get phoenix runtime info
        /// </summary>
        public static Phoenix.Framework.Runtime  Runtime
        {
            get { return Phoenix.Framework.Runtime.Instance; }
        }

        #region Log

        /// <summary>
        /// 输出error日志
        /// </summary>
        /// <param name="content">错误信息</param>
        public static void Error(string content, string source = null)
        {
            Log.Error(content, source);
        }

        /// <summary>
        /// 输出警告日志
        /// </summary>
        /// <param name="content">警告信息</param>
        public static void Warning(string content, string source = null)
        {
            Log.Warning(content, source);
        }

        /// <summary>
        /// 输出一般提示日志
        /// </summary>
        /// <param name="content">提示信息</param>
        public static void Information(string content, string source = null)
        {
            Log.Information(content, source);
        }

        /// <summary>
        /// 输出一般日志信息
        /// </summary>
        /// <param name="flag">传入标识，用于区分输出的日志类型和日志过滤，可以传入任意值，但是不能为Error和Warning(不区分大小写)</param>
        /// <param name="content">日志信息</param>
        public static void Write(string flag, string content, string source = null)
        {
            Log.Write(flag, content, source);
        }
        /// <summary>
        /// 输出线程进入该方法的日志，如果在该方法前后锁状态可能会变化，建议使用此方法做标记。
        /// </summary>
        /// <param name="flag">传入标识，用于区分输出的日志类型和日志过滤，可以传入任意值，但是不能为Error和Warning(不区分大小写)</param>
        /// <param name="id">除线程Id外，额外的一个根据情况而定的Id，例如文件Id、操作Id等</param>
        /// <param name="content">日志信息</param>
        public static void StateIn(string flag, string id, string content, string source = null)
        {
            Log.StateIn(flag, id, content, source);
        }

        /// <summary>
        /// 输出线程离开某方法的日志，在该方法之前需要用<see cref="StateIn"/>方法，否则会产生异常。
        /// </summary>
        /// <param name="flag">传入标识，用于区分输出的日志类型和日志过滤，可以传入任意值，但是不能为Error和Warning(不区分大小写)</param>
        /// <param name="id">除线程Id外，额外的一个根据情况而定的Id，例如文件Id、操作Id等，需要和<see cref="StateIn"/>方式给出的Id一致</param>
        /// <param name="content">日志信息</param>
        public static void StateOut(string flag, string id, string content, string source = null)
        {
            Log.StateOut(flag, id, content, source);
        }

        #endregion

        /// <summary>
        /// phoenix path has prefix '_G.' or '_$.'
        /// </summary>
        public static bool IsPrefix_G(string path)
        {
            // Either the full or the brief global prefix is accepted. A null path throws
            // NullReferenceException.
            return path.StartsWith(Phoenix.Framework.Phoenix.Prefix_G) || path.StartsWith(Phoenix.Framework.Phoenix.Brief_Prefix_G);
        }
        /// <summary>
        /// phoenix path has _$.UI or _G.UI
        /// </summary>
        public static bool IsPrefix_UI(string path)
        {
            // A dot must follow UI, so a path that ends right after UI does not match.
            return path.StartsWith(Phoenix.Framework.Phoenix.Prefix_G + "UI.") || path.StartsWith(Phoenix.Framework.Phoenix.Brief_Prefix_G + "UI.");
        }
        /// <summary>
        /// phoenix path has PLC.xxx
        /// </summary>
        public static bool IsPrefix_PLC(string path)
        {
            // The check is case-sensitive, so a path starting with plc. returns false.
            return path.StartsWith("PLC.");
        }

        #region Regex

        /// <summary>
        /// Numbers the placeholders within one RegexReplace call. Each call resets it to 0 before
        /// replacing.
        /// </summary>
        static int matchCount = 0;

        public static string RegexReplace(string input)
        {
            matchCount = 0;
            // Each ${...} becomes the next index in braces, which turns the text into a
            // string.Format template. Example: Axis ${name} at ${pos} gives Axis {0} at {1}. The
            // content may not contain a dollar sign, and the greedy match runs to the last closing
            // brace before the next dollar sign, so ${a}} is replaced as a whole.
            return new Regex(@"(\$\{[^\$]*\})").Replace(input, MatchFunction);
        }

        public static string RegexReplace(string k, string v)
        {
            // The source text comes from Localizer.LS for key k with v, and is then turned into a
            // format template the same way.
            var src = Localizer.LS(k, v);
            matchCount = 0;
            return new Regex(@"(\$\{[^\$]*\})").Replace(src, MatchFunction);
        }

        private static string MatchFunction(Match m)
        {
            // The doubled braces are escapes, so index 2 yields the text {2}.
            var val = string.Format("{{{0}}}", matchCount);
            matchCount++;
            return val;
        }
        #endregion

        #region 类型名
        /// <summary>
        /// 获取类名
        /// </summary>
        internal static string GetPouClassName(string fileName, string pouName, bool isFB)
        {
            // Example: file Main and unit Axis give Main_Module_Axis when isFB is false and
            // Main_FB_Axis when it is true.
            string type = isFB ? "FB" : "Module";
            return string.Format("{0}_{1}_{2}", fileName, type, pouName);
        }

        internal static string GetDebugPouClassName(string fileName, string pouName, bool isFB)
        {
            string type = isFB ? "FB" : "Module";
            // The same scheme with a Debugging_ prefix, for example Debugging_Main_Module_Axis.
            // MonitorON looks up Module units under this name.
            return string.Format("Debugging_{0}_{1}_{2}", fileName, type, pouName);
        }
        #endregion

        #region path prefix opt

        public static string GetPrefix_G()
        {
            return Phoenix.Framework.Phoenix.Prefix_G;
        }

        public static string GetPrefix_Sharp()
        {
            return Phoenix.Framework.Phoenix.Prefix_Sharp;
        }
        /// <summary>
        /// 将以#开头的路径转换为以_G.开始的路径，如果不是#开始的路径则返回原始路径
        /// </summary>
        public static string TransferToPrefix_G(string address)
        {
            // Only a leading # is replaced: #Axis.Pos becomes GetPrefix_G() followed by Axis.Pos,
            // and any other address is returned unchanged.
            if (address.StartsWith("#"))
            {
                return GetPrefix_G() + address.Substring("#".Length);
            }
            return address;
        }
        #endregion
        internal static byte[] BinarySerialize(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, obj);
                // GetBuffer returns the stream's whole internal array, which can be longer than
                // the serialized data. BinaryDeserialize reads a single object, so trailing bytes
                // are not consumed.
                return ms.GetBuffer();
            }
        }
        internal static T BinaryDeserialize<T>(byte[] buffer)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                // The cast throws InvalidCastException when the stored object is not a T.
                return (T)formatter.Deserialize(ms);
            }
        }

        internal static bool CheckEqualityOfDoubleValues(double dVal1, double dVal2, double epsilon = 1e-8)
        {
            // The comparison is strict. With the default 1e-8, 1.0 and 1.000000005 count as equal,
            // while a difference of exactly 1e-8 does not, and any NaN operand gives false.
            return (Math.Abs(dVal1 - dVal2) < epsilon);
        }

        internal static string FormatXmlElementLine(string elementName,string [,] attrs)
        {
            // A null or empty element name yields an empty string instead of an element.
            if (string.IsNullOrEmpty(elementName))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder("<" + elementName);
            // Row i of attrs holds a name in column 0 and a value in column 1, and rows with an
            // empty name are skipped. Example: Pou with rows {Name, A} and {empty, x} gives <Pou
            // Name="A" />.
            for (int i = 0; i < attrs.GetLength(0); i++)
            {
                string attrName = attrs[i, 0];
                if (string.IsNullOrEmpty(attrName))
                {
                    continue;
                }
                // Values are written as given, inside double quotes.
                sb.AppendFormat(" {0}=\"{1}\"", attrName, attrs[i, 1]);
            }
            sb.Append(" />");
            return sb.ToString();
        }
    }
}
