/*
 * Caches a total pulse count for each axis as reported by the controller. Dispatch accepts
 * SEND_TOTAL_PULSE packets in any state and overwrites every axis's value, and Get reads the
 * cached value for one axis on the application thread. Values stay 0 until the first packet
 * arrives.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
	public class SendTotalPulse : IControllerApp
	{
        public class SendTotalPulseParaMeters
        {
            public int AxisIndex { get; set; }

            public UInt32 TotalPulse { get; set; }

            public ApplicationException StepException { get; set; }
        }
		private Controller owner;
		private uint[] totalPulse;
		
		public SendTotalPulse (Controller controller)
		{
			owner = controller;
			AppName = "SendTotalPulse";
			totalPulse = new uint[owner.NumofAxis];
		}

        /// <summary>
        /// The index must be 0..NumofAxis-1, and the value is whatever the last packet reported.
        /// </summary>
        public void Get(int axisIndex, out UInt32 totalPulse)
		{
			if (axisIndex < 0 || axisIndex >= owner.NumofAxis)
			{
                throw new ArgumentException("轴索引错误");
			}
            SendTotalPulseParaMeters para = new SendTotalPulseParaMeters() { AxisIndex = axisIndex };
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetCallBack), para);
            if (para.StepException != null)
            {
                throw para.StepException;
            }
            totalPulse = para.TotalPulse;
		}

        private void GetCallBack(object obj)
        {
            SendTotalPulseParaMeters para = (SendTotalPulseParaMeters)obj;
            int axisIndex = para.AxisIndex;
            para.TotalPulse = totalPulse[axisIndex];
        }

        /// <summary>
        /// No periodic work; data arrives only through Dispatch.
        /// </summary>
        public void Update()
        {
        }
		
		unsafe public bool Dispatch(Byte[] package)
		{
            if (package == null || package.Length < 3)
            {
                return false;
            }
            fixed (byte* pBuffer = package)
            {
                if (*((UInt16*)(pBuffer + 1)) == (ushort)ProtPackage.SEND_TOTAL_PULSE)
                {
                    // The packet carries NumofAxis UInt32 values after the 3-byte header, so 4
                    // axes need 3 + 16 = 19 bytes.
                    if (owner.NumofAxis > totalPulse.Length || package.Length < 3 + owner.NumofAxis * 4)
                    {
                        return false;
                    }
                    for (int i = 0; i < owner.NumofAxis; ++i)
                    {
                        // Value i is read from offset 3 + 4i in native byte order.
                        totalPulse[i] = *((UInt32*)((int*)(pBuffer + 3) + i));
                    }
                    return true;
                }
                return false;
            }
		}
		
		#region Propery
		public string AppName 
        {get; private set;}
		#endregion
	}
}
