/*
 * Opens the label settings view in the workbench, or brings forward one already open instead of
 * creating another.
 */
using System.Linq;
using ICSharpCode.SharpDevelop;

namespace NcConfig
{
	internal class LabelItem : SimpleCommand
	{
		public override void Execute(object parameter)
		{
			//如果该窗口已经存在，则激活
			foreach (var item in SD.Workbench.ViewContentCollection.ToArray()) {
				var w = item as LabelView;
				// Returns at the first LabelView it finds, so a new view is never shown.
				if (w != null) {
					w.WorkbenchWindow.SelectWindow();
					return;
				}
			}
			//否则，新建视图
			SD.Workbench.ShowView(new LabelView());
		}
	}
}
