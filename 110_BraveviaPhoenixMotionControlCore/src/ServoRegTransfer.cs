/*
 * Wraps the registration info of Bravevia.MotionControl.Device.Instance. It relays the device's
 * servo-registration event to its own RegisterServoActionHandler and exposes the remaining time
 * and the limited and expired flags. GetCustomerAbbr derives a number from the device number
 * through ToUInt.
 */
using Bravevia.MotionControl;
using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public class ServoRegTransfer
    {
        public event Action RegisterServoActionHandler;
        RegisterInfo regInfo;

        public ServoRegTransfer()
        {
            this.regInfo = Bravevia.MotionControl.Device.Instance.RegInfo;
            this.regInfo.ServoRegisterEventHandler += RegServo;
        }

        private void RegServo()
        {
            // Nothing is raised when no handler is attached.
            if (RegisterServoActionHandler != null)
            {
                RegisterServoActionHandler();
            }
        }

        public TimeSpan GetBoardRemainTime()
        {
            return this.regInfo.RemainTime.RawTime;
        }

        public uint GetCustomerAbbr()
        {
            if (string.IsNullOrEmpty(regInfo.DeviceNo))
            {
                throw new ArgumentNullException("DeviceNo is null.");
            }
            // Takes the third '-'-separated segment and drops its first two characters. Fewer than
            // three segments throws IndexOutOfRangeException, and a segment shorter than two
            // characters throws from Substring.
            string deviceNoFirst = regInfo.DeviceNo.Split('-')[2];
            if (string.IsNullOrEmpty(deviceNoFirst))
            {
                throw new ArgumentNullException("DeviceNo abbr is null.");
            }
            string abbrStr = deviceNoFirst.Substring(2);
            return this.ToUInt(abbrStr);
        }

        public bool IsLimited()
        {
            return this.regInfo.IsLimited;
        }

        public bool IsExpired()
        {
            return this.regInfo.IsExpired;
        }

        private uint ToUInt(string ca)
        {
            if (string.IsNullOrEmpty(ca))
            {
                return UInt32.MaxValue;
            }

            uint result = 0;
            // Packs character codes big-endian: "AB" gives 65*256+66 = 16706. Three characters use
            // weights 65536, 256 and 1, and any other length returns UInt32.MaxValue.
            if (ca.Length == 2)
            {
                // Convert.ToByte throws OverflowException for a character code above 255.
                uint highByte = Convert.ToByte(ca[0]); //将字符转换为8位无符号整数
                uint lowByte = Convert.ToByte(ca[1]);  //将字符转换为8位无符号整数
                result = highByte;
                result *= 256;
                result += lowByte;
            }
            else if (ca.Length == 3)
            {
                byte b0 = Convert.ToByte(ca[0]);
                byte b1 = Convert.ToByte(ca[1]);
                byte b2 = Convert.ToByte(ca[2]);

                result = b0;
                result *= 65536;
                result += (uint)b1 * 256;
                result += b2;
            }
            else
            {
                return UInt32.MaxValue;
            }
            return result;
        }
    }
}
