/*
 * User control that shows an error message, set into its text block by the constructor.
 */
using System.Windows.Controls;

namespace Package
{
    /// <summary>
    /// Faild.xaml 的交互逻辑
    /// </summary>
    public partial class Faild : UserControl
    {
        public Faild(string error)
        {
            InitializeComponent();
            this.tbError.Text = error;
        }
    }
}
