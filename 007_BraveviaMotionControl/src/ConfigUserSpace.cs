/*
 * Reads and writes the controller's user configuration area through native calls. Set and Get each
 * run Verify on their own copy of ConfigAdapter. They then pin Vals and pass its address, with
 * Type, the shifted Addr and Len, to the native method. A failed check or a failed native call
 * returns false.
 */
using System;
using System.Windows.Forms;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 用户可自由配置区域
    /// </summary>
    public class ConfigUserSpace
    {
        private readonly string FnapName;
        private readonly Device Owner;
        private const byte offset = 70;
        /// <summary>
        /// 类型
        /// </summary>
        enum ConfigType
        {
            INT = 0x01,
            BIT = 0x02
        }
        
        public ConfigUserSpace(Device d, string name)
        {
            Owner = d;
            FnapName = name;           
        }

        /// <summary>
        /// 写用户配置区
        /// </summary>
        /// <param name="aptPara">
        /// 配置数据,aptPara.Type =1时 Addr为int地址偏移，len最大值10；aptPara.Type = 2 Addr是bit地址偏移，len最大值256
        /// </param>
        /// <returns>true写入成功，false写入失败</returns>
        public unsafe bool Set(ConfigAdapter aptPara)
        {
            // Verify adds 70 to Addr in this method's copy of the struct. The native call gets the
            // shifted address, and the caller's value stays unchanged.
            if (!Verify(ref aptPara))
                return false;
            fixed (byte* p = aptPara.Vals)
            {
                if (!NativeMethods.SetUserSpace(aptPara.Type, aptPara.Addr, p,
                                                aptPara.Len))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 读用户配置区
        /// </summary>
        /// <param name="aptPara">
        ///  配置数据,aptPara.Type =1时 Addr为int地址偏移，len最大值10；aptPara.Type = 2 Addr是bit地址偏移，len最大值256
        /// </param>
        /// <returns>true写入成功，false写入失败</returns>
        public unsafe bool Get(ConfigAdapter aptPara)
        {
            if (!Verify(ref aptPara))
                return false;
            fixed (byte* p = aptPara.Vals)
            {
                // The native call fills Vals in place. The array is shared by reference, so the
                // caller sees the bytes that were read in its own Vals.
                if (!NativeMethods.GetUserSpace(aptPara.Type, aptPara.Addr, p,
                                                aptPara.Len))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// For Type 1, Addr plus Len may not go past 10: Addr 3 with Len 7 passes and becomes 73,
        /// while Len 8 fails. Type 2 only needs Len to be non-zero and equal to Vals.Length.
        /// </summary>
        private bool Verify(ref ConfigAdapter aptPara)
        {
            // Any type other than 1 (INT) or 2 (BIT) is rejected.
            if ((aptPara.Type != 1 && aptPara.Type != 2) || aptPara.Vals == null)
                return false;
            if (aptPara.Addr < 0 || aptPara.Vals.Length != aptPara.Len || aptPara.Len == 0)
                return false;
            if (aptPara.Type == 1)
            {
                if (aptPara.Addr > 10)
                    return false;
                if (aptPara.Len > 10 - aptPara.Addr)
                    return false;
            }

            aptPara.Addr += offset;
            return true;
        }

        public struct ConfigAdapter
        {
            public byte Type;
            public byte Addr;
            public byte[] Vals;
            public byte Len;
        }
    }
}
