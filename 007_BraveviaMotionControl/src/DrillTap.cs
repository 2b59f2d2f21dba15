/*
 * Configures and monitors rigid tapping on the controller. Set checks the arguments, and its
 * callback on the application thread reduces the feed and compensation ratios by their greatest
 * common divisor, writes the 30- or 32-byte DRILL packet at once and moves to WRITING. Dispatch
 * then waits for the completion packet carrying the Z pulse count and axis number, sets tapEnd and
 * returns to IDLE, and Get reports that data. Start sends a separate enable packet with a mask and
 * value, independent of the state machine.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{	
	public class DrillTap : IControllerApp
	{
        public class DrillSwitch
        {
            public Byte Mask { get; set; }
            public Byte Value { get; set; }
            public bool Result { get; set; }
        }

        /// <summary>
        /// Carries arguments to SetCallBack and results back from GetCallBack; fields a call does
        /// not use are left at their defaults.
        /// </summary>
        public class DrillTapParaMeters
        {
            public Byte OnOffFlag { get; set; }
            public Byte Sign { get; set; }
            public Byte IndexZ { get; set; }
          
            public int Numerator { get; set; }
            public int Denominator { get; set; }
            
            public int PulseZ { get; set; }

            public int StopMaxSpeed { get; set; }           //停止时目标速度
            public int CompansationNumerator { get; set; }  //停止前Z轴补偿轴的补偿比分子
            public int CompansationDenominator { get; set; }//停止前Z轴补偿轴的补偿比分母
            public int MaxStopCompansationDiffer { get; set; } //Z轴与补偿轴最大允许的位置误差只用于速度限定

            public int SpindleIndex { get; set; }
            public int DrillNo { get; set; }
            
            public Boolean TapEnd { get; set; }
            public int AxisNo { get; set; }

            public ApplicationException StepException { get; set; }
        }

        /// <summary>
        /// pulseZ, axisNo and tapEnd hold the last completion report, and a successful Set resets
        /// pulseZ and tapEnd.
        /// </summary>
        private int pulseZ;          //z轴的脉冲数
        private int axisNo;          //刀库轴编号
		private Byte onOffFlag;		//攻丝功能开关标志

		//状态机定义
        private enum DrillStep : int
		{
            IDLE,
            WRITING,
            READING,
		}
        /// <summary>
        /// WRITING means a parameter packet was sent and a completion packet is awaited.
        /// </summary>
        private DrillStep Step;
		
		private Controller owner;
        private Boolean tapEnd;			//攻丝完成后发送的信号置 TRUE

		public DrillTap(Controller controller)
		{
			owner = controller;
			AppName = "DrillTap";
            Step = DrillStep.IDLE;
            pulseZ = 0;
            tapEnd = false;
        }

        /// <summary>
        /// Works only while WRITING and needs at least 8 bytes. The UInt16 at offset 1 must equal
        /// ProtPackage.DRILL, an int pulse count sits at offsets 3-6 and the axis number at offset
        /// 7.
        /// </summary>
        unsafe public bool Dispatch(Byte[] package)
        {
            if (Step != DrillStep.WRITING)
            {
                return false;
            }

            if (package == null || package.Length < 8)
            {
                return false;
            }

            fixed (byte* pBuffer = package)
            {
                //攻丝完成后发送的数据包头
                if (*((UInt16*)(pBuffer + 1)) != (ushort)ProtPackage.DRILL)
                {
                    return false;
                }

                //设置攻丝完成后的标志位，等待主程序读出并清零。
                tapEnd = true;

                pulseZ = *((int*)(pBuffer + 3));
                axisNo = pBuffer[7];

                //返回空闲
                Step = DrillStep.IDLE;
            }

            return true;
        }

		/// <summary>
		/// Nothing is polled here: Set writes its packet directly and Dispatch handles the reply.
		/// </summary>
		public void Update()
		{
			
		}
		/// <summary>
		/// indexZ may be at most NumofAxis. A zero denominator is allowed only when onOffFlag is 0,
		/// so enabling tapping needs a nonzero compansationDenominator even though its default is
		/// 0. Spindle and drill number are sent only if both differ from -1.
		/// </summary>
		public void Set(Byte onOffFlag, Byte sign, int numerator, int denominator, Byte indexZ = 2,
            int stopMaxSpeed = 0, int compansationNumerator = 0, int compansationDenominator = 0, int maxStopCompansationDiffer = 0, int spindleIndex = -1, int drillNo = -1)
		{
			if (indexZ < 0 || indexZ > owner.NumofAxis)
			{
                throw new ArgumentException("轴索引错误");
			}
            if (denominator == 0 || compansationDenominator == 0)
            {
                if (onOffFlag != 0)
                {
                    throw new ArgumentException("参数错误");

                }
            }
            DrillTapParaMeters para = new DrillTapParaMeters() {
                OnOffFlag = onOffFlag,
                Sign = sign,
                Numerator = numerator,
                Denominator = denominator,
                IndexZ = indexZ,
                StopMaxSpeed = stopMaxSpeed,
                CompansationNumerator = compansationNumerator,
                CompansationDenominator = compansationDenominator,
                MaxStopCompansationDiffer = maxStopCompansationDiffer,
                SpindleIndex = spindleIndex,
                DrillNo = drillNo };
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallBack), para);
            if (para.StepException != null)
            {
                throw para.StepException;
            }
		}
		
        /// <summary>
        /// Euclid's algorithm: Gcd(200, 50) recurses to Gcd(50, 0) and returns 50. Gcd(0, 0) is 0,
        /// which SetCallBack maps to the ratio 0/1.
        /// </summary>
        private int Gcd(int num, int den)
        {
            //计算两个数的最大公约数
            if (den != 0)
            {
                return Gcd(den, num % den);
            }
            return num;
        }
        /// <summary>
        /// There is no busy check, so a new Set while WRITING rewrites the parameters and restarts
        /// the wait. Both ratios are reduced first, so 200/50 is sent as 4/1.
        /// </summary>
        unsafe private void SetCallBack(Object obj)
        {
            DrillTapParaMeters para = (DrillTapParaMeters)obj;
            int numerator = para.Numerator;
            int denominator = para.Denominator;
            onOffFlag = para.OnOffFlag;

            int gcdNum = Gcd(numerator, denominator);
            int splitNumerator = (gcdNum == 0 ? 0 : numerator / gcdNum);
            int splitDenominator = (gcdNum == 0 ? 1 : denominator / gcdNum);

            numerator = para.CompansationNumerator;
            denominator = para.CompansationDenominator;

            gcdNum = Gcd(numerator, denominator);
            int cSplitNumerator = (gcdNum == 0 ? 0 : numerator / gcdNum);
            int cSplitDenominator = (gcdNum == 0 ? 1 : denominator / gcdNum);

            // 30 bytes when the spindle or drill number is -1, otherwise 32 with the two extra
            // bytes at offsets 30 and 31.
            byte length;
            if (para.DrillNo == -1 || para.SpindleIndex == -1)
            {
                length = 30;
            }
            else
            {
                length = 32;
            }
            byte[] sendBuffer = new Byte[length];

            sendBuffer[0] = length;                  //长度
            sendBuffer[1] = (byte)ProtPackage.DRILL;        //攻丝包命令 
            sendBuffer[2] = 0;                    //8位数据方式
            sendBuffer[3] = onOffFlag;            //攻丝功能开关
            sendBuffer[4] = para.Sign;            //攻丝方向
            // Layout: ints at 5 and 9 hold the tapping ratio, and ints at 14, 18, 22 and 26 hold
            // the stop speed, the compensation ratio and the allowed position difference, all in
            // native byte order.
            fixed (byte* p1 = sendBuffer)
            {
                //设置攻丝的分子
                *((int*)(p1 + 5)) = splitNumerator;
                //设置攻丝的分母
                *((int*)(p1 + 9)) = splitDenominator;
                //停止时目标速度
                *((int*)(p1 + 14)) = para.StopMaxSpeed;
                //停止前Z轴补偿轴的补偿比分子
                *((int*)(p1 + 18)) = cSplitNumerator;
                //停止前Z轴补偿轴的补偿比分母
                *((int*)(p1 + 22)) = cSplitDenominator;
                //Z轴与补偿轴最大允许的位置误差只用于速度限定
                *((int*)(p1 + 26)) = para.MaxStopCompansationDiffer;

                if (length == 32)
                {
                    sendBuffer[30] = (byte)para.SpindleIndex;
                    sendBuffer[31] = (byte)para.DrillNo;
                }
            }
            // Written after the fixed block; offset 13 sits between the ratio denominator and the
            // stop speed.
            sendBuffer[13] = para.IndexZ;         //攻丝轴

            // On a write failure the state is left as it was, and Set rethrows the error.
            if (!owner.WriteAppInfo(sendBuffer))
            {
                para.StepException = new ApplicationException("攻丝参数写入失败");
                return;
            }

            tapEnd = false;
            pulseZ = 0;
            //设置状态机
            Step = DrillStep.WRITING;
        }
     
        public bool Start(Byte mask, Byte value)
        {
            DrillSwitch switcher = new DrillSwitch();
            switcher.Mask = mask;
            switcher.Value = value;

            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(StartCallBack), switcher);
            return switcher.Result;
        }

        /// <summary>
        /// Frame [5, ENABLE, 0x25, mask, value]; the result is whether the write succeeded.
        /// </summary>
        public void StartCallBack(Object obj)
        {
            DrillSwitch _switch = (DrillSwitch)obj;

            byte[] sendBuffer = new Byte[5];
            sendBuffer[0] = 0x05;
            sendBuffer[1] = (byte)ProtPackage.ENABLE;		//攻丝功能开关
            sendBuffer[2] = 0x25;
            sendBuffer[3] = _switch.Mask;       			//攻丝开关掩码
            sendBuffer[4] = _switch.Value;      			//攻丝开关掩码对应的值
            _switch.Result = owner.WriteAppInfo(sendBuffer);
        }
        

		/// <summary>
		/// Returns tapEnd, which reading does not clear, so it stays true until the next successful
		/// Set. pulseZ and axisNo are copied out in the same callback.
		/// </summary>
		public bool Get(ref int pulseZ, ref int axisNo)
		{
            DrillTapParaMeters para = new DrillTapParaMeters();
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetCallBack), para);

            pulseZ = para.PulseZ;
            axisNo = para.AxisNo;
            return para.TapEnd;
		}

        private void GetCallBack(object obj)
        {
            DrillTapParaMeters para = (DrillTapParaMeters)obj;
            para.TapEnd = tapEnd;
            para.PulseZ = pulseZ;
            para.AxisNo = axisNo;
        }
		
        #region Property
        public string AppName { get; private set; }
        #endregion
	}
}
