/*
 * A workbench document without a file that shows the label settings page and hands saving and
 * dirty state to the shared LabelViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.SharpDevelop;
namespace NcConfig
{
	/// <summary>
	/// Description of LabelView.
	/// </summary>
	public class LabelView : AbstractViewContentWithoutFile
	{
		private LabelViewModel viewModel;
		public override object Control
		{
			get {
				    // Each read builds a new, empty Label.
				    return new Label();
			}
		}
		public LabelView()
		{
			SetLocalizedTitle("${res:NcConfigAddins.Label.Set}");
			viewModel = LabelViewModel.Instance;
			// Tells the workbench to read IsDirty again each time the model's modified flag
			// changes.
			viewModel.IsModifiedChanged += (c,d)=>{RaiseIsDirtyChanged();};
		}
		public override void Load()
		{
		}
		public override void Save()
		{
			viewModel.Save();
		}
		
		public override bool IsDirty {
			get {
				return viewModel.IsModified;
			}
		}
	}
}
