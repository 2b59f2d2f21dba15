/*
 * Code-behind for a modal window that shows the detail items of one scan Node and can export them
 * as an HTML report. The window is its own binding source, and NodeData raises a change
 * notification whenever it is replaced. The export handler asks for a target file, rebuilds the
 * shared GeneralHtmlHelper content from the start, writes it to disk and hands the file to
 * explorer.exe. AddTr writes one three-cell row for each detail item.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Controls.Primitives;

using ICSharpCode.Core;


/*
 * 系统体检
 * 异常项详情
 */
namespace Diagnosis
{
    public partial class DetailWindow : Window, INotifyPropertyChanged
    {
        public DetailWindow()
        {
            this.InitializeComponent();
            // Makes this instance the binding source, so bindings on the window read NodeData and
            // follow its PropertyChanged notifications.
            this.DataContext = this;
        }

        private Node node;
        public Node NodeData
        {
            get { return node; }
            set { node = value; NotifyPropertyChanged("NodeData"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Export
        /// <summary>
        /// NodeData is used here without a check, so it must be set before this handler can run.
        /// </summary>
        void Bnt_Export(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog
            {
                InitialDirectory = GeneralHtmlHelper.InitSaveFileDir,
                Filter = string.Format("{0}{1}", GeneralHtmlHelper.REPORTNAME, "(*.html;)|*.html;"),
                FileName = System.DateTime.Now.ToString(CNCData.DateTimeFormat)
            };

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Remembers the chosen folder so that the next save dialog opens there.
            GeneralHtmlHelper.InitSaveFileDir = System.IO.Path.GetDirectoryName(dialog.FileName);

            // GeneralHtmlHelper is static and is also used by the view model's exports, so it is
            // cleared first. Each Add call is later closed by its End call in reverse order: cell,
            // row, table, then header.
            GeneralHtmlHelper.Clear();
            GeneralHtmlHelper.AddHeader();//加入所有Html模板信息
            GeneralHtmlHelper.AddContentTitle(GeneralHtmlHelper.REPORTNAME);
            GeneralHtmlHelper.AddTable();
            GeneralHtmlHelper.AddTr();

            // The first row holds the node's title and result joined by a colon, for example the
            // title followed by " : " and the found-count text.
            var str = string.Format("{0} : {1}", NodeData.Title, NodeData.Result);
            GeneralHtmlHelper.AddTd(3, "btbg font-center", "8%");
            GeneralHtmlHelper.AddContent(str);
            GeneralHtmlHelper.EndTd();
            GeneralHtmlHelper.EndTr();

            // The column headings and detail rows are written only when the node had at least one
            // detail item; otherwise the table holds only the title row.
            if (NodeData.HasData)
            {
                GeneralHtmlHelper.AddTr();
                GeneralHtmlHelper.AddTd(-1, null, "30%");
                GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.ExaminationObject"));
                GeneralHtmlHelper.EndTd();
                GeneralHtmlHelper.AddTd(-1, null, "20%");
                GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.ExaminationResult"));
                GeneralHtmlHelper.EndTd();
                GeneralHtmlHelper.AddTd(-1, null, "50%");
                GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.Description"));
                GeneralHtmlHelper.EndTd();
                GeneralHtmlHelper.EndTr();

                foreach (var item in node.DetailItems)
                {
                    AddTr(item.CheckObject, item.CheckResult, item.CheckDetail);
                }
            }

            GeneralHtmlHelper.EndTable();
            GeneralHtmlHelper.EndHeader();
            // Replaces any existing file and stores the text as UTF-16. The path is quoted for
            // explorer.exe so that a name with spaces stays one argument.
            File.WriteAllText(dialog.FileName, GeneralHtmlHelper.GetContent(), Encoding.Unicode);
            Process.Start("explorer.exe", "\"" + dialog.FileName + "\"");
        }


        //添加一行记录
        private void AddTr(string td1, string td2, string td3)
        {
            // Writes one row of three cells with the same default cell settings, in the order
            // object, result, description.
            GeneralHtmlHelper.AddTr();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td1);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td2);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td3);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.EndTr();
        }
        #endregion
    }
}
