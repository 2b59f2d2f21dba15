/*
 * A SuperGrid text-box editor that opens a file dialog filtered to .hex files when double-clicked.
 * If the user confirms a file, the path is stored in FileName and shown as the editor text.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class GridFileTextBoxXEditControl : GridTextBoxXEditControl
    {
        /// <summary>
        /// Stays null until a file is confirmed. Cancelling the dialog leaves both FileName and
        /// Text as they were.
        /// </summary>
        public string FileName { get; private set; }
        public GridFileTextBoxXEditControl()
        {
            DoubleClick += new EventHandler(GridFileTextBoxXEditControl_DoubleClick);

        }

        void GridFileTextBoxXEditControl_DoubleClick(object sender, EventArgs e)
        {
            SelectFilePath();

        }

        void SelectFilePath()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog()
            {
                //设置文件类型
                Filter = @"程序文件(*.hex)|*.hex",
            };

            //判断用户是否正确的选择了文件
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                FileName = openFileDialog1.FileName;
                //如果用户正确的选择了文件，将文件路径赋值给文本框中
                this.Text = openFileDialog1.FileName;
            }
        }
    }
}
