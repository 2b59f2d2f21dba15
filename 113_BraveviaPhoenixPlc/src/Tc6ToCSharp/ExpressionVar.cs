/*
 * Holds already rewritten expression text and its result type; it has no name, so the text itself
 * is what code reads.
 */
using System;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class ExpressionVar
        : Variable
    {
        public ExpressionVar(string value, string type)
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
