using System.Windows;
using System.Windows.Input;

namespace SystemFunction
{
    /// <summary>
    /// DatumAdjustSafeDialog class
    /// </summary>
    public partial class DatumAdjustSafeDialog : Window
    {
        /// <summary>
        /// the view model
        /// </summary>
        private DatumAdjustViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatumAdjustSafeDialog"/> class
        /// </summary>
        public DatumAdjustSafeDialog()
        {
            // DataContext is set before InitializeComponent so the XAML bindings find the view
            // model when they are created. Content is read then, as a snapshot.
            viewModel = new DatumAdjustViewModel();
            this.DataContext = viewModel;

            InitializeComponent();
            this.KeyDown += DatumAdjustSafeDialog_KeyDown;
        }

        /// <summary>
        /// DatumAdjust SafeDialog KeyDown
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param>
        private void DatumAdjustSafeDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window, which raises Closed and so marks the out-of-limit axes for
            // adjustment.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
