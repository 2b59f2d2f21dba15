/*
 * Chooses the editor for a parameter: a combo box when it has more than one input choice,
 * otherwise a text box (null or single Inputs). Both get the description delegate and dock style.
 */
using System;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public static class ParameterControlFactory
    {
        public static BaseParameterControl Create(Parameter parameter, Func<Parameter, string> description, DockStyle dock = DockStyle.Top)
        {
            if (parameter.Inputs != null && parameter.Inputs.Length > 1)
            {
                return new ParameterCombobox(parameter) { Description = description, Dock = dock };
            }
            else
            {
                return new ParameterTextBox(parameter) { Description = description, Dock = dock };
            }
        }
    }
}
