using System.Linq;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfig
{
	/// <summary>The page of the machine component LabelCutLigature (on the shared view model).</summary>
	public class LabelCutLigatureView : AbstractViewContentWithoutFile
	{
		private readonly LabelCutLigatureViewModel viewModel;

		public override object Control
		{
			get { return new LabelCutLigaturePage(); }
		}

		public LabelCutLigatureView()
		{
			SetLocalizedTitle("${res:NcConfigAddins.LabelCutLigature.Set}");
			viewModel = LabelCutLigatureViewModel.Instance;
			viewModel.IsModifiedChanged += (s, e) => RaiseIsDirtyChanged();
		}

		public override void Load()
		{
		}

		public override void Save()
		{
			viewModel.Save();
		}

		public override bool IsDirty
		{
			get { return viewModel.IsModified; }
		}
	}

	internal class LabelCutLigatureItem : SimpleCommand
	{
		public override void Execute(object parameter)
		{
			// An open page is activated, else a new one is shown.
			foreach (var item in SD.Workbench.ViewContentCollection.ToArray()) {
				if (item is LabelCutLigatureView) {
					item.WorkbenchWindow.SelectWindow();
					return;
				}
			}
			SD.Workbench.ShowView(new LabelCutLigatureView());
		}
	}
}
