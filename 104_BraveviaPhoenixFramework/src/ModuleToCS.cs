#pragma warning disable 414
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.ExtensionsConfigModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.Framework
{
    public static partial class ModuleToCS
    {
        private class MemberOption
        {
            public string PropertyName { get; set; }

            public string FieldName { get { return GetFieldName(PropertyName); } }

            public string Type { get; set; }
            public List<KeyValuePair<string, string>> Attrs { get; set; }
            public int? Id
            {
                get
                {
                    if (Attrs.Any(item => item.Key == "Id"))
                    {
                        var attr = Attrs.First(item => item.Key == "Id");
                        if (attr.Value.StartsWith("0x"))
                        {
                            return Convert.ToInt32(attr.Value, 16);
                        }
                        else
                        {
                            return Convert.ToInt32(attr.Value);
                        }
                    }
                    return null;
                }
            }
            public bool IsPort { get { return Attrs.Any(item => item.Key == "Id"); } }
            public string PortDirection
            {
                get
                {
                    if (Attrs.Any(item => item.Key == "Direction"))
                    {
                        var attr = Attrs.First(item => item.Key == "Direction");
                        if (attr.Value == "0")
                            return "Input";
                        else if (attr.Value == "2")
                            return "InOut";
                        else
                            return "Output";
                    }
                    return null;
                }
            }
        }
        public class ClassInfo
        {
            public List<string> PhoenixItemFields { get; private set; }
            public List<string> PortMappingInitStrings { get; set; }
            public string ClassName { get; set; }
            public StringBuilder Structure { get; set; }
            public bool IsDyn { get; set; }
            public bool IsParam { get; set; }
            public ClassInfo(string cn)
            {
                this.PhoenixItemFields = new List<string>();
                this.PortMappingInitStrings = new List<string>();
                this.ClassName = cn;
                this.Structure = new StringBuilder();
                this.IsDyn = false;
                this.IsParam = false;
            }
        }
        private static Dictionary<string, ClassInfo> classDict = new Dictionary<string, ClassInfo>();
        private static readonly string ModsZ = "ModsZ";
        private static bool isPmtz = false;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCSCode(IList<string> modFiles)
        {
            if (modFiles.Count != 0)
            {
                #region 文件名 类名 参数列表等变量
                string name = string.Empty;
                string bigClassName;
                string path;
                string fileName;
                int nFrom;
                int nTo;
                int nLength;
                int numToNext = 0;
                if (modFiles.AnyRepeat(item => Path.GetExtension(item).ToLower() == ".pmtz"))
                {
                    path = modFiles[0];
                    fileName = Path.GetFileNameWithoutExtension(path);
                    nFrom = 0;
                    nTo = fileName.IndexOf("_");
                    if (nTo == -1) nTo = fileName.Length;
                    nLength = nTo - nFrom;
                    bigClassName = fileName.Substring(nFrom, nLength);
                    name = ModsZ + "/" + bigClassName;
                }
                else
                {
                    path = modFiles[0];
                    fileName = Path.GetFileNameWithoutExtension(path);
                    nFrom = 0;
                    nTo = fileName.IndexOf("_");
                    if (nTo == -1) nTo = fileName.Length;
                    nLength = nTo - nFrom;
                    bigClassName = fileName.Substring(nFrom, nLength);
                    name = ModsZ + "/" + bigClassName;
                    var mediumClassName = fileName.Substring(nTo);
                    if (modFiles.Count > 1)
                    {
                        for (int i = 1; i < modFiles.Count; i++)
                        {
                            string filePath = modFiles[i];
                            var spName = Path.GetFileNameWithoutExtension(filePath);
                            var nameSplit = spName.Split('_');
                            if (nameSplit.Length > 2)
                            {
                                nFrom = spName.IndexOf("_");
                                if (nFrom == -1)
                                {
                                    nFrom = 0;
                                }
                                nTo = spName.LastIndexOf("_");
                                nLength = nTo - nFrom;
                                if (spName.Substring(nFrom, nLength) != mediumClassName)
                                {
                                    mediumClassName += "And" + spName.Substring(nFrom, nLength);
                                    numToNext++;
                                }
                            }
                        }
                    }
                    path = path.Replace("/deletestring", "");
                    string[] paths = path.Split('/');
                    if (paths.Length > 1)
                    {
                        string newPath = string.Empty;
                        for (int i = 0; i < paths.Length - 1; i++)
                        {
                            if (i == 0)
                            {
                                newPath += paths[i];
                            }
                            else
                            {
                                newPath += "/" + paths[i];
                            }
                        }
                        name = name + "/" + newPath;
                    }
                    name = name + mediumClassName;
                }
                #endregion

                #region 生成类文件
                foreach (var mod in modFiles)
                {
                    if (Path.GetExtension(mod) == ".pmtz")
                    {
                        Pmtz pmtz = Pmtz.Open(mod);
                        foreach (var file in pmtz.Files)
                        {
                            var extension = Path.GetExtension(file.Name);
                            if (extension.ToLower() == ".mod")
                            {
                                isPmtz = true;
                                var xmlContent = file.Content;
                                DynamicXml dynamicXml = DynamicXml.Parse(xmlContent, false);
                                string fullClassName;
                                #region Para 类单元拆分
                                foreach (DynamicXml paraXml in dynamicXml["para"].Items)
                                {
                                    if (paraXml.HasElement("field"))
                                    {
                                        StringBuilder fields = new StringBuilder();
                                        fullClassName = file.Name;
                                        try
                                        {
                                            var className = fullClassName.Substring(0, fullClassName.IndexOf("_"));
                                            #region 分部类
                                            ClassInfo ci;
                                            if (!classDict.ContainsKey(fullClassName))
                                            {

                                                ci = new ClassInfo(fullClassName);
                                                classDict.Add(fullClassName, ci);
                                                ci.IsParam = true;
                                                string pName = string.Empty;
                                                if (paraXml.Attrs.Any(item => item.Key == "Name"))
                                                    pName = paraXml.Attrs.First(item => item.Key == "Name").Value.ValidateCharacters();
                                                else
                                                    pName = "NoName";
                                                fields.AppendLine(@"

        ///<summary>
        ///" + pName + @"
        ///</summary>");
                                                fields.AppendLine("        [PhoenixItemMember(" + GeneralMemberOption(paraXml, ci) + ")]");
                                                fields.AppendLine("        public IPhoenixObject " + Path.GetFileNameWithoutExtension(fullClassName) + " { get; set; }");
                                                ci.Structure.Append(1.GenerateTabs() + fields);
                                            }
                                            else
                                            {
                                                ci = classDict[fullClassName].TryConvert<ClassInfo>();
                                            }
                                            HandleItems(paraXml, ci, ref name);
                                            #endregion
                                        }
                                        catch { throw; }
                                    }
                                }
                                #endregion

                                #region DynUI 类单元拆分
                                foreach (DynamicXml dynXml in dynamicXml["ui"].Items)
                                {
                                    if (dynXml.HasElement("field"))
                                    {
                                        StringBuilder fields = new StringBuilder();
                                        fullClassName = file.Name;
                                        try
                                        {
                                            var className = fullClassName.Substring(0, fullClassName.IndexOf("_"));

                                            #region 分部类
                                            ClassInfo ci;
                                            if (!classDict.ContainsKey(fullClassName))
                                            {
                                                ci = new ClassInfo(fullClassName);
                                                classDict.Add(fullClassName, ci);
                                                ci.IsDyn = true;
                                                string pName = string.Empty;
                                                if (dynXml.Attrs.Any(item => item.Key == "Name"))
                                                    pName = dynXml.Attrs.First(item => item.Key == "Name").Value.ValidateCharacters();
                                                else
                                                    pName = "NoName";
                                                fields.AppendLine(@"

        ///<summary>
        ///" + pName + @"
        ///</summary>");
                                                fields.AppendLine("        [PhoenixItemMember(" + GeneralMemberOption(dynXml, ci) + ")]");
                                                fields.AppendLine("        public IPhoenixObject " + Path.GetFileNameWithoutExtension(fullClassName) + " { get; set; }");
                                                ci.Structure.Append(1.GenerateTabs() + fields);
                                            }
                                            else
                                            {
                                                ci = classDict[fullClassName].TryConvert<ClassInfo>();
                                            }
                                            HandleItems(dynXml, ci, ref name);
                                            #endregion
                                        }
                                        catch { throw; }
                                    }
                                }
                                #endregion

                                #region 拆分生成类
                                foreach (var entry in classDict)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    var info = entry.Value.TryConvert<ClassInfo>();
                                    string content = GeneralPhoenixObjectImplCode(info);
                                    var className = info.ClassName.Substring(0, info.ClassName.IndexOf("_"));
                                    var TopFolder = className + @"/" + className;
                                    #region StringBuilder Class
                                    sb.Append(@"using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.ExtensionsAttributes;
using Bravevia.Phoenix.Extensions.ExtensionsConfigModel;
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
namespace Bravevia.Phoenix.Project
{" + content);
                                    sb.AppendLine(@"
}
");
                                    #endregion
                                    var csPath = TopFolder + "/" + info.ClassName;
                                    FileInfo fi = new FileInfo(csPath);
                                    if(fi.Name.StartsWith("PMDOT"))
                                    {
                                        csPath = TopFolder + "/" + fi.Name.Replace("PMDOT","");
                                        sb.Replace("dynamic", "PMDOT");
                                        Classifier.DotNetOld.Add(fi.Name.Replace("PMDOT", "")+"\r");
                                    }
                                    Classifier.Register(csPath, sb.ToString());
                                }
                                #endregion
                            }
                        }
                    }
                }

                return null;
                #endregion
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder HandleItems(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            string tempPath = path;
            sb.Append(2.GenerateTabs() + GenericItems(xml, ci, ref path) + Environment.NewLine);
            sb.Append(2.GenerateTabs() + GenericChunk(xml, ci, ref path) + Environment.NewLine);

            sb.Append(2.GenerateTabs() + GenericActivator() + Environment.NewLine);
            path = tempPath;
            if (xml.HasElement("field"))
            {
                string mediumClassName;
                if (xml["Name"].Value.Contains("_"))
                {
                    mediumClassName = xml["Name"].Value.Split('_')[1];
                }
                else
                {
                    mediumClassName = xml["Name"].Value;
                }
                string tab = 2.GenerateTabs();
                sb.Append(tab + "//TODO: 自定义能力" + Environment.NewLine);
                sb.Append(@"                #region HDMI.Field
                private void ConstructHDMIField" + path + @"" + mediumClassName + @"s()
                {
                    // TODO: change to yours
                }
                #endregion " + Environment.NewLine);
            }

            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericClass(DynamicXml xml, string className, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("    [PhoenixBox(ItemType = ItemType.Box, Id=-1, Description = \"" + xml["Name"].Value + "\")]");
            path += @"/" + className;
            ConfigMake.CreateFolder(path);
            sb.Append("    [Serializable]" + Environment.NewLine);
            sb.AppendLine("    public partial class " + className);
            sb.AppendLine("    {");
            sb.Append(GenericMember(xml, new ClassInfo(className), ref path));
            sb.AppendLine("    }");
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericMember(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenericMember_Index(xml, ci, ref path) + Environment.NewLine);
            sb.Append(GenericMember_Attrs(xml, ci, ref path) + Environment.NewLine);
            sb.Append(GenericMember_Property(xml, ci, ref path) + Environment.NewLine);
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericItems(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            if (true == xml["items"].Value.TryConvert<bool>())
            {
                sb.AppendLine(@"
        ///<summary>
        /// PhoenixBox[" + ci.ClassName + @"] Items
        ///</summary>");
                string tab = 2.GenerateTabs();
                sb.Append(tab + "[PhoenixItemMember(" + GeneralMemberOption(xml, ci) + ")]" + Environment.NewLine);
                sb.Append(tab + "public IPhoenixObject[]" + " Items { get; set; }" + Environment.NewLine);
                ci.IsDyn = false;
                ci.IsParam = true;
                ci.Structure.Append(1.GenerateTabs() + sb);
            }
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericMember_Attrs(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            if (xml.HasAttribute())
            {
                foreach (var attr in xml.Attributes)
                {
                    sb.AppendLine(@"
        ///<summary>
        ///" + attr.Key.ValidateCharacters() + @"
        ///</summary>");

                    if (xml["Type"].Value == "Enum")
                    {
                        int valueResult = -1;
                        if (int.TryParse(xml["Value"].Value, out valueResult))
                        {
                            string enumClassName = xml["Name"].Value.ValidateCharacters() + "_Enum";
                            sb.AppendLine("[EnumResolver(typeof(" + enumClassName + "))]");
                            sb.AppendLine("public virtual int " + attr.Key.ValidateCharacters() + " { get; set; }");
                        }
                    }
                    else if (xml["Type"].Value == "String")
                    {
                        int valueResult = 0;
                        if (int.TryParse(xml["Value"].Value, out valueResult))
                        {
                            if (attr.Key.ValidateCharacters() == "Value")
                            {
                                sb.AppendLine("public virtual string Value_" + " { get; set; }");
                            }
                            else
                            {
                                sb.AppendLine("public virtual string " + attr.Key.ValidateCharacters() + " { get; set; }");
                            }
                        }
                    }
                    else if (xml["Type"].Value == "Float" || xml["Type"].Value == "Double")
                    {
                        double valueResult = -1;
                        if (double.TryParse(xml["Value"].Value, out valueResult))
                        {
                            sb.AppendLine("public double " + attr.Key.ValidateCharacters() + " { get; set; }");
                        }
                    }
                    else
                    {
                        int valueResult = -1;
                        if (int.TryParse(xml["Value"].Value, out valueResult))
                        {
                            if (valueResult > 65535)
                            {
                                sb.AppendLine("[PropertyString(IsHex=true)]");
                            }
                            sb.AppendLine("public virtual int " + attr.Key.ValidateCharacters() + " { get; set; }");
                        }
                    }
                }
            }
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericActivator()
        {
            StringBuilder sb = new StringBuilder();
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GenericMember_Property(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            return sb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MemberOption GeneralMemberOption(DynamicXml xml, ClassInfo ci)
        {
            MemberOption option = new MemberOption();

            #region PropertyName
            if (xml.Attrs.Any(item => item.Key == "Name"))
                option.PropertyName = xml.Attrs.First(item => item.Key == "Name").Value;
            else
                option.PropertyName = xml.Name;
            #endregion

            #region Type
            if (xml.Attrs.Any(item => item.Key == "Type"))
                option.Type = xml.Attrs.First(item => item.Key == "Type").Value;

            var type = xml.Attrs.FirstOrDefault(item => item.Key == "Type").Value;
            if (type == "66" || type == "67" || type == "68" || type == "69")
                option.Type = "Enum";
            else if (type == "33" || type == "34" || type == "35")
                option.Type = "Int32";
            else if (type == "3692979" || type == "3692980")
                option.Type = "Float";
            else if (type == "2228491")
                option.Type = "String";
            else
                option.Type = "Complex";
            #endregion

            #region Attrs
            option.Attrs = xml.Attrs;
            if (option.Attrs.Any(item => item.Key == "Uid"))
            {
                var uid = option.Attrs.First(item => item.Key == "Uid").Value;
                option.Attrs.RemoveAll(item => item.Key == "Uid");
                option.Attrs.Add(new KeyValuePair<string, string>("Index", uid));
            }
            if (option.Attrs.Any(item => item.Key == "Name"))
                option.Attrs.RemoveAll(item => item.Key == "Name");
            if (option.Attrs.Any(item => item.Key == "Type"))
                option.Attrs.RemoveAll(item => item.Key == "Type");
            #endregion

            #region MaxChildCount
            if (xml.HasElement("Element") || xml.HasElement("Attr") || xml.HasElement("text"))
            {
                int count = 0;
                if (xml.HasElement("element"))
                {
                    count += xml["element"].Items.Count();
                }

                if (xml.HasAttribute())
                {
                    count += xml.Attributes.Count();
                }

                if (xml.HasText() && xml.Text != null)
                {
                    count += 1;
                }
                if (count == 0)
                {
                    count = 1;
                }
                if (!option.Attrs.Any(item => item.Key == "MaxChildCount"))
                    option.Attrs.Add(new KeyValuePair<string, string>("MaxChildCount", count.ToString()));
            }
            #endregion

            #region Description
            if (option.Attrs.Any(item => item.Key == "Description"))
            {
                option.Attrs.RemoveAll(item => item.Key == "Description");
                option.Attrs.Add(new KeyValuePair<string, string>("Description", "\"" + xml[0] + "\""));
            }
            #endregion
            return option;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GenerateIPhoenixItemOption(MemberOption option)
        {
            string propertyValue;
            StringBuilder sb = new StringBuilder();
            var kvs = option.Attrs.Where(
                item => item.Key == "Index"
                   || item.Key == "Type"
                   || item.Key == "MaxChildCount"
                   || item.Key == "Value");
            if (kvs.Any())
            {
                foreach (var item in kvs)
                {
                    if (item.Key == "Index")
                    {
                        item.TryMakeIndex(xKey => "IsPort=true", out propertyValue);
                        sb.Append(propertyValue + ", ");
                        item.Key.TryMakeIndex(xKey => item.Key + @"=""" + item.Value + @"""", out propertyValue);
                        sb.Append(propertyValue + ", ");
                    }
                    else if (item.Key == "Value")
                    {
                        item.TryMakeIndex(xKey => "IsPort=true", out propertyValue);
                        sb.Append(propertyValue + ", Id = " + item.Value + ", ");
                    }
                    else if (item.Key != "MaxChildCount" && item.Key != "Value")
                    {
                        item.Key.TryMakeIndex(xKey => item.Key + @"=""" + item.Value + @"""", out propertyValue);
                        sb.Append("//" + propertyValue + ", ");
                    }
                    else
                    {
                        item.TryMakeIndex(xKey => "MaxChildCount = 0", out propertyValue);
                        sb.Append("//" + propertyValue + ", ");
                    }
                }
            }
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GeneralMemberAttritubes(DynamicXml xml, ClassInfo ci, ref string path)
        {
            StringBuilder sb = new StringBuilder();
            var option = GeneralMemberOption(xml, ci);
            if (option.IsPort)
            {
                #region 转换一类已知的Member
                switch (xml["Type"].Value)
                {
                    #region Enum
                    case "66":
                    case "67":
                    case "68":
                    case "69":
                        {
                            var stringBuilder = GenericMember_Index(xml, ci, ref path);
                            foreach (var s in stringBuilder.GetEnum2())
                                sb.AppendLine(s);
                            ci.PhoenixItemFields.Add(option.PropertyName);
                            break;
                        }
                    #endregion
                    #region Int32
                    case "33":
                    case "34":
                    case "35":
                        {
                            sb.AppendLine("[PhoenixItemMember(IsPort = true)]");
                            sb.AppendLine("public virtual int " + option.PropertyName + " { get; set; }");
                            break;
                        }
                    #endregion
                    #region Float Double
                    case "3692979":
                    case "3692980":
                        {
                            sb.AppendLine("[PhoenixItemMember(IsPort = true)]");
                            sb.AppendLine("public double " + option.PropertyName + " { get; set; }");
                            break;
                        }
                    #endregion
                    #region String
                    case "2228491": ;
                        {
                            sb.AppendLine("[PhoenixItemMember(IsPort = true)]");
                            sb.AppendLine("public virtual string " + option.PropertyName + " { get; set; }");
                            break;
                        }
                    #endregion
                    #region others
                    default:
                        {
                            break;
                        }
                    #endregion
                }
                #endregion
            }
            return sb;
        }

        // 解决语法错误问题
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertTypeName(string typeName)
        {
            string valTypeName = string.Empty;
            valTypeName = typeName.ValidateCharacters();
            if (valTypeName.ContainsNumber())
            {
                valTypeName = "A" + valTypeName;
            }
            return valTypeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GeneralPhoenixObjectImplCode(ClassInfo ci)
        {
            var builder = new StringBuilder();
            builder.Append("    [PhoenixBox(ItemType = ItemType.Box)]" + Environment.NewLine);
            builder.AppendLine("    public partial class " + Path.GetFileNameWithoutExtension(ci.ClassName));
            builder.AppendLine(@"    {
        [PhoenixItemMember(MaxChildCount=-1)]
        public virtual PhoenixObjectAdvance Items{get;set;}" + Environment.NewLine);
            int valueResult = -1;
            if (ci.IsDyn)
            {
                builder.Append("        public const string ClassName =" + "\"Dyn_" + ci.ClassName.Substring(0, ci.ClassName.IndexOf("_")) + "\"" + ";" + Environment.NewLine);
            }
            else
            {
                builder.Append("        public const string ClassName =" + "\"" + Path.GetFileNameWithoutExtension(ci.ClassName) + "\"" + ";" + Environment.NewLine);
            }
            builder.AppendLine("        #region auto generated" + Environment.NewLine +
            @"        public override void Construct(IPhoenixObjectFactory factory, XmlNode node=null)
        {
            base.Construct(factory);" + Environment.NewLine);

            foreach (var fieldName in ci.PortMappingInitStrings)
            {
                builder.Append(fieldName + "");
            }
            var temp = classDict[ci.ClassName].TryConvert<ClassInfo>();
            int index;
            if (temp.IsDyn)
            {
                index = 2;
            }
            else
            {
                index = 1;
            }
            using (var sw = new StringReader(temp.Structure.ToString()))
            {
                string line;
                while ((line = sw.ReadLine()) != null)
                {
                    if (line.Contains("public"))
                    {
                        foreach (var field in temp.PhoenixItemFields)
                        {
                            if (line.Contains(field) && line.Contains(@";"))
                            {
                                var splitField = ConvertTypeName(field.Replace(@" ", @""));
                                builder.Append((3.GenerateTabs() + @"//" + splitField + @"  = 0;" + Environment.NewLine));
                            }
                        }
                    }
                }
            }
            builder.AppendLine("        }" + Environment.NewLine);
            builder.AppendLine(@"        #endregion" + Environment.NewLine);
            builder.AppendLine(@"        #region User define method
        #endregion" + Environment.NewLine);
            builder.Append(ci.Structure.ToString());
            builder.Append(@"    }");
            return builder.ToString();
        }
    }
}
