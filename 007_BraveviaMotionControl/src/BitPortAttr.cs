/*
 * Attribute carrying per-port capability flags: whether polarity and filtering may be set, the
 * default polarity, and a settable visibility flag that the constructor leaves false.
 */
using System;
namespace Bravevia.MotionControl
{
    public class BitPortAttrAttribute : Attribute
    {
        public BitPortAttrAttribute(bool canSetPolarity, bool canSetFilter, bool defaultPolarity)
        {
            CanSetPolarity = canSetPolarity;
            CanSetFilter = canSetFilter;
            DefaultPolarity = defaultPolarity;
        }

        public Boolean IsVisibility { get; set; }
        public Boolean CanSetPolarity { get; private set; }
        public Boolean CanSetFilter { get; private set; }
        public Boolean DefaultPolarity { get; private set; }
    }
}
