/*
 * Builds a tree of configuration items from an XML file whose root is Mods with Version 2. Create
 * walks each top-level element, and HandleNode chooses a builder from the element's Type
 * attribute. The Generic_ methods call back into HandleNode for nested elements, so any depth is
 * parsed the same way. Attribute text passes through TransValue, which expands ${...} placeholders
 * through GetValue before it is read. The factory's Save and Load callbacks, when set, are
 * injected as write-only bool properties on classes and arrays. modFile is shared state: Create
 * sets it, and every error message reports it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// Instances come only from Build, because both constructors are private.
    /// </summary>
    public class PhoenixItemCreator
    {
        /// <summary>
        /// Callbacks that shape what the creator builds; Attach, SaveAction and LoadAction are
        /// skipped when null, while CreateMef is called without a null test and Build fills it in.
        /// </summary>
        public class PhoenixItemCreatorFactory
        {
            /// <summary>
            /// Receives the text after mef: in a Type attribute and returns the item that stands
            /// for that element.
            /// </summary>
            public Func<string, IPhoenixItem> CreateMef { get; set; }

            /// <summary>
            /// Receives the Attach attribute text, the AttachName (or the element name), the parsed
            /// AutoExpand flag and the built item.
            /// </summary>
            public Action<string, string, bool, IPhoenixItem> Attach { get; set; }

            /// <summary>
            /// Becomes the setter of the injected Save property, called with the item the property
            /// is docked under and the written value; LoadAction is used the same way for Load.
            /// </summary>
            public Action<IPhoenixItem, bool> SaveAction { get; set; }

            public Action<IPhoenixItem, bool> LoadAction { get; set; }
        };

        private readonly PhoenixItemCreatorFactory factory;
        /// <summary>
        /// Path given to the latest Create call, kept so error messages can name the file.
        /// </summary>
        private string modFile;
        /// <summary>
        /// Type prefixes that HandleNode tests in the order mef:, ref:, Sets, Array; a Type that
        /// matches none of them is read as a scalar type name.
        /// </summary>
        private const string HEAD_ALIAS = "mef:";      //Maybe Alias?
        private const string HEAD_ARRAY = "Array";    //Array
        private const string HEAD_REF = "ref:";       //ref
        private const string HEAD_SETS = "Sets";      //Sets

        private PhoenixItemCreator()
        {

        }

        /// <summary>
        /// Only CreateMef is filled in, with a function that ignores the requested name and returns
        /// a new empty object; Attach, SaveAction and LoadAction stay null.
        /// </summary>
        public static PhoenixItemCreator Build()
        {
            var factory = new PhoenixItemCreatorFactory();

            if (factory.CreateMef == null)
            {
                factory.CreateMef = (name) => new PhoenixItem(new PhoenixObject());
            }

            return new PhoenixItemCreator(factory);
        }

        private PhoenixItemCreator(PhoenixItemCreatorFactory fac)
        {
            factory = fac;
        }

        /// <summary>
        /// Returns an empty dictionary, with no error, when the file is missing, the root is not
        /// Mods, or Version is absent or not exactly the text 2; XmlDocument.Load still throws on
        /// malformed XML.
        /// </summary>
        public IReadOnlyDictionary<string, IPhoenixItem> Create(string file)
        {
            Dictionary<string, IPhoenixItem> dic = new Dictionary<string, IPhoenixItem>();
            // Stored before any check so that errors raised later name this file.
            modFile = file;
            if (File.Exists(file) == false)
            {
                return dic;
            }

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(file);
            var rootNode = xmlDoc["Mods"];
            if (rootNode == null || rootNode.Attributes == null)
            {
                return dic;
            }

            var versionNode = rootNode.Attributes["Version"];
            if (!rootNode.LocalName.Equals("Mods")
                || versionNode == null
                || versionNode.InnerText != "2")
            {
                return dic;
            }

            foreach (XmlNode subNode in rootNode.ChildNodes)
            {
                if (subNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }
                try
                {
                    var mod = HandleNode(subNode);
                    // A repeated top-level element name makes Dictionary.Add throw, and so does
                    // the null key that HandleNode returns for a node without attributes, such as
                    // a text node; both are wrapped below.
                    dic.Add(mod.Key, mod.Value);

                    //attach
                    if (subNode.Attributes["Attach"] != null && factory?.Attach != null)
                    {
                        var attachPackageName = string.Empty;
                        var attachMefName = string.Empty;
                        // AutoExpand stays false when it is absent or not a valid boolean, and
                        // AttachName falls back to the element name.
                        bool autoExpand = false;
                        attachPackageName = subNode.Attributes["Attach"].InnerText;
                        if (subNode.Attributes["AutoExpand"] != null)
                        {
                            bool.TryParse(subNode.Attributes["AutoExpand"].InnerText, out autoExpand);
                        }
                        if (subNode.Attributes["AttachName"] != null)
                        {
                            attachMefName = subNode.Attributes["AttachName"].InnerText;
                        }
                        else
                        {
                            attachMefName = subNode.LocalName;
                        }

                        factory.Attach(attachPackageName, attachMefName, autoExpand, mod.Value);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure is wrapped, including failures inside the Attach callback, so
                    // the first bad element stops the load and no partial dictionary is returned.
                    throw new InvalidProgramException("Failed to parse " + modFile + " in node " + subNode.LocalName, ex);
                }
            }

            return dic;
        }

        /// <summary>
        /// Example: Type="ref:A.B" yields a reference item holding A.B, and Type="Array[3]" yields
        /// an array that must end with three items. A missing or empty Type builds a class from the
        /// children.
        /// </summary>
        KeyValuePair<string, IPhoenixItem> HandleNode(XmlNode node)
        {
            var typeString = string.Empty;
            if (node.Attributes == null)
            {
                // Only nodes that are not elements have a null attribute collection, and they
                // return an empty pair with a null key and a null item.
                return default(KeyValuePair<string, IPhoenixItem>);
            }

            var typeAttribute = node.Attributes["Type"];
            if (typeAttribute != null)
            {
                typeString = TransValue(typeAttribute.InnerText);
            }

            if (string.IsNullOrEmpty(typeString))
            {
                return Generic_Class(node);
            }

            if (typeString.StartsWith(HEAD_ALIAS))
            {
                var mefName = typeString.Substring(HEAD_ALIAS.Length);
                // Only the element name and the text after mef: are used; the element's children
                // and other attributes are not read.
                var item = factory?.CreateMef(mefName);
                return new KeyValuePair<string, IPhoenixItem>(node.LocalName, item);
            }

            if (typeString.StartsWith(HEAD_REF))
            {
                var reference = typeString.Substring(HEAD_REF.Length);
                return new KeyValuePair<string, IPhoenixItem>(node.LocalName,
                    new PhoenixItem(new PhoenixReference(reference)));
            }

            if (typeString.StartsWith(HEAD_SETS))
            {
                PhoenixObject set = new PhoenixObject();
                // For Sets[A:B] the text after Sets is [A:B], trimming spaces and brackets leaves
                // A:B, and splitting on the colon gives the keys A and B.
                var keys = typeString.Substring(HEAD_SETS.Length).Trim(' ', '[', ']').Split(':');
                foreach (var key in keys)
                {
                    // The first child named Item is parsed again for each key, so every key gets
                    // its own separate object built from that one template.
                    var item = Generic_Class(node.SelectSingleNode("Item"));

                    set.Add(key.Trim(), item.Value);
                }
                return new KeyValuePair<string, IPhoenixItem>(node.LocalName, new PhoenixItem(set));
            }

            if (typeString.StartsWith(HEAD_ARRAY))
            {
                // The text after Array, such as [3], goes through TransValue before the count is
                // read; a plain Array gives a count of 0, which turns off the size check.
                var arrayTypeName = TransValue(typeString.Substring(HEAD_ARRAY.Length));
                var count = GetArrayCount(arrayTypeName);
                return Generic_Array(node, count);
            }

            return Generic_Attribute(node, typeString);
        }

        /// <summary>
        /// Children are keyed by their element names, so two children with the same name make Add
        /// throw.
        /// </summary>
        KeyValuePair<string, IPhoenixItem> Generic_Class(XmlNode node)
        {
            PhoenixObject classObject = new PhoenixObject();
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }
                var mod = HandleNode(childNode);
                classObject.Add(mod.Key, mod.Value);

                // This check runs after each child, so Save and Load are injected right after the
                // first child, and an element without children gets neither. A child named Save or
                // Load takes their place only if it is the first child; any later one hits a name
                // that is already taken.
                if (factory?.SaveAction != null && classObject.SubItems.ContainsKey("Save") == false)
                {
                    var saveProperty = classObject.NewProperty<bool>("Save");
                    // A null getter means the property can be written, which calls SaveAction, but
                    // reading it through Get throws NotSupportedException.
                    saveProperty.InjuctionGet(null);
                    saveProperty.InjuctionSet(factory.SaveAction);
                }
                if (factory?.LoadAction != null && classObject.SubItems.ContainsKey("Load") == false)
                {
                    var loadProperty = classObject.NewProperty<bool>("Load");
                    loadProperty.InjuctionGet(null);
                    loadProperty.InjuctionSet(factory.LoadAction);
                }
            }

            return new KeyValuePair<string, IPhoenixItem>(node.LocalName, new PhoenixItem(classObject));
        }

        /// <summary>
        /// Children named Item become positional entries in document order, children of an Indexer
        /// element become named entries, and any other child name throws. count is the size from
        /// the Type, and 0 means no size was given.
        /// </summary>
        KeyValuePair<string, IPhoenixItem> Generic_Array(XmlNode node, int count)
        {
            PhoenixContainer container = new PhoenixContainer();
            XmlNode lastItemNode = null;
            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                var subNode = node.ChildNodes[i];
                if (subNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }

                if (subNode.LocalName == "Item")
                {
                    var ele = HandleNode(subNode);
                    container.Add(ele.Value);
                    // Kept so that a single Item can serve as the template for filling the array
                    // below.
                    lastItemNode = subNode;
                }
                else if (subNode.LocalName == "Indexer")
                {
                    foreach (XmlNode indexerNode in subNode.ChildNodes)
                    {
                        if (indexerNode.NodeType == XmlNodeType.Comment)
                        {
                            continue;
                        }
                        var indexerElement = HandleNode(indexerNode);
                        container.AddIndexer(indexerElement.Key, indexerElement.Value);
                    }
                }
                else
                {
                    throw new InvalidProgramException("Unsupport item " + subNode.LocalName + " in array " + node.LocalName + " in mod " + modFile);
                }
            }

            // A single Item is parsed again until the declared size is reached, so Array[4] with
            // one Item ends with four separate items. When two or more Items are given, nothing is
            // added.
            if (count > 1 && container.SubItems.Count == 1)
            {
                for (int i = 1; i < count; ++i)
                {
                    var ele = HandleNode(lastItemNode);
                    container.Add(ele.Value);
                }
            }

            // Array[3] with two Items fails here, as does any other mismatch; a count of 0 accepts
            // any number of items.
            if (count > 0 && container.SubItems.Count != count)
            {
                throw new InvalidProgramException("Unmatched item in array " + node.LocalName);
            }

            // Save and Load go into the indexer, not the positional items, and they are added
            // after the size check has run.
            if (factory?.SaveAction != null && container.Indexer.ContainsKey("Save") == false)
            {
                var prop = new PhoenixProperty<bool>(false);
                prop.InjuctionGet(null);
                prop.InjuctionSet(factory.SaveAction);
                container.AddIndexer("Save", new PhoenixItem(prop));
            }
            if (factory?.LoadAction != null && container.Indexer.ContainsKey("Load") == false)
            {
                var prop = new PhoenixProperty<bool>(false);
                prop.InjuctionGet(null);
                prop.InjuctionSet(factory.LoadAction);
                container.AddIndexer("Load", new PhoenixItem(prop));
            }
            return new KeyValuePair<string, IPhoenixItem>(node.LocalName, new PhoenixItem(container));
        }

        /// <summary>
        /// Builds one typed property: each attribute is expanded and copied onto the option, Value
        /// gives the default, and the Type name selects int, bool/boolean, double or string. Any
        /// attribute outside the handled set throws, so Attach, AttachName and AutoExpand cannot be
        /// used on a top-level scalar element.
        /// </summary>
        KeyValuePair<string, IPhoenixItem> Generic_Attribute(XmlNode node, string typeName)
        {
            PhoenixPropertyOption option = PhoenixPropertyOption.Build();
            string valueStr = string.Empty;
            foreach (XmlAttribute attribute in node.Attributes)
            {
                string key = attribute.LocalName;
                string value = TransValue(attribute.InnerText);
                switch (key)
                {
                    case "Type":
                        break;
                    // ID and Precision values that are not integers are ignored, and the option
                    // keeps its defaults for them.
                    case "ID":
                        var idValue = 0;
                        if (int.TryParse(value, out idValue))
                        {
                            option.ID = idValue;
                        }
                        break;
                    case "Value":
                        valueStr = value;
                        break;
                    case "Desc":
                        option.Description = value;
                        break;
                    case "Unit":
                        option.Unit = value;
                        break;
                    case "Check":
                        option.CheckStr = value;
                        break;
                    case "Tag":
                        option.Tag = value;
                        break;
                    case "Name":
                        option.Name = value;
                        break;
                    case "Privilege":
                        option.Privilege = value;
                        break;
                    case "EffectTime":
                        // Only the two exact texts matched below change EffectTime; any other
                        // value leaves the option's default.
                        switch (value)
                        {
                            case "Restart":
                                option.EffectTime = EffectTime.Restart;
                                break;
                            case "ReatartPower":
                                option.EffectTime = EffectTime.RestartPower;
                                break;
                        }
                        break;
                    case "Precision":
                        var precision = 0;
                        if (int.TryParse(value, out precision))
                        {
                            option.Precision = precision;
                        }
                        break;
                    case "Mode":
                        // Mode is matched without regard to case, so control and CONTROL both
                        // select PPM_CONTROL; unlike the other attributes, an unknown value
                        // throws.
                        if (string.Compare(value, "Default", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_DEFAULT;
                        }
                        else if (string.Compare(value, "Control", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_CONTROL;
                        }
                        else if (string.Compare(value, "Machine", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_MACHINE;
                        }
                        else if (string.Compare(value, "Dyn", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_DYN;
                        }
                        else if (string.Compare(value, "InPort", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_INPORT;
                        }
                        else if (string.Compare(value, "OutPort", true) == 0)
                        {
                            option.Mode = PhoenixPropertyMode.PPM_OUTPORT;
                        }
                        else
                        {
                            throw new InvalidProgramException("Unknow mode " + value + " for node " + node.LocalName);
                        }
                        break;
                    default:
                        throw new InvalidProgramException("Unsupport attribute " + key + " by node " + node.LocalName + " in file : " + modFile);
                }
            }
            // Lower-cased and trimmed so that " Int " and "INT" both reach the int case;
            // GetDefValue receives the same normalized name.
            typeName = typeName.ToLower().Trim();
            // A blank Value gives the type's zero value, and text that cannot be parsed throws
            // here, before any property is built.
            var defValue = GetDefValue(typeName, valueStr);

            IPhoenixProperty property = null;
            switch (typeName)
            {
                case "int":
                    // The unboxing casts succeed because GetDefValue boxes exactly an int, a bool,
                    // a double or a string for these names.
                    property = new PhoenixProperty<int>((int)defValue, option);
                    break;
                case "bool":
                case "boolean":
                    property = new PhoenixProperty<bool>((bool)defValue, option);
                    break;
                case "double":
                    property = new PhoenixProperty<double>((double)defValue, option);
                    break;
                case "string":
                    property = new PhoenixProperty<string>((defValue == null)? null:defValue.ToString(), option);
                    break;
                default:
                    throw new InvalidProgramException("Unsupport type " + typeName + " by node " + node.LocalName + " in file : " + modFile);
            }

            return new KeyValuePair<string, IPhoenixItem>(node.LocalName, new PhoenixItem(property));
        }

        /// <summary>
        /// Reads the integer between the first [ and the next ]: [3] gives 3, text without [ gives
        /// 0, and a missing ] or a non-integer such as [x] throws. The bracket text is expanded by
        /// TransValue first.
        /// </summary>
        int GetArrayCount(string typeName)
        {
            var count = 0;
            var arrayStart = typeName.IndexOf("[", 0,StringComparison.Ordinal);
            if (arrayStart >= 0)
            {
                var arrayEnd = typeName.IndexOf("]", arrayStart + 1, StringComparison.Ordinal);
                if (arrayEnd <= 0)
                {
                    throw new InvalidProgramException("Unsupported type string " + typeName);
                }
                if (int.TryParse(TransValue(typeName.Substring(arrayStart + 1, arrayEnd - arrayStart - 1)), out count) == false)
                {
                    throw new InvalidProgramException("Unsupported type string " + typeName);
                }
            }
            return count;
        }

        /// <summary>
        /// Expands a ${name} placeholder by asking GetValue; when GetValue returns null, the
        /// placeholder is written back unchanged. Null or blank input returns the empty string, and
        /// any exception returns the input unchanged.
        /// </summary>
        string TransValue(string input)
        {
            if (input == null || string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            var i = 0;
            StringBuilder stringBuilder = null;
            do
            {
                try
                {
                    var end = i;
                    // end marks where the previous scan stopped, so the literal text between it
                    // and the next ${ can be copied.
                    i = input.IndexOf("${", i, StringComparison.Ordinal);
                    if (i < 0)
                    {
                        if (stringBuilder == null)
                        {
                            return input;
                        }

                        if (end < input.Length)
                        {
                            stringBuilder.Append(input, end, input.Length - end);
                        }
                        return stringBuilder.ToString();
                    }

                    if (stringBuilder == null)
                    {
                        if (i == 0)
                        {
                            stringBuilder = new StringBuilder();
                        }
                        else
                        {
                            // Copies the literal text before the first ${, with room for 16 more
                            // characters.
                            stringBuilder = new StringBuilder(input, 0, i, i + 16);
                        }
                    }
                    else if (i > end)
                    {
                        stringBuilder.Append(input, end, i - end);
                    }
                    // The closing brace is searched from the end of the whole string, not from
                    // this ${.
                    var j = input.LastIndexOf('}');
                    if (j < 0)
                    {
                        // When the string has no } at all, ${ is kept as plain text and the scan
                        // continues after it.
                        stringBuilder.Append("${");
                        i += 2;
                    }
                    else
                    {
                        // When any text follows the last }, the input is returned untouched, so
                        // "${A}x" is never expanded.
                        if (input.Length - 1 > j)
                        {
                            return input;
                        }
                        // For "ab${X}", i is 2 and j is 5, so the name is X; if GetValue returns
                        // null the builder ends as "ab${X}", and i becomes 6, which ends the loop.
                        var propertyName = input.Substring(i + 2, j - i - 2);
                        var value = GetValue(propertyName);
                        if (value == null)
                        {
                            stringBuilder.Append("${");
                            stringBuilder.Append(propertyName);
                            stringBuilder.Append('}');
                        }
                        else
                        {
                            stringBuilder.Append(value);
                        }
                        i = j + 1;
                    }
                }
                catch
                {
                    return input;
                }
            } while (i < input.Length);
            return stringBuilder.ToString();
        }

        string GetValue(string propertyName)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return null;
            }

            // Only names shaped prefix:name, with a non-empty prefix, reach the switch; the prefix
            // is trimmed and upper-cased, so cfg: Speed and CFG:Speed take the same branch. Any
            // other name returns null, and the placeholder stays as it is.
            var splitIndex = propertyName.IndexOf(':');
            if (splitIndex > 0)
            {
                var prefix = propertyName.Substring(0, splitIndex).Trim();
                propertyName = propertyName.Substring(splitIndex + 1).Trim();
                switch (prefix.ToUpperInvariant())
                {
                    case "CFG":
                        try
                        {
                            return null;
                        }
                        catch (Exception ex)
                        {
                            throw new InvalidProgramException("Can not read configuration str : " + propertyName, ex);
                        }
                }
            }

            return null;
        }

        /// <summary>
        /// Turns the Value text into the boxed default for a normalized type name. Blank text gives
        /// 0.0, 0, false or the empty string, and text that cannot be parsed, or an unknown type,
        /// throws.
        /// </summary>
        static object GetDefValue(string type, string input)
        {
            object defValue = null;
            switch (type)
            {
                case "double":
                    if (string.IsNullOrWhiteSpace(input))
                    {
                        defValue = 0.0;
                    }
                    else
                    {
                        // Parsed with the invariant culture, so the decimal separator is always
                        // a dot regardless of the machine.
                        if (double.TryParse(input, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var doubleValue) == false)
                        {
                            throw new InvalidProgramException("Unsupport def value " + input + " for double");
                        }
                        // With AllowThousands, "1,234.5" is read as 1234.5.
                        defValue = doubleValue;
                    }
                    break;
                case "int":
                    if (string.IsNullOrWhiteSpace(input))
                    {
                        defValue = 0;
                    }
                    else
                    {
                        int intValue;
                        // Unlike the double case, this parse uses the current culture and allows
                        // no thousands separator, so "1,000" throws.
                        if (int.TryParse(input, out intValue) == false)
                        {
                            throw new InvalidProgramException("Unsupport def value " + input + " for int");
                        }
                        defValue = intValue;
                    }
                    break;
                case "bool":
                case "boolean":
                    if (string.IsNullOrWhiteSpace(input))
                    {
                        defValue = false;
                    }
                    else
                    {
                        bool booleanValue;
                        // Accepts only true or false, in any letter case and with surrounding
                        // whitespace; "1" or "yes" throws.
                        if (bool.TryParse(input, out booleanValue) == false)
                        {
                            throw new InvalidProgramException("Unsupport def value " + input + " for int");
                        }
                        defValue = booleanValue;
                    }
                    break;
                case "string":
                    if (string.IsNullOrWhiteSpace(input))
                    {
                        defValue = string.Empty;
                    }
                    else
                    {
                        defValue = input;
                    }
                    break;
                default:
                    throw new InvalidProgramException("Unknown type " + type);
            }
            return defValue;
        }
    }


}
