// XML classes of the PLCopen TC6 exchange format (tc6_xml_v201.xsd, namespace http://www.plcopen.org/xml/tc6_0201),
// written in the form xsd.exe gives them (projectFileHeader.cs is the one class that survived). The schema file itself
// was not at hand, so only the types and members the converter reads are written; other elements of a file are skipped
// by the serializer.
using System.Xml;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    static class Tc6
    {
        /// <summary>
        /// Every class is bound to this namespace, so a file whose root element uses another xmlns
        /// is not accepted as a project and Deserialize throws.
        /// </summary>
        public const string Ns = "http://www.plcopen.org/xml/tc6_0201";
    }

    /// <summary>
    /// The root element name defaults to the class name, project.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    [XmlRoot(Namespace = Tc6.Ns, IsNullable = false)]
    public class project
    {
        /// <summary>
        /// Each child element maps to the property of the same name. An absent element leaves the
        /// property null, which Build guards against with ?. and ??.
        /// </summary>
        public projectFileHeader fileHeader { get; set; }
        public projectTypes types { get; set; }
        public projectInstances instances { get; set; }
        /// <summary>
        /// XmlArrayItem describes a wrapper: an &lt;addData&gt; element holding repeated
        /// &lt;data&gt; children. The same pattern recurs on every addData member.
        /// </summary>
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class projectTypes
    {
        /// <summary>
        /// A &lt;pous&gt; wrapper with &lt;pou&gt; items; Build reads it as types?.pous.
        /// </summary>
        [XmlArrayItem("pou", IsNullable = false)]
        public projectTypesPou[] pous { get; set; }
    }

    /// <summary>
    /// Attribute text must equal a member name exactly; any other text, including another casing,
    /// makes Deserialize throw, which GetProject catches.
    /// </summary>
    public enum pouType { function, functionBlock, program }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class projectTypesPou
    {
        /// <summary>
        /// The @ escapes the C# keyword; the element is still named interface.
        /// </summary>
        public projectTypesPouInterface @interface { get; set; }
        /// <summary>
        /// A plain XmlElement on an array means the &lt;body&gt; elements follow one another
        /// directly, without a wrapper.
        /// </summary>
        [XmlElement("body")]
        public body[] body { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        [XmlAttribute]
        public string name { get; set; }
        /// <summary>
        /// An absent pouType attribute leaves the default, function (0), which Build treats neither
        /// as a block nor as a program.
        /// </summary>
        [XmlAttribute]
        public pouType pouType { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class projectTypesPouInterface
    {
        public dataType returnType { get; set; }
        /// <summary>
        /// The element name picks the class: &lt;inputVars&gt; becomes
        /// projectTypesPouInterfaceInputVars and &lt;accessVars&gt; a plain varList. All are kept
        /// in document order in one array.
        /// </summary>
        [XmlElement("accessVars", typeof(varList))]
        [XmlElement("externalVars", typeof(projectTypesPouInterfaceExternalVars))]
        [XmlElement("globalVars", typeof(projectTypesPouInterfaceGlobalVars))]
        [XmlElement("inOutVars", typeof(projectTypesPouInterfaceInOutVars))]
        [XmlElement("inputVars", typeof(projectTypesPouInterfaceInputVars))]
        [XmlElement("localVars", typeof(projectTypesPouInterfaceLocalVars))]
        [XmlElement("outputVars", typeof(projectTypesPouInterfaceOutputVars))]
        [XmlElement("tempVars", typeof(projectTypesPouInterfaceTempVars))]
        public varList[] Items { get; set; }
    }

    /// <summary>
    /// These subclasses add no members; each one gives a variable section its own element name, so
    /// sections can be told apart by type in Items.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceLocalVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceTempVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceInputVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceOutputVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceInOutVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceExternalVars : varList { }
    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)] public class projectTypesPouInterfaceGlobalVars : varList { }

    /// <summary>
    /// Adds the section's name and constant attributes; constant is false when absent.
    /// </summary>
    [XmlType(Namespace = Tc6.Ns)]
    public class varList : varListPlain
    {
        [XmlAttribute]
        public string name { get; set; }
        [XmlAttribute]
        public bool constant { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class varListPlain
    {
        /// <summary>
        /// Variables repeat directly inside the list element.
        /// </summary>
        [XmlElement("variable")]
        public varListPlainVariable[] variable { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class varListPlainVariable
    {
        public dataType type { get; set; }
        public value initialValue { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        [XmlAttribute]
        public string name { get; set; }
        /// <summary>
        /// Kept as raw attribute text; nothing here parses it.
        /// </summary>
        [XmlAttribute]
        public string address { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class varListAccess
    {
        [XmlElement("accessVariable")]
        public varListAccessAccessVariable[] accessVariable { get; set; }
    }

    /// <summary>
    /// readOnly is member 0, so it is also what direction holds when the attribute is absent.
    /// </summary>
    public enum accessType { readOnly, readWrite }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class varListAccessAccessVariable
    {
        public dataType type { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        [XmlAttribute]
        public string alias { get; set; }
        [XmlAttribute]
        public string instancePathAndName { get; set; }
        [XmlAttribute]
        public accessType direction { get; set; }
        /// <summary>
        /// The serializer sets this when the direction attribute is present, following its
        /// &lt;member&gt;Specified convention. False means direction only holds its default.
        /// </summary>
        [XmlIgnore]
        public bool directionSpecified { get; set; }
    }

    /// <summary>
    /// Members mirror the element names allowed in dataType one to one; string needs the @ because
    /// it is a keyword.
    /// </summary>
    public enum ItemChoiceType1
    {
        BOOL, BYTE, WORD, DWORD, LWORD, SINT, INT, DINT, LINT, USINT, UINT, UDINT, ULINT, REAL, LREAL,
        TIME, DATE, DT, TOD, @string, wstring, derived
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class dataType
    {
        /// <summary>
        /// Elementary types are bound as plain object, since only the element that occurred
        /// matters. string and wstring share dataTypeString for their length, and derived carries a
        /// type name.
        /// </summary>
        [XmlElement("BOOL", typeof(object))] [XmlElement("BYTE", typeof(object))] [XmlElement("WORD", typeof(object))]
        [XmlElement("DWORD", typeof(object))] [XmlElement("LWORD", typeof(object))] [XmlElement("SINT", typeof(object))]
        [XmlElement("INT", typeof(object))] [XmlElement("DINT", typeof(object))] [XmlElement("LINT", typeof(object))]
        [XmlElement("USINT", typeof(object))] [XmlElement("UINT", typeof(object))] [XmlElement("UDINT", typeof(object))]
        [XmlElement("ULINT", typeof(object))] [XmlElement("REAL", typeof(object))] [XmlElement("LREAL", typeof(object))]
        [XmlElement("TIME", typeof(object))] [XmlElement("DATE", typeof(object))] [XmlElement("DT", typeof(object))]
        [XmlElement("TOD", typeof(object))]
        [XmlElement("string", typeof(dataTypeString))]
        [XmlElement("wstring", typeof(dataTypeString))]
        [XmlElement("derived", typeof(dataTypeDerived))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }
        /// <summary>
        /// Filled by the serializer through XmlChoiceIdentifier; for example,
        /// &lt;type&gt;&lt;LREAL/&gt;&lt;/type&gt; yields ItemElementName LREAL.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class dataTypeString
    {
        /// <summary>
        /// Left as text; no length check is done here.
        /// </summary>
        [XmlAttribute]
        public string length { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class dataTypeDerived
    {
        [XmlAttribute]
        public string name { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class value
    {
        /// <summary>
        /// Only simpleValue is bound. Other value forms are unknown to the serializer and skipped,
        /// which leaves Item null.
        /// </summary>
        [XmlElement("simpleValue", typeof(valueSimpleValue))]
        public object Item { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class valueSimpleValue
    {
        /// <summary>
        /// The initial value exactly as written in the file, still text.
        /// </summary>
        [XmlAttribute]
        public string value { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class projectInstances
    {
        /// <summary>
        /// A &lt;configurations&gt; wrapper with &lt;configuration&gt; items.
        /// </summary>
        [XmlArrayItem("configuration", IsNullable = false)]
        public projectInstancesConfiguration[] configurations { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class projectInstancesConfiguration
    {
        /// <summary>
        /// Unlike pous, global variable lists sit directly in the configuration without a wrapper,
        /// and there may be several.
        /// </summary>
        [XmlElement("globalVars")]
        public varList[] globalVars { get; set; }
        /// <summary>
        /// At most one access-variable section, which itself holds repeated accessVariable
        /// elements.
        /// </summary>
        public varListAccess accessVars { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        [XmlAttribute]
        public string name { get; set; }
    }

    public enum addDataDataHandleUnknown { preserve, discard, implementation }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class addDataData
    {
        /// <summary>
        /// Keeps the content element of a &lt;data&gt; entry as an untyped XmlElement.
        /// </summary>
        [XmlAnyElement]
        public XmlElement Any { get; set; }
        /// <summary>
        /// anyURI only names the schema type; the value stays an ordinary string.
        /// </summary>
        [XmlAttribute(DataType = "anyURI")]
        public string name { get; set; }
        [XmlAttribute]
        public addDataDataHandleUnknown handleUnknown { get; set; }
    }

    /// <summary>
    /// Names the body language element found; the members must match the element names below.
    /// </summary>
    public enum ItemChoiceType { FBD, IL, LD, SFC, ST }

    [XmlType(Namespace = Tc6.Ns)]
    public class body
    {
        /// <summary>
        /// Only FBD and LD get classes. IL, SFC and ST are recognised but bound as plain object, so
        /// their content is not modelled and only ItemElementName tells them apart.
        /// </summary>
        [XmlElement("FBD", typeof(bodyFBD))]
        [XmlElement("IL", typeof(object))]
        [XmlElement("LD", typeof(bodyLD))]
        [XmlElement("SFC", typeof(object))]
        [XmlElement("ST", typeof(object))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        [XmlAttribute]
        public string WorksheetName { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBD
    {
        /// <summary>
        /// Mixed elements are kept in document order, and each element's name decides its item's
        /// class.
        /// </summary>
        [XmlElement("block", typeof(bodyFBDBlock))]
        [XmlElement("inOutVariable", typeof(bodyFBDInOutVariable))]
        [XmlElement("inVariable", typeof(bodyFBDInVariable))]
        [XmlElement("outVariable", typeof(bodyFBDOutVariable))]
        [XmlElement("return", typeof(bodyFBDReturn))]
        public object[] Items { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyLD
    {
        /// <summary>
        /// Ladder bodies reuse the FBD element classes and add rail, contact and coil; any element
        /// not listed here is skipped.
        /// </summary>
        [XmlElement("block", typeof(bodyFBDBlock))]
        [XmlElement("inOutVariable", typeof(bodyFBDInOutVariable))]
        [XmlElement("inVariable", typeof(bodyFBDInVariable))]
        [XmlElement("outVariable", typeof(bodyFBDOutVariable))]
        [XmlElement("return", typeof(bodyFBDReturn))]
        [XmlElement("leftPowerRail", typeof(bodyLDLeftPowerRail))]
        [XmlElement("coil", typeof(bodyLDCoil))]
        [XmlElement("contact", typeof(bodyLDContact))]
        public object[] Items { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class position
    {
        /// <summary>
        /// Decimal keeps the coordinates exactly as written.
        /// </summary>
        [XmlAttribute]
        public decimal x { get; set; }
        [XmlAttribute]
        public decimal y { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class connection
    {
        /// <summary>
        /// Points at the localId of the element whose output feeds this input; the connections of a
        /// body are rebuilt from these ids.
        /// </summary>
        [XmlAttribute]
        public ulong refLocalId { get; set; }
        /// <summary>
        /// Names the output pin of the referenced element, for elements such as blocks that have
        /// several.
        /// </summary>
        [XmlAttribute]
        public string formalParameter { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class connectionPointIn
    {
        public position relPosition { get; set; }
        /// <summary>
        /// An input holds connection elements or expression text, kept together in one array in
        /// document order.
        /// </summary>
        [XmlElement("connection", typeof(connection))]
        [XmlElement("expression", typeof(string))]
        public object[] Items { get; set; }
    }

    [XmlType(Namespace = Tc6.Ns)]
    public class connectionPointOut
    {
        public position relPosition { get; set; }
        [XmlAttribute]
        public string formalParameter { get; set; }
    }

    public enum edgeModifierType { none, falling, rising }

    /// <summary>
    /// none is member 0 in both enums, so an absent edge or storage attribute reads as none.
    /// </summary>
    public enum storageModifierType { none, set, reset }

    /// <summary>Members shared by the elements placed in a body (xsd.exe repeats them in each class).</summary>
    [XmlType(Namespace = Tc6.Ns)]
    public abstract class tc6Object
    {
        public position position { get; set; }
        [XmlArrayItem("data", IsNullable = false)]
        public addDataData[] addData { get; set; }
        /// <summary>
        /// Identifies the element within its body and is the target of connection.refLocalId; it is
        /// 0 when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public ulong localId { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDBlock : tc6Object
    {
        /// <summary>
        /// Each pin list is a wrapper with repeated &lt;variable&gt; items, and each pin's
        /// formalParameter names it.
        /// </summary>
        [XmlArrayItem("variable", IsNullable = false)]
        public bodyFBDBlockVariable[] inputVariables { get; set; }
        [XmlArrayItem("variable", IsNullable = false)]
        public bodyFBDBlockVariable[] inOutVariables { get; set; }
        [XmlArrayItem("variable", IsNullable = false)]
        public bodyFBDBlockVariable[] outputVariables { get; set; }
        [XmlAttribute]
        public string typeName { get; set; }
        /// <summary>
        /// The instance name of a block call, while typeName gives the block or function called.
        /// </summary>
        [XmlAttribute]
        public string instanceName { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDBlockVariable
    {
        public connectionPointIn connectionPointIn { get; set; }
        public connectionPointOut connectionPointOut { get; set; }
        [XmlAttribute]
        public string formalParameter { get; set; }
        /// <summary>
        /// Inversion of the pin; false when absent.
        /// </summary>
        [XmlAttribute]
        public bool negated { get; set; }
        [XmlAttribute]
        public edgeModifierType edge { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDInVariable : tc6Object
    {
        public connectionPointOut connectionPointOut { get; set; }
        /// <summary>
        /// The text of the expression element, usually a variable name; null when the element is
        /// absent.
        /// </summary>
        public string expression { get; set; }
        [XmlAttribute]
        public bool negated { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDOutVariable : tc6Object
    {
        public connectionPointIn connectionPointIn { get; set; }
        public string expression { get; set; }
        [XmlAttribute]
        public bool negated { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDInOutVariable : tc6Object
    {
        public connectionPointIn connectionPointIn { get; set; }
        public connectionPointOut connectionPointOut { get; set; }
        public string expression { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyFBDReturn : tc6Object
    {
        public connectionPointIn connectionPointIn { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyLDLeftPowerRail : tc6Object
    {
        /// <summary>
        /// A rail can carry several outputs, repeated directly without a wrapper.
        /// </summary>
        [XmlElement("connectionPointOut")]
        public connectionPointOut[] connectionPointOut { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyLDContact : tc6Object
    {
        public connectionPointIn connectionPointIn { get; set; }
        public connectionPointOut connectionPointOut { get; set; }
        /// <summary>
        /// The contact's variable, given as element text.
        /// </summary>
        public string variable { get; set; }
        [XmlAttribute]
        public bool negated { get; set; }
        [XmlAttribute]
        public edgeModifierType edge { get; set; }
        [XmlAttribute]
        public storageModifierType storage { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Tc6.Ns)]
    public class bodyLDCoil : tc6Object
    {
        public connectionPointIn connectionPointIn { get; set; }
        public connectionPointOut connectionPointOut { get; set; }
        public string variable { get; set; }
        [XmlAttribute]
        public bool negated { get; set; }
        [XmlAttribute]
        public edgeModifierType edge { get; set; }
        /// <summary>
        /// In IEC ladder logic, set and reset mark latching coils, and none marks a plain coil.
        /// </summary>
        [XmlAttribute]
        public storageModifierType storage { get; set; }
    }
}
