using LuaNet;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class IOMapping
    {
        //
        // 概要:
        //     获取添加映射代码
        public IMapping Mapping { get; private set; }

        //
        // 概要:
        //     CS脚本文件存储路径
        private string path;

        //
        // 概要:
        //     表格内存缓存
        internal IDictionary<string, string> InCache;

        internal IDictionary<string, string> OutCache;

        //
        // 概要:
        //     <param name="activePath">实际加载文件路径</param>
        public void Initialization(string activePath)
        {
            // Initialization must run before Build or any use of IODllPath, because IODllPath is
            // derived from this field and caches its first result.
            path = activePath;

            if (string.IsNullOrEmpty(activePath))
            {
                throw new ArgumentNullException("Mapping Path");
            }

            string name = Path.GetFileName(activePath);

            string defaultMappingFile = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, name);

            string userMappingFile = Path.Combine(Runtime.Instance.Setting.OEMConfigDir, name);

            // Each later load overrides earlier ones per logical key, so the active file wins over
            // the OEM file, which wins over the default one. Files that do not exist are skipped
            // without a message.
            LoadIOFileXml(defaultMappingFile);

            LoadIOFileXml(userMappingFile);

            LoadIOFileXml(activePath);
        }

        //
        // 概要:
        //     是否编译文本代码形式
        public bool CompileToSource { get; set; }

        [Obsolete("请使用ResetOutputPortsWhenInitializing")]
        public bool IsAdaptedTo_V_5_5
        {
            get { return ResetOutputPortsWhenInitializing; }
            set { ResetOutputPortsWhenInitializing = value; }
        }

        public bool ResetOutputPortsWhenInitializing { get; set; }

        //
        // 概要:
        //     是否启用Tick中转
        public bool EnableTick { get; set; }


        public IOMapping()
        {
            InCache = new Dictionary<string, string>();
            OutCache = new Dictionary<string, string>();
            NoPorts = new List<string>();
        }

        //
        // 概要:
        //     构建程序集
        public void Build()
        {
            try
            {
                //编译文件
                Compile();

                // The return value is not used here. What matters is that CheckData strips invalid
                // entries from InCache and OutCache before the description file is generated from
                // them.
                CheckData();

                //动态API获取代码
                MethodInfo methodInfo = Assembly.LoadFrom(IODllPath).GetType("Bravevia.Phoenix.Plc.Mapping").GetMethod("GetInstance");
                Mapping = methodInfo.Invoke(null, null) as IMapping;
                GenericDescFile();
                return;
            }
            catch (Exception e)
            {
                // On any failure Build only records a self-test error, so Mapping can still be
                // null after Build returns.
                PLC.AddSelfTestInfo(SelfTestLogLevel.ERROR, IODllPath, e.Message + " " + e.StackTrace + "!");
            }
        }

        //
        // 概要:
        //     "临时"停止
        public void Halt()
        {
        }

        internal string IODllPath
        {
            get
            {
                // Computed once from the file name of path and then cached. For a path ending in
                // IO.xml the result is IO.xml.dll inside the PhoenixDAC directory, and later
                // changes to path do not alter it.
                if (ioDllPath == null)
                {
                    string name = Path.GetFileName(path);

                    ioDllPath = Path.Combine(PLC.GetPhoenixDACDirectory(), name + ".dll");

                    return ioDllPath;
                }
                else
                {
                    return ioDllPath;
                }
            }
        }

        //
        // 概要:
        //     获取操作端口路径值
        //
        // 参数:
        //   path:
        //     操作端口相对或者绝对路径
        //
        // 返回结果:
        //     绝对端口路径
        public string this[string path]
        {
            get
            {
                // The key is normalized with the same PLC.TransferToPrefix_G call that LoadIOInfo
                // applies to stored keys, so lookups match the stored entries.
                path = PLC.TransferToPrefix_G(path);

                string retVal = string.Empty;

                // InCache is checked first, and after CheckData a key can no longer be in both
                // tables. A key found in neither table returns null.
                if (InCache.TryGetValue(path, out retVal))
                {
                    return retVal;
                }

                if (OutCache.TryGetValue(path, out retVal))
                {
                    return retVal;
                }
                return null;
            }
        }

        //
        // 概要:
        //     数据加载编译之后，相关的动态链接库生成路径
        private string ioDllPath;

        //
        // 概要:
        //     初始值
        private string msg = "string.Empty";

        //
        // 概要:
        //     未使用端口
        public List<string> NoPorts { get; internal set; }

        //
        // 概要:
        //     单点数据的相对路径与绝对路径对照表
        internal IDictionary<string, string> InPath = new Dictionary<string, string>();

        /// <summary>
        /// LoadIOInfo keeps both path tables in step with the caches, adding, replacing and
        /// removing a key in the cache and the path table together. CheckData relies on this when
        /// it indexes the path tables for every cache key.
        /// </summary>
        internal IDictionary<string, string> OutPath = new Dictionary<string, string>();

        //
        // 概要:
        //     执行编译
        private void Compile()
        {
            // If an assembly at IODllPath can already be read, compilation is skipped, so the
            // generated source is compiled only when no such DLL is present.
            using (var destAssembly = AtomicFileService.AtomicReadAssembly(IODllPath))
            {
                if (destAssembly != null)
                { return; }
            }
            IOMappingProgram program = new IOMappingProgram();
            program.msg = msg;
            Compiler.Compile(IODllPath, program.SourceCode(), CompileToSource, program.refAssemblies, null);
        }

        //
        // 概要:
        //     数据检查
        private bool CheckData()
        {
            bool retVal = true;

            //端口内存表检查
            foreach (var tmpItem in new Dictionary<string, string>(InCache))
            {
                // The loops enumerate copies because CheckItem removes entries from the very
                // dictionary being checked, and removing entries while enumerating the original
                // would throw.
                retVal &= CheckItem(tmpItem, InPath[tmpItem.Key], InCache);
            }

            //端口交换表检查
            foreach (var tmpItem in new Dictionary<string, string>(OutCache))
            {
                // A logical key present in both tables is dropped from InCache and reported
                // against the output file. In this pass the O entry is then not checked further.
                if (InCache.ContainsKey(tmpItem.Key))
                {
                    retVal = false;

                    InCache.Remove(tmpItem.Key);

                    PLC.AddSelfTestInfo(SelfTestLogLevel.WARN, OutPath[tmpItem.Key], string.Format(Localizer.LS("Plc.DuplicateMap", "{0} 重复映射！"), tmpItem.Key));
                    continue;
                }

                retVal &= CheckItem(tmpItem, OutPath[tmpItem.Key], OutCache);
            }

            return retVal;
        }

        //
        // 概要:
        //     检查项
        private bool CheckItem(KeyValuePair<string, string> tmpItem, String file, IDictionary<string, string> cache)
        {
            //检查左值
            IAccessorObject tmpL = null;
            // The key is the logical address and the value the physical one; both must resolve,
            // and if either fails the entry is removed. For example, an L of type bool mapped to a
            // P of type int passes both address checks and is then removed with a type warning.
            if (!CheckAddress(tmpItem.Key, file, out tmpL))
            {
                cache.Remove(tmpItem.Key);
                return false;
            }

            //检查右值
            IAccessorObject tmpR = null;
            if (!CheckAddress(tmpItem.Value, file, out tmpR))
            {
                cache.Remove(tmpItem.Key);
                return false;
            }

            //检查类型是否匹配
            if (!tmpL.MemberType.Equals(tmpR.MemberType))
            {
                cache.Remove(tmpItem.Key);
                PLC.AddSelfTestInfo(SelfTestLogLevel.WARN, file, string.Format(Localizer.LS("Plc.TypeInconsistent", "[{0},{1}] 类型不一致！"), tmpL.Path, tmpR.Path));
                return false;
            }
            return true;
        }

        //
        // 概要:
        //     数据检查
        private bool CheckAddress(string addr, string file, out IAccessorObject accessorObj)
        {
            accessorObj = null;
            try
            {
                // A throw from the factory leaves accessorObj null, so the catch reports the
                // address as missing and the method returns false.
                accessorObj = AccessorObjectFactory.GetAccessorObject(addr);

                return true;
            }
            catch
            {
                if (accessorObj == null)
                {
                    PLC.AddSelfTestInfo(SelfTestLogLevel.WARN, file, string.Format(Localizer.LS("Plc.AddressNotExist", "{0} 寻址不存在！"), addr));
                }
                else
                {
                    if (accessorObj.MemberType == null || (
                        !accessorObj.MemberType.Equals(typeof(bool)) &&
                        !accessorObj.MemberType.Equals(typeof(double)) &&
                        !accessorObj.MemberType.Equals(typeof(int)) &&
                        !accessorObj.MemberType.Equals(typeof(uint)) &&
                        !accessorObj.MemberType.Equals(typeof(long)) &&
                        !accessorObj.MemberType.Equals(typeof(double[])) &&
                        !accessorObj.MemberType.Equals(typeof(int[])) &&
                        !accessorObj.MemberType.Equals(typeof(uint[])) &&
                        !accessorObj.MemberType.Equals(typeof(long[]))
                        ))
                    {
                        PLC.AddSelfTestInfo(SelfTestLogLevel.WARN, file, string.Format(Localizer.LS("Plc.InvalidType", "{0} 无效类型！"), addr));
                    }
                }
            }

            return false;
        }

        //
        // 概要:
        //     是否启用Tick中转
        [Obsolete]
        internal void TickIn()
        {
            // Forwards only when EnableTick is set, and needs Build to have produced Mapping.
            if (EnableTick)
            {
                Mapping.TickIn();
            }
        }

        //
        // 概要:
        //     是否启用Tick中转
        [Obsolete]
        internal void TickOut()
        {
            if (EnableTick)
            {
                Mapping.TickOut();
            }
        }

        //
        // 概要:
        //     加载映射文件
        [Obsolete]
        private void LoadIOFile(string path)
        {
            using (NLua lua = new NLua())
            {
                LuaRuntime.SetLuaLibrary(lua);

                lua.DoFile(path);

                //加载输入对象列表
                var dics = lua.GetTableItemsByPath("Mapping.I");
                if (dics != null)
                {
                    foreach (var tmpItem in dics)
                    {
                        string logic = tmpItem.Key.ToString();
                        string pyhsical = tmpItem.Value.ToString();

                        // In this Lua loader the first entry for a logical key wins. A repeat is
                        // not added and only overwrites msg.
                        if (!InCache.ContainsKey(logic))
                        {
                            InCache.Add(logic, pyhsical);
                            continue;
                        }

                        msg = "\"I表存在重复的逻辑端口配置: " + logic + "\"";
                    }
                }

                //加载输出对象列表
                var dics2 = lua.GetTableItemsByPath("Mapping.O");
                if (dics2 != null)
                {
                    foreach (var tmpItem in dics2)
                    {
                        string logic = tmpItem.Key.ToString();
                        string pyhsical = tmpItem.Value.ToString();

                        if (!OutCache.ContainsKey(logic))
                        {
                            OutCache.Add(logic, pyhsical);
                            continue;
                        }

                        msg = "\"O表存在重复的逻辑端口配置: " + logic + "\"";
                    }
                }

            }
        }

        //
        // 概要:
        //     加载映射文件
        private bool LoadIOFileXml(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(path);

                if (doc.DocumentElement.Name != "IO")
                {
                    PLC.AddSelfTestInfo(SelfTestLogLevel.ERROR, path, string.Format(Localizer.LS("Plc.RootNodeError", "根节点错误 {0}！"), doc.DocumentElement.Name));
                    return false;
                }

                foreach (var tmpNode in doc.DocumentElement.ChildNodes)
                {
                    XmlElement lp = tmpNode as XmlElement;

                    if (lp != null)
                    {
                        if (lp.Name == "I")
                        {
                            LoadIOInfo(ref InCache, ref InPath, lp, path);
                        }
                        else if (lp.Name == "O")
                        {
                            LoadIOInfo(ref OutCache, ref OutPath, lp, path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries read before the exception stay in the caches; the file is only reported
                // as failed.
                PLC.AddSelfTestInfo(SelfTestLogLevel.ERROR, path, string.Format(Localizer.LS("Plc.LoadedFailed", "文件装载失败 {0}！"), ex.Message));

                return false;
            }

            return true;
        }

        // 概要:
        //     执行逻辑端口信息加载
        private void LoadIOInfo(ref IDictionary<string, string> cacheDic, ref IDictionary<string, string> pathDic, XmlElement lp, string path)
        {
            // Attributes L and P default to empty when absent. They are normalized with
            // PLC.TransferToPrefix_G and trimmed of spaces and tabs only.
            string L = PLC.TransferToPrefix_G(lp.Attributes["L"]?.Value ?? "").Trim(new char[] { ' ', '\t' });

            string P = PLC.TransferToPrefix_G(lp.Attributes["P"]?.Value ?? "").Trim(new char[] { ' ', '\t' });

            if (string.IsNullOrWhiteSpace(L))
            { return; }

            // This lets a later file cancel a mapping from an earlier one. If the default file has
            // L=X P=A and the OEM file has L=X with an empty P, X stays unmapped unless the active
            // file maps it again.
            if (string.IsNullOrWhiteSpace(P))
            {
                //描述端口寻址为空时，代表归零，剔除该映射关系
                if (cacheDic.ContainsKey(L) && pathDic.ContainsKey(L))
                {
                    cacheDic.Remove(L);
                    pathDic.Remove(L);
                }
                return;
            }

            // A self-mapping is ignored entirely, and any mapping of L from an earlier file stays
            // in place.
            if (L == P)
            { return; }

            // An existing key is overwritten and its source file updated. This is how the order of
            // the three loads in Initialization decides the final mapping.
            if (cacheDic.ContainsKey(L) && pathDic.ContainsKey(L))
            {
                cacheDic[L] = P;
                pathDic[L] = path;
                return;
            }

            cacheDic.Add(L, P);

            pathDic.Add(L, path);

            return;
        }

        // 概要:
        //     生成逻辑端口描述文件
        private void GenericDescFile()
        {
            // The description file is produced only once. If IODesc.cfg already exists in the DAC
            // directory, nothing is regenerated.
            string filePath = Path.Combine(Runtime.Instance.Setting.DAC, "IODesc.cfg");

            if (File.Exists(filePath))
            { return; }

            // The work runs on a background task, so Build returns before the file is written.
            // Failures inside the task are only logged.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    //提取逻辑端口描述
                    Dictionary<string, string> dicDesc = new Dictionary<string, string>();

                    // Input keys are collected before output keys, and a repeated logical key
                    // keeps its first description. A port without a Desc attribute gets an empty
                    // description.
                    foreach (var tmpItem in InCache)
                    {
                        string item = tmpItem.Key;
                        if (!string.IsNullOrWhiteSpace(item) && !dicDesc.ContainsKey(item))
                        {
                            Dictionary<string, object> obj = AttrService.GetAttrs(item);

                            if (obj != null && obj.ContainsKey("Desc"))
                            {
                                dicDesc.Add(item, obj["Desc"].ToString());
                            }
                            else
                            {
                                dicDesc.Add(item, string.Empty);
                            }
                        }
                    }

                    foreach (var tmpItem in OutCache)
                    {
                        string item = tmpItem.Key;
                        if (!string.IsNullOrWhiteSpace(item) && !dicDesc.ContainsKey(item))
                        {
                            Dictionary<string, object> obj = AttrService.GetAttrs(item);

                            if (obj != null && obj.ContainsKey("Desc"))
                            {
                                dicDesc.Add(item, obj["Desc"].ToString());
                            }
                            else
                            {
                                dicDesc.Add(item, string.Empty);
                            }
                        }
                    }


                    //构建结构
                    var xElement = new XElement("IODesc");
                    foreach (var tmpItem in dicDesc)
                    {
                        xElement.Add(new XElement("Item", new XAttribute("L", tmpItem.Key), new XAttribute("Desc", tmpItem.Value)));
                    }

                    //保存文件
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The XML is built in memory first so it can be handed to AtomicWriteEx as
                        // one stream.
                        xElement.Save(stream);
                        AtomicFileService.AtomicWriteEx(filePath, stream);
                    }
                }
                catch (Exception)
                {
                    Log.Inner("逻辑端口描述文件生成失败");
                    return;
                }
                return;
            });
        }
    }
}
