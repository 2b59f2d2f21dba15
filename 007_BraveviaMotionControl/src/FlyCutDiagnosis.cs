/*
 * Runs a fly-cut diagnosis for one Controller as a state machine and exchanges small byte packages
 * with it. Configure, TryStartDiagnose and TryStopDiagnose run their state checks through the app
 * thread's SynchronizationContext.Send, reached via Owner.Owner.Owner. They return the result that
 * the callback writes into a parameter object. Update sends the start or stop package with retry
 * counting, times out a missing start acknowledgement, and sends a heartbeat while running.
 * Dispatch reads incoming packages only while waiting for the start acknowledgement, and moves the
 * machine to ON_WORK or back to IDLE.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Bravevia.MotionControl
{
	public partial class FlyCutDiagnosis : IControllerApp
	{
		private const byte SUB_PNN = 0x4B;//飞剪自动测试sub pnn号
		private const byte MAX_AXIS_NUM = 3;//支持轴数量的最大值
		private const byte MIN_AXIS_NUM = 2;//支持轴数量的最小值
		/// <summary>
		/// Milliseconds, compared against differences of Environment.TickCount values.
		/// </summary>
		private const uint MAX_WAIT_ACK_TIME = 5000;//最大的等待时间
		private const uint SEND_HEARTBEAT_PERIOD = 5000;//发送应用层心跳的周期
		private const byte MAX_SEND_FAIL_NUM = 10;//发送命令请求最大失败数量

		/// <summary>
		/// 诊断工作状态
		/// </summary>
		public enum DIAGNOSIS_STEP : Int32
		{
			IDLE = 0,
			CONFIGURED,
			WAIT_SEND_START,
			WAIT_ACK_START,
			ON_WORK,
			WAIT_SEND_STOP,
			/// <summary>
			/// RUN has the same value as ON_WORK, so the two compare equal.
			/// </summary>
			RUN = ON_WORK
		}

		/// <summary>
		/// 诊断错误代码
		/// </summary>
		public enum DIAGNOSIS_ERRCODE : Int32
		{
			NO_ERROR = 0,
			INVALID_CONFIG_PARAM,
			SEND_START_PACKAGE_ERROR,
			SEND_STOP_PACKAGE_ERROR,
			RECEIVE_START_ACK_OVERTIME,
			RECEIVE_START_ACK_ERROR,
		}

		/// <summary>
		/// 核心运行对象
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8)]
		private struct FNAP_FLYCUT_DIAGNOSIS_CONFIGURE
		{
			/// <summary>
			/// Sequential layout with Pack 8 keeps the header, fifo pointer and size in the order
			/// of the native record.
			/// </summary>
			public FNAP_HEADER Header;
			//核心交换运行对象
			public unsafe BLOCKRINGBUFFER* pFlyCutDiagnosisFifo;
			//核心交换运行对象的大小
			public Int32 nSizeofFlyCutDiagnosisFifo;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 8)]
		public struct FlycutDiagnosisConfig
		{
			public Int32 AxisNum;//轴数量
			public byte[] AxisOrders;//轴配置次序，如果未含有某一个从站则配置该从站的序号为255
		}

		private DIAGNOSIS_STEP diagnosisState;
		public DIAGNOSIS_STEP DiagnosisState
		{
			get { return diagnosisState; }
			set { diagnosisState = value; }
		}

		private DIAGNOSIS_ERRCODE errorCode;
		public DIAGNOSIS_ERRCODE ErrorCode
		{
			get { return errorCode; }
			set { errorCode = value; }
		}

		private unsafe BLOCKRINGBUFFER* m_pFlyCutDiagnosisFifo = null;//层间交换fifo
		private FlycutDiagnosisConfig diagnosisConfig;//本次诊断时的配置参数
		private uint sendHeartBeatTime;//发送心跳的时间戳
		private uint sendStartTime;//发送启动命令的时间戳
		private uint sendStartErrCnt;//发送启动命令未成功的数量
		private uint sendStopErrCnt;//发送停止命令未成功的数量
		private Controller Owner;

		public FlyCutDiagnosis(Controller controller)
		{
			AppName = "FlyCutDiagnosis";
			Owner = controller;
			this.DiagnosisState = DIAGNOSIS_STEP.IDLE;
			this.ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
			this.diagnosisConfig.AxisNum = 0;
			// There are always three slots, so BuildPackage can read index 2 even when only two
			// axes are configured.
			this.diagnosisConfig.AxisOrders = new byte[MAX_AXIS_NUM];
			this.InitFlyCutDiagnosisFifo(controller.FnapName);
		}

		unsafe public IntPtr FlyCutDiagnosisFifo
		{
			get
			{
				// The fifo pointer is exposed only while ON_WORK; in every other state callers get
				// IntPtr.Zero.
				return DiagnosisState == DIAGNOSIS_STEP.ON_WORK ? (IntPtr)this.m_pFlyCutDiagnosisFifo : IntPtr.Zero;
			}
		}

		public bool Configure(byte[] axisOrders)
		{
			FlyCutDiagnosisParaMeters para = new FlyCutDiagnosisParaMeters();
			// AxisNum keeps the caller's full count while at most three orders are copied. Four
			// orders therefore give AxisNum 4, which ConfigureCallBack rejects as
			// INVALID_CONFIG_PARAM. A null array throws at Length.
			Int32 length = axisOrders.Length > MAX_AXIS_NUM ? MAX_AXIS_NUM : axisOrders.Length;
			para.AxisNum = axisOrders.Length;
            para.AxisOrders = new byte[length];
			Array.Copy(axisOrders, para.AxisOrders, length);
			para.Result = false;
			// Send runs the callback synchronously on the app thread's context, so para.Result is
			// already set when this returns.
			Owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ConfigureCallBack), para);
			return para.Result;
		}

		private void ConfigureCallBack(object obj)
		{
			FlyCutDiagnosisParaMeters para = (FlyCutDiagnosisParaMeters)obj;
			// Reconfiguring is allowed only from IDLE or CONFIGURED; in any other state the call
			// fails without touching ErrorCode.
			if (this.DiagnosisState != DIAGNOSIS_STEP.IDLE
				&& this.DiagnosisState != DIAGNOSIS_STEP.CONFIGURED)
			{
                para.Result = false;
				return;
			}
            if (para.AxisNum < MIN_AXIS_NUM || para.AxisNum > MAX_AXIS_NUM)
            {
                this.ErrorCode = DIAGNOSIS_ERRCODE.INVALID_CONFIG_PARAM;
                this.DiagnosisState = DIAGNOSIS_STEP.IDLE;
                para.Result = false;
                return;
            }
            diagnosisConfig.AxisNum = para.AxisNum;
            for (int i = 0; i < diagnosisConfig.AxisNum; i++)
            {
                this.diagnosisConfig.AxisOrders[i] = para.AxisOrders[i];
            }
            this.ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
            this.DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
            para.Result = true;
		}

		public bool TryStartDiagnose()
		{
            FlyCutDiagnosisControllResult para = new FlyCutDiagnosisControllResult();
			para.Result = false;
			Owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(TryStartDiagnoseCallBack), para);
			return para.Result;
		}

		private void TryStartDiagnoseCallBack(object state)
		{
			FlyCutDiagnosisControllResult para = (FlyCutDiagnosisControllResult)state;
			// Start needs a prior successful Configure; the start package itself is sent later by
			// Update.
			if (this.DiagnosisState != DIAGNOSIS_STEP.CONFIGURED)
			{
                para.Result = false;
				return;
			}
			this.DiagnosisState = DIAGNOSIS_STEP.WAIT_SEND_START;
            para.Result = true;
		}

		public bool TryStopDiagnose()
		{
            FlyCutDiagnosisControllResult para = new FlyCutDiagnosisControllResult();
			para.Result = false;
			Owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(TryStopDiagnoseCallBack), para);
			return para.Result;
		}

		private void TryStopDiagnoseCallBack(object state)
		{
			FlyCutDiagnosisControllResult para = (FlyCutDiagnosisControllResult)state;
			// Stop is accepted only while ON_WORK, and Update then sends the stop package.
			if (this.DiagnosisState != DIAGNOSIS_STEP.ON_WORK)
			{
                para.Result = false;
				return;
			}
			this.DiagnosisState = DIAGNOSIS_STEP.WAIT_SEND_STOP;
            para.Result = true;
		}

		public void Update()
		{
			UInt32 curTime = GetTickCount();
			if (this.DiagnosisState == DIAGNOSIS_STEP.WAIT_SEND_START)
			{
				Byte[] package;
				BuildPackage(true, out package);
				if (Owner.WriteAppInfo(package))
				{
					this.sendStartTime = GetTickCount();
					this.ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
					this.DiagnosisState = DIAGNOSIS_STEP.WAIT_ACK_START;
				}
				else
				{
					this.sendStartErrCnt++;
					// Once the failure count exceeds 10, the send gives up and falls back to
					// CONFIGURED with SEND_START_PACKAGE_ERROR. Until then, each later Update
					// retries the send.
					if (this.sendStartErrCnt > MAX_SEND_FAIL_NUM)
					{
						this.ErrorCode = DIAGNOSIS_ERRCODE.SEND_START_PACKAGE_ERROR;
						this.DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
					}
				}
				return;
			}
			if (DiagnosisState == DIAGNOSIS_STEP.WAIT_SEND_STOP)
			{
				Byte[] package;
				BuildPackage(false, out package);
				if (Owner.WriteAppInfo(package))
				{
					this.ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
					this.DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
				}
				else
				{
					this.sendStopErrCnt++;
					if (this.sendStopErrCnt > MAX_SEND_FAIL_NUM)
					{
						this.ErrorCode = DIAGNOSIS_ERRCODE.SEND_STOP_PACKAGE_ERROR;
						// After too many failed stop writes, the diagnosis is treated as still
						// running.
						this.DiagnosisState = DIAGNOSIS_STEP.ON_WORK;
					}
				}
				return;
			}
			if (DiagnosisState == DIAGNOSIS_STEP.WAIT_ACK_START)
			{
				// Unsigned subtraction survives tick-count wrap: a start of 0xFFFFFF00 and a
				// current time of 0x00000100 give 0x200, that is 512 ms.
				if ((curTime - this.sendStartTime) > MAX_WAIT_ACK_TIME)
				{
					this.ErrorCode = DIAGNOSIS_ERRCODE.RECEIVE_START_ACK_OVERTIME;
					this.DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
				}
				return;
			}
			//检查是否发送心跳
			if (DiagnosisState == DIAGNOSIS_STEP.ON_WORK
				&& (curTime - sendHeartBeatTime) > SEND_HEARTBEAT_PERIOD)
			{
				// The timestamp is taken before sending, so the period counts from this check
				// whether or not the write succeeds.
				this.sendHeartBeatTime = curTime;
				SendHeartBeat();
			}
		}

		unsafe public bool Dispatch(Byte[] package)
		{
			// Returns false outside WAIT_ACK_START. Inside that state every package counts as
			// handled, and a short or unrelated one leaves the state unchanged.
			if (DiagnosisState != DIAGNOSIS_STEP.WAIT_ACK_START)
			{
				return false;
			}
			if (package == null || package.Length < 4)
			{
				return true;
			}
			fixed (Byte* pData = package)
			{
				Byte pnn = pData[1], sub_pnn = pData[2];
				// A start acknowledgement has pnn 0xF1 and this app's sub pnn. If byte 3 is 0, the
				// start was refused and the machine returns to IDLE; any other value moves it to
				// ON_WORK.
				if (sub_pnn == SUB_PNN && pnn == 0xF1)
				{
					if (pData[3] == 0)
					{
						ErrorCode = DIAGNOSIS_ERRCODE.RECEIVE_START_ACK_ERROR;
						DiagnosisState = DIAGNOSIS_STEP.IDLE;
						return true;
					}
					ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
					DiagnosisState = DIAGNOSIS_STEP.ON_WORK;
				}
			}
			return true;
		}

		#region 内部函数
		private void SendHeartBeat()
		{
			Byte[] package = new Byte[3];
			package[0] = 3;//长度
			package[1] = 0;//heartbeating
			package[2] = SUB_PNN;//sub pnn
			// The write result is ignored, so a failed heartbeat simply waits for the next period.
			Owner.WriteAppInfo(package);
		}

		private void BuildPackage(Boolean isStartDiagnose, out Byte[] package)
		{
			package = new Byte[7];//长度+pnn+sub_pnn+启停标志位+3轴次序
			// Two axes give the package [6, 1, 0x4B, command, o0, o1, o2]; byte 6 is still filled
			// because AxisOrders always has three entries.
			if (diagnosisConfig.AxisNum == 2)
			{
				package[0] = 6;//长度
			}
			else if (diagnosisConfig.AxisNum == 3)
			{
				package[0] = 7;//长度
			}
			else
			{
				// Any other axis count leaves an all-zero package; the sending states are reached
				// only after Configure has limited AxisNum to 2 or 3.
				return;
			}
			package[1] = 1;//pnn
			package[2] = SUB_PNN;//sub pnn
			if (isStartDiagnose)
			{
				package[3] = 1;//command
			}
			else
			{
				package[3] = 0;//command
			}
			package[4] = this.diagnosisConfig.AxisOrders[0];
			package[5] = this.diagnosisConfig.AxisOrders[1];
			package[6] = this.diagnosisConfig.AxisOrders[2];
		}
		#endregion

		#region 私有函数
		private static UInt32 GetTickCount()
		{
			// The cast to uint keeps the count continuous across the wrap from int.MaxValue to
			// int.MinValue, which the elapsed-time checks rely on.
			return (uint)Environment.TickCount;
		}
		#endregion


		#region IControllerApp
		public String AppName { get; private set; }

		#endregion

	}
}
