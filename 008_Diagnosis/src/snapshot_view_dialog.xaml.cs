/*
 * Shows one snapshot's text read-only-style in a rich text box and lets the user save it. The
 * constructor puts the whole text into a single paragraph under the snapshot's name as the window
 * title. Errors in either step are shown in a message box.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;

namespace Diagnosis
{
    /// <summary>
    /// Snapshot_View_Dialog.xaml 的交互逻辑
    /// </summary>
    public partial class Snapshot_View_Dialog : System.Windows.Window
    {
        public Snapshot_View_Dialog(string textName,string textContent)
        {
            InitializeComponent();
            try
            {
                this.Title = textName;

                // The designer document is cleared first, so only the snapshot paragraph remains.
                textTable.Document.Blocks.Clear();

                Paragraph paraNo = new Paragraph();
                Run runNo = new Run(textContent);
                paraNo.Inlines.Add(runNo);

                // Add paragraphs to the FlowDocument.
                textTable.Document.Blocks.Add(paraNo);


            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog save = new Microsoft.Win32.SaveFileDialog();
                save.AddExtension = true;
                save.Filter = "文本文件|.txt";
                save.FilterIndex = 2;

                // The title already ends in .txt, so the proposed file name matches the snapshot
                // list entry.
                save.FileName = this.Title;
                save.RestoreDirectory = true;

                if (save.ShowDialog() == true)
                {
                    // File.Create overwrites an existing file. Both using blocks flush and close
                    // the file even if writing throws.
                    using (System.IO.FileStream fs = System.IO.File.Create(save.FileName))
                    {
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                        {

                            // The text is taken from the live document, so edits made in the box
                            // are what gets saved.
                            TextRange documentTextRange = new TextRange(textTable.Document.ContentStart, textTable.Document.ContentEnd);

                            sw.Write(documentTextRange.Text);//保存文件
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
