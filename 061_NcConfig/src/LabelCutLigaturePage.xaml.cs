/*
 * Page control of the LabelCutLigature view. It only loads its XAML.
 */
using System.Windows.Controls;

namespace NcConfig
{
	public partial class LabelCutLigaturePage : UserControl
	{
		public LabelCutLigaturePage()
		{
			InitializeComponent();
		}
	}
}
