using System;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Input data of one value of the axis error compensation grid: the axis (Index) and measurement row (Row) it
    /// belongs to, shown with Format decimals.
    /// </summary>
    public class AxisErrorContext : InputDataContext
    {
        public int Row { get; set; }

        public int Index { get; set; }

        /// <summary>Decimals of the value shown.</summary>
        public int Format { get; set; }

        public override object DisplayValue
        {
            get
            {
                var value = base.DisplayValue;
                return value is double d ? Math.Round(d, Format) : value;
            }
        }

        public override object InputDisplayValue => DisplayValue;
    }

    /// <summary>
    /// The screw error compensation modes of Mcc.ALECType: 0 none, 1 backlash only, 2 backlash and one-directional
    /// (the negative values repeat the positive ones), 3 both directions.
    /// </summary>
    public enum ALECTypeEnum
    {
        NONE = 0,
        BACKLASH = 1,
        NEGATIVE = 2,
        BIDIRECTIONAL = 3,
    }
}
