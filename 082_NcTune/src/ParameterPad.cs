/*
 * Hosts the parameter view in a SharpDevelop pad.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;

namespace NcTune
{
    public class ParameterPad : ICSharpCode.SharpDevelop.Workbench.AbstractPadContent
    {
        ParameterView view;
        public override object Control
        {
            get
            {
                // The view is built once, on first access. The add-in's optional ConditionTag data
                // entry becomes the default condition tag for loaded XML items that lack their
                // own.
                if (view == null)
                {
                    string conditionTag = null;
                    if (this.PadDescriptor.Codon.AddIn.DataContext.ContainsKey("ConditionTag"))
                        conditionTag = this.PadDescriptor.Codon.AddIn.DataContext["ConditionTag"];
                    view = new ParameterView(conditionTag);
                }
                return view;
            }
        }
    }
}
