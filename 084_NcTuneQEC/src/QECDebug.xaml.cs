/*
 * Hosts the QEC debug grid and takes its DataContext from a per-channel view model, so a channel
 * switch rebinds the grid. Text boxes gain focus with all text selected, and on a validation error
 * the grid is put back into edit mode and the text reselected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ICSharpCode.SharpDevelop.Gui;

namespace NcTune.QEC
{
	/// <summary>
    /// QECDebug.xaml 的交互逻辑
	/// </summary>
    public partial class QECDebug : UserControl
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public QECDebug()
		{
            InitializeComponent();
            // One-way binding to the view model's DataContext property, so the control's
            // DataContext follows each channel change raised there.
            this.SetBinding(QECDebug.DataContextProperty, new Binding() { Source = new QECDebugViewModel(), Path = new PropertyPath("DataContext"), Mode = BindingMode.OneWay });
		}

        /// <summary>
        /// 默认选中并全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void value_Loaded( Object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.Focus();
            tb.SelectAll();
        }

        /// <summary>
        /// Removed errors are ignored; only newly added ones restart editing.
        /// </summary>
        private void value_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Removed)
            {
                return;
            }
            // Queued on the dispatcher so edit mode starts after the current validation pass, and
            // selection is queued again to run after that.
            this.Dispatcher.BeginInvoke(new Action(() => 
            {
               //进入编辑状态
                dataGrid.BeginEdit();
                TextBox textbox = sender as TextBox;
                string errValue = textbox.Text;
                textbox.Text = errValue;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    textbox.SelectAll();
                }));
            }));
           
        }
	}
}
