/*
 * Lists the G addresses that the controller finds in files and checks them, together with
 * user-entered lines, for invalid keys. Refresh_Click clears the shared list, counter and builder,
 * and has CNC fill the list and count through ref parameters. It then shows the count and one
 * address per line. btnCheck_Click sends the current list plus the user's text, split on carriage
 * returns, to GetErrorKeys and shows the returned keys and their count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// Interaction logic for StaticScan.xaml
    /// </summary>
    public partial class StaticScan : CustomControl
    {
        /// <summary>
        /// Filled by PathPhoenixFromFiles. The title shows this value, not glist.Count.
        /// </summary>
        public int gcount;
        public List<string> glist = new List<string>();
        /// <summary>
        /// Reused across refreshes and cleared at the start of each, so old addresses do not
        /// accumulate.
        /// </summary>
        private StringBuilder gsb = new StringBuilder();
        public StaticScan()
        {
            InitializeComponent();
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                glist.Clear();
                gcount = 0;
                gsb.Clear();
                // The checkbox chooses the scan mode, and unchecked or indeterminate both pass
                // false.
                CNC.PathPhoenixFromFiles(cbSource.IsChecked== true, ref glist, ref gcount);
                foreach (string s in glist)
                {
                    gsb.AppendLine(s);
                }
                tbGTitle.Text = string.Format("G地址数量： {0} 条", gcount.ToString());
                txtGItem.Text = gsb.ToString();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtResult.Text = string.Empty;
                List<string> globa = new List<string>();
                // The list is copied so that the user's lines are not added to glist.
                globa.AddRange(glist);
                string[] items = txtUserItem.Text.Split('\r');
                globa.AddRange(items);
                List<string> errors =  CNC.GetErrorKeys(globa);
                // A null result leaves both the result count and the result text untouched after
                // the clear above.
                if (errors == null)
                {
                    return;
                }
                foreach (var g in errors)
                {
                    // Keys are concatenated as returned, with no separator added.
                    txtResult.Text +=g;
                }

                tbResult.Text = string.Format("无效的地址数量： {0} 条", errors.Count.ToString());
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }  
}
