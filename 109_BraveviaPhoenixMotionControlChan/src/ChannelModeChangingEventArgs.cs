/*
 * Carries the old and new string values of a pending change, plus a CanChange flag that only code
 * in the same assembly can set.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
	public class ChannelModeChangingEventArgs : EventArgs
	{
		private bool canChange;

		public string OldValue
		{
			get;
			private set;
		}

		public string NewValue
		{
			get;
			private set;
		}

		public bool CanChange
		{
			get
			{
				return this.canChange;
			}
			internal set
			{
				this.canChange = value;
			}
		}

		public ChannelModeChangingEventArgs(string oldValue, string newValue)
		{
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
	}
}
