/*
 * Holds two static tables that describe bus main commands and bus subcommands, each entry pairing
 * a command code with two 16-bit masks. GetCmdPro looks up an entry by enum value. GetSCmdLen and
 * GetRCmdLen turn the low 15 bits of a mask into a count of set bits, using BitCountExtends.
 * HasSubcmd reads bit 15 of scmdBit as a flag, so that bit never adds to a length.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
namespace Simulator
{
    public class MIIMask
    {
        /// <summary>
        /// Array.Find scans the table in order and returns the first entry whose cmd equals the
        /// enum's byte value. If nothing matches it returns the element type's default value
        /// instead of throwing, so callers must handle that case.
        /// </summary>
        public static MIICmdProperty GetCmdPro(BUS_CMD cmd)
        {
            return Array.Find(g_s_MaincmdProperties, item => item.cmd == (byte)cmd);
        }

        /// <summary>
        /// Same lookup as above, but against the subcommand table.
        /// </summary>
        public static MIICmdProperty GetCmdPro(BUS_SUBCMD cmd)
        {
            return Array.Find(g_s_SubcmdProperties, item => item.cmd == (byte)cmd);
        }

        /// <summary>
        /// Bit 15 is masked off first, so the flag never counts. For example, B_INIT has scmdBit
        /// 0x07f1, whose set bits are 3 + 4 + 1, giving 8. B_NOP has 0x8001, which gives 1 even
        /// though its flag bit is set.
        /// </summary>
        public static int GetSCmdLen(MIICmdProperty cmdPro)
        {
            return BitCountExtends.GetBit1Count(cmdPro.scmdBit & 0x7fff);
        }

        /// <summary>
        /// Same count for rcmdBit. For example, B_STATE has 0x7fff, giving 15, and B_VERSION has
        /// 0x001f, giving 5.
        /// </summary>
        public static int GetRCmdLen(MIICmdProperty cmdPro)
        {
            return BitCountExtends.GetBit1Count(cmdPro.rcmdBit & 0x7fff);
        }

        /// <summary>
        /// True for entries such as B_NOP (0x8001), B_PREPARE (0x8071) and B_GPOS_1P (0xfffd). It
        /// is false for B_INIT (0x07f1).
        /// </summary>
        public static bool HasSubcmd(MIICmdProperty cp)
        {
            return (cp.scmdBit & 0x8000) != 0;
        }

        /// <summary>
        /// The array is public, static and mutable, so changing an entry at runtime changes every
        /// later lookup and length result. Lookups return the first matching cmd, so an entry's
        /// position matters if two entries share a code.
        /// </summary>
        public static MIICmdProperty[] g_s_MaincmdProperties = new MIICmdProperty[]{

            new MIICmdProperty{cmd = (int)BUS_CMD.B_NOP,              scmdBit = 0x8001 , rcmdBit = 0x000f, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_CALIBRATION,      scmdBit = 0x0071 , rcmdBit = 0x07ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_INIT,             scmdBit = 0x07f1 , rcmdBit = 0x07ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_PREPARE,          scmdBit = 0x8071 , rcmdBit = 0x000f, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_PULSELOST,        scmdBit = 0x0001 , rcmdBit = 0x000f, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_STATE,            scmdBit = 0x0011 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_VERSION,          scmdBit = 0x0011 , rcmdBit = 0x001f, modify = 0},
            
            new MIICmdProperty{cmd = (int)BUS_CMD.B_SNTest,           scmdBit = 0x8001 , rcmdBit = 0x000f, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_CancelCalibration,scmdBit = 0x0071 , rcmdBit = 0x007f, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_GETRESERVE,       scmdBit = 0x0001 , rcmdBit = 0x000f, modify = 0},
            
            new MIICmdProperty{cmd = (int)BUS_CMD.B_ERROR,            scmdBit = 0x07f1 , rcmdBit = 0x07ff, modify = 0},

            new MIICmdProperty{cmd = (int)BUS_CMD.B_BORDER,           scmdBit = 0x01f1 , rcmdBit = 0x01ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_HOME,             scmdBit = 0x1001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_JOG,              scmdBit = 0x1001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_STEP,             scmdBit = 0x1001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_NOFLT_1P,         scmdBit = 0x1001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_NOFLT_2P,         scmdBit = 0x901d , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_NOFLT_3P,         scmdBit = 0x9013 , rcmdBit = 0x7fff, modify = 0},
            
            new MIICmdProperty{cmd = (int)BUS_CMD.B_PLT_1P,           scmdBit = 0x9001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_PLT_2P,           scmdBit = 0x9001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_PLT_3P,           scmdBit = 0x900d , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_ORIGIN,           scmdBit = 0x9001 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_GPOS_1P,          scmdBit = 0xfffd , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_GPOS_2P,          scmdBit = 0xfffd , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_GPOS_3P,          scmdBit = 0xff05 , rcmdBit = 0x7fff, modify = 0},
            
            new MIICmdProperty{cmd = (int)BUS_CMD.B_SPEED,            scmdBit = 0xffff , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_MAXACC,           scmdBit = 0xffff , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_JERK,             scmdBit = 0xff0f , rcmdBit = 0x7fff, modify = 0},
            
            new MIICmdProperty{cmd = (int)BUS_CMD.B_VEL_3P,           scmdBit = 0x9ffd , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_VEL_2P1V,         scmdBit = 0x9ffd , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_TERMINATE,        scmdBit = 0x7ff3 , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_RESET,            scmdBit = 0xffff , rcmdBit = 0x7fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_CMD.B_SYSRESET,         scmdBit = 0xffff , rcmdBit = 0x7fff, modify = 0},

        };

        /// <summary>
        /// No entry here sets bit 15, so HasSubcmd is false for every subcommand. Their lengths
        /// count all listed bits; for example, SUB_ERROR has scmdBit 0x000d, giving 3, and rcmdBit
        /// 0x1fff, giving 13.
        /// </summary>
        public static MIICmdProperty[] g_s_SubcmdProperties = new MIICmdProperty[]{
            
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_NOP,          scmdBit = 0x0001 , rcmdBit = 0x0003, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_CALIBRATION,  scmdBit = 0x001d , rcmdBit = 0x01ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_PREPARE,      scmdBit = 0x01fd , rcmdBit = 0x01ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_ERROR,        scmdBit = 0x000d , rcmdBit = 0x1fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_PULSELOST,    scmdBit = 0x01fd , rcmdBit = 0x01ff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_GETPRM,       scmdBit = 0x000f , rcmdBit = 0x0fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_SETPRM,       scmdBit = 0x0005 , rcmdBit = 0x1fff, modify = 0},
            new MIICmdProperty{cmd = (int)BUS_SUBCMD.SUB_RESET,        scmdBit = 0x0005 , rcmdBit = 0x1fff, modify = 0},
            
        };
    }



    /// <summary>
    /// Counts set bits by repeatedly clearing the lowest one, so the loop runs once per set bit
    /// rather than once per bit position.
    /// </summary>
    public static class BitCountExtends
    {
        public static int GetBit1Count(this ushort value)
        {
            int count = 0;
            ushort temp = value;

            while(temp!=0)
            {
                // temp & (temp - 1) clears the lowest set bit. The arithmetic widens to int, so
                // the cast brings it back to ushort. For 0x71 the steps are 0x70, 0x60, 0x40, 0,
                // giving 4.
                temp = (ushort)(temp & (temp - 1));
                count++;
            }

            return count;
        }

        public static int GetBit1Count(this int value)
        {
            int count = 0;
            int temp = value;

            while(temp!=0)
            {
                // Negative inputs count their two's-complement bits, so -1 gives 32. For
                // int.MinValue, temp - 1 wraps to int.MaxValue in an unchecked context, the &
                // gives 0, and the loop ends with 1.
                temp = temp & (temp - 1);
                count++;
            }

            return count;
        }
    }
}
