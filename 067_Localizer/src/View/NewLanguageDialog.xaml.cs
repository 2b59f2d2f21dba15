/*
 * Dialog for adding a language, bound to its own NewLanguageViewModel by the parameterless
 * constructor.
 */
using System.Windows;
using Localizer.ViewModel;

namespace Localizer.View
{
    /// <summary>
    /// NewLanguageDialog.xaml 的交互逻辑
    /// </summary>
    public partial class NewLanguageDialog
    {
        public NewLanguageViewModel ViewModel = new NewLanguageViewModel();

        public NewLanguageDialog()
        {
            DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// This constructor ignores its argument and sets no data context.
        /// </summary>
        public NewLanguageDialog(object dataSource)
        {
            InitializeComponent();
        }
    }
}
