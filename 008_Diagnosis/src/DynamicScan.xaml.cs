/*
 * Panel that lists all G addresses and checks which of them fail to resolve or read. The list
 * button fills glist from CNC.GetGKeys. The check button passes a copy of that list to
 * CNC.GetErrorKeys and shows the problems.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Diagnosis
{
    /// <summary>
    /// DynamicScan.xaml 的交互逻辑
    /// </summary>
    public partial class DynamicScan : CustomControl
    {
        public List<string> glist = new List<string>();
        private StringBuilder gsb = new StringBuilder();
        /// <summary>
        /// Derived from the list, so it matches whatever list was last loaded.
        /// </summary>
        public int gcount { get { return glist.Count; } }

        public DynamicScan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按键点击事件-获取控件列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                glist.Clear();
                gsb.Clear();
                // Replaces glist with a new list; the Clear above only empties the previous one.
                glist = CNC.GetGKeys();
                foreach (var key in glist)
                {
                    gsb.AppendLine(key);
                }
                tbUseGTitle.Text = string.Format("G地址数量： {0} 条", gcount.ToString());
                txtUseGItem.Text = gsb.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 按键点击事件-刷新控件有无效地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtResult.Text = string.Empty;
                List<string> clist = new List<string>();
                clist.AddRange(glist);
                var result = CNC.GetErrorKeys(clist);
                // Null means glist is empty, for example before the list button was pressed; the
                // result box stays cleared and the count text is left as it was.
                if (result == null)
                    return;
                foreach (var value in result)
                {
                    txtResult.Text += value;
                }
                tbResult.Text = string.Format("无效的地址数量： {0} 条", result.Count.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
