/*
 * Lets the user pick an Excel workbook, reads its sheet named Sheet1 through OLE DB into a
 * DataSet, and appends one QuadSawFileItem per row to the task's Files list. It also exposes
 * write-only properties that external callers set either to start that import or to append one
 * blank row. Any exception from opening, reading or parsing the workbook is caught inside
 * ImportExcel and logged as a warning rather than propagated.
 */
using System;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.IO;
using System.Data.OleDb;
using System.Data;

namespace MultiFilesBasic
{
    /// <summary>
    /// 板式件多工作台
    /// </summary>
    [Serializable]
    public class QuadSawTask : Task
    {

        /// <summary>
        /// Shows a modal Windows Forms dialog, so it must be called where that UI can be displayed.
        /// Cancel, an empty path or a path without an extension each return before anything is
        /// logged or added.
        /// </summary>
        public void ImportExcel()
        {
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel(*.xls)|*.xls";
            fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            string path = fileDialog.FileName;

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            Log.Inner(string.Format("导入Excel数据,MultiFilesBasic.QuadSawTask.ImportExcel,value={0}", fileDialog.FileName));

            string strFileExtentsion = Path.GetExtension(path);
            if (string.IsNullOrEmpty(strFileExtentsion))
            {
                return;
            }
            try
            {
                using (var ds = new DataSet())
                {
                    var connectionBuilder = new OleDbConnectionStringBuilder();
                    connectionBuilder.DataSource = path;
                    // Only the exact lower-case extension .xls selects the Jet 4.0 provider; every
                    // other extension, including .xlsx and .XLS, goes to ACE 12.0. HDR=YES treats
                    // the first sheet row as column headers, not data.
                    if (strFileExtentsion == ".xls")
                    {
                        connectionBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
                        connectionBuilder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1";
                    }
                    else
                    {
                        connectionBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
                        connectionBuilder["Extended Properties"] = "Excel 12.0;HDR=YES;IMEX=1";
                    }
                    string strConnection = connectionBuilder.ConnectionString;
                    // The worksheet must be named Sheet1; any other name makes Fill throw, and the
                    // catch below reports it as a load failure.
                    string selString = " SELECT * FROM [Sheet1$]";

                    using (OleDbConnection conn = new OleDbConnection(strConnection))
                    {
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(selString, conn))
                        {
                            conn.Open();
                            adapter.Fill(ds);
                        }
                    }

                    if (ds == null || ds.Tables.Count <= 0)
                    {
                        return;
                    }

                    // Columns are read by position: 0 name, 1 length, 2 width, 3 count, 4 remark.
                    // A row whose length, width or count does not parse throws; rows appended
                    // before it stay in Files and the rest are skipped.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        string name = ds.Tables[0].Rows[i][0].ToString();
                        double dbLength = double.Parse(ds.Tables[0].Rows[i][1].ToString());
                        double dbWidth = double.Parse(ds.Tables[0].Rows[i][2].ToString());
                        int iCount = int.Parse(ds.Tables[0].Rows[i][3].ToString());
                        string remark = ds.Tables[0].Rows[i][4].ToString();
                        Log.Inner(string.Format("多任务,添加文件,ImportExcel,name={0}", name));
                        Files.Add(new QuadSawFileItem(name, dbLength, dbWidth, iCount, remark, BarcodeType.QRCode));
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warning(Localizer.LS("MultiFilesTask.ImportExcelFileAbnormal", "Excel格式文件加载异常。"));
                Log.Inner(string.Format(Localizer.LS("MultiFilesTask.ImportExcelFileAbnormalInner", "Excel格式文件加载异常，异常原因：{0}。"), e.Message));
            }

        }


        /// <summary>
        /// Assigning any value, true or false, runs the whole import; the assigned value is never
        /// read.
        /// </summary>
        public bool ImportExcelFile
        {
            set
            {
                ImportExcel();
            }
        }


        /// <summary>
        /// Any assigned value appends one blank item unless that would exceed FilesCountUpperLimit;
        /// the value is only logged. Example: with a limit of 10 and 10 files, 11 &gt; 10, so a
        /// warning is shown and nothing is added.
        /// </summary>
        public bool AddPlateItem
        {
            set
            {
                Log.Inner(string.Format("多任务外部接口,添加行,AddPlateItem,value={0}", value));
                if (Files.Count + 1 > this.FilesCountUpperLimit)
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.FileCountUpperLimit", "请注意，任务列表中限制刀路文件个数最多为{0}。"), this.FilesCountUpperLimit), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                    return;
                }

                Files.Add(new QuadSawFileItem());
                IsEdit = true;
                CurIndex = Files.Count - 1;

            }
        }
    }
}
