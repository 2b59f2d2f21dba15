/*
 * Drives the diagnosis console page. It builds a DConsoleViewModel that is given this control and
 * serves as the binding source. It adds a delete context menu to the pin list and forwards button
 * clicks and page show and hide calls to the view model. Deletion gathers the selected PinData
 * rows before passing them on. The multiline toggle switches the view model's keys and the input
 * box layout. Show and UnShow attach and detach the view model's timer tick, so its periodic work
 * runs only while the page is displayed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Bravevia.Phoenix.Framework;
using Diagnosis.ViewModel;


namespace Diagnosis
{
    /// <summary>
    /// Console.xaml 的交互逻辑
    /// </summary>
    public partial class DConsole : CustomControl
    {
        DConsoleViewModel dConsoleViewModel;

        public DConsole()
        {
            this.InitializeComponent();
            // The view model receives this control, so it is created after InitializeComponent has
            // built the named elements it may reach.
            dConsoleViewModel = new DConsoleViewModel(this);
            DataContext = dConsoleViewModel;

            var cm = new System.Windows.Controls.ContextMenu();
            var menuDelete = new MenuItem { Header = "删除" };
            menuDelete.Click += (s, e) =>
            {
                DeletePins();
            };

            cm.Items.Add(menuDelete);
            PinDatas.ContextMenu = cm;

            //获取焦点
            this.Loaded += (s, e) =>
            {
                // Deferred to Loaded so the input box is part of a displayed tree when focus is
                // requested.
                input.TextBox.Focus();
            };
        }

        /// <summary>
        /// 删除选中的Pin
        /// </summary>
        private void DeletePins()
        {
            System.Collections.IList selItems = PinDatas.SelectedItems;
            // With nothing selected the user gets a hint in the output text and the view model is
            // not called.
            if(selItems.Count == 0)
            {
                output.Text += "\r 请选择要删除的条目";
                return;
            }

            List<Model.PinData> items = new List<Model.PinData>();
            foreach(var selItem in selItems)
            {
                // Only PinData entries are passed on; any other item type in the selection is
                // skipped.
                if(selItem is Model.PinData)
                {
                    items.Add(selItem as Model.PinData);
                }
            }

            dConsoleViewModel.DeletePins(items);
        }

        /// <summary>
        /// 单行、多行选择
        /// </summary>
        private void multiline_Click(object sender, RoutedEventArgs e)
        {
            if (multiline.IsChecked == true)
            {
                // Multiline mode calls DeleteKeys and lets the box wrap and accept Return as a new
                // line, with text anchored at the top.
                dConsoleViewModel.DeleteKeys();
                input.TextBox.TextWrapping = TextWrapping.Wrap;
                input.TextBox.AcceptsReturn = true;
                input.TextBox.VerticalContentAlignment = VerticalAlignment.Top;
            }
            else
            {
                // Returning to single-line mode calls AddKeys and re-centres the text vertically.
                dConsoleViewModel.AddKeys();
                input.TextBox.VerticalContentAlignment = VerticalAlignment.Center;
            }
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            dConsoleViewModel.DoDiagonst();
        }

        public override void Show()
        {
            dConsoleViewModel.AddTimerTick();
        }

        public override void UnShow()
        {
            dConsoleViewModel.DeleteTimerTick();
        }
    }
}
