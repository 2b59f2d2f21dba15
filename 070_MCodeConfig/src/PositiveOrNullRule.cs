/*
 * A WPF validation rule for an M code typed as text. Blank input passes. Other text must parse as
 * an int, be non-negative, not be in the non-configurable list, and not already be in use. Each
 * failure writes a localized line to the build message view and returns an invalid result.
 */
using System;
using System.Windows.Controls;

namespace MCodeConfig
{
	public class PositiveOrNullRule : ValidationRule
	{
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			// This is a direct cast, so a non-string value throws InvalidCastException instead of
			// failing validation.
			string text = (string)value;
			if (string.IsNullOrEmpty(text))
				return new ValidationResult(true, null);
			// The checks run in order and the first failure wins, so "-3" parses and then stops at
			// the sign check before any list lookup.
			int mCode = 0;
			if (!int.TryParse(text, out mCode))
			{
				ICSharpCode.SharpDevelop.TaskService.BuildMessageViewCategory.AppendLine(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.IllegalCharacters"));
				return new ValidationResult(false, "Illegal characters.");
			}
			else if (mCode < 0)
			{
				ICSharpCode.SharpDevelop.TaskService.BuildMessageViewCategory.AppendLine(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.LessThanZero"));
				return new ValidationResult(false, "Less than zero.");
			}
			else if (MCodeViewModel.NotConfigurableMCode != null 
                      && MCodeViewModel.NotConfigurableMCode.Contains(mCode))
			{
				ICSharpCode.SharpDevelop.TaskService.BuildMessageViewCategory.AppendLine(string.Format(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.NotConfigMCode"), mCode));
				return new ValidationResult(false, string.Format(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.NotConfigMCode"), mCode));
			}
			else if (MCodeViewModel.Instance.AllMCodes.Contains(mCode))
			{
				ICSharpCode.SharpDevelop.TaskService.BuildMessageViewCategory.AppendLine(string.Format(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.RepeatMCode"), mCode));
				return new ValidationResult(false, string.Format(ICSharpCode.Core.ResourceService.GetString("MCodeConfig.RepeatMCode"), mCode));
			}
			return new ValidationResult(true, null);
		}
	}
}
