/*
 * Generates the C# source of a Mapping class that copies values between the paths in the
 * executer's IOMapping input and output caches. The constructor turns each cache entry into a pair
 * of MappingItem objects. It then builds the field declarations, the field initialisation lines
 * and the ioDics entries. SourceCode fills the MappingSourceCode template with those strings plus
 * the reset, port-binding, TickIn and TickOut bodies. Building the port bindings marks port items,
 * and TickIn and TickOut skip pairs whose port side was marked, so the order of calls inside
 * SourceCode matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class IOMappingProgram
    {
        /// <summary>
        /// A string.Format template: doubled braces are literal braces. {0} to {7} are, in order:
        /// field declarations, ioDics entries, field initialisation, reset-output lines, port
        /// bindings, the TickIn body, the TickOut body and the msg expression. The generated
        /// TryGetMappedOutput compares keys and values after TransferToPrefix_G and returns the
        /// value of the first pair that matches on either side.
        /// </summary>
        private const string MappingSourceCode =
            "\r\n" +
            "using System;\r\n" +
            "using System.Linq;\r\n" +
            "using System.Text;\r\n" +
            "using System.Collections.Generic;\r\n" +
            "\r\n" +
            "namespace Bravevia.Phoenix.Plc\r\n" +
            "{{\r\n" +
            "    public partial class Mapping : IMapping\r\n" +
            "    {{\r\n" +
            "\t\tprivate System.Collections.Generic.IDictionary<string, string> ioDics = new System.Collections.Generic.Dictionary<string, string>();\r\n" +
            "\t\tprotected static Mapping instance;\r\n" +
            "\t\tpublic static Mapping GetInstance()\r\n" +
            "\t\t{{\r\n" +
            "\t\t\tif(instance == null)\r\n" +
            "\t\t\t{{\r\n" +
            "\t\t\t\tinstance = new Mapping();\r\n" +
            "\t\t\t}}\r\n" +
            "\t\t\treturn instance;\r\n" +
            "\t\t}}\r\n" +
            "{0}\r\n" +
            "\t\tprivate Mapping()\r\n" +
            "\t\t{{\r\n" +
            "{1}\r\n" +
            "{2}\r\n" +
            "\r\n" +
            "        Initialization();\r\n" +
            "\t\t}}\r\n" +
            "\r\n" +
            "        private string msg = {7} ;\r\n" +
            "        \r\n" +
            "\t\tpublic string GetMappingKey(string inPath)\r\n" +
            "\t\t{{\r\n" +
            "            var mappedOutPath = \"\";\r\n" +
            "            TryGetMappedOutput(inPath, out mappedOutPath);\r\n" +
            "            return mappedOutPath;\r\n" +
            "\t\t}}\r\n" +
            "\r\n" +
            "\t\tpublic bool TryGetMappedOutput(string inPath, out string mappedOutPath)\r\n" +
            "\t\t{{\r\n" +
            "            mappedOutPath = ioDics.FirstOrDefault(p => PLC.TransferToPrefix_G(p.Key) == PLC.TransferToPrefix_G(inPath) || PLC.TransferToPrefix_G(p.Value) == PLC.TransferToPrefix_G(inPath)).Value;\r\n" +
            "\r\n" +
            "            if (!string.IsNullOrEmpty(mappedOutPath))\r\n" +
            "            {{\r\n" +
            "                mappedOutPath = PLC.TransferToPrefix_G(mappedOutPath);\r\n" +
            "                return true;\r\n" +
            "            }}\r\n" +
            "\r\n" +
            "            return false;\r\n" +
            "\t\t}}\r\n" +
            "        \r\n" +
            "        private void Initialization()\r\n" +
            "        {{\r\n" +
            "            if(!string.IsNullOrEmpty(msg))\r\n" +
            "                PLC.Warning(msg);\r\n" +
            "\r\n" +
            "            if (PLCExecuter.Instance.IOMapping.ResetOutputPortsWhenInitializing)\r\n" +
            "            {{\r\n" +
            "                {3}\r\n" +
            "            }}\r\n" +
            "\r\n" +
            "{4}\r\n" +
            "        }}\r\n" +
            "\r\n" +
            "\t\tpublic void TickIn()\r\n" +
            "\t\t{{\r\n" +
            "{5}\r\n" +
            "\t\t}}\r\n" +
            "\r\n" +
            "\t\tpublic void TickOut()\r\n" +
            "\t\t{{\r\n" +
            "{6}\r\n" +
            "\t\t}}\r\n" +
            "    }}\r\n" +
            "}}\r\n";

        /// <summary>
        /// Input pairs keyed by the real item, with the port item as value; that is, InCache's
        /// value mapped to InCache's key.
        /// </summary>
        private Dictionary<MappingItem, MappingItem> iDicts = new Dictionary<MappingItem, MappingItem>();
        /// <summary>
        /// Output pairs keyed by OutCache's key, with OutCache's value as value.
        /// </summary>
        private Dictionary<MappingItem, MappingItem> oDicts = new Dictionary<MappingItem, MappingItem>();

        /// <summary>
        /// Filled by each strong MappingItem with the assembly of its parent type.
        /// </summary>
        internal Dictionary<string, Assembly> refAssemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Holds C# expression text, not a message. The default becomes string.Empty in the
        /// generated field. A port-type mismatch replaces it with a quoted literal, which the
        /// generated Initialization passes to PLC.Warning.
        /// </summary>
        internal string msg = "string.Empty";
        /// <summary>
        /// Filled once by GenerateString and pasted into the template as {0}.
        /// </summary>
        string declareString = string.Empty;

        string expressionString = string.Empty;
        /// <summary>
        /// The ioDics.Add lines built by InitMapItems, always with the cache key first and the
        /// cache value second.
        /// </summary>
        string ioDictsString = string.Empty;

        public IOMappingProgram()
        {
            InitMapItems();
        }

        /// <summary>
        /// 返回程序转CS代码
        /// </summary>
        public string SourceCode()
        {
            // Arguments are evaluated left to right. GetInitDelegateLines therefore marks port
            // items before GetTickInLines and GetTickOutLines read IsPort, and msg is read after
            // any port-type mismatch has set it. Each call also appends to the executer's NoPorts
            // list again.
            string code = string.Format(MappingSourceCode, declareString, ioDictsString, expressionString, GetLogicToPhyLines(), GetInitDelegateLines(), GetTickInLines(), GetTickOutLines(), msg);

            return code;
        }

        private void InitMapItems()
        {
            MappingItem inPath;
            MappingItem outPath;

            IOMapping map = PLCExecuter.Instance.IOMapping;
            StringBuilder disctString = new StringBuilder();
            // MappingItem compares by reference, so every new item is a distinct key and Add never
            // meets a duplicate, even when two entries share a path.
            foreach (var i in map.InCache)
            {
                outPath = new MappingItem(i.Key, refAssemblies);
                inPath = new MappingItem(i.Value, refAssemblies);

                iDicts.Add(inPath, outPath);
                disctString.AppendLine(string.Format("ioDics.Add(\"{0}\", \"{1}\");", outPath.DicsPath, inPath.DicsPath));
            }

            foreach (var i in map.OutCache)
            {
                inPath = new MappingItem(i.Key, refAssemblies);
                outPath = new MappingItem(i.Value, refAssemblies);

                oDicts.Add(inPath, outPath);
                disctString.AppendLine(string.Format("ioDics.Add(\"{0}\", \"{1}\");", inPath.DicsPath, outPath.DicsPath));
            }

            ioDictsString = disctString.ToString();

            GenerateString();
        }

        private void GenerateString()
        {
            StringBuilder declare = new StringBuilder();
            StringBuilder expression = new StringBuilder();

            List<string> instanceList = new List<string>();
            List<string> accessorList = new List<string>();

            List<MappingItem> mappingItems = new List<MappingItem>();
            mappingItems.AddRange(iDicts.Keys);
            mappingItems.AddRange(iDicts.Values);
            mappingItems.AddRange(oDicts.Keys);
            mappingItems.AddRange(oDicts.Values);

            expression.AppendLine("object ov = null;");
            // Strong items need one field per parent object, named from the parent path, so items
            // that share a parent share a field. Weak items get one MemberAccessor field per own
            // path. The name lists keep each field declared only once.
            foreach (var it in mappingItems)
            {
                if (it.CanStrong)
                {
                    if (!instanceList.Contains(it.StrongName))
                    {
                        declare.AppendLine(string.Format("private {0} {1};", it.RefType, it.StrongName));
                        // Each strong field is looked up by its parent path, cast to the parent
                        // type's source name and checked for null when the Mapping is constructed.
                        expression.AppendLine(string.Format("{0} = PLC.GetPhoenixObjectWithoutNull(\"{1}\") as {2};", it.StrongName, it.RefPath, it.RefType));
                        expression.AppendLine(string.Format("{0}.ThrowIfNull(\"{1} as {2}\");", it.StrongName, it.RefPath, it.RefType));
                        instanceList.Add(it.StrongName);
                    }
                }
                else
                {
                    if (!accessorList.Contains(it.AccessorName))
                    {
                        declare.AppendLine(string.Format("private Bravevia.Phoenix.Framework.MemberAccessor {0};", it.AccessorName));
                        expression.AppendLine(string.Format("{0} = PLC.GetPhoenixMemberAccessorWithoutNull(\"{1}\");", it.AccessorName, it.Path));
                        accessorList.Add(it.AccessorName);
                    }
                }
            }

            declareString = declare.ToString();
            expressionString = expression.ToString();
        }

        private string GetInitDelegateLines()
        {
            StringBuilder initMethod = new StringBuilder();

            // Input pairs pass the value as the port item and output pairs pass the key. Empty
            // lines, from items without a matching Port attribute, are dropped.
            foreach (var i in iDicts)
            {
                string line = GetInitDelegateLine(i.Key, i.Value, "In");
                if (!string.IsNullOrEmpty(line))
                {
                    initMethod.AppendLine(line);
                }
            }

            foreach (var i in oDicts)
            {
                string line = GetInitDelegateLine(i.Key, i.Value, "Out");
                if (!string.IsNullOrEmpty(line))
                {
                    initMethod.AppendLine(line);
                }
            }

            return initMethod.ToString();
        }

        private string GetTickInLines()
        {
            StringBuilder tickInMethod = new StringBuilder();
            tickInMethod.AppendLine("object v = null;");
            tickInMethod.AppendLine("object v1 = null;");
            foreach (var i in iDicts)
            {
                // Pairs whose port side was bound as a port are skipped. The rest copy from the
                // InCache value path into the InCache key path on every TickIn.
                if (!i.Value.IsPort)
                {
                    tickInMethod.AppendLine(GetMappingMethodLines(i.Key, i.Value));
                }
            }

            return tickInMethod.ToString();
        }

        [Obsolete]
        private string GetLogicToPhyLines()
        {
            StringBuilder tickInMethod = new StringBuilder();
            tickInMethod.AppendLine("object v = null;");
            tickInMethod.AppendLine("object v1 = null;");
            // Copies every output pair, ports included, from OutCache's key into its value; the
            // template runs these lines only when ResetOutputPortsWhenInitializing is set.
            foreach (var i in oDicts)
            {
                tickInMethod.AppendLine(GetMappingMethodLines(i.Key, i.Value));
            }

            return tickInMethod.ToString();
        }

        private string GetTickOutLines()
        {
            StringBuilder tickOutMethod = new StringBuilder();
            tickOutMethod.AppendLine("object v = null;");
            tickOutMethod.AppendLine("object v1 = null;");
            foreach (var i in oDicts)
            {
                // Skips pairs whose key was bound as a port; the rest copy from OutCache's key
                // into its value on every TickOut.
                if (!i.Key.IsPort)
                {
                    tickOutMethod.AppendLine(GetMappingMethodLines(i.Key, i.Value));
                }
            }

            return tickOutMethod.ToString();
        }

        /// <summary>
        /// Checks the port item's Port attribute against direction. On a match it emits code that
        /// finds, on the instance behind the port's ioDics target path, a property named after the
        /// real item's key plus _Obj. That code binds the port's _PortMapping to a getter of the
        /// real item, and for Out to a setter as well. The port item is then marked IsPort; any
        /// port left unmarked is added to NoPorts.
        /// </summary>
        private string GetInitDelegateLine(MappingItem iItem, MappingItem oItem, string direction)
        {
            string line = string.Empty;

            MappingItem portIt = null, realIt = null;
            // The port is always the cache key side: the value of an iDicts pair and the key of an
            // oDicts pair.
            if (direction == "In")
            {
                portIt = oItem;
                realIt = iItem;
            }
            else
            {
                portIt = iItem;
                realIt = oItem;
            }

            IAccessorObject portObj = AccessorObjectFactory.GetAccessorObject(portIt.Path);

            var attrs = AttrService.GetAttrs(portIt.Path);
            // Without a Port attribute no line is emitted and the item is recorded in NoPorts.
            if (attrs.ContainsKey("Port"))
            {
                var strport = attrs["Port"].ToString();
                if (strport == direction)
                {
                    line += "var " + portIt.CallName + "_t = AccessorObjectFactory.GetAccessorObject(" + "ioDics[\"" + portIt.Path + "\"]).WeakInstance.Target;\r\n";
                    line += "var " + portIt.CallName + "_p = " + portIt.CallName + "_t.GetType().GetProperty(\"" + AccessorObjectFactory.GetAccessorObject(realIt.Path).PathItem.KeyString + "_Obj\");\r\n";
                    // A missing _Obj property yields a null target instead of an exception.
                    string targetObj = portIt.CallName + "_p != null ?" + portIt.CallName + "_p.GetValue(" + portIt.CallName + "_t, null) : null";

                    if (direction == "In")
                    {
                        // Input ports only read, so the emitted Binding gets just a getter that
                        // casts the real item's strong call to its member type.
                        line += portIt.StrongName + "." + portObj.PathItem.KeyString + "_PortMapping.Binding(\"" + realIt.Path + "\", " + targetObj + ", () => { return (" + realIt.MemberType + ")" + realIt.StrongCallString + "; });";
                    }

                    if (direction == "Out")
                    {
                        // Output ports also get a setter that writes the bound value back into the
                        // real item.
                        line += portIt.StrongName + "." + portObj.PathItem.KeyString + "_PortMapping.Binding(\"" + realIt.Path + "\", " + targetObj + ", () => { return (" + realIt.MemberType + ")" + realIt.StrongCallString + "; }, ov => { " + realIt.StrongCallString + " = (" + realIt.MemberType + ")ov; });";
                    }

                    portIt.IsPort = true;
                }
                else
                {
                    // Only the last mismatch is kept; its literal becomes the generated msg and is
                    // shown as a warning at initialisation.
                    msg = "\"" + portIt.Path + " uses wrong port type [" + strport + "]. Removing IOMap assembly after proper configuration!\"";
                }
            }

            if (!portIt.IsPort)
            {
                PLCExecuter.Instance.IOMapping.NoPorts.Add(portIt.Path);
            }

            return line;
        }

        /// <summary>
        /// Builds a copy from iItem into oItem that writes only when the values differ. Each side
        /// is read through its strong field when CanStrong and through its MemberAccessor
        /// otherwise. Example with both sides strong and MemberType System.Int32:
        /// if((System.Int32)strong_b.Y != (System.Int32)strong_a.X) strong_b.Y =
        /// (System.Int32)strong_a.X;
        /// </summary>
        private string GetMappingMethodLines(MappingItem iItem, MappingItem oItem)
        {
            //做一些生成评估，避免不必要的频繁赋值
            string line = string.Empty;
            if (iItem.CanStrong)
            {
                if (oItem.CanStrong)
                {
                    line = string.Format("  \r\n                        if(({2}){0} != ({2}){1})\r\n                            {0} = ({2}){1};", oItem.StrongCallString, iItem.StrongCallString, oItem.MemberType);
                }
                else
                {
                    // The weak target is read first so its current value can be compared; nothing
                    // is written if that read fails.
                    line = string.Format("\r\n                        if({0}.GetMemberValue(out v))\r\n                        {{    \r\n                            if(({2})v != ({2}){1})\r\n                                {0}.SetMemberValue({1});\r\n                        }}", oItem.AccessorName, iItem.StrongCallString, oItem.MemberType);
                }
            }

            else if (oItem.CanStrong)
            {
                line = string.Format("\r\n                        if({1}.GetMemberValue(out v))\r\n                        {{    \r\n                            if(({2}){0} != ({2})v)\r\n                                {0} = ({2})v;\r\n                        }}", oItem.StrongCallString, iItem.AccessorName, oItem.MemberType);
            }
            else
            {
                // With both sides weak, both reads must succeed before any write.
                line = string.Format("\r\n                        if ({0}.GetMemberValue(out v) && {1}.GetMemberValue(out v1))\r\n                        {{\r\n                            if(v != v1)\r\n                                {0}.SetMemberValue(v1);\r\n                        }}", oItem.AccessorName, iItem.AccessorName);
            }

            return line;
        }
    }
}
