/*
 * Creates a System.String local whose prefix is switched to localized and whose value is localized
 * against the owning Pou.
 */
using System;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class LocalizedStringVar : LocalVar
    {
        public LocalizedStringVar(string name, string value, Pou pou)
            : base(name, "System.String", value)
        {
            Pre = "localized";
            LocalizeStringValue(pou);
        }
    }
}
