/*
 * Binds to the shared ProjectTreeViewModel instance and calls its Init after the XAML is loaded.
 * Init runs again for each view created.
 */
using System.Windows.Controls;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.UserControls
{
    /// <summary>
    /// Toc工程浏览器：工具条和工程树
    /// </summary>
    public partial class TocProjectBrowserView : UserControl
    {
        public TocProjectBrowserView()
        {
            DataContext = ProjectTreeViewModel.Instance;
            InitializeComponent();
            ProjectTreeViewModel.Instance.Init();
        }
    }
}
