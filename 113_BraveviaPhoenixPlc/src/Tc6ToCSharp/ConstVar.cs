/*
 * Literal operand such as true, null or a number; it has no name, so code uses its value text
 * directly.
 */
using System;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class ConstVar
        : Variable
    {
        public ConstVar(string value, string type)
            : base("", "")
        {
            Value = value;
            Type = type;
        }
        public override string CallName
        {
            get { return Value; }
        }
    }
}
