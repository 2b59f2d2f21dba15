using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registration (licence) data kept on the board. Until the board answers, nothing is matched
    /// and a limited registration counts as expired.
    /// </summary>
    public unsafe class RegisterInfo
    {
        private readonly Device owner;
        private FNAP_REG_INFO info;

        internal RegisterInfo(Device device)
        {
            owner = device;
        }

        /// <summary>Raised when a register code was accepted, so the servos can take the new licence.</summary>
        public event Action ServoRegisterEventHandler;

        public string DeviceNo
        {
            get { fixed (byte* p = info.DeviceNo) return info.Ret ? Marshal.PtrToStringAnsi((IntPtr)p) : string.Empty; }
        }

        public string SelfTest
        {
            get { fixed (byte* p = info.SelfTest) return info.Ret ? Marshal.PtrToStringAnsi((IntPtr)p) : string.Empty; }
        }

        public bool IsBoardMatched => info.Ret && info.IsBoardMatched;

        public bool IsLimited => !info.Ret || info.IsLimited;

        public bool IsExpired => !info.Ret || (info.IsLimited && info.RemainHours == 0);

        public RegisterTime RemainTime => new RegisterTime(info.Ret ? TimeSpan.FromHours(info.RemainHours) : TimeSpan.Zero);

        /// <summary>Result code of the last Register; 0 is success.</summary>
        public uint RegResult { get; private set; } = uint.MaxValue;

        public bool IsSucceed => RegResult == 0;

        internal void Update()
        {
            FNAP_REG_INFO fnap = new FNAP_REG_INFO();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_REG_INFO), sizeof(FNAP_REG_INFO), owner.FnapName, "FnapGetRegInfo");
            owner.DeviceIoControl(&fnap.Header);
            info = fnap;
        }

        public void UpdateRemainTime()
        {
            Update();
        }

        /// <summary>Registers with the code (NcTune's registration dialog sets it); the board checks it.</summary>
        public string RegCode
        {
            set { Register(value); }
        }

        /// <summary>Hands the register code to the board, which checks it.</summary>
        public void Register(string code)
        {
            FNAP_REGISTER fnap = new FNAP_REGISTER { Result = uint.MaxValue };
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(code ?? string.Empty);
            Marshal.Copy(bytes, 0, (IntPtr)fnap.Code, Math.Min(bytes.Length, FNAP_REGISTER.CodeLength - 1));
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_REGISTER), sizeof(FNAP_REGISTER), owner.FnapName, "FnapRegister");
            owner.DeviceIoControl(&fnap.Header);
            RegResult = fnap.Result;
            Update();
            if (IsSucceed)
            {
                ServoRegisterEventHandler?.Invoke();
            }
        }
    }

    /// <summary>Remaining licensed time as the board counts it (whole hours).</summary>
    public class RegisterTime
    {
        public RegisterTime(TimeSpan rawTime)
        {
            RawTime = rawTime;
        }

        public TimeSpan RawTime { get; private set; }

        public int Days => RawTime.Days;

        public int Hours => RawTime.Hours;

        public double TotalHours => RawTime.TotalHours;
    }
}
