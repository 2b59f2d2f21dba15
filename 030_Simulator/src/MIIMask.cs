/*
 * Provides bit-count helpers and two static tables that describe bus commands. Each table entry
 * pairs a command code with a send mask and a receive mask. A lookup by main or sub command
 * returns the first entry with that code. The send and receive lengths are the number of set bits
 * in the low 15 bits of the matching mask. Bit 15 of the send mask is tested on its own by
 * HasSubcmd and is left out of the send length. Main and sub codes overlap (for example 0, 1, 2
 * and 5), but each kind is searched only in its own table.
 */
using System;

namespace Simulator
{
    public static class BitCountExtends
    {
        /// <summary>
        /// 返回2进制字ushort 中 1 的总和
        /// </summary>
        /// <param name="value">计算值</param>
        /// <returns>返回 1 的个数</returns>
        public static int GetBit1Count(this UInt16 value)
        {
            // Each pass clears the lowest set bit, so the loop runs once per 1 bit. For example,
            // 0b1011 becomes 0b1010, then 0b1000, then 0, giving 3.
            int count = 0;
            UInt16 temp = value;
            while (temp != 0)
            {
                // The subtraction is promoted to int, so the result must be cast back to UInt16 to
                // be assigned.
                temp = (UInt16)(temp & (temp - 1));
                count++;
            }

            return count;
        }

        /// <summary>
        /// 返回2进制字int 中 1 的总和
        /// </summary>
        /// <param name="value">计算值</param>
        /// <returns>返回 1 的个数</returns>
        public static int GetBit1Count(this Int32 value)
        {
            int count = 0;
            int temp = value;
            while (temp != 0)
            {
                // Negative input still ends the loop. -1 loses one bit per pass and returns 32,
                // and for int.MinValue the subtraction wraps in the default unchecked context,
                // giving 1.
                temp = (temp & (temp - 1));
                count++;
            }
            return count;
        }
    }

    public class MIIMask
    {
        /// <summary>
        /// 查找主命令属性
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <returns>命令属性</returns>
        public static MIICmdProperty GetCmdPro(BUS_CMD cmd)
        {
            // Array.Find returns the first entry whose code equals the enum value cast to a byte.
            // When nothing matches (main code 7, for example), it returns the type's default,
            // which is null for a class.
            return Array.Find<MIICmdProperty>(MIIMask.g_s_MaincmdProperties, item => item.cmd == ((Byte)cmd));
        }
        /// <summary>
        /// 查找副命令属性
        /// </summary>
        /// <param name="cmd">副命令</param>
        /// <returns>命令属性</returns>
        public static MIICmdProperty GetCmdPro(BUS_SUBCMD cmd)
        {
            // Only the subcommand table is searched, so a code missing there gives the default
            // even if the main table contains it.
            return Array.Find<MIICmdProperty>(MIIMask.g_s_SubcmdProperties, item => item.cmd == ((Byte)cmd));
        }

        public static Int32 GetSCmdLen(MIICmdProperty cmdPro)
        {
            // Masking with 0x7FFF drops bit 15 before counting. For example, 113 (0x71) has bits
            // 0, 4, 5 and 6 set, giving 4, and 32769 (0x8001) gives 1.
            return (cmdPro.scmdBit & 0x7FFF).GetBit1Count();
        }
        public static Int32 GetRCmdLen(MIICmdProperty cmdPro)
        {
            // Every receive mask in the tables is at most 32767, so the 0x7FFF mask leaves them
            // unchanged; 2047 gives 11 and 32767 gives 15.
            return (cmdPro.rcmdBit & 0x7FFF).GetBit1Count();
        }
        public static bool HasSubcmd(MIICmdProperty cp)
        {
            // True when bit 15 is set, as in 32769 (0x8001) or 65535.
            return (cp.scmdBit & 0x8000) != 0;
        }

        /// <summary>
        /// 命令长度设置
        /// </summary>
        public static MIICmdProperty[] g_s_MaincmdProperties =
        {
        new MIICmdProperty
        {
           // Entries that omit modify keep its default value. For this first entry, GetSCmdLen
           // gives 1, HasSubcmd is true, and GetRCmdLen gives 4 because 15 has four bits set.
           cmd =0,
           scmdBit = 32769,
           rcmdBit =15,
           modify = 0
        },
        new MIICmdProperty
        {
            cmd = 1,
            scmdBit = 113,
            rcmdBit = 2047,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 2,
            scmdBit = 2033,
            rcmdBit = 2047,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 3,
            scmdBit = 32881,
            rcmdBit = 15,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 4,
            scmdBit = 1,
            rcmdBit = 15,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 5,
            scmdBit = 17,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 6,
            scmdBit = 17,
            rcmdBit = 31,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 13,
            scmdBit = 32769,
            rcmdBit = 15,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 14,
            scmdBit = 113,
            rcmdBit = 127,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 15,
            scmdBit = 1,
            rcmdBit = 15,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 28,
            scmdBit = 2033,
            rcmdBit = 2047,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 32,
            scmdBit = 497,
            rcmdBit = 511,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 33,
            scmdBit = 4097,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 34,
            scmdBit = 4097,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 35,
            scmdBit = 4097,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 36,
            scmdBit = 4097,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 37,
            scmdBit = 36893,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 40,
            scmdBit = 36883,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 41,
            scmdBit = 36865,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 48,
            scmdBit = 36865,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 49,
            scmdBit = 36877,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 50,
            scmdBit = 36865,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 52,
            scmdBit = 65533,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 53,
            scmdBit = 65533,
            rcmdBit = 32767,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 54,
            scmdBit = 65285,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 56,
            scmdBit = 65535,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 57,
            scmdBit = 65535,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 58,
            scmdBit = 65295,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 60,
            scmdBit = 40957,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 61,
            scmdBit = 40957,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 62,
            scmdBit = 32755,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 63,
            scmdBit = 65535,
            rcmdBit = 32767
        },
        new MIICmdProperty
        {
            cmd = 143,
            scmdBit = 65535,
            rcmdBit = 32767
        }
        };

        /// <summary>
        /// 副命令长度设置
        /// </summary>
        public static MIICmdProperty[] g_s_SubcmdProperties =
        {
        new MIICmdProperty
        {
            // No send mask in this table has bit 15 set, so HasSubcmd is false for every
            // subcommand. For example, 29 (0b11101) gives a send length of 4, and 511 gives a
            // receive length of 9.
            cmd = 0,
            scmdBit = 1,
            rcmdBit = 3,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 1,
            scmdBit = 29,
            rcmdBit = 511,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 2,
            scmdBit = 509,
            rcmdBit = 511,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 5,
            scmdBit = 13,
            rcmdBit = 8191,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 28,
            scmdBit = 509,
            rcmdBit = 511,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 40,
            scmdBit = 15,
            rcmdBit = 4095,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 41,
            scmdBit = 5,
            rcmdBit = 8191,
            modify = 0
        },
        new MIICmdProperty
        {
            cmd = 48,
            scmdBit = 5,
            rcmdBit = 8191,
            modify = 0
        }
        };
    }
}
