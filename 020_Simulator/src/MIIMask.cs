/*
 * Defines the bus command and sub-command codes and pairs each with bit masks. MIIMask keeps two
 * static arrays in which every entry links a code to a send mask (scmdBit) and a receive mask
 * (rcmdBit). GetCmdPro finds an entry by code, and GetSCmdLen and GetRCmdLen turn the low 15 bits
 * of a mask into a length by counting set bits. HasSubcmd reads bit 15 of the send mask.
 * BitCountExtends supplies the bit counting as extension methods on ushort and int.
 */
using System;

namespace Simulator
{
    /// <summary>
    /// Byte-backed command codes; the main table also holds raw codes 33–37, which have no member
    /// here.
    /// </summary>
    public enum BUS_CMD : byte
    {
        //CMD通讯命令LIST
        BUS_CMD_NOP = 0,                 // 发送空命令
        BUS_CMD_HWR = 1,                 // 读寄存器
        BUS_CMD_HWW = 2,                 // 写寄存器

        BUS_CMD_CFGPORT = 3,             // 配置端口
        BUS_CMD_GETPORT = 4,             // 读端口
        BUS_CMD_SETPORT = 5,             // 写端口

        BUS_CMD_SETDCMD = 6,

        BUS_CMD_GOSUB = 13,
        BUS_CMD_GET_CMDPOS = 14,
        BUS_CMD_GET_IOPORT = 15,

        BUS_CMD_UPLOAD_ELPOS = 28,

        BUS_CMD_CFGENCODERLATCHIOSIG = 32,

        BUS_CMD_GETNOP = 40,
        BUS_CMD_GETHW = 41,

        BUS_CMD_GETBUSSTATUS = 48,
        BUS_CMD_GETCOOLSETUP = 49,
        BUS_CMD_GETDRVSTATE = 50,

        BUS_CMD_WANT_ATTEN = 52,
        BUS_CMD_GET_ATTEN = 53,
        BUS_CMD_CLR_ATTEN = 54,

        BUS_CMD_RUN = 56,
        BUS_CMD_RUNEND = 57,

        BUS_CMD_GETAXESENABLE = 58,
        BUS_CMD_GETCMDBOOLSTATUS = 60,
        BUS_CMD_GETCOOLENABLE = 61,
        BUS_CMD_GETSUBENABLE = 62,
        BUS_CMD_SYSSTOP = 63,
        BUS_CMD_Load_Encoder = 143
    };

    //CMD名称
    public enum BUS_SUBCMD : byte
    {
        // config
        CFG_ADCPORT = 0,
        CFG_OPPORT = 1,
        CFG_IPPORT = 2,
        // setport
        WORD_SETOP = 5,
        CFG_IPPROT = 28,
        CFG_ENCODERLATCHIOSIG = 40,
        CFG_AXEN = 41,
        CFG_SIGNALMODE = 48,
    };

    public class MIIMask
    {
        /// <summary>
        /// Each code appears once, so GetCmdPro's first-match lookup is unambiguous, and modify is
        /// 0 in every entry. For example, HWR's send mask 0x0071 has bits 0, 4, 5 and 6 set, giving
        /// length 4, and its receive mask 0x07FF gives 11. NOP's 0x8001 has bit 15 set, so
        /// HasSubcmd is true and its send length is 1.
        /// </summary>
        static public MIICmdProperty[] g_s_MaincmdProperties =
        {
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_NOP,        scmdBit = 0x8001, rcmdBit = 0x000F, modify = 0, }, //,"NOP"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_HWR,        scmdBit = 0x0071, rcmdBit = 0x07FF, modify = 0, }, //,"HWR"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_HWW,        scmdBit = 0x07F1, rcmdBit = 0x07FF, modify = 0, }, //,"HWW"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_CFGPORT,    scmdBit = 0x8071, rcmdBit = 0x000F, modify = 0, }, //,"CFGPORT"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETPORT,    scmdBit = 0x0001, rcmdBit = 0x000F, modify = 0, }, //,"GETPORT"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_SETPORT,    scmdBit = 0x0011, rcmdBit = 0x7FFF, modify = 0, }, //,"SETPORT"
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_SETDCMD,    scmdBit = 0x0011, rcmdBit = 0x001F, modify = 0, }, //,"SETDCMD"

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GOSUB,      scmdBit = 0x8001, rcmdBit = 0x000F, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GET_CMDPOS, scmdBit = 0x0071, rcmdBit = 0x007F, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GET_IOPORT, scmdBit = 0x0001, rcmdBit = 0x000F, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_UPLOAD_ELPOS,  scmdBit = 0x07F1, rcmdBit = 0x07FF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_CFGENCODERLATCHIOSIG, scmdBit = 0x01F1, rcmdBit = 0x01FF, modify = 0, },
            new MIICmdProperty{cmd = 33, scmdBit = 0x1001, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = 34, scmdBit = 0x1001, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = 35, scmdBit = 0x1001, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = 36, scmdBit = 0x1001, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = 37, scmdBit = 0x901D, rcmdBit = 0x7FFF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETNOP, scmdBit = 0x9013, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETHW,  scmdBit = 0x9001, rcmdBit = 0x7FFF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETBUSSTATUS, scmdBit = 0x9001, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETCOOLSETUP, scmdBit = 0x900D, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETDRVSTATE,  scmdBit = 0x9001, rcmdBit = 0x7FFF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_WANT_ATTEN, scmdBit = 0xFFFD, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GET_ATTEN,  scmdBit = 0xFFFD, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_CLR_ATTEN,  scmdBit = 0xFF05, rcmdBit = 0x7FFF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_RUN,    scmdBit = 0xFFFF, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_RUNEND, scmdBit = 0xFFFF, rcmdBit = 0x7FFF, modify = 0, },

            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETAXESENABLE,  scmdBit = 0xFF0F, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETCMDBOOLSTATUS,  scmdBit = 0x9FFD, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETCOOLENABLE,  scmdBit = 0x9FFD, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_GETSUBENABLE, scmdBit = 0x7FF3, rcmdBit = 0x7FFF, modify = 0, },
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_SYSSTOP,  scmdBit = 0xFFFF, rcmdBit = 0x7FFF, modify = 0, },
            
            new MIICmdProperty{cmd = (byte)BUS_CMD.BUS_CMD_Load_Encoder,  scmdBit = 0xFFFF, rcmdBit = 0x7FFF, modify = 0, },
        };

        /// <summary>
        /// None of these send masks sets bit 15, so HasSubcmd is false for every sub-command. For
        /// example, CFG_IPPORT's 0x1FD sets bits 0 and 2–8, giving length 8, and its receive mask
        /// 0x01FF gives 9.
        /// </summary>
        static public MIICmdProperty[] g_s_SubcmdProperties =
        {
            new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_ADCPORT,       scmdBit = 0x01, rcmdBit = 0x0003, modify = 0, }, //,"ADCPORT"
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_OPPORT,        scmdBit = 0x1D, rcmdBit = 0x01FF, modify = 0, }, //,"OPPORT"
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_IPPORT,        scmdBit = 0x1FD, rcmdBit = 0x01FF, modify = 0, }, //,"IPPORT"
            
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.WORD_SETOP,        scmdBit = 0x0D, rcmdBit = 0x1FFF, modify = 0, }, //,"SETOP"

	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_IPPROT,        scmdBit = 0x1FD, rcmdBit = 0x01FF, modify = 0, }, //,"IPPORT"
            
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_ENCODERLATCHIOSIG, scmdBit = 0x0F, rcmdBit = 0x0FFF, modify = 0, }, //,"ENCODERLATCHIOSIG"
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_AXEN,              scmdBit = 0x05, rcmdBit = 0x1FFF, modify = 0, }, //,"AXEN"
	        new MIICmdProperty{cmd = (byte)BUS_SUBCMD.CFG_SIGNALMODE,        scmdBit = 0x05, rcmdBit = 0x1FFF, modify = 0, }, //,"SIGNALMODE"
        };

        /// <summary>
        /// Array.Find returns the first matching entry, or the default MIICmdProperty value when no
        /// entry has this code; a cast such as (BUS_CMD)33 reaches the unnamed entries.
        /// </summary>
        static public MIICmdProperty GetCmdPro(BUS_CMD cmd)
        {
            return Array.Find(g_s_MaincmdProperties, (item) => { return item.cmd == (byte)cmd; });
        }

        static public MIICmdProperty GetCmdPro(BUS_SUBCMD cmd)
        {
            return Array.Find(g_s_SubcmdProperties, (item) => { return item.cmd == (byte)cmd; });
        }

        /// <summary>
        /// Bit 15 is masked off because HasSubcmd reads it as a flag rather than part of the
        /// length: CFGPORT's 0x8071 becomes 0x0071, which has four set bits.
        /// </summary>
        static public int GetSCmdLen(MIICmdProperty cmdPro)
        {
            return (cmdPro.scmdBit & 0x7FFF).GetBit1Count();
        }

        /// <summary>
        /// Works the same way for the receive mask; every receive mask in both tables is at most
        /// 0x7FFF, so masking leaves them unchanged.
        /// </summary>
        static public int GetRCmdLen(MIICmdProperty cmdPro)
        {
            return (cmdPro.rcmdBit & 0x7FFF).GetBit1Count();
        }

        static public bool HasSubcmd(MIICmdProperty cp)
        {
            return (cp.scmdBit & 0x8000) != 0;
        }
    }

    public static class BitCountExtends
    {
        public static int GetBit1Count(this ushort value)
        {
            int count = 0;
            ushort v = value;
            // Each pass of v &= v - 1 clears the lowest set bit, so the loop runs once per set
            // bit: 0x71 → 0x70 → 0x60 → 0x40 → 0 counts 4.
            while (v != 0)
            {
                // v is promoted to int for v - 1, which is at least 0 because v is non-zero, and
                // then cast back to ushort.
                v &= (ushort)(v - 1);
                count++;
            }
            return count;
        }

        /// <summary>
        /// For negative input all 32 two's-complement bits are counted, so -1 gives 32;
        /// int.MinValue - 1 wraps to int.MaxValue in the default unchecked context, so that input
        /// counts 1.
        /// </summary>
        public static int GetBit1Count(this int value)
        {
            int count = 0;
            int v = value;
            while (v != 0)
            {
                v &= v - 1;
                count++;
            }
            return count;
        }
    }
}
