/*
 * Maps a controller's raw analog channel words to and from three views: an integer, a scaled
 * double and a reinterpreted float. The abstract base stores the bit width, the sign, and the
 * integer and engineering ranges. Its RefreshPort decodes one raw word into all three cached views
 * at once. OutAnalogPort and InAnalogPort register offset and length in the owner's AnalogOut or
 * AnalogIn slot at construction. After that, each getter reads the slot and calls RefreshPort
 * before returning its cached field. Only the output class writes back, clamping to the range and
 * masking to the field width.
 */
using System;

namespace Bravevia.MotionControl
{
    public abstract class AnalogPort : IPort<double>
    {
        /// <summary>
        /// Takes both ranges explicitly; len is a byte count that becomes a bit width, so len 2
        /// gives a 16-bit field.
        /// </summary>
        public AnalogPort(Controller owner, String name, byte index, byte offset, int len,Boolean sign, long intMin, long intMax, double doubleMin, double doubleMax, PortType pt)
        {
            if (length > 63)
            {
                throw new ArgumentException("模拟量端口暂不支持Bit长度超过23!");
            }
            Owner = owner;
            Name = name;
            length = len * 8;
            this.sign = sign;
            this.intMIN = intMin;
            this.intMAX = intMax;
            this.doubleMIN = doubleMin;
            this.doubleMAX = doubleMax;
            this.offset = offset;
            this.index = index;
            this.Type = pt;
        }

        /// <summary>
        /// Derives the integer range from the bit width and sign instead of taking it as arguments.
        /// </summary>
        public AnalogPort(Controller owner, String name, byte index, byte offset, int len, Boolean sign, double doubleMax, double doubleMin, PortType pt)
        {
            if (length > 63)
            {
                throw new ArgumentException("模拟量端口暂不支持Bit长度超过23!");
            }
            Owner = owner;
            Name = name;
            length = len * 8;
            this.sign = sign;
            this.doubleMAX = doubleMax;
            this.doubleMIN = doubleMin;
            this.offset = offset;
            this.index = index;
            this.Type = pt;

            if (sign)
            {
                // For a signed field these are the two's-complement limits: with len 2 (16 bits)
                // intMAX is 0x7FFF = 32767, and intMIN sets bit 15 plus every higher bit, giving
                // -32768.
                intMAX = ((1L << length) - 1L) & ~(1L << (length - 1));
                intMIN = (1L << (length - 1)) | (~((1L << (length)) - 1L));
            }
            else
            {
                // Unsigned fields span 0 to 2^length - 1, so 16 bits give 0 to 65535.
                intMAX = (1L << length) - 1L;
                intMIN = 0;
            }
        }

        public PortType Type;
        public Controller Owner;

        public String Name;

        /// <summary>
        /// Cached views filled by RefreshPort; they hold only the value decoded by the most recent
        /// getter call.
        /// </summary>
        protected Int64 int64Value;
        protected double doubleValue;
        protected float realFloatValue;
        protected unsafe byte* pBase;

        protected bool sign;
        protected Int64 intMAX;
        protected Int64 intMIN;
        protected double doubleMAX;
        protected double doubleMIN;

        protected byte index;
        protected int offset;
        protected int length;

        public unsafe void RefreshPort(Int64 val)
        {
            // Masking drops everything above the field, so a 16-bit port ignores bit 16 and up of
            // the slot word.
            val = val & ((1L << length) - 1L);

            if (sign)
            {
                // When the field's top bit is set the value is negative, so every bit above the
                // field is filled with ones; in a 16-bit field 0xFFFF becomes -1.
                if ((val & (1L << (length - 1))) != 0)
                {
                    val |= (~((1L << length) - 1L));
                }
            }

            int64Value = val;
            // Linear map from [intMIN, intMAX] to [doubleMIN, doubleMAX]: with signed 16 bits and
            // range -10 to 10, a raw 0 gives (32768 * 20 / 65535) - 10, about 0.00015. If intMAX
            // equals intMIN, the double division yields infinity or NaN rather than throwing.
            doubleValue = ((double)(val - intMIN) * (doubleMAX - doubleMIN) / (intMAX - intMIN)) + doubleMIN;
            // Reinterprets the bits, not the number: on a little-endian machine this reads the low
            // 32 bits of val as an IEEE float.
            realFloatValue = *((float*)(&val));
        }

        /// <summary>
        /// Points at this port's entry in the owner's input or output analog table by index, and is
        /// null for any other port type.
        /// </summary>
        private unsafe Analog* portAttr
        {
            get
            {
                if (Type == PortType.IN_ANALOG_PORT)
                {
                    return Owner.AnalogIn + index;
                }
                else if (Type == PortType.OUT_ANALOG_PORT)
                {
                    return Owner.AnalogOut + index;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// An auto-property holding its own value, separate from the controller slot that the
        /// derived classes' getters decode.
        /// </summary>
        double IPort<double>.Value
        {
            get;
            set;
        }

        public unsafe int PortAttr
        {
            get { return (int)portAttr; }
        }

        public String Address
        {
            get
            {
                if (Type == PortType.IN_ANALOG_PORT)
                {
                    return null;
                }
                else
                {
                    // Packs type, bus, controller, offset and byte length into decimal digits: an
                    // example type value 3, bus 1, controller 2, offset 5 and 16 bits give 300000
                    // + 10000 + 2000 + 50 + 2 = 312052.
                    UInt64 mAddress = (UInt64)(((int)Type) * 100000 + Owner.BusNo * 10000 +
                        Owner.CtrlNo * 1000 + offset * 10 + (length / 8));
                    return string.Format("{0:d6}", mAddress);
                }
            }
        }

        public byte Index
        {
            get
            {
                return index;
            }
        }

        public String AnalogPortInfo
        {
            get
            {
                if (Type == PortType.IN_ANALOG_PORT)
                {
                    // Input ports use a four-digit code instead: bus 1, controller 2, index 7 give
                    // 1207.
                    int a = (Owner.BusNo * 1000 + Owner.CtrlNo * 100 + (int)index);

                    return string.Format("{0:d4}", a);
                }
                else
                {
                    return null;
                }
            }
        }
    }

    public class OutAnalogPort : AnalogPort
    {
        public unsafe OutAnalogPort(Controller owner, String name, byte index, byte offset, int length, Boolean sign, long intMin, long intMax, double doubleMin, double doubleMax)
            : base(owner, name, index, offset, length, sign, intMin, intMax, doubleMin, doubleMax, PortType.OUT_ANALOG_PORT)
        {
            // The slot receives the constructor's byte count as Length, while the base class keeps
            // the bit width.
            owner.AnalogOut[index].Offset = offset;
            owner.AnalogOut[index].Length = length;
        }

        public unsafe OutAnalogPort(Controller owner, String name, byte index, byte offset, int length, Boolean sign, double doubleMax, double doubleMin)
            : base(owner, name, index, offset, length, sign,  doubleMin, doubleMax,PortType.OUT_ANALOG_PORT)
        {
            owner.AnalogOut[index].Offset = offset;
            owner.AnalogOut[index].Length = length;
        }

        public unsafe Int64 Int64Value
        {
            get
            {
                RefreshPort(Owner.AnalogOut[index].Value);
                return int64Value;
            }

            // Clamps to the integer range, then masks to the field width so a negative value is
            // stored as its two's-complement bits; -1 in a 16-bit port becomes 0xFFFF. The whole
            // slot word is replaced.
            set
            {
                Int64 val = value;
                if (val < this.intMIN)
                {
                    val = this.intMIN;
                }

                if (val > this.intMAX)
                {
                    val = this.intMAX;
                }

                val &= (1L << length) - 1L;
                Owner.AnalogOut[index].Value = (Int32)val;
            }
        }

        public unsafe double DoubleValue
        {
            get
            {
                RefreshPort(Owner.AnalogOut[index].Value);
                return doubleValue;
            }

            set
            {
                double val = value;
                if (val < doubleMIN)
                {
                    val = doubleMIN;
                }

                if (val > doubleMAX)
                {
                    val = doubleMAX;
                }

                // Inverse of the mapping in RefreshPort, truncated toward zero: with unsigned 16
                // bits and range 0 to 10, 5.0 becomes 5 * 65535 / 10 = 32767.5, stored as 32767.
                Int64 tmp = (Int64)(((val - doubleMIN) * (intMAX - intMIN) / (doubleMAX - doubleMIN) + intMIN));

                tmp &= ((1L << length) - 1L);
                // Unlike the Int64Value setter, this keeps the slot's bits above the field and
                // replaces only the low length bits.
                Int32 x;
                x = Owner.AnalogOut[index].Value;
                x &= ~(Int32)((1L << length) - 1L);
                x |= (Int32)tmp;
                Owner.AnalogOut[index].Value = x;                
            }
        }

        public unsafe float RealFloatValue
        {
            get
            {
                RefreshPort(Owner.AnalogOut[index].Value);
                return realFloatValue;
            }
            set
            {
                // Stores the float's bit pattern as the raw word; the getter reads it back
                // unchanged only when the field is at least 32 bits wide, since RefreshPort masks
                // to length.
                Owner.AnalogOut[index].Value = *(Int32*)(&value);
            }
        }

    }

    public class InAnalogPort : AnalogPort
    {
        public unsafe InAnalogPort(Controller owner, String name, byte index, byte offset, int length,Boolean sign, long intMin, long intMax, double doubleMin, double doubleMax)
            : base(owner, name, index, offset, length, sign,intMin, intMax, doubleMin, doubleMax,PortType.IN_ANALOG_PORT)
        {
            owner.AnalogIn[index].Offset = offset;
            owner.AnalogIn[index].Length = length;
        }

        public unsafe InAnalogPort(Controller owner, String name, byte index, byte offset, int length,Boolean sign, double doubleMax, double doubleMin)
            : base(owner, name, index, offset, length, sign, doubleMin, doubleMax,PortType.IN_ANALOG_PORT)
        {
            owner.AnalogIn[index].Offset = offset;
            owner.AnalogIn[index].Length = length;
        }

        public unsafe Int64 Int64Value
        {
            get
            {
                RefreshPort(Owner.AnalogIn[index].Value);
                return int64Value;
            }
            // Setters on the input port do nothing; input values come only from the controller's
            // AnalogIn slot.
            set
            {

            }
        }

        public unsafe double DoubleValue
        {
            get
            {
                RefreshPort(Owner.AnalogIn[index].Value);
                return doubleValue;
            }
            set
            {
            }
        }

        public unsafe float RealFloatValue
        {
            get
            {
                RefreshPort(Owner.AnalogIn[index].Value);
                return realFloatValue;
            }
            set
            {
            }
        }
    }
}
