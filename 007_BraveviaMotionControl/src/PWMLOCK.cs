/*
 * Sends a lock value to the controller as a 6-byte packet, built on the app thread through a
 * synchronous Send. Dispatch handles no incoming packets.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 激光控制器PWM设置
    /// </summary>
    public class PWMLOCK : IControllerApp
    {
        private Controller owner;

        public string AppName { get; private set; }

        public PWMLOCK(Controller owner)
        {
            this.owner = owner;
            AppName = "PWMLOCK";
        }

        public bool Set(int nPWMLOCK)
        {
            PWMLOCK.PWMLOCKPara para = new PWMLOCK.PWMLOCKPara();
            para.nPWMLOCK = nPWMLOCK;
            para.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, para);
            return para.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            PWMLOCK.PWMLOCKPara para = obj as PWMLOCK.PWMLOCKPara;

            byte[] pkg = new byte[6];

            fixed (byte* pData = pkg)
            {
                // Bytes 4 and 5 stay zero. Only the low 8 bits of nPWMLOCK are sent, so 300 goes
                // out as 44. Result turns false only if WriteAppInfo fails.
                pData[0] = 0x06;
                pData[1] = 0x50;
                pData[2] = 0x00;
                pData[3] = (byte)para.nPWMLOCK;
            }

            if (!owner.WriteAppInfo(pkg))
            {
                para.Result = false;
            }
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public void Update()
        {
        }
        private class PWMLOCKPara
        {
            public int nPWMLOCK { get; set; }
            public bool Result { get; set; }
        }
    }
}
