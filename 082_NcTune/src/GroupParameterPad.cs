/*
 * Supplies a GroupParameterView as the pad's content. The view is created on the first Control
 * access and reused after that. It is given the add-in's "ConditionTag" data-context value, or
 * null if the add-in has none.
 */
namespace NcTune
{
    public class GroupParameterPad : ICSharpCode.SharpDevelop.Workbench.AbstractPadContent
    {
        GroupParameterView view = null;
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    string tag = null;
                    if (this.PadDescriptor.Codon.AddIn.DataContext.ContainsKey("ConditionTag"))
                    {
                        tag = this.PadDescriptor.Codon.AddIn.DataContext["ConditionTag"];
                    }
                    view = new GroupParameterView(tag);
                }
                return view;
            }
        }

    }
}
