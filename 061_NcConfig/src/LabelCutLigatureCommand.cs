namespace NcConfig
{
	public class LabelCutLigatureCommand : ICSharpCode.Core.AbstractMenuCommand
	{
		public override void Run()
		{
			// Touching Instance creates the shared view model, which joins the machine components.
			LabelCutLigatureViewModel.Instance.DoNothing();
		}
	}
}
