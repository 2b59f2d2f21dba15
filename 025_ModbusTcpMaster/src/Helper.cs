/*
 * Supplies bit and byte utilities for register values: setting one bit of a numeric value,
 * swapping two bytes of an array, looking up the byte width of supported types and splitting a
 * ushort into high and low bytes. SetToBit uses SizeOf to bound its index, so an unsupported T
 * throws before any bit work.
 */
namespace ModbusTcpMaster
{
    using Bravevia.Phoenix.CommunicationDevice;

    internal static class Helper
    {
        /// <summary>
        /// 将制定的数值为上1 （第几比特为 1）
        /// </summary>
        /// <param name="index">第几位（从右向左数，从0开始）</param>
        /// <param name="bitToSet">将该比特设置为 1 或 0</param>
        public static T SetToBit<T>(this T val, int index, int bitToSet)
            where T : struct
        {
            // The valid index runs from 0 to width*8-1, for example 0 to 15 for ushort.
            if (index < 0 || SizeOf<T>() * 8 <= index)
            {
                throw new CdmOutofRangeException(string.Format("SetToBit<{0}>({1}) index<{2}> is out of range", typeof(T).Name, val, index), "");
            }
            // With dynamic, the bitwise operators apply to whichever numeric T was passed, and the
            // int mask result is cast back to T. For example, 5 with index 1 and bitToSet 1
            // becomes 7. A bitToSet other than 0 or 1 returns the value unchanged.
            dynamic dVal = val;
            if (bitToSet == 0)
            {
                var mask = ~(1 << index);
                dVal &= mask;
            }
            else if (bitToSet == 1)
            {
                var mask = 1 << index;
                dVal |= mask;
            }
            return (T)dVal;
        }

        /// <summary>
        /// 将数组内的两个字节互换
        /// </summary>
        public static byte[] Swap(this byte[] src, int x, int y)
        {
            // The array is changed in place and returned so calls can be chained, and an index
            // outside the array throws.
            var temp = src[x];
            src[x] = src[y];
            src[y] = temp;
            return src;
        }

        /// <summary>
        /// 实现 sizeof 功能， 另外支持 byte
        /// </summary>
        public static int SizeOf<T>()
        {
            var type = typeof(T);
            int sizeOf = -1;
            if (type == typeof(byte))
            {
                sizeOf = sizeof(byte);
            }
            else if (type == typeof(ushort) || type == typeof(short))
            {
                sizeOf = sizeof(ushort);
            }
            else if (type == typeof(uint) || type == typeof(int) || type == typeof(float))
            {
                sizeOf = sizeof(uint);
            }
            else if (type == typeof(double))
            {
                sizeOf = sizeof(double);
            }
            else
            {
                throw new CdmNotSupportException("不应该的类型 " + typeof(T).Name, "");
            }
            return sizeOf;
        }

        /// <summary>
        /// 取到高字节
        /// </summary>
        public static byte HighByte(this ushort value)
        {
            // For example, 0x1234 gives 0x12 here and 0x34 from LowByte.
            return (byte)((value) >> 8 & 0xFF);
        }

        /// <summary>
        /// 取低字节
        /// </summary>
        public static byte LowByte(this ushort value)
        {
            return (byte)((value) >> 0 & 0xFF);
        }
    }
}
