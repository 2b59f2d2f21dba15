namespace Bravevia.Phoenix.Framework
{
    // The keys and values of [Attr(...)] and [Param(...)] under the names the callers of each
    // generation write them with; all are the constants of AttrAttribute.

    public static class AttributeKeys
    {
        public const string Name = AttrAttribute.NAME;
        public const string Desc = AttrAttribute.DESC;
        public const string Tag = AttrAttribute.TAG;
        public const string Unit = AttrAttribute.UNIT;
        public const string Check = AttrAttribute.CHECK;
        public const string Format = AttrAttribute.FORMAT;
        public const string Multiple = AttrAttribute.MULTIPLE;
        public const string Precision = AttrAttribute.PRECISION;
    }

    public static class Params
    {
        public const string Name = AttrAttribute.NAME;
        public const string Desc = AttrAttribute.DESC;
        public const string Tag = AttrAttribute.TAG;
        public const string Unit = AttrAttribute.UNIT;
        public const string Check = AttrAttribute.CHECK;
        public const string Format = AttrAttribute.FORMAT;
        public const string Multiple = AttrAttribute.MULTIPLE;
    }

    /// <summary>
    /// Parameter categories of [Param(...)].
    /// </summary>
    public static class Categories
    {
        public const string Control = "Control";
    }

    public static class ParamTags
    {
        public const string Control = Categories.Control;
    }

    public static class ParamConfigType
    {
        public const string Control = Categories.Control;
    }

    /// <summary>
    /// Values of the Tag attribute: who may change a parameter and what it belongs to.
    /// </summary>
    public static class Tags
    {
        public const string Manufacturer = "Manufacturer";
        public const string Operator = "Operator";
        public const string Axis = "AX";
        public const string MC = "MC";
    }
}
