/*
 * Window that hands the caller's parameter to a new NewItemViewModel, which becomes the data
 * context before the XAML loads.
 */
using System.Windows;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.NewToc
{
    /// <summary>
    /// 新建文件窗口：在树节点的目录中按模板创建文件
    /// </summary>
    public partial class NewItemWindow : Window
    {
        public NewItemWindow(object parameter)
        {
            DataContext = new NewItemViewModel(parameter);
            InitializeComponent();
        }
    }
}
