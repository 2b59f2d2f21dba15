/*
 * Estimates one axis's root-mean-square torque load on a 20 ms timer. While sampling is on, each
 * tick reads the torque value on monitor channel 3, stores it in a 256-slot ring buffer and keeps
 * a running sum of squares. SetMonitorOption and ResetMonitorOption switch channel 3 to torque and
 * back. The Started and Stopping handlers turn sampling on and off. If a tick finds channel 3 set
 * to something other than torque, it stops sampling and clears the buffer.
 */
using System;
using System.Threading;
using ControllerApp;
using Bravevia.Phoenix.MotionControl.Core;

namespace LoadFactorMonitor
{
	public class InnerLoadFactorMonitor
	{
		//缓冲区长度
		const int bufferLength = 256;
		//无效监测选项
		const int invalidOption = 255;
		//转矩监测选项
		const int tqrOption = 11;

		//当前写入缓冲区位置，默认缓冲区起始；
		int flag;
		//当前平方累和
		int quadreticSum;
		//缓冲区
		int[] loadFactorBuffer;
		//原始Monitor设置索引
		int originalOption;
		//缓冲区是否写满，默认否
		bool isFilled;
		//是否处于监测状态
		bool isMonitoring;
		//计时控制器
		Timer timer;
		//数据轴
		Axis ownerAxis;
		//内监测器
		InnerMonitor monitor;
		//当前扭矩
		public int CurrentLoadFactor
		{
			get
			{
				if ((!isMonitoring) || (ownerAxis.CommMode == CommMode.Unknown))
				{
					// Reports zero while sampling is off or the axis communication mode is
					// unknown, and that zero is also what gets squared into the buffer.
					return 0;
				}
				return monitor.Option3;
			}
		}
		//监测槽2（伺服输入位：限位、原点；SystemFunction.UserParm 读取）
		public int MonoitorSlot2 => monitor.Option2;
		//总体扭矩
		public double CumulativeLoadFactor { get; private set; }

		public InnerLoadFactorMonitor(Axis axis,InnerMonitor monitor)
		{
			ownerAxis = axis??throw new NullReferenceException("InnerLoadFactorMonitor.Axis");
			this.monitor = monitor ?? throw new NullReferenceException("InnerLoadFactorMonitor.Monitor");
			loadFactorBuffer = new int[bufferLength];
			flag = 0;
			quadreticSum = 0;
			originalOption = invalidOption;
			isFilled = false;
			isMonitoring = false;

			// The timer is created disabled with a -1 due time, then Change(0, 20) starts it
			// ticking at once and every 20 ms after.
			timer = new Timer((o) =>
			{
				OnInnerTick();
			}, null, -1, 20);//20ms一次
			timer.Change(0, 20);
		}

		internal void OnMonitorStarted(object sender,EventArgs e)
		{
			isMonitoring = true;
		}

		internal void OnMonitorStopping(object sender, EventArgs e)
		{
			isMonitoring = false;
			ResetBuffer();
		}

		//恢复原始监控设置
		internal void ResetMonitorOption()
		{
			if(ownerAxis.CommMode == CommMode.Unknown)
			{
				return;
			}

			monitor.Options[3] = originalOption;
		}

		//设置监控设置，获取扭矩
		internal void SetMonitorOption()
		{
			if (ownerAxis.CommMode == CommMode.Unknown)
			{
				return;
			}
			// The original option is saved only when channel 3 is not already torque from a
			// running load monitor, so a restart keeps the earlier saved value instead of storing
			// 11.
			if (!isMonitoring || monitor.Options[3] != tqrOption)
			{
				originalOption = monitor.Options[3];
			}
			monitor.Options[3] = tqrOption;
		}

		//内监测器主动监测
		private void OnInnerTick()
		{
			if ((!isMonitoring)||(ownerAxis.CommMode == CommMode.Unknown))
			{
				return;
			}

			//如果外监测器关闭，但是内计时器尚未关闭，监测停止
			if (monitor.Options[3] != tqrOption && isMonitoring)
			{
				isMonitoring = false;
				ResetBuffer();
				CumulativeLoadFactor = 0.0;
				return;
			}
			GenerateCLF();
		}

		//生成估算值
		private void GenerateCLF()
		{
			int curTorqueLoad = CurrentLoadFactor;
			// Adds the new square and subtracts the square being overwritten, so the sum always
			// matches the buffer contents; a slot holding 3 replaced by 5 adds 25 - 9 = 16.
			quadreticSum+= curTorqueLoad*curTorqueLoad - loadFactorBuffer[flag]*loadFactorBuffer[flag];
			loadFactorBuffer[flag] = curTorqueLoad;

			//循环缓冲区
			if ((++flag)== bufferLength)
			{
				if (!isFilled)
				{
					isFilled = true;
				}
				flag = 0;
			}
			// Before the buffer fills, flag equals the sample count: four samples of 10 give 400 /
			// 4, so 10. After that the divisor stays at 256.
			CumulativeLoadFactor = isFilled ? Math.Sqrt((double)quadreticSum / bufferLength) : Math.Sqrt((double)quadreticSum / flag) ;
		}

		//重设缓冲区
		private void ResetBuffer()
		{

			if (loadFactorBuffer == null)
			{
				return;
			}

			for (int index = 0; index < loadFactorBuffer.Length; ++index)
			{
				loadFactorBuffer[index] = 0;
			}

			isFilled = false;
			quadreticSum = 0;
			flag = 0;
			CumulativeLoadFactor = 0.0;
		}
	}
}
