/*
 * Converts Source to bool when EN is set true, handling only boxed double, string, Int64 and
 * UInt64 values; any other type, including null, leaves Target unchanged.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class TO_Boolean
    {
        public object Source { get; set; }

        public bool Target { get; set; }

        public bool EN
        {
            set
            {
                if (value)
                {
                    if (Source is double)
                    {
                        var v1 = (double)Source;
                        // Numbers convert as non-zero meaning true, so 0.0 gives false and 2.5
                        // gives true.
                        Target = Convert.ToBoolean(v1);
                    }
                    else
                        if (Source is string)
                        {
                            var v2 = Source.ToString();
                            // Convert.ToBoolean accepts "True" or "False" ignoring case and
                            // surrounding whitespace; any other text throws FormatException.
                            Target = Convert.ToBoolean(v2);
                        }
                        else
                            if (Source is Int64)
                            {
                                var v = (Int64)Source;
                                Target = Convert.ToBoolean(v);
                            }
                            else
                                if (Source is UInt64)
                                {
                                    var v = (UInt64)Source;
                                    Target = Convert.ToBoolean(v);
                                }
                }
            }
        }
    }
}
