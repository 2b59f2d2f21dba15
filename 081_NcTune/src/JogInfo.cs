/*
 * Holds one axis's name together with the start and stop commands for jogging it in the positive
 * and negative direction, copied from a ManualCommandInfo; it raises no change notifications.
 */
using System.Windows.Input;

namespace NcTune
{
	public class JogInfo 
	{
		public bool Activated { get; set; } = true;

		private string axisName = "";

		private string positiveTitle;
		private string negativeTitle;

		public JogInfo(Bravevia.Phoenix.MotionControl.Core.Axis axis, ManualCommandInfo manualCommandInfo)
		{
			AxisName = axis.Name;
			PositiveStart = manualCommandInfo.PositiveStart;
			PositiveStop = manualCommandInfo.PositiveStop;
			NegativeStart = manualCommandInfo.NegativeStart;
			NegativeStop = manualCommandInfo.NegativeStop;
			
		}

		public string AxisName
		{
			get { return axisName; }
			set 
			{ 
				if (value == axisName) return; 
				axisName = value;
			}
		}

		/// <summary>
		/// Built lazily on first read and then cached, so an axis named X yields X+ and X-, and a
		/// later AxisName change does not alter a title already read.
		/// </summary>
		public string PositiveTitle
		{
			get
			{
				if (positiveTitle == null)
				{
					positiveTitle = AxisName + "+";
				}
				return positiveTitle;
			}
		}

		public string NegativeTitle
		{
			get
			{
				if (negativeTitle == null)
				{
					negativeTitle = AxisName + "-";
				}
				return negativeTitle;
			}
		}



		public ICommand PositiveStart { get; set; }
		public ICommand PositiveStop { get; set; }
		public ICommand NegativeStart { get; set; }
		public ICommand NegativeStop { get; set; }
	}
	
}
