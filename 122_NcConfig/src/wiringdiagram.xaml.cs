/*
 * Draws a wiring diagram for each controller and lists its input and output points, letting the
 * user place and edit points in design mode and export every controller as a zip of images or as
 * an .xls workbook. The constructor maps controller names from the port mappings to indexes of
 * file data entries in controllerDictionary, fills the list box and font list, then calls Refresh.
 * The selection, grid-edit, font and click handlers change the shared singleton view model and
 * mark it modified. Redraws are queued on the dispatcher into ImageUpdate, which calls
 * RefreshPointInfos to copy descriptions and port types from the port mappings onto points before
 * drawing. Both exports walk the dictionary in order, refresh each controller's points first, and
 * run on a worker thread through Task.Run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NcConfig.Controls;
using NcConfig.WiringDiagramNameSpace;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using ICSharpCode.Core;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Formats = NPOI.SS.UserModel.BuiltinFormats;
using DataFormat = NPOI.SS.UserModel.BuiltinFormats;

namespace NcConfig
{
    /// <summary>
    /// Interaction logic for WiringDiagram.xaml
    /// </summary>
    public partial class WiringDiagram : UserControl
    {
        #region 导出到Excel文件
        /// <summary>
        /// Builds one sheet per controllerDictionary entry and writes the workbook to exportPath
        /// only after every sheet is built. Any exception, including a failed file write, shows the
        /// failure text with the stack trace and skips the success message.
        /// </summary>
        private void ExportToExcel(string exportPath)
        {
            try
            {
                // Each header key is looked up as a resource string under the
                // "NcConfigAddins.WiringDiagram." prefix, so the two "Description" and "Remark"
                // entries show the same text. headerWidths pairs with these entries by index, so
                // both lists must keep the same length and order.
                var headers = new List<string> { "ControllerName", "InputPoint", "Description", "Remark", "OutputPoint", "Description", "Remark" };
                // Widths are in characters and are multiplied by 256 below, because NPOI column
                // widths are in 1/256 of a character; 20 becomes 5120.
                var headerWidths = new List<short> { 9, 8, 20, 9, 8, 20, 9 };
                var workbook = new HSSFWorkbook();
                var customPalette = workbook.GetCustomPalette();
                // Overrides palette slot 40 with RGB (255,204,153) and reads back its index, which
                // fills the title, the header cells and the odd data rows.
                customPalette.SetColorAtIndex(40, 255, 204, 153);
                short colorIdx = customPalette.GetColor(40).Indexed;
                //列宽
                short headRowHeight = 100;
                // Applied only to column 0 and given in 1/256-character units, so 138 makes a
                // narrow spacer column of about half a character to the left of the table.
                int columnWidth = 138;
                // Row heights are in twips (1/20 point): 480 gives 24 points for the title and
                // header rows, 390 gives 19.5 points for data and time rows, and headRowHeight 100
                // gives a 5-point spacer row 0.
                short schemeLableRowHeight = 480;
                short pointRowHeight = 390;
                // Holds only centring and thin borders; the data and header styles clone it, so
                // they all share these borders.
                var header_style = workbook.CreateCellStyle();
                header_style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                header_style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                header_style.BorderTop = BorderStyle.Thin;
                header_style.BorderBottom = BorderStyle.Thin;
                header_style.BorderLeft = BorderStyle.Thin;
                header_style.BorderRight = BorderStyle.Thin;

                var font_normal = workbook.CreateFont();
                font_normal.FontHeightInPoints = 9;
                font_normal.FontName = "宋体";
                var font_title = workbook.CreateFont();
                font_title.CloneStyleFrom(font_normal);
                font_title.FontHeightInPoints = 11;
                font_title.IsBold = true;
                var title_style = workbook.CreateCellStyle();
                title_style.CloneStyleFrom(header_style);
                title_style.SetFont(font_title);
                title_style.FillPattern = FillPattern.SolidForeground;
                title_style.FillForegroundColor = colorIdx;


                var font_head = workbook.CreateFont();
                font_head.CloneStyleFrom(font_normal);
                font_head.IsBold = true;
                var head_style = workbook.CreateCellStyle();
                head_style.CloneStyleFrom(header_style);
                head_style.SetFont(font_head);
                head_style.FillPattern = FillPattern.SolidForeground;
                head_style.FillForegroundColor = colorIdx;

                var none_input_cell_style = workbook.CreateCellStyle();
                none_input_cell_style.CloneStyleFrom(header_style);
                none_input_cell_style.SetFont(font_normal);

                // Used for even data rows and for the controller name cell; input_cell_style2
                // below gives odd rows a patterned fill, so the rows alternate.
                var input_cell_style1 = workbook.CreateCellStyle();
                input_cell_style1.CloneStyleFrom(header_style);
                input_cell_style1.SetFont(font_normal);

                var input_cell_style2 = workbook.CreateCellStyle();
                input_cell_style2.CloneStyleFrom(header_style);
                input_cell_style2.SetFont(font_normal);
                input_cell_style2.FillForegroundColor = colorIdx;
                input_cell_style2.FillBackgroundColor = 9;
                input_cell_style2.FillPattern = FillPattern.Diamonds;

                // Has no borders and is right-aligned; it is used only for the export time cell
                // under the table.
                var label_style = workbook.CreateCellStyle();
                label_style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;
                label_style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                label_style.SetFont(font_normal);

                // size_idx is also the sheet index passed to SetPrintArea, which matches because
                // the sheets are created in this loop's order.
                for (int size_idx = 0; size_idx < this.controllerDictionary.Count; size_idx++)
                {
                    KeyValuePair<string, int> controller = controllerDictionary.ElementAt(size_idx);
                    // Refreshes this controller's points before they are read, so Desc and
                    // PortType come from its own port mappings rather than from the last drawn
                    // controller.
                    RefreshPointInfos(controller.Key);
                    var sheet = workbook.CreateSheet(controller.Key);
                    int row_idx = 0;

                    //页面标准为A4
                    sheet.PrintSetup.Landscape = false;
                    sheet.PrintSetup.PaperSize = (short)9;
                    sheet.PrintSetup.Scale = 100;
                    //跨页/打印时居中
                    sheet.FitToPage = false;
                    sheet.HorizontallyCenter = true;
                    sheet.VerticallyCenter = true;
                    //页边距
                    sheet.SetMargin(MarginType.RightMargin, 0.6);
                    sheet.SetMargin(MarginType.TopMargin, 0.6333333333333333);
                    sheet.SetMargin(MarginType.LeftMargin, 0.6);
                    sheet.SetMargin(MarginType.BottomMargin, 0.6333333333333333);
                    // Sheet layout: row 0 is the spacer, row 1 the merged title, row 2 the
                    // headers, rows 3 onward the data, and one time row after them.
                    IRow row = sheet.CreateRow(row_idx++);
                    row.CreateCell(0);
                    sheet.SetColumnWidth(0, columnWidth);
                    row.Height = headRowHeight;
                    //原理图标注
                    IRow schemeLabelRow = sheet.CreateRow(row_idx++);
                    ICell schemeLableCell = schemeLabelRow.CreateCell(1);
                    schemeLabelRow.Height = schemeLableRowHeight;
                    schemeLableCell.SetCellValue(ResourceService.GetString("NcConfigAddins.WiringDiagram.SheetTitle"));
                    // Merges row 1 across columns 1 to 7 so the title spans all seven header
                    // columns.
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 1, 7));
                    schemeLableCell.CellStyle = title_style;


                    IRow headRow = sheet.CreateRow(row_idx++);
                    headRow.Height = schemeLableRowHeight;
                    // Header i goes into column i+1: column 1 holds the controller name, columns 2
                    // to 4 the input columns and columns 5 to 7 the output columns.
                    for (int idx = 0; idx < headers.Count; idx++)
                    {
                        sheet.SetColumnWidth(idx + 1, headerWidths[idx] * 256);
                        //添加表头
                        ICell headCell = headRow.CreateCell(idx + 1);
                        headCell.SetCellValue(ResourceService.GetString("NcConfigAddins.WiringDiagram." + headers[idx]));
                        headCell.CellStyle = head_style;
                    }

                    //整理数据
                    var input_ret = viewModelInstance.FileDataInfo.FileDatas[controller.Value].PointInfos.Where(x => !x.IsInvaild).OrderBy(x => x.InputAddress);
                    var inputs = input_ret.Where(x => x.PortType == PortType.DI).ToList();
                    var outputs = input_ret.Where(x => x.PortType == PortType.DO).ToList();
                    // Inputs and outputs sit side by side, so the row count is the longer list; 5
                    // inputs and 3 outputs give 5 rows, with the output cells of the last 2 left
                    // empty.
                    var table_count = Math.Max(inputs.Count, outputs.Count);
                    for (int idx = 0; idx < table_count; idx++)
                    {
                        var cell_style = idx % 2 == 0 ? input_cell_style1 : input_cell_style2;
                        IRow sheetRow = sheet.CreateRow(row_idx++);
                        sheetRow.Height = pointRowHeight;
                        // Columns 2 to 7 get a cell and style on every row, even when one side has
                        // no point, so borders and fill stay continuous; columns 4 and 7 (Remark)
                        // are styled but never filled.
                        ICell input_cell1 = sheetRow.CreateCell(2);
                        ICell input_cell2 = sheetRow.CreateCell(3);
                        ICell input_cell3 = sheetRow.CreateCell(4);
                        ICell input_cell4 = sheetRow.CreateCell(5);
                        ICell input_cell5 = sheetRow.CreateCell(6);
                        ICell output_cel6 = sheetRow.CreateCell(7);
                        input_cell1.CellStyle = cell_style;
                        input_cell2.CellStyle = cell_style;
                        input_cell3.CellStyle = cell_style;
                        input_cell4.CellStyle = cell_style;
                        input_cell5.CellStyle = cell_style;
                        output_cel6.CellStyle = cell_style;
                        if (idx < inputs.Count)
                        {
                            input_cell1.SetCellValue(inputs[idx].InputAddress.ToUpper());
                            input_cell2.SetCellValue(inputs[idx].Desc);
                        }
                        if (idx < outputs.Count)
                        {
                            input_cell4.SetCellValue(outputs[idx].InputAddress.ToUpper());
                            input_cell5.SetCellValue(outputs[idx].Desc);
                        }
                    }

                    //填写控制器名称
                    if (table_count > 0)
                    {
                        // The name is written only when at least one data row exists, because row
                        // 3 is created only then and GetRow(3) would return null otherwise.
                        ICell schemeLableCell1 = sheet.GetRow(3).CreateCell(1);
                        schemeLableCell1.SetCellValue(controller.Key);
                        schemeLableCell1.CellStyle = input_cell_style1;
                    }
                    //合并表头
                    if (table_count > 1)
                    {
                        // Merges column 1 from row 3 to the last data row; 5 data rows leave
                        // row_idx at 8, giving rows 3 to 7. A single row needs no merge.
                        sheet.AddMergedRegion(new CellRangeAddress(3, row_idx - 1, 1, 1));
                    }

                    ICell date_cell = sheet.CreateRow(row_idx++).CreateCell(7);
                    date_cell.Row.Height = pointRowHeight;
                    // The text is the localized label, then the local time as yyyy-MM-dd HH:mm:ss,
                    // then two trailing spaces.
                    date_cell.SetCellValue(string.Format("{0}{1}  ", ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportTime"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    date_cell.CellStyle = label_style;

                    // row_idx is now one past the time row, so row_idx - 2 is the last data row,
                    // or header row 2 when there is no data. With 5 data rows row_idx is 9, so the
                    // medium border encloses rows 1 to 7 and leaves the time row outside.
                    var region = new CellRangeAddress(1, row_idx - 2, 1, 7);
                    ((HSSFSheet)sheet).SetEnclosedBorderOfRegion(region, BorderStyle.Medium, HSSFColor.Black.Index);
                    // The print area covers columns 1 to 7 and rows 0 to the time row, so it
                    // leaves out spacer column 0.
                    workbook.SetPrintArea(size_idx, 1, 7, 0, row_idx - 1);
                }
                // FileMode.Create replaces any existing file at exportPath.
                using (FileStream fileStream = new FileStream(exportPath, FileMode.Create))
                {
                    workbook.Write(fileStream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportFailed") + ex.Message + ex.StackTrace);
                return;
            }
            MessageBox.Show(ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportSucceed"));
        }

        /// <summary>
        /// 导出到Image文件
        /// </summary>
        /// <param name="FileName"></param>
        private void ExportToImage(string FileName)
        {
            try
            {
                // Images are staged in a fixed folder under the user's temp path, and leftover
                // files are deleted first so the zip holds only this run's images. GetFiles lists
                // top-level files only, so a subfolder makes Directory.Delete throw into the
                // catch.
                var dir = Path.Combine(Path.GetTempPath(), "Bravevia/TempConfigWiringDiagram/");
                if (Directory.Exists(dir))
                {
                    Directory.GetFiles(dir).ToList().ForEach(x => File.Delete(x));
                    Directory.Delete(dir);
                }
                Directory.CreateDirectory(dir);

                for (int idx = 0; idx < controllerDictionary.Count; idx++)
                {
                    // Reads entries in the same order as the Excel export, one controller per
                    // image.
                    KeyValuePair<string, int> controller = controllerDictionary.ToArray()[idx];
                    RefreshPointInfos(controller.Key);
                    var fileData = viewModelInstance.FileDataInfo.FileDatas[controller.Value];
                    // Draw is called after the refresh, so the saved Image carries this
                    // controller's descriptions. A file data entry shared by several controllers
                    // is redrawn and saved once per controller name.
                    fileData.Draw(viewModelInstance.FileDataInfo);
                    // The file is named from the controller key plus the extension held in
                    // FileDataInfo.ImageFormat.
                    fileData.Image.Save(dir + controller.Key+ "." + viewModelInstance.FileDataInfo.ImageFormat);
                }
                var fastZip = new FastZip();
                // Zips the staging folder into FileName, then removes its files and the folder. If
                // zipping throws, the catch skips this cleanup, and the next run's pre-clean
                // removes the leftovers.
                fastZip.CreateZip(FileName, dir, true, "");
                Directory.GetFiles(dir).ToList().ForEach(x => File.Delete(x));
                Directory.Delete(dir);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportFailed") + ex.Message + ex.StackTrace);
                return;
            }
            MessageBox.Show(ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportSucceed"));
        }
        #endregion
        #region 事件处理


        /// <summary>
        /// 刷新点位信息
        /// </summary>
        private void RefreshPointInfos(string controller)
        {
            // First throws if controller is not a key; callers pass dictionary keys or the list
            // box value, whose items are those keys.
            var file_index = controllerDictionary.First(x => x.Key == controller).Value;
            // Only points that have a PointGroup and a non-blank InputAddress are updated; the
            // others are left as they are.
            foreach (var point in viewModelInstance.FileDataInfo.FileDatas[file_index].PointInfos.Where(x => x.PointGroup != null && !string.IsNullOrWhiteSpace(x.InputAddress)))
            {
                // Addresses starting with "c" or "C" are skipped, so they keep their current
                // PhysicalAddress, Desc and PortType.
                if (!point.InputAddress.StartsWith("c", StringComparison.OrdinalIgnoreCase))
                {
                    // A mapping matches when it belongs to this controller, its physical address
                    // ends with "." plus the point address ignoring case, and it is DI or DO; the
                    // first match wins. "X3" matches "Slot1.x3" but not "Slot1.X30".
                    var ret = this.viewModelInstance.PortMappings.Where(x => x.OwnnerController.Equals(controller) && x.PhysicalAddress.EndsWith("." + point.InputAddress, StringComparison.OrdinalIgnoreCase) && (x.PortType == PortType.DI || x.PortType == PortType.DO)).FirstOrDefault();
                    //清空原始数据
                    point.PhysicalAddress = null;
                    point.Desc = null;
                    if (ret != null)
                    {
                        point.PhysicalAddress = point.InputAddress.ToUpper();
                        point.Desc = ret.Desc;
                        point.PortType = ret.PortType;
                    }
                }
            }
        }
        #endregion
        #region 私有函数


        private void ImageUpdate()
        {
            // listBox1 must have a selection, because ToString on a null SelectedValue throws.
            RefreshPointInfos(listBox1.SelectedValue.ToString());
            this.viewModelInstance.FileDataInfo.Current.Draw(viewModelInstance.FileDataInfo);
            using (MemoryStream ms = new MemoryStream())
            {
                // The GDI+ image is encoded as BMP into memory so WPF can decode it into a
                // BitmapImage.
                viewModelInstance.FileDataInfo.Current.Image.Save(ms, ImageFormat.Bmp);
                ms.Position = 0;
                var bi = new BitmapImage();
                bi.BeginInit();
                // OnLoad makes EndInit read the whole stream, so the image stays usable after the
                // using block disposes the MemoryStream.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.StreamSource = ms;
                bi.EndInit();
                // Both viewers share one BitmapImage instance.
                ImageViewer1.Source = bi;
                ImageViewer2.Source = bi;
            }
        }


        /// <summary>
        /// 绑定数据和图片更新
        /// </summary>
        private void Refresh()
        {
            // Rebinds both grids to the current file data's lists. The redraw and grid refreshes
            // are queued on the dispatcher, so they run after the calling handler returns, not
            // inside it.
            dataGrid1.ItemsSource = viewModelInstance.FileDataInfo.Current.PointInfos;
            dataGrid2.ItemsSource = viewModelInstance.FileDataInfo.Current.PointGroups;
            this.Dispatcher.InvokeAsync(ImageUpdate);
            this.Dispatcher.InvokeAsync(dataGrid1.Items.Refresh);
            this.Dispatcher.InvokeAsync(dataGrid2.Items.Refresh);
            // grid1 is shown in design mode and grid2 otherwise; OpenDesign below swaps them the
            // same way.
            grid1.Visibility = viewModelInstance.FileDataInfo.OpenDesign ? Visibility.Visible : Visibility.Collapsed;
            grid2.Visibility = !viewModelInstance.FileDataInfo.OpenDesign ? Visibility.Visible : Visibility.Collapsed;
        }


        /// <summary>
        /// 图片父框的鼠标事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageViewer1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks place points only in design mode.
            if (!viewModelInstance.FileDataInfo.OpenDesign)
            {
                return;
            }
            System.Windows.Point pos = e.GetPosition(ImageViewer1);
            // Scales the click from viewer size to image pixels; a click at x=200 on a 400-wide
            // viewer showing a 1600-pixel image gives 200*1600/400 = 800, truncated to int.
            var targetX = (int)(pos.X * viewModelInstance.FileDataInfo.Current.Image.Width / ImageViewer1.ActualWidth);
            var targetY = (int)(pos.Y * viewModelInstance.FileDataInfo.Current.Image.Height / ImageViewer1.ActualHeight);
            // A point is added only when a group is selected in dataGrid2; it takes that group's
            // ID and is linked to the current file data.
            if (dataGrid2.SelectedIndex > -1)
            {
                int pointGroupID = (dataGrid2.SelectedValue as PointGroup).ID;
                viewModelInstance.FileDataInfo.Current.PointInfos.Add(new PointInfo(targetX, targetY) { PointGroupID = pointGroupID, FileData = viewModelInstance.FileDataInfo.Current });
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 点位列表的修改响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only committed edits are applied; cancelled edits change nothing.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                // The row index is used directly as an index into PointInfos, so grid rows must
                // keep the list's order.
                var info = viewModelInstance.FileDataInfo.Current.PointInfos[e.Row.GetIndex()];
                // The cast assumes each edited column uses a TextBox editor; any other editor
                // element throws here.
                string str = ((TextBox)e.EditingElement).Text;
                int value = 0;
                // SortMemberPath selects the property being edited. Unparsable numbers leave the
                // value unchanged, but the image is still redrawn and the model marked modified.
                if (e.Column.SortMemberPath == "InputAddress")
                {
                    info.InputAddress = str;
                }
                else if (e.Column.SortMemberPath == "PointGroupID")
                {
                    if (int.TryParse(str, out value))
                    {
                        info.PointGroupID = value;
                    }
                }
                else if (e.Column.SortMemberPath == "CenterPoint.X")
                {
                    if (int.TryParse(str, out value))
                    {
                        // CenterPoint is a System.Drawing.Point struct, so a new point is built
                        // that keeps the other coordinate.
                        info.CenterPoint = new System.Drawing.Point(value, info.CenterPoint.Y);
                    }
                }
                else if (e.Column.SortMemberPath == "CenterPoint.Y")
                {
                    if (int.TryParse(str, out value))
                    {
                        info.CenterPoint = new System.Drawing.Point(info.CenterPoint.X, value);
                    }
                }
                this.Dispatcher.InvokeAsync(ImageUpdate);
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 点位组列表的修改响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid2_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
                int index = e.Row.GetIndex();
                var pointGroup = viewModelInstance.FileDataInfo.Current.PointGroups[index];
                string str = ((TextBox)e.EditingElement).Text;
                var pointInfos = viewModelInstance.FileDataInfo.Current.PointInfos.Where(x => x.PointGroupID == pointGroup.ID).ToList();
                int value = 0;
                float floatvalue = 0;
                // XLength must be a positive integer. Each point after the first in the group is
                // set XLength to the right of the point before it, in PointInfos order, and keeps
                // its Y. With XLength 30 and the first X at 100, the next points get 130, 160 and
                // so on.
                if (e.Column.SortMemberPath == "XLength" && int.TryParse(str, out value) && value > 0)
                {
                    pointGroup.XLength = value;
                    for (int i = 1; i < pointInfos.Count(); i++)
                    {
                        pointInfos[i].CenterPoint = new System.Drawing.Point(pointInfos[i - 1].CenterPoint.X + value, pointInfos[i].CenterPoint.Y);
                    }
                }
                else if (e.Column.SortMemberPath == "Y" && int.TryParse(str, out value))
                {
                    pointGroup.Y = value;
                    foreach (var pointInfo in pointInfos)
                    {
                        pointInfo.CenterPoint = new System.Drawing.Point(pointInfo.CenterPoint.X, value);
                    }
                }
                else if (e.Column.SortMemberPath == "Angle" && float.TryParse(str, out floatvalue))
                {
                    pointGroup.Angle = floatvalue;
                }
                else if (e.Column.SortMemberPath == "LineStartYLength" && int.TryParse(str, out value))
                {
                    pointGroup.LineStartYLength = value;
                }
                else if (e.Column.SortMemberPath == "ID" && int.TryParse(str, out value))
                {
                    // Only the group's ID changes; its points keep their old PointGroupID.
                    pointGroup.ID = value;
                }
                else if (e.Column.SortMemberPath == "LineYLength" && int.TryParse(str, out value))
                {
                    pointGroup.LineYLength = value;
                }
                else if (e.Column.SortMemberPath == "FontStartYLength" && int.TryParse(str, out value))
                {
                    pointGroup.FontStartYLength = value;
                }
                // dataGrid1 is refreshed too, because XLength and Y edits move points it lists.
                this.Dispatcher.InvokeAsync(dataGrid1.Items.Refresh);
                this.Dispatcher.InvokeAsync(ImageUpdate);
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 导出图片按钮响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ExportImage(object sender, RoutedEventArgs e)
        {
            var fileDialog = new System.Windows.Forms.SaveFileDialog();
            {
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportImage");
                fileDialog.FileName = ResourceService.GetString("NcConfigAddins.WiringDiagram.WiringDiagramComponent");
                fileDialog.Filter = string.Format("*.ZIP | *.ZIP");
            };
            // The dialog runs on the UI thread and the export on the thread pool. ExportToImage
            // shows its own result message, and its catch stops exceptions from reaching this
            // async void handler.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(fileDialog.FileName))
            {
                //* 异步执行导出到文件操作
                await Task.Run(() =>
                {
                      ExportToImage(fileDialog.FileName);
                });
            }
        }


        /// <summary>
        /// 导出Excel按钮响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ExportExcel(object sender, RoutedEventArgs e)
        {
            var fileDialog = new System.Windows.Forms.SaveFileDialog();
            fileDialog.RestoreDirectory = true;
            fileDialog.Title = ResourceService.GetString("NcConfigAddins.WiringDiagram.ExportExcel");
            fileDialog.FileName = ResourceService.GetString("NcConfigAddins.WiringDiagram.SheetTitle");
            // Offers only .xls, matching the HSSFWorkbook format written by ExportToExcel.
            fileDialog.Filter = "*.xls | *.xls";
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(fileDialog.FileName))
            {
                //* 异步执行导出到文件操作
                await Task.Run(() =>
                {
                    // The export updates points through RefreshPointInfos on the worker thread,
                    // reading the same view model the grids are bound to.
                    ExportToExcel(fileDialog.FileName);
                });
            }
        }


        /// <summary>
        /// 控制器切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void File_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no controllers the list box is empty and there is nothing to switch to.
            if (controllerDictionary.Count == 0)
            {
                return;
            }
            // SelectedValue is a controller name, because the list box's ItemsSource is the
            // dictionary keys.
            var value = (sender as ListBox).SelectedValue.ToString();
            var current = controllerDictionary.First(x => x.Key == value).Value;
            // Switches when the file index changes, or when the new or the previous name contains
            // "_". Two names sharing an index, such as "A_1" and "A_2" both mapped to 0, are
            // refreshed only because of that "_".
            if (current != this.viewModelInstance.FileDataInfo.CurrentIndex || value.Contains("_") || (!string.IsNullOrWhiteSpace(lastSelectedValue) && lastSelectedValue.Contains("_")))
            {
                // lastSelectedValue is updated only when a switch happens.
                lastSelectedValue = value;
                this.viewModelInstance.FileDataInfo.CurrentIndex = current;
                Refresh();
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 字体大小响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // On empty or unparsable text, TryParse leaves value at 0, so clearing the box sets
            // FontSize to 0 and redraws.
            int.TryParse((sender as TextBox).Text, out int value);
            if (value != viewModelInstance.FileDataInfo.FontSize)
            {
                viewModelInstance.FileDataInfo.FontSize = value;
                Refresh();
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 字体选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items are font family names; a null SelectedValue would throw on ToString.
            string value = (sender as ComboBox).SelectedValue.ToString();
            if (value != viewModelInstance.FileDataInfo.FontFamily)
            {
                viewModelInstance.FileDataInfo.FontFamily = value;
                Refresh();
                this.viewModelInstance.IsModified = true;
            }
        }


        /// <summary>
        /// 设计/不设计看图切换按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenDesign(object sender, RoutedEventArgs e)
        {
            // Toggles design mode and swaps the panels as Refresh does, without redrawing the
            // image.
            viewModelInstance.FileDataInfo.OpenDesign = !viewModelInstance.FileDataInfo.OpenDesign;
            grid1.Visibility = viewModelInstance.FileDataInfo.OpenDesign ? Visibility.Visible : Visibility.Collapsed;
            grid2.Visibility = !viewModelInstance.FileDataInfo.OpenDesign ? Visibility.Visible : Visibility.Collapsed;
            this.viewModelInstance.IsModified = true;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 单例
        /// </summary>
        WiringDiagramViewModel viewModelInstance
        {
            get
            {
                // Read on every access, so every handler works on the current singleton instance.
                return WiringDiagramViewModel.Instance;
            }
        }
        /// <summary>
        /// 上次选择的值
        /// </summary>
        string lastSelectedValue
        {
            // Null until the first controller switch in File_SelectionChanged.
            get;
            set;
        }
        /// <summary>
        /// 控制器名字和索引的键值对
        /// </summary>
        Dictionary<string, int> controllerDictionary
        {
            // Filled once by GetListBoxSource, which only adds entries; the list box items and
            // both exports are read from it.
            get;
            set;
        } = new Dictionary<string, int>();
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public WiringDiagram()
        {
            // GetListBoxSource needs the named controls from InitializeComponent, and it may reset
            // CurrentIndex before Refresh binds to the current file data.
            InitializeComponent();
            listBox1.ItemsSource = GetListBoxSource();
            // Offers the names of the System.Drawing font families installed on the machine.
            comboBox1.ItemsSource = System.Drawing.FontFamily.Families.Select(x => x.Name).ToList();
            //* 绑定数据和图片更新
            Refresh();
        }
        #region 初始化为控件数据源
        /// <summary>
        /// 设置控制器名字和索引的键值对，获取并返回文件数据列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetListBoxSource()
        {
            // Each file data entry's position in this list is the index stored in the dictionary.
            var file_names = this.viewModelInstance.FileDataInfo.FileDatas.Select(x => x.Name).ToList();
            // Distinct owner controllers taken from the port mappings and sorted by name.
            var controllers = this.viewModelInstance.PortMappings.Select(it => it.OwnnerController).Distinct().OrderBy(x => x);
            //把包含LD的排前面
            var ld_ret = controllers.Where(x => x.Contains("LD"));
            //不包含LD的排后面
            var not_ld_ret = controllers.Where(x => !x.Contains("LD"));
            // Names containing "LD" come first, each group in sorted order; "A1", "B", "LD2"
            // become "LD2", "A1", "B".
            foreach (var controller in ld_ret.Concat(not_ld_ret))
            {
                //在filenames中找到controller对应的ｆｉｌｅｎａｍｅｓ
                var idx = file_names.FindIndex(x => controller.Contains(x));
                //如果找到添加到字典
                if (idx > -1)
                {
                    // A controller maps to the first file name it contains. With file names
                    // ["CNC1", "CNC"], "CNC1_X" maps to 0, and several controllers can share an
                    // index; controllers that contain no file name are left out.
                    controllerDictionary.Add(controller, idx);
                }
            }
            // With no matched controllers the list box gets no items, and File_SelectionChanged
            // returns early.
            if (controllerDictionary.Count == 0)
            {
                return new List<string>();
            }
            // Finds the first entry pointing at the current file index; with CurrentIndex 2 and
            // values [0, 2, 2], val is 1. If none matches, the first entry is selected and
            // CurrentIndex is moved to its file index.
            var val = controllerDictionary.Values.ToList().FindIndex(x => x == this.viewModelInstance.FileDataInfo.CurrentIndex);
            if (val == -1)
            {
                val = 0;
                this.viewModelInstance.FileDataInfo.CurrentIndex = controllerDictionary.Values.FirstOrDefault();
            }
            // val is a position among the dictionary keys, which are returned in the same order as
            // the list box items.
            this.listBox1.SelectedIndex = val;
            return controllerDictionary.Keys.ToList();
        }
        #endregion
    }
}
