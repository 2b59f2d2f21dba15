using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework.Library
{
    public class PhoenixItemCreator
    {
        private readonly PhoenixItemCreatorFactory factory;
        private readonly IConfigService config;
        private PhoenixItemCreator()
            : this(DefConfigService.Instance, null)
        {

        }

        private string modFile;

        public static PhoenixItemCreator Build(IConfigService cfg)
        {
            return Build(cfg, null);
        }

        public static PhoenixItemCreator Build(IConfigService cfg, Action<PhoenixItemCreatorFactory> action)
        {
            var fac = new PhoenixItemCreatorFactory();
            action?.Invoke(fac);
            return new PhoenixItemCreator(cfg, fac);
        }

        private PhoenixItemCreator(IConfigService cfg, PhoenixItemCreatorFactory fac)
        {
            config = cfg;
            factory = fac ?? new PhoenixItemCreatorFactory();
        }

        public IReadOnlyDictionary<string, IPhoenixItem> Create(string file)
        {
            this.modFile = file;
            var items = new Dictionary<string, IPhoenixItem>(StringComparer.InvariantCultureIgnoreCase);

            using (var stream = new FileStream(modFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(stream);
                foreach (XmlNode node in xml.GetElementsByTagName("Mod"))
                {
                    if (node.ParentNode?.Name == "Mod")
                        continue;

                    var item = HandleNode(node);
                    items.Add(item.Key, item.Value);
                }
            }

            return new ReadOnlyDictionary<string, IPhoenixItem>(items);
        }

        private KeyValuePair<string, IPhoenixItem> HandleNode(XmlNode node)
        {
            var type = node.Attributes["Type"].Value;

            switch (type)
            {
                case "Property":
                    return Generic_Class(node);
                case "Object":
                    return Generic_Class(node);
                case "Container":
                    return Generic_Class(node);
                default:
                    if (type.EndsWith("[]"))
                    {
                        var remove = type.Substring(0, type.Length - 2);

                        var count = GetArrayCount(remove);
                        if (count != 0)
                            throw new PhoenixCompileException($"矜혤변鑒렷1寧懶，컴우f角{remove}돨[]꿎桿痰귤뚤[1]。 鞏兼땍狼麗嚼갈檠쵠[  ]，쵠痰[*]뚤눈숭찜젯朞捺記。");

                        return Generic_Array(node, count);
                    }
                    else
                        return Generic_Attribute(node, type);
            }
        }

        private KeyValuePair<string, IPhoenixItem> Generic_Class(XmlNode node)
        {
            var type = node.Attributes["Type"].Value;
            var name = node.Attributes["Name"].Value ?? string.Empty;

            switch (type)
            {
                case "Container":
                    {
                        var val = new PhoenixContainer();

                        if (node.HasChildNodes)
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.NodeType != XmlNodeType.Element)
                                    continue;

                                var c = HandleNode(child);

                                val.AddIndexer(c.Key, c.Value);
                            }

                            var item1 = new PhoenixItem(val);
                            return new KeyValuePair<string, IPhoenixItem>(name, item1);
                    }
                case "Object":
                    {
                        var val = new PhoenixObject();

                        if (node.HasChildNodes)
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.NodeType != XmlNodeType.Element)
                                    continue;

                                var c = HandleNode(child);

                                val.Add(c.Key, c.Value);
                            }


                        var item1 = new PhoenixItem(val);
                        return new KeyValuePair<string, IPhoenixItem>(name, item1);
                    }
                case "Property":
                    {
                        var csvalue = GetValue(name);

                        var property = new PhoenixProperty<string>(csvalue);

                        property.AddOption(a => a.Name = name);

                        var item = new PhoenixItem(property);

                        return new KeyValuePair<string, IPhoenixItem>(name, item);
                    }
                case null:
                    throw new PhoenixCompileException($"없렀돨Type槨왕null。");
                default:
                    throw new NotImplementedException($"灌角{type}돨Generic_Class。");
            }
        }

        private KeyValuePair<string, IPhoenixItem> Generic_Array(XmlNode node, int count)
        {
            var name = node.Attributes["Name"].Value ?? string.Empty;

            var csvalue = GetValue(name);

            var property = new PhoenixProperty<string[]>(csvalue.Split(','));

            property.AddOption(a => a.Name = name);

            var item = new PhoenixItem(property);

            return new KeyValuePair<string, IPhoenixItem>(name, item);
        }

        private KeyValuePair<string, IPhoenixItem> Generic_Attribute(XmlNode node, string typeName)
        {
            var type = ResolveType(typeName) ?? throw new PhoenixCompileException($"꼇콘賈痰橄昑{typeName}");

            if (!type.IsPrimitive && type != typeof(string))
                throw new PhoenixCompileException($"{typeName}꼇角긍뇹잿令，꼇콘賈痰絞덜빗陋！");

            var name = node.Attributes["Name"].Value ?? string.Empty;
            var desc = node.Attributes["Desc"]?.Value ?? string.Empty;
            var csvalue = GetValue(name);

            var gen = typeof(PhoenixProperty<>).MakeGenericType(type);
            var value = GetDefValue(typeName, csvalue);

            var gen1 = Activator.CreateInstance(gen, value);

            var property = (IPhoenixProperty)gen1;


            var item = new PhoenixItem(property);

            var option = new PhoenixPropertyOption(property);

            option.Name = name;
            option.Description = desc;

            return new KeyValuePair<string, IPhoenixItem>(name, item);
        }


        private static Type ResolveType(string typeName)
        {
            switch (typeName)
            {
                case "string":
                    return typeof(string);
                case "int":
                    return typeof(int);
                case "double":
                    return typeof(double);
                case "float":
                    return typeof(float);
                case "long":
                    return typeof(long);
                default:
                    return Type.GetType(typeName);
            }
        }

        private int GetArrayCount(string typeName)
        {
            switch (typeName)
            {
                case "any":
                    return 0;
                case "string":
                    return 0;
                case "string[]":
                    throw new PhoenixCompileException($"꼇콘賈痰{typeName}，角瞳돨닸뇨썩宮crank츰눔댄轎。");
                case "int":
                    return 0;
                case "int[]":
                    return 0;
                case "int[][]":
                    return 0;
                case "int[][][]":
                    return 0;
                case "int[][][][]":
                    return 0;
                case "double":
                    return 0;
                case "double[]":
                    return 0;
                case "double[][]":
                    return 0;
                case "double[][][]":
                    return 0;
                case "double[][][][]":
                    return 0;
                case "float":
                    return 0;
                case "float[]":
                    return 0;
                case "float[][]":
                    return 0;
                case "float[][][]":
                    return 0;
                case "float[][][][]":
                    return 0;
                default:
                    throw new PhoenixCompileException($"꼇콘賈痰{typeName}，鞏빳苟敖。糠菉혾땍苟敖{nameof(GetArrayCount)}렴랬。");
            }
        }

        private string TransValue(string input)
        {
            return input;
        }

        private string GetValue(string propertyName)
        {
            var filePath = string.Format(@".\Mod\{0}\Config\Core.csv",
                Path.GetFileNameWithoutExtension(modFile));

            var lines = File.ReadAllLines(filePath);

            foreach (var item in lines)
            {
                string[] temp = item.Split(new char[] { ',' });
                if (temp.Length < 3)
                    continue;

                if (temp[0] == propertyName)
                    return string.Join(",", temp, 1, temp.Length - 2);

            }
            throw new NotImplementedException($"灌뻔뚤瞳{filePath}櫓꼇닸瞳{propertyName}돨令앳멕！");
        }

        private static object GetDefValue(string type, string input)
        {
            switch (type)
            {
                case "string":
                    return input;
                case "int":
                    return int.TryParse(input, out int intValue) ? intValue : default(int);
                case "double":
                    return double.TryParse(input, out double doubleValue) ? doubleValue : default(double);
                case "float":
                    return float.TryParse(input, out float floatValue) ? floatValue : default(float);
                case "long":
                    return long.TryParse(input, out long longValue) ? longValue : default(long);
                default:
                    throw new Exception($"灌賈痰돨닸뇨썩。False돨왕令{type}, Value = {input}。");
            }
        }

        public class PhoenixItemCreatorFactory
        {
            private Func<string, IPhoenixItem> __CreateMef;
            public Func<string, IPhoenixItem> CreateMef { get => __CreateMef; set => 
                    __CreateMef = value
#if DEBUG
                    ?? throw new PhoenixRequestException($"prepare{nameof(CreateMef)}為null.")
#endif
                ; }


            private Action<string, string, bool, IPhoenixItem> attach;
            public Action<string, string, bool, IPhoenixItem> Attach { get => attach; set => 
                    attach = value 
#if DEBUG
                        ?? throw new PhoenixRequestException($"prepare{nameof(Attach)}為null.")
#endif
                ; }


            private Action<IPhoenixItem, bool> saveAction;


            public Action<IPhoenixItem, bool> SaveAction { get => saveAction; set => 
                    saveAction = value 
#if DEBUG
                        ?? throw new PhoenixRequestException($"prepare{nameof(SaveAction)}為null.")
#endif
                ; }


            private Action<IPhoenixItem, bool> loadAction;


            public Action<IPhoenixItem, bool> LoadAction { get => loadAction; set => 
                    loadAction = value 
#if DEBUG
                        ?? throw new PhoenixRequestException($"prepare{nameof(LoadAction)}為null.")
#endif
                ; }
        }
    }
}
