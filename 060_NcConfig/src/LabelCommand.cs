/*
 * Running this menu command touches the shared LabelViewModel, creating it on first use.
 */
namespace NcConfig
{
	public class LabelCommand : ICSharpCode.Core.AbstractMenuCommand
	{
		public override void Run()
		{
			LabelViewModel.Instance.DoNothing();
		}
	}
}
