using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    // Controller apps that the model classes and ControllerApp.dll create but whose code was not
    // shipped. Packet codes follow the layout of the other apps: [length][code, 2 bytes][data].

    /// <summary>Base of the apps that send one-shot setting packets on the app thread.</summary>
    public abstract class PacketApp : IControllerApp
    {
        protected readonly Controller owner;

        protected PacketApp(Controller controller, string appName)
        {
            owner = controller;
            AppName = appName;
        }

        public string AppName { get; private set; }

        public virtual bool Dispatch(byte[] package)
        {
            return false;
        }

        public virtual void Update()
        {
        }

        /// <summary>Writes [length][code][data] on the app thread; false when the controller link does not take it.</summary>
        protected bool Send(ushort code, params byte[] data)
        {
            byte[] package = new byte[3 + data.Length];
            package[0] = (byte)package.Length;
            package[1] = (byte)(code & 0xFF);
            package[2] = (byte)(code >> 8);
            Array.Copy(data, 0, package, 3, data.Length);
            bool result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(_ => result = owner.WriteAppInfo(package), null);
            return result;
        }
    }

    /// <summary>Buzzer of a panel.</summary>
    public class Buzzer : PacketApp
    {
        public Buzzer(Controller controller) : base(controller, "Buzzer")
        {
        }
    }

    /// <summary>Fn key state of a panel.</summary>
    public class FnFlag : PacketApp
    {
        public FnFlag(Controller controller) : base(controller, "FnFlag")
        {
        }
    }

    public struct MinPulseWidthConfig
    {
        public ushort MinPulseWidth;
    }

    /// <summary>Minimal pulse width of the pulse outputs; ReturnValue is the last width the controller reported.</summary>
    public class MinPulseWidth : PacketApp
    {
        // Not 0x3101: that is LambdaPLC's config packet.
        private const ushort CODE = 0x3301;

        public MinPulseWidth(Controller controller) : base(controller, "MinPulseWidth")
        {
            ReturnValue = -1;
        }

        public int ReturnValue { get; private set; }

        public bool Set(MinPulseWidthConfig config)
        {
            return Send(CODE, (byte)(config.MinPulseWidth & 0xFF), (byte)(config.MinPulseWidth >> 8));
        }

        public override bool Dispatch(byte[] package)
        {
            if (package == null || package.Length < 5 || BitConverter.ToUInt16(package, 1) != CODE)
            {
                return false;
            }
            ReturnValue = BitConverter.ToUInt16(package, 3);
            return true;
        }
    }

    public enum ServoCycleErrorCode
    {
        None,
        InvalidCycle,
        WriteFailed,
    }

    public enum PhoenixCycleErrorCode
    {
        None,
        InvalidCycle,
        WriteFailed,
    }

    /// <summary>Communication cycles of the controller: the servo cycle and the Phoenix (controller) cycle, in µs.</summary>
    public class CommunicationCycle : PacketApp
    {
        private const ushort SERVO_CYCLE = 0x3201;
        private const ushort PHOENIX_CYCLE = 0x3202;

        public CommunicationCycle(Controller controller) : base(controller, "CommunicationCycle")
        {
        }

        public ServoCycleErrorCode ConfigServoCycle(ushort cycleUs)
        {
            if (cycleUs == 0)
            {
                return ServoCycleErrorCode.InvalidCycle;
            }
            return Send(SERVO_CYCLE, (byte)(cycleUs & 0xFF), (byte)(cycleUs >> 8)) ? ServoCycleErrorCode.None : ServoCycleErrorCode.WriteFailed;
        }

        public PhoenixCycleErrorCode ConfigPhoenixCycle(ushort cycleUs)
        {
            if (cycleUs == 0)
            {
                return PhoenixCycleErrorCode.InvalidCycle;
            }
            return Send(PHOENIX_CYCLE, (byte)(cycleUs & 0xFF), (byte)(cycleUs >> 8)) ? PhoenixCycleErrorCode.None : PhoenixCycleErrorCode.WriteFailed;
        }
    }
}
