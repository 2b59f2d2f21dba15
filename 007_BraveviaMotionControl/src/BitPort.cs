/*
 * Represents single-bit ports whose state lives in controller-owned unmanaged memory. BitPort
 * picks its backing store from Type. Input and output ports point into the owner's BitPortInAttr
 * or BitPortOutAttr blocks at portOffset, while the two internal kinds point into the PLC internal
 * map. Value, Emulate and Polarity read and write through the attribute block, and Address formats
 * a decimal or DM-style string from type, bus, controller and offset. The subclasses set the
 * PortType; InBitPort also holds a pointer for filter settings.
 */
using System;

namespace Bravevia.MotionControl
{
    public abstract class BitPort : IPort<bool>
    {
        public BitPort(Controller owner, string name, int latchNo,int portConfigNO,int offset, PortType pt)
        {
            this.owner = owner;
            this.Name = name;
            this.latchNO = latchNo;
            this.portConfigNO = portConfigNO;
            Type = pt;
            portOffset = offset;
            // Each port records its name-to-offset pair with the owner at construction.
            owner.PortOffset.Add(name, offset);
        }

        private Controller owner;

        public PortType Type;
        private int portOffset;                 //在组内的偏移量  
        internal int latchNO;                   //端口所在的数据数组
        internal int portConfigNO;              //端口在配置文件的位置

        protected Boolean? emulate = null;      //仿真后return的值 

        /// <summary>
        /// Input and output ports index the owner's attribute arrays by portOffset; internal port
        /// types get null here.
        /// </summary>
        private unsafe PortAttributes* portAttr
        {
            get
            {
                if (Type == PortType.IN_BIT_PORT)
                {
                    return owner.BitPortInAttr + portOffset;
                }
                else if (Type == PortType.OUT_BIT_PORT)
                {
                    return owner.BitPortOutAttr + portOffset;
                }

                return null;
            }
        }

        public unsafe int PortAttr
        {
            get { return (int)portAttr; }
        }

        /// <summary>
        /// Only the two internal types resolve an address, reached through the owner chain's
        /// PlcInternalMap; every other type gets null.
        /// </summary>
        private unsafe int* interAddr
        {
            get
            {
                if (Type == PortType.INTER_BIT_PORT ||
                    Type == PortType.INTER_DM_BIT_PORT)
                {
                    return owner.Owner.Owner.Owner.PlcInternalMap + portOffset;
                }

                return null;
            }
        }

        public unsafe int InterAddr
        {
            get { return (int)interAddr; }
        }

        /// <summary>
        /// Works only when the owner's FnapName is exactly "IC"; otherwise the getter returns -1
        /// and the setter does nothing.
        /// </summary>
        public unsafe int InternalValue
        {
            get
            {
                 if (owner.FnapName != "IC")
                {
                        return -1;
                }
                else
                {
                return *interAddr;
                }
            }
            set
            {
                if (owner.FnapName != "IC")
                {
                        return;
                }
                else
                {
                *interAddr = value;
                }
            }
        }

        public string Address {
            get
            {
                UInt64 address;
                // INTER_BIT_PORT uses the type value times 100000 plus the offset.
                // INTER_DM_BIT_PORT gives "DM" plus a four-digit offset, so offset 12 becomes
                // DM0012. Every other type adds bus and controller digits: bus 1, controller 2 and
                // offset 5 give type * 100000 + 12005.
                if (Type == PortType.INTER_BIT_PORT)
                {
                    address = (UInt64)(((int)Type) * 100000 + portOffset);
                }
                else if (Type == PortType.INTER_DM_BIT_PORT)
                {
                    return "DM" + string.Format("{0:d4}", portOffset);
                }
                else       //非内部寄存器
                {
                    address = (UInt64)(((int)Type) * 100000 + owner.BusNo * 10000 +
                        owner.CtrlNo * 1000 + portOffset);
                }
                return string.Format("{0:d6}", address);
            }
        }

        public String Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Bit口当前值。
        /// </summary>
        public unsafe bool Value
        {
            get
            {
                return (*portAttr).GetValue();
            }
            set
            {
                (*portAttr).Value = value;
            }
        }


        /// <summary>
        /// 仿真值。
        /// </summary>
        public unsafe Boolean? Emulate
        {
            get
            {
                // The attribute byte 0xFF means no emulated value; 0 reads as false and any other
                // byte as true, while the setter writes only 0xFF, 0 or 1.
                if ((*portAttr).Emulate == 0xFF)
                {
                    return null;
                }
                else
                {
                    return (*portAttr).Emulate == 0 ? false : true;
                }
            }
            set
            {
                byte x;
                if (value == null)
                {
                    x = 0xFF;
                }
                else
                {
                    x = (byte)(((bool)value) == true ? 1 : 0);
                }
                (*portAttr).Emulate = x;
            }
        }

        public unsafe Boolean Polarity
        {
            get
            {
                return (*portAttr).Polarity;
            }
            set
            {
                (*portAttr).Polarity = value;
            }
        }

        /// <summary>
        /// Returns the same result as the Value getter, but is visible only inside the assembly.
        /// </summary>
        internal unsafe bool GetHardwareValue()
        {
            return (*portAttr).GetValue();
        }

        /// <summary>
        /// The base version throws, so a port can be refreshed only if its class overrides this;
        /// InBitPort overrides it with an empty body, OutBitPort does not.
        /// </summary>
        public virtual void RefreshPort()
        {
            throw new Exception("RefreshPort函数未实现！");
        }
    }

    public class InBitPort : BitPort
    {
        /// <summary>
        /// A separate pointer to the input's filter settings, used only by FilterEnable and
        /// FilterInterval and not derived from portAttr.
        /// </summary>
        protected unsafe InPortBit* pInPortAttributes;

        public unsafe InBitPort(Controller owner, string name, int latchNo, int portConfigNO, int offset, InPortBit* pInPortAttributes)
            : base(owner, name, latchNo, portConfigNO, offset, PortType.IN_BIT_PORT)
        {
            this.pInPortAttributes = pInPortAttributes;
        }

        /// <summary>
        /// 使用滤波功能。
        /// </summary>
        public unsafe Boolean FilterEnable
        {
            get
            {
                return (*pInPortAttributes).bEnableFilter;
            }

            set
            {
                (*pInPortAttributes).bEnableFilter = value;
            }
        }

        /// <summary>
        /// 滤波时间。
        /// </summary>
        public unsafe UInt16 FilterInterval
        {
            // The interval is held as an unsigned 16-bit value, so it ranges from 0 to 65535.
            get
            {
                return (*pInPortAttributes).nInterval;
            }

            set
            {
                (*pInPortAttributes).nInterval = value;
            }
        }

        public override void RefreshPort()
        {
        }
    }

    public class OutBitPort : BitPort
    {
        public unsafe OutBitPort(Controller owner, string name, int latchNo, int portConfigNO, int offset, InPortBit* pInPortAttributes)
            : base(owner, name, latchNo, portConfigNO, offset, PortType.OUT_BIT_PORT)
        {
        }

        public OutBitPort(Controller owner, string name, int latchNo, int portConfigNO, int offset)
            : base(owner, name, latchNo, portConfigNO, offset, PortType.OUT_BIT_PORT)
        {
        }
    }

    /// <summary>
    /// The internal kinds differ from the others only in PortType, which enables InterAddr and
    /// selects their Address format.
    /// </summary>
    public class InterBitPort : BitPort
    {
        public unsafe InterBitPort(Controller owner, string name, int latchNo, int portConfigNO, int offset, InPortBit* pInPortAttributes)
            : base(owner, name, latchNo, portConfigNO, offset, PortType.INTER_BIT_PORT)
        {
        }
    }

    public class InterDMBitPort : BitPort
    {
        public unsafe InterDMBitPort(Controller owner, string name, int latchNo, int portConfigNO, int offset, InPortBit* pInPortAttributes)
            : base(owner, name, latchNo, portConfigNO, offset, PortType.INTER_DM_BIT_PORT)
        {
        }
    }
}
