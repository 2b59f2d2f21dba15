/*
 * Captures text snapshots of named controller tables, keeps them in memory under unique names, and
 * lists them. Each button calls GetSnapShot with a table name. "State" goes through a dedicated
 * call and any other name is read as a table string. SnapShot names each result by table and time,
 * stores the text in hashTable, and adds a list item. Double-clicking an item opens its stored
 * text in a Snapshot_View_Dialog.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;


namespace Diagnosis
{
    /// <summary>
    /// Interaction logic for Snapshot.xaml
    /// </summary>
    public partial class Snapshot : CustomControl
    {
        /// <summary>
        /// Maps the displayed file name, including any count suffix and .txt, to the captured text.
        /// </summary>
        Hashtable hashTable = new Hashtable();
        /// <summary>
        /// Holds the base names without suffix. It is used only to count earlier snapshots with the
        /// same table and second.
        /// </summary>
        List<string> listTextName = new List<string>();

        public Snapshot()
        {
            InitializeComponent();
        }

        private void buttonUser_Click(object sender, RoutedEventArgs e)
        {
            GetSnapShot("Users");
        }

        private void buttonModule_Click(object sender, RoutedEventArgs e)
        {
            GetSnapShot("Modules");
        }

        private void buttonState_Click(object sender, RoutedEventArgs e)
        {
            GetSnapShot("State");
        }

        private void GetSnapShot(string tabName)
        {
            try
            {
                string strTab = "";
                // 通用表
                if (tabName.Equals("State"))
                {
                    strTab = CNC.GetStateSnapShort();
                }
                else // 正常表
                {
                    strTab = CNC.GetLuaTableString(tabName);
                }

                // A null result is reported as having no data, and nothing is stored.
                if (strTab == null)
                {
                    MessageBox.Show("没有数据");
                    return;
                }
                // Called inside the try block, so a duplicate key in hashTable is shown as a
                // message box instead of propagating.
                SnapShot(strTab, tabName);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SnapShot(string strTab, string tabName)
        {
            string sTime = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
            string tName = string.Format("{0}_{1}", tabName, sTime);
            // Counts earlier snapshots of this table taken in the same second.
            var count = listTextName.FindAll(s => s.Equals(tName));
            // The first capture gets no suffix. With one earlier match the count is 1, giving
            // "(2)", and with two earlier matches it gives "(3)".
            string sCount = count.Count == 0 ? "" : "(" + (count.Count + 1) + ")";
            string tNameText = tName + sCount + ".txt";
           
            //保存数据
            hashTable.Add(tNameText, strTab);
            //保存名称
            listTextName.Add(tName);

            ListViewItem t = new ListViewItem();
            t.Height = 40;
            t.Content = tNameText;

            lv.Items.Add(t);
        }

        private void lv_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ListViewItem listItem = lv.SelectedItem as ListViewItem;
                if (listItem != null)
                {
                    // The item's text is also the hashTable key, so the dialog receives both the
                    // title and the stored snapshot.
                    var window = new Snapshot_View_Dialog(listItem.Content.ToString(), hashTable[listItem.Content.ToString()].ToString());
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    window.Show();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
