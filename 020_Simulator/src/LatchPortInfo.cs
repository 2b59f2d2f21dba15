/*
 * Maps a latch number to one bit of a byte package so that a port's state can be read from
 * received data. CreateLatchPortInfo looks the number up in latchPortDict to get a port number. It
 * takes the bit mask from portNo % 8 and the byte index from the two-byte header plus portNo / 8,
 * adding 8 for input ports or 6 for output ports numbered 16 and above. GetPortValue then tests
 * that bit in a given package.
 */
using System;
using System.Collections.Generic;

namespace Simulator
{
    public class LatchPortInfo
    {
        private const int inputBaseIndex = 10;// offset in package of input port
        /// <summary>
        /// Bytes ahead of the port data; every PackageIndex starts from this value.
        /// </summary>
        private const int packageHeaderLength = 2;

        /// <summary>
        /// Keys are latch numbers and values are port numbers: keys 0–87 are inputs, and 88–92 and
        /// 96–111 are outputs. The values do not follow key order (e.g. 11 maps to 29), and output
        /// port numbers overlap input ones.
        /// </summary>
        private static Dictionary<int, int> latchPortDict = new Dictionary<int, int>()
        {
            //input
            {0 ,16 },
            {1 ,17 },
            {2 ,18 },
            {3 ,152},
            {4 ,153},
            {5 ,154},
            {6 ,155},
            {7 ,156},
            {8 ,24 },
            {9 ,25 },
            {10,26 },
            {12,27 },
            {13,28 },
            {11,29 },
            {14,157},
            {15,158},

            {16,32 },
            {17,33 },
            {18,34 },
            {19,35 },
            {20,36 },
            {21,37 },
            {22,38 },
            {23,39 },

            {24,40 },
            {25,41 },
            {26,42 },
            {27,43 },
            {28,44 },
            {29,45 },
            {30,46 },
            {31,47 },

            {32,48 },
            {33,49 },
            {34,50 },
            {35,51 },
            {36,52 },
            {37,53 },
            {38,54 },
            {39,55 },

            {40,56 },
            {41,57 },
            {42,58 },
            {43,59 },
            {44,60 },
            {45,61 },
            {46,62 },
            {47,63 },

            {48,64 },
            {49,65 },
            {50,66 },
            {51,67 },
            {52,68 },
            {53,69 },
            {54,70 },
            {55,71 },

            {56,72 },
            {57,73 },
            {58,74 },
            {59,75 },
            {60,76 },
            {61,77 },
            {62,78 },
            {63,79 },

            {64,80 },
            {65,81 },
            {66,82 },
            {67,83 },
            {68,84 },
            {69,85 },
            {70,86 },
            {71,87 },

            {72,88 },
            {73,89 },
            {74,90 },
            {75,91 },
            {76,92 },

            {77,93 },
            {78,94 },
            {79,95 },

            {80,96 },
            {81,97 },
            {82,98 },
            {83,99 },
            {84,100},
            {85,101},
            {86,102},
            {87,103},

            //output
            {88,16 },
            {89,17 },
            {90,18 },
            {91,19 },
            {92,20 },
            {96,0  },
            {97,1  },
            {98,2  },
            {99,3  },
            {100,4 },
            {101,5 },
            {102,6 },
            {103,7 },
            {104,8 },
            {105,9 },
            {106,10},
            {107,11},
            {108,12},
            {109,13},
            {110,14},
            {111,15}

        };

        public PortType Type { get; set; }
        public int PackageIndex { get; set; }
        public Byte BaseValue { get; set; }

        public static LatchPortInfo CreateLatchPortInfo(int latchNo)
        {
            int portNo = 0;
            // Numbers that pass this range check but are not table keys, such as 93–95 or 112–127,
            // also yield null, so callers must check for null.
            if (latchNo <0 || latchNo > 127)
            {
                return null;
            }

            if (!latchPortDict.TryGetValue(latchNo, out portNo))
            {
                return null;
            }

            LatchPortInfo newInfo = new LatchPortInfo();
            //计算基值
            int no = portNo % 8;
            // Math.Pow gives a power of two from 1 to 128, which fits a byte exactly; for example,
            // latch 9 maps to port 25, so the mask is 2 and the index is 2 + 3 = 5 before the
            // input offset raises it to 13.
            newInfo.BaseValue = (Byte)Math.Pow(2, no);

            //计算包序
            newInfo.PackageIndex = packageHeaderLength;
            newInfo.PackageIndex += portNo / 8;

            //计算类型
            if (latchNo >= 88 && latchNo <= 127)
            {
                // Input or output is decided by the latch number, not the port number: latch 88
                // maps to port 16 and gets index 2 + 2 + 6 = 10, while latch 96 maps to port 0 and
                // stays at 2.
                newInfo.Type = PortType.Output;
                if (portNo >= 16)
                {
                    newInfo.PackageIndex += 6;
                }
            }
            else
            {
                newInfo.Type = PortType.Input;
                if (portNo >= 16)
                {
                    newInfo.PackageIndex += 8;
                }
            }

            return newInfo;
        }

        /// <summary>
        /// Returns false both for an index outside the package and for a clear bit, so callers
        /// cannot tell the two apart.
        /// </summary>
        public bool GetPortValue(Byte[] package)
        {
            if (PackageIndex < 0 ||
                PackageIndex >= package.Length)
            {
                return false;
            }

            if ((package[PackageIndex] & BaseValue) == 0)
            {
                return false;
            }

            return true;
        }
    }
}
