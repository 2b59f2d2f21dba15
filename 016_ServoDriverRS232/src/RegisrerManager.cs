/*
 * Reads registration data from driver parameters in category 11 and sends registration bytes back.
 * UpdateSn, UpdateRegCounter and UpdateLeftTime each read through ParameterEntry.ReceiveValue and
 * store their result only on success. GetDriverRegInfo runs them in that order and stops at the
 * first failure, leaving earlier results in place. Register sends up to 20 bytes through the one
 * DriverRegisterDataBlock the manager owns.
 */
using System;
using System.Linq;

namespace ServoDriverRS232
{
    public class RegisrerManager
    {
        public string DriverSn { get; private set; }
        public int RegCounter { get; private set; }
        public int LeftTime { get; private set; }

        private DriverRegisterDataBlock regDataBlock = new DriverRegisterDataBlock();

        public RegisrerManager()
        { }

        /// <summary>
        /// 更新序列号
        /// </summary>
        public bool UpdateSn()
        {
            // Cleared first so a failed first read leaves null; if only the second read fails,
            // DriverSn keeps just the 9-digit first part.
            DriverSn = null;

            ParameterEntry pe = new ParameterEntry();

            pe.Assortment = 11;
            pe.No = 15;
            Console.WriteLine("读取驱动器序列号。参数分类：11;\t参数号码：15。");
            if (!pe.ReceiveValue())
            {
                return false;
            }
            int value = pe.Value;
            DriverSn = value.ToString().PadLeft(9, '0');

            pe.Assortment = 11;
            pe.No = 16;
            if (!pe.ReceiveValue())
            {
                return false;
            }
            // Appends the second value padded to 4 digits, so 1234 and 56 give 0000012340056; a
            // value with more digits than its pad width makes the string longer.
            DriverSn = DriverSn + pe.Value.ToString().PadLeft(4, '0');

            return true;
        }

        /// <summary>
        /// 更新驱动器注册次数
        /// </summary>
        public bool UpdateRegCounter()
        {
            ParameterEntry pe = new ParameterEntry();

            pe.Assortment = 11;
            pe.No = 22;
            Console.WriteLine("读取驱动器注册次数。参数分类：11;\t参数号码：22。");
            if (!pe.ReceiveValue())
            {
                return false;
            }

            RegCounter = pe.Value;
            return true;
        }

        /// <summary>
        /// 更新驱动器剩余时间
        /// </summary>
        public bool UpdateLeftTime()
        {
            ParameterEntry pe = new ParameterEntry();

            pe.Assortment = 11;
            pe.No = 23;
            Console.WriteLine("读取驱动器剩余时间。参数分类：11;\t参数号码：23。");
            if (!pe.ReceiveValue())
            {
                return false;
            }

            LeftTime = TimeDecode(pe.Value);
            return true;
        }

        public bool GetDriverRegInfo()
        {
            if (!UpdateSn())
            {
                return false;
            }

            if (!UpdateRegCounter())
            {
                return false;
            }

            if (!UpdateLeftTime())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 注册驱动器
        /// </summary>
        public bool Register(byte[] regInfor)
        {
            // Zeroing first pads shorter input with zeros, and the Math.Min bound cuts longer
            // input at 20 bytes; Update then frames RegData.
            for (int i = 0; i < regDataBlock.RegData.Length; i++)
            {
                regDataBlock.RegData[i] = 0;
            }

            for (int i = 0; i < Math.Min(regDataBlock.RegData.Length, regInfor.Length); i++)
            {
                regDataBlock.RegData[i] = regInfor[i];
            }

            return regDataBlock.Update();
        }

        /// <summary>
        /// 剩余时间解码函数
        /// </summary>
        /// <param name="org"></param>
        /// <returns>剩余注册时间</returns>
        public int TimeDecode(int org)
        {
            // Only bits 12 to 31 of org matter. The top 16 bits give four nibbles; bits 14 and 15
            // choose which of the first two nibbles to invert, and bits 12 and 13 which of the
            // last two.
            int[] buf = new int[4];
            int y2 = (org >> 16);
            int ysign = (org >> 14) & 3;
            int usign = (org >> 12) & 3;
            int y1 = 0;
            int d2 = 0;
            int d1 = 0;

            buf[0] = (y2 >> 12) & 0x0f;
            buf[1] = (y2 >> 8) & 0x0f;
            buf[2] = (y2 >> 4) & 0x0f;
            buf[3] = (y2 >> 0) & 0x0f;

            if ((ysign & 1) == 1)
            {
                buf[0] = (~buf[0]) & 0x0f;
            }

            if ((ysign & 2) == 2)
            {
                buf[1] = ((~buf[1]) & 0x0f);
            }

            if ((usign & 1) == 1)
            {
                buf[2] = ((~buf[2]) & 0x0f);
            }

            if ((usign & 2) == 2)
            {
                buf[3] = ((~buf[3]) & 0x0f);
                usign |= 2;
            }

            // Each output nibble is the XOR of neighbouring nibbles, the first with 5. For
            // example, org 0x12340000 gives nibbles 1 2 3 4 and the result 0x4317. Org 0x12344000
            // sets bit 14, inverts the first nibble to 0xE and gives 0xBC17.
            int hh = (buf[0] ^ 5) & 0x0f;
            y1 = (buf[1] ^ buf[0]) & 0x0f;
            d2 = (buf[2] ^ buf[1]) & 0x0f;
            d1 = (buf[3] ^ buf[2]) & 0x0f;

            // Each part is masked to four bits, so the result lies between 0 and 0xFFFF.
            return (hh << 12) + (y1 << 8) + (d2 << 4) + d1;
        }
    }
}
