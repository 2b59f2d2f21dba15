/*
 * Window that creates a ManagerTocViewModel as its data context before its XAML content is loaded.
 */
using System.Windows;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.ManagerToc
{
    /// <summary>
    /// Toc管理窗口：启用/禁用、排序
    /// </summary>
    public partial class TocManagerWindow : Window
    {
        public TocManagerWindow()
        {
            DataContext = new ManagerTocViewModel();
            InitializeComponent();
        }
    }
}
