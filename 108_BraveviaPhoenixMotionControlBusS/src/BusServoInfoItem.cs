/*
 * Describes one bus servo as four inline text fields, so the whole record can be marshaled by
 * value to or from native code.
 */
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public struct BusServoInfoItem
    {
        private const int MAX_PATH = 260;

        /// <summary>
        /// Each field marshals as a fixed 260-character buffer, so longer text is truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public string ServoModel;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public string IniPath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public string NodeName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
        public string DictFile;
    }
}
