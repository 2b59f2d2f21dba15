/*
 * A confirmation window bound to the shared WoodSetDatum instance. When the window closes, it
 * records on that instance whether the user confirmed; any close not preceded by ConfirmSet counts
 * as a cancel.
 */
namespace SystemFunction
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DatumSetDialog : Window
    {
        #region 当前对刀方向
        /// <summary>
        /// Only ConfirmSet sets this to true, just before Close, so Window_Closed can tell a
        /// confirmed close from a Cancel or a title-bar close.
        /// </summary>
        private bool canDatum = false;

        public DatumSetDialog()
        {
            // The DataContext is set before InitializeComponent so the XAML bindings resolve
            // against the singleton as they load.
            this.DataContext = WoodSetDatum.Instance;
            this.InitializeComponent();
        }

        #region 私有方法
        void Cancel(object sender, RoutedEventArgs e)
        {
            canDatum = false;
        }

        private void ConfirmSet(object sender, RoutedEventArgs e)
        {
            canDatum = true;
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (canDatum)
            {
                WoodSetDatum.Instance.IsCancelDatum = false;
            }
            else
            {
                WoodSetDatum.Instance.IsCancelDatum = true;
            }
        }
        #endregion
        #endregion
    }
}
