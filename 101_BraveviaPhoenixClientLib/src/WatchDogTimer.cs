using System;
using System.Timers;

namespace Bravevia.Phoenix.ClientLib
{
	/// <summary>
	/// 应用层计时器（类似 Windows 看门狗），每次事件处理完成后才重新开始计时。
	/// </summary>
	internal class WatchDogTimer: ITimer, IDisposable
	{
		/// <summary>
		/// 计时器对象。
		/// </summary>
		private readonly Timer timer;

		/// <summary>
		/// 计时器是否启用。
		/// </summary>
		private bool enable;

		/// <summary>
		/// 初始化 WatchDogTimer 类的新实例。
		/// </summary>
		/// <param name="interval">计时器自动触发之间的时间段（以毫秒为单位）。</param>
		public WatchDogTimer(double interval)
		{
			// AutoReset is off, so each interval fires once; OnTimer restarts it only after the
			// handlers return, keeping events from overlapping.
			timer = new Timer(interval) { AutoReset = false };
			timer.Elapsed += OnTimer;
		}

		/// <summary>
		/// 获取或设置计时器自动触发之间的时间段（以毫秒为单位）。
		/// </summary>
		public double Interval
		{
			get
			{
				return timer.Interval;
			}
			set
			{
				timer.Interval = value;
			}
		}

		/// <summary>
		/// 指定当 Enable 为 true 且经过的间隔大于等于 Interval 属性时发生的事件。
		/// </summary>
		public event ElapsedEventHandler Elapsed;

		/// <summary>
		/// 启动计时。
		/// </summary>
		public void Start()
		{
			enable = true;
			timer.Start();
		}

		/// <summary>
		/// 停止计时。
		/// </summary>
		public void Stop()
		{
			timer.Stop();
			enable = false;
		}

		/// <summary>
		/// 响应时间触发。
		/// </summary>
		/// <param name="sender">事件源。</param>
		/// <param name="e">事件参数。</param>
		private void OnTimer(object sender, ElapsedEventArgs e)
		{
			try
			{
				Elapsed?.Invoke(this, e);
			}
			finally
			{
				// Restarts the next interval unless Stop ran meanwhile, even if a handler throws.
				timer.Enabled = enable;
			}
		}

		/// <summary>
		/// 释放对象。
		/// </summary>
		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
