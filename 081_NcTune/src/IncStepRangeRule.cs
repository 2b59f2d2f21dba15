/*
 * WPF validation rule that parses the entered text as a double and accepts it only when it lies
 * within Min and Max, after both bounds are converted from mm/min into the current length unit
 * through UnitService.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Windows.Controls;
using SD = ICSharpCode.Core.ResourceService;

namespace NcTune
{
	public class IncStepRangeRule : ValidationRule
	{
		private double min;    //最小值
		private double max;   //最大值


		public Double Min
		{
			set
			{
				if (min != value)
				{
					min = value;
				}
			}
			get
			{
				return min;
			}

		}

		public Double Max
		{
			set
			{
				if (max != value)
				{
					max = value;
				}
			}
			get
			{
				return max;
			}
		}

		public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			double number = 0;
			string v = value.ToString();
			try
			{
				// Empty text skips parsing and is validated as 0, so it passes only when the
				// converted Min is not above 0.
				if (v.Length > 0)
				{
					number = Double.Parse(v);

				}
			}
			catch (System.FormatException)
			{
				return new ValidationResult(false, SD.GetString("NcTune.MotionControl.ControlPad.FormatException"));
			}
			catch (System.OverflowException)
			{
				return new ValidationResult(false, SD.GetString("NcTune.MotionControl.ControlPad.OverflowException"));
			}

			// Bounds are inclusive: a value equal to the converted Min or Max is valid.
			if (number < UnitService.MetricToSLU(Min, "mm/min") || number > UnitService.MetricToSLU(Max, "mm/min"))
			{
				string msg = String.Format(SD.GetString("NcTune.MotionControl.ControlPad.ValidationFailed"), 
					Min, Max);
				return new ValidationResult(false, UnitService.MetricToSLU_Msg(msg));
			}
			else
			{
				return ValidationResult.ValidResult;
			}
		}
	}
}
