/*
 * Coordinates the per-axis torque monitors around one shared Monitor. Initialize builds one
 * InnerLoadFactorMonitor per axis and subscribes each to the Started and Stopping events.
 * StartMonitor refuses while data collection runs, stops any active monitor, points every axis's
 * channel 3 at torque, restarts the monitor and raises StartedEvent. StopMonitor reverses these
 * steps and restarts a monitor it interrupted. Initialize must run before starting or stopping.
 */
using System;
using System.Collections.Generic;
using ControllerApp;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;

namespace LoadFactorMonitor
{
	public class LoadFactorMonitor
	{
		//内部监测器集合
		private List<InnerLoadFactorMonitor> innerList;
		//监测器
		private Monitor monitor;
		//监测器是否被中断
		private bool isInterruptedMonitor;
		//负载监测是否已开启
		private bool isLoadMonitoring;

		public event EventHandler StartedEvent;
		public event EventHandler StoppingEvent;

		public LoadFactorMonitor()
		{
			innerList = new List<InnerLoadFactorMonitor>();
			isInterruptedMonitor = false;
		}

		public void Initialize(Monitor monitor)
		{
			this.monitor = monitor ?? throw new NullReferenceException("Monitor");
			for (int index = 0; index < Axes.Instance.Length; ++index)
			{
				// Axis i is paired with the monitor entry at the same index i.
				InnerLoadFactorMonitor innerMonitor = new InnerLoadFactorMonitor(Axes.Instance[index], monitor[index]);
				innerList.Add(innerMonitor);
				StartedEvent += innerMonitor.OnMonitorStarted;
				StoppingEvent += innerMonitor.OnMonitorStopping;
			}
		}

		//开启监测
		public void StartMonitor()
		{
			//当前正在进行数据采集，不进行负载监测
			if (monitor.IsCollectActive)
			{
				Log.Warning(Localizer.LS("LoadFactorMonitor.IsCollceting","当前正在进行数据采集,请确认采集结束后再开启轴负载监视功能"));
				return;
			}

			// An already running monitor is stopped so the channel options can change, and the
			// flag makes StopMonitor start it again; the load monitor's own run is not such a one.
			if (monitor.IsMonitorActive)
			{
				if (!isLoadMonitoring)
				{
					isInterruptedMonitor = true;
				}
				monitor.StopMonitor();
			}

			foreach (InnerLoadFactorMonitor innerMonitor in innerList)
			{
				innerMonitor.SetMonitorOption();
			}
			monitor.StartMonitor();
			isLoadMonitoring = true;
			StartedEvent?.Invoke(this, null);

		}

		//关闭监测
		public void StopMonitor()
		{
			// Cleared even when the monitor is already off, so a later StartMonitor treats any
			// active monitor as another user's and marks it interrupted.
			isLoadMonitoring = false;
			//监测器已经关闭时，不进行处理
			if (!monitor.IsMonitorActive)
			{
				return;
			}

			// Raised before the options are restored, so each inner monitor stops sampling and
			// clears its buffer before channel 3 is switched back.
			StoppingEvent?.Invoke(this, null);

			monitor.StopMonitor();
			foreach (InnerLoadFactorMonitor innerMonitor in innerList)
			{
				innerMonitor.ResetMonitorOption();
			}
			if (isInterruptedMonitor)
			{
				isInterruptedMonitor = false;
				monitor.StartMonitor();
			}
		}

		//内部监测器索引器
		public InnerLoadFactorMonitor this[int index]
		{
			get
			{
				return innerList[index];
			}
		}

		//Start控制
		public bool Start
		{
			set
			{
				// Only true triggers a start; assigning false does nothing, and the Stop setter
				// works the same way.
				if (!value)
				{
					return;
				}
				StartMonitor();
			}	
		}

		//Stop控制
		public bool Stop
		{
			set
			{
				if (!value)
				{
					return;
				}
				StopMonitor();
			}
		}
	}
}
