/*
 * Turns a latch number into the location of its bit within a data package. A lookup table gives a
 * point ID. The low three bits of the point ID select the bit mask, and its byte number, plus a
 * two-byte header and an offset that depends on the port type, gives the byte index.
 * CreateLatchPortInfo computes this location once, and GetPortValue then tests that bit in any
 * package passed to it.
 */
using System;
using System.Collections.Generic;

namespace Simulator
{
    public class LatchPortInfo
    {
        // 数据包的头信息占2字节
        private const Int32 PackageHeaderLength = 2;

        public PortType Type { get; set; }  //端口类型
        public int PackageIndex { get; set; } //所在数据包的下标
        public byte BaseValue { get; set; } //所在字节的位基数

        /// <summary>
        /// Keys 39 and 114 to 119 are absent, so those latch numbers yield null. Keys 96 to 113 map
        /// to the same point IDs as keys 0 to 17.
        /// </summary>
        static Dictionary<int, int> latchPortDict = new Dictionary<int, int>()
        {
            {0,16},
            {1,17},
            {2,18},
            {3,19},
            {4,20},
            {5,21},
            {6,22},
            {7,23},
            {8,24},
            {9,25},
            {10,26},
            {11,27},
            {12,28},
            {13,29},
            {14,30},
            {15,31},
            {16, 32},
            {17, 33},
            {18, 34},
            {19, 35},
            {20, 36},
            {21, 37},
            {22, 38},
            {23, 39},
            {24, 40},
            {25, 41},
            {26, 42},
            {27, 43},
            {28, 44},
            {29, 45},
            {30, 46},
            {31, 47},
            {32, 48},
            {33, 49},
            {34, 50},
            {35, 51},
            {36, 52},
            {37, 53},
            {38, 72},
            {40, 56},
            {41, 57},
            {42, 58},
            {43, 59},
            {44, 60},
            {45, 61},
            {46, 62},
            {47, 63},
            {48, 64},
            {49, 65},
            {50, 66},
            {51, 67},
            {52, 68},
            {53, 69},
            {54, 70},
            {55, 71},
            {56, 88},
            {57, 89},
            {58, 90},
            {59, 91},
            {60, 92},
            {61, 93},
            {62, 94},
            {63, 95},
            {64, 96},
            {65, 97},
            {66, 98},
            {67, 99},
            {68, 100},
            {69, 101},
            {70, 102},
            {71, 103},
            {72, 00},
            {73, 01},
            {74, 02},
            {75, 03},
            {76, 04},
            {77, 05},
            {78, 06},
            {79, 07},
            {80, 120},
            {81, 121},
            {82, 122},
            {83, 75},
            {84, 76},
            {85, 77},
            {86, 78},
            {87, 79},
            {88, 128},
            {89, 129},
            {90, 130},
            {91, 131},
            {92, 132},
            {93, 133},
            {94, 73},
            {95, 74},
            {96, 16},
            {97, 17},
            {98, 18},
            {99, 19},
            {100, 20},
            {101, 21},
            {102, 22},
            {103, 23},
            {104, 24},
            {105, 25},
            {106, 26},
            {107, 27},
            {108, 28},
            {109, 29},
            {110, 30},
            {111, 31},
            {112, 32},
            {113, 33},
            {120, 104},
            {121, 105},
            {122, 106},
            {123, 107},
            {124, 108},
            {125, 109},
            {126, 110},
            {127, 111}
        };

        /// <summary>
        /// 创建锁存端口信息
        /// </summary>
        /// <param name="latchNo">锁存编号</param>
        /// <returns>锁存端口信息, 无效时为 null</returns>
        public static LatchPortInfo CreateLatchPortInfo(int latchNo)
        {
            int pointID = 0;
            // Numbers outside 0 to 127 return null before the table is consulted.
            if (latchNo < 0 || latchNo > 127)
                return null; // 无效的锁存点号

            if (!latchPortDict.TryGetValue(latchNo, out pointID))
                return null; // 无法找的指定IO口定义

            LatchPortInfo ret = new LatchPortInfo();

            // The low three bits of the point ID choose the bit; for example, point ID 19 gives
            // bit 3 and mask 8.
            int tmpBase = (pointID % 8) ; // 获取所在字节的位基数
            ret.BaseValue = (byte)Math.Pow(2, tmpBase);

            ret.PackageIndex = PackageHeaderLength;
            // The byte index is the header length plus the point's byte number. Point ID 19 gives
            // 2 + 2 = 4 before the type offset below is added.
            ret.PackageIndex += pointID / 8; // 获取索引号
                                             // 计算(编码器、坐标...轴)数据的长度

            if ( (latchNo >= 72 && latchNo <= 79) || (latchNo >= 96 && latchNo <= 119) )
            {
                // Latch numbers 72 to 79 and 96 to 119 are outputs. For example, 72 maps to point
                // ID 0 and stays at byte 2 with mask 1, while 96 maps to point ID 16 and moves to
                // 2 + 2 + 4 = 8.
                ret.Type = PortType.Output; // 输出端口

                if (pointID >= 136)
                {
                    ret.PackageIndex += 6; // 加所有轴信息的长度
                }
                else if (pointID >= 16)
                {
                    ret.PackageIndex += 4; // 加 4 轴编码器的数据长度
                }

            }
            else
            {

                // Every other latch number is an input. For example, 3 maps to point ID 19 and
                // ends at byte 4 + 4 = 8, and 80 maps to point ID 120 and ends at 2 + 15 + 8 = 25.
                ret.Type = PortType.Input; // 输入端口

                if (pointID >= 120)
                {
                    ret.PackageIndex += 8; // 加 8 轴编码器的数据长度
                }
                else if (pointID >= 16)
                {
                    ret.PackageIndex += 4; // 加 4 轴编码器的数据长度
                }
            }

            return ret;
        }

        /// <summary>
        /// 从指定的包中获取端口值
        /// </summary>
        /// <param name="package">获取的数据包</param>
        /// <returns>指定端口的值</returns>
        public Boolean GetPortValue(Byte[] package)
        {
            // An index outside the package reads as false instead of throwing. A null package
            // still throws when its Length is read.
            if (PackageIndex < 0 || PackageIndex >= package.Length)
                return false; // 数组越界

            // Any nonzero result of masking with BaseValue means the bit is set.
            byte tmp = (byte)(package[PackageIndex] & BaseValue);
            if (tmp == 0)
                return false;
            else
                return true;
        }
    }
}
