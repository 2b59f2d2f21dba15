/*
 * The rename dialog under its own type for Toc files. It adds no behaviour of its own.
 */
namespace Toc.Project.AddIn.UserControls
{
    /// <summary>
    /// Toc文件重命名对话框
    /// </summary>
    public class RenameTocFileDialog : RenameTocDialog
    {
        public RenameTocFileDialog(string title) : base(title)
        {
        }
    }
}
