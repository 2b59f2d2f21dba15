using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>The realtime CNC kernel of a device: its MCC and the command issuers of the channels.</summary>
    public class RTCNC
    {
        public RTCNC(Device device, string name)
        {
            Owner = device;
            FnapName = name;
            RTMCC = new RTMCC(this, name);
        }

        public Device Owner { get; private set; }

        public string FnapName { get; private set; }

        public RTMCC RTMCC { get; private set; }

        /// <summary>The NC command issuer of a channel, bound with its switch areas.</summary>
        public RTNccmdIssuer BindNccmdIssuer(int channelId, int numOfAxis)
        {
            RTNccmdIssuer issuer = new RTNccmdIssuer(this, FnapName + ".NccmdIssuer" + channelId);
            issuer.Configure(channelId, numOfAxis);
            return issuer;
        }

        public RTJogIssuer BindJogIssuer(int channelId, int numOfAxis)
        {
            RTJogIssuer issuer = new RTJogIssuer(this, FnapName + ".JogIssuer" + channelId);
            issuer.Configure(channelId, numOfAxis);
            return issuer;
        }

        public RTIncreaseIssuer BindIncreaseIssuer(int channelId, int numOfAxis)
        {
            RTIncreaseIssuer issuer = new RTIncreaseIssuer(this, FnapName + ".IncreaseIssuer" + channelId);
            issuer.Configure(channelId, numOfAxis);
            return issuer;
        }

        public RTHandWheelIssuer BindHandwheelIssuer(int channelId, int numOfAxis)
        {
            RTHandWheelIssuer issuer = new RTHandWheelIssuer(this, FnapName + ".HandwheelIssuer" + channelId);
            issuer.Configure(channelId, numOfAxis);
            return issuer;
        }
    }

    /// <summary>Base of the realtime command issuers; requests go to the kernel object FnapName.</summary>
    public abstract class CIssuer
    {
        public RTCNC Owner { get; protected set; }

        public string FnapName { get; protected set; }

        public int AxisCount { get; protected set; }

        public virtual bool IsActive => false;

        public virtual int ChannelId => -1;

        public virtual int State => 0;

        /// <summary>The kernel's up-buffer of the issuer (entries for the host), bound with its switch areas.</summary>
        public unsafe RingBufferEx* UpFifo { get; protected set; }

        /// <summary>Maps the issuer's axes (index in the channel) to the controller's axes.</summary>
        public unsafe bool Map(int[] map, int axisCount)
        {
            FNAP_ISSUER_MAP fnap = new FNAP_ISSUER_MAP { AxisCount = Math.Min(axisCount, FNAP_ISSUER_MAP.MaxAxes) };
            for (int i = 0; i < fnap.AxisCount && i < map.Length; i++)
            {
                fnap.Map[i] = map[i];
            }
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ISSUER_MAP), sizeof(FNAP_ISSUER_MAP), FnapName, "FnapMap");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        /// <summary>Sends Lua-style setting text to the issuer; msg is the kernel's error text when it fails.</summary>
        public virtual unsafe bool ReadSetting(string code, out string msg)
        {
            FNAP_SETTING_DATA fnap = new FNAP_SETTING_DATA();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(code);
            if (bytes.Length >= FNAP_SETTING_DATA.LuaStringLength)
            {
                msg = "Setting code is too long.";
                return false;
            }
            Marshal.Copy(bytes, 0, new IntPtr(fnap.LuaString), bytes.Length);
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_SETTING_DATA), sizeof(FNAP_SETTING_DATA), FnapName, "FnapReadSetting");
            Owner.Owner.DeviceIoControl(&fnap.Header);
            msg = fnap.Ret ? string.Empty : Marshal.PtrToStringAnsi(new IntPtr(fnap.ErrorBuf));
            return fnap.Ret;
        }
    }
}
