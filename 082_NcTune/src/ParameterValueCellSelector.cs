/*
 * Picks the cell template for a parameter value. A non-blank Editor wins first, and after that the
 * value type decides; an unset template falls through to later checks or to the base selector.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace NcTune
{
	public class ParameterValueCellSelector : DataTemplateSelector
	{
		public DataTemplate DoubleTypeTemplate { get; set; }

		public DataTemplate IntTypeTemplate { get; set; }

		public DataTemplate TextTypeTemplate { get; set; }

		public DataTemplate ColorTypeTemplate { get; set; }

		public DataTemplate BoolTypeTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item == null)
				return base.SelectTemplate(item, container);
			var modelItem = item as ParameterEntity;
			// Items that are not parameter entries get the text template.
			if (modelItem == null)
				return this.TextTypeTemplate;
			if (!string.IsNullOrWhiteSpace(modelItem.Editor) && this.ColorTypeTemplate != null)
				return this.ColorTypeTemplate;
			if (modelItem.ValueType == typeof(bool) && this.BoolTypeTemplate != null)
				return this.BoolTypeTemplate;
			if (modelItem.ValueType == typeof(int) && this.IntTypeTemplate != null)
				return this.IntTypeTemplate;
			// A double whose display text contains a point gets the double template, and otherwise
			// the integer one, so "1.5" differs from "2". A null display value falls back to the
			// base selector.
			if (modelItem.ValueType == typeof(double) && this.DoubleTypeTemplate != null)
			{
				var displayValue = modelItem.DisplayValue;
				if (displayValue == null)
					return base.SelectTemplate(item, container);
				if (displayValue.ToString().Contains("."))
					return this.DoubleTypeTemplate;
				else
					return this.IntTypeTemplate;
			}

			if (typeof(Enum).IsAssignableFrom(modelItem.ValueType) && this.IntTypeTemplate != null)
				return this.IntTypeTemplate;
			// Blank strings and strings with a character in the regex range get the text template;
			// other strings, such as "abc", get the integer template.
			if (modelItem.ValueType == typeof(string) && this.TextTypeTemplate != null)
			{
				var modelValue = modelItem.DisplayValue as string;
				if (string.IsNullOrWhiteSpace(modelValue))
					return this.TextTypeTemplate;
				bool hasChinese = false;
				foreach (var character in modelValue)
				{
					var Regex = new Regex("^[一-龻]$");
					if (Regex.IsMatch(character.ToString()))
					{//汉字
						hasChinese = true;
						break;
					}
				}
				if (hasChinese)
					return this.TextTypeTemplate;
				else
					return this.IntTypeTemplate;
			}
			return base.SelectTemplate(item, container);
		}
	}
}
