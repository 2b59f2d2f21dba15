/*
 * Provides a WPF settings window that edits one PrintEngine object passed in by the caller, which
 * also serves as the window's DataContext for its bindings. Each control handler writes a single
 * setting into that engine and then sets Save to true. The text boxes are validated when they lose
 * focus: text that does not parse or is out of range puts the previous engine value back and logs
 * a localized warning. Changing the printer or the start point also calls the engine's
 * initialisation methods so that positions are recalculated with the new values.
 */
using System;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Microsoft.Win32;

namespace PrintEngine
{
    /// <summary>
    /// 打印机设置主窗口
    /// </summary>
    public partial class PrintEngineWindow : Window
    {
        #region 变量区
        /// <summary>
        /// 打印对象
        /// </summary>
        private PrintEngine printEngine;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintEngineWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintEngineWindow(PrintEngine printEngine)
        {
            // The field is assigned before InitializeComponent, so it is already set if any
            // handler wired in the XAML runs while the controls are being built.
            this.printEngine = printEngine;
            InitializeComponent();
            // N2 shows the start point with two decimals, for example 12.5 becomes "12.50".
            this.printStartPointX.Text = String.Format("{0:N2}", printEngine.LeftUpPointX);
            this.printStartPointY.Text = String.Format("{0:N2}", printEngine.LeftUpPointY);
            //将窗体数据绑定到打印对象上
            this.DataContext = printEngine;         
        }

        #endregion

        #region UI动作区
        /// <summary>
        /// 打印文件选择事件
        /// </summary>
        private void ChoosePrintFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = Localizer.LS("PrintEngine.ChooseNeedPrintFile", "请选择要打印的文件");
            dialog.Multiselect = false;
            dialog.Filter = Localizer.LS("PrintEngine.PictureFormat", "图片格式(*.bmp, *.jpg, *.png, *.gif, *.tif)|*.bmp; *.jpg; *.png; *.gif; *.tif");
            // ShowDialog returns a nullable bool, so a cancelled dialog leaves the print path and
            // the Save flag unchanged.
            if (dialog.ShowDialog() == true)
            {
                this.printEngine.PrintFilePath = dialog.FileName;
                this.printEngine.Save = true;
            }
            
        }

        /// <summary>
        /// 打印机选择事件
        /// </summary>
        private void ChoosePrinter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If no printer is selected, SelectedItem is null and this line throws; the empty
                // catch keeps the window open and leaves the engine's printer name as it was.
                string printerName = installPrinters.SelectedItem.ToString();
                // The chosen printer becomes the system default before the engine's own
                // PrinterName is updated.
                PrintEngine.SetDefaultPrinter(printerName);

                if (printEngine != null)
                {
                    printEngine.PrinterName = printerName;
                }

                // Both initialisation calls come after PrinterName is assigned, so they work with
                // the newly chosen printer.
                printEngine.PrintFixedInit();
                printEngine.PrintPosInit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 打印机测试打印
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from the test print is caught and ignored, so a failed test does
                // not close the window.
                printEngine.TestPrint();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 使能打印机
        /// </summary>
        private void PrinterEnable_Checked(object sender, RoutedEventArgs e)
        {
            printEngine.Enable = true;
            printEngine.Save = true;
        }

        /// <summary>
        /// 禁止打印机
        /// </summary>
        private void PrinterEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            printEngine.Enable = false;
            printEngine.Save = true;
        }

        /// <summary>
        /// 打印起始点X坐标
        /// </summary>
        private void PrintStartPointX_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only the first line of the text box is read.
            string text = this.printStartPointX.GetLineText(0);
            float value = Single.NaN;
            // The current engine value is captured here so it can be written back to the box if
            // the input is rejected.
            float defaultValue = printEngine.LeftUpPointX;
            try
            {
                // float.Parse uses the current culture, so the decimal separator must match the
                // user's locale.
                value = float.Parse(text);
            }
            catch (Exception)
            {
                this.printStartPointX.Text = String.Format("{0:N2}", defaultValue);
                Log.Warning(Localizer.LS("PrintEngine.InvalidInput", "输入值类型不匹配，请重新输入！"));
                return;
            }

            // Accepted range is 0 to 1000 inclusive; for example 1200 restores the old value and
            // logs a warning with the limit 1000 filled in.
            if (value < 0 || value > 1000)
            {               
                this.printStartPointX.Text = String.Format("{0:N2}", defaultValue);
                Log.Warning(String.Format(Localizer.LS("PrintEngine.InputRange", "输入值应在[0,{0}]之间!"), 1000));     
                return;
            }

            // The accepted value is written back in N2 form, so typing "7.5" leaves "7.50" in the
            // box.
            this.printStartPointX.Text = String.Format("{0:N2}", value);
            printEngine.LeftUpPointX = value;
            printEngine.Save = true;
            // PrintPosInit runs only after LeftUpPointX is stored, so the print position is
            // recalculated from the new X.
            this.printEngine.PrintPosInit();
        }

        /// <summary>
        /// 打印起始点Y坐标
        /// </summary>
        private void PrintStartPointY_LostFocus(object sender, RoutedEventArgs e)
        {
            // Follows the same parse, range check, restore and store steps as the X handler, but
            // for LeftUpPointY.
            string text = this.printStartPointY.GetLineText(0);
            float value = Single.NaN;
            float defaultValue = printEngine.LeftUpPointY;
            try
            {
                value = float.Parse(text);
            }
            catch (Exception)
            {
                this.printStartPointY.Text = String.Format("{0:N2}", defaultValue);
                Log.Warning(Localizer.LS("PrintEngine.InvalidInput", "输入值类型不匹配，请重新输入！"));
                return;
            }

            if (value < 0 || value > 1000)
            {
                this.printStartPointY.Text = String.Format("{0:N2}", defaultValue);
                Log.Warning(String.Format(Localizer.LS("PrintEngine.InputRange", "输入值应在[0,{0}]之间!"), 1000));
                return;
            }

            this.printStartPointY.Text = String.Format("{0:N2}", value);
            printEngine.LeftUpPointY = value;
            printEngine.Save = true;
            this.printEngine.PrintPosInit();
        }

        /// <summary>
        /// 打印文件格式改变
        /// </summary>
        private void FileFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected item is cast straight to string, so the list of formats must contain
            // strings.
            printEngine.PrintFileFormat = (string)this.fileFormats.SelectedItem;
            printEngine.Save = true;
        }

        /// <summary>
        /// 启用打印模板坐标自适应
        /// </summary>
        private void SelfAdjust_Checked(object sender, RoutedEventArgs e)
        {
            printEngine.SelfAdjust = true;
            printEngine.Save = true;
        }

        /// <summary>
        /// 禁用打印模板坐标自适应
        /// </summary>
        private void SelfAdjust_Unchecked(object sender, RoutedEventArgs e)
        {
            printEngine.SelfAdjust = false;
            printEngine.Save = true;
        }

        /// <summary>
        /// Marks the settings for saving every time the window closes, whether or not anything was
        /// changed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            printEngine.Save = true;
        }

        /// <summary>
        /// 打印模式
        /// </summary>
        private void printModal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The print mode is stored as the selected position in the list, not as the item's
            // text, so the order of the list items determines which mode each value means.
            printEngine.PrintModel = this.printModal.SelectedIndex;
            printEngine.Save = true;
        }

        /// <summary>
        /// 标签宽度
        /// </summary>
        private void LabelWidth_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same pattern as the start point boxes, but the width is parsed as a whole number.
            string text = this.LabelWidth.GetLineText(0);
            int value = 0;
            float defaultValue = printEngine.PictureWidth;
            try
            {
                // int.Parse rejects decimal input such as "12.5", which counts as a type mismatch.
                value = int.Parse(text);
            }
            catch (Exception)
            {
                this.LabelWidth.Text = String.Format("{0}", defaultValue);
                Log.Warning(Localizer.LS("PrintEngine.InvalidInput", "输入值类型不匹配，请重新输入！"));
                return;
            }

            // Width must lie between 0 and 5000 inclusive; for example 6000 restores the previous
            // width.
            if (value < 0 || value > 5000)
            {
                this.LabelWidth.Text = String.Format("{0}", defaultValue);
                Log.Warning(String.Format(Localizer.LS("PrintEngine.InputRange", "输入值应在[0,{0}]之间!"), 5000));
                return;
            }

            this.LabelWidth.Text = String.Format("{0}", value);
            printEngine.PictureWidth = value ;
            printEngine.Save = true;
        }

        /// <summary>
        /// 标签高度
        /// </summary>
        private void LabelHeight_LostFocus(object sender, RoutedEventArgs e)
        {
            // Mirrors the width handler for the label height, using the same 0 to 5000 range.
            string text = this.LabelHeight.GetLineText(0);
            int value = 0;
            float defaultValue = printEngine.PictureHeight;
            try
            {
                value = int.Parse(text);
            }
            catch (Exception)
            {
                this.LabelHeight.Text = String.Format("{0}", defaultValue);
                Log.Warning(Localizer.LS("PrintEngine.InvalidInput", "输入值类型不匹配，请重新输入！"));
                return;
            }

            if (value < 0 || value > 5000)
            {
                this.LabelHeight.Text = String.Format("{0}", defaultValue);
                Log.Warning(String.Format(Localizer.LS("PrintEngine.InputRange", "输入值应在[0,{0}]之间!"), 5000));
                return;
            }

            this.LabelHeight.Text = String.Format("{0}", value);
            printEngine.PictureHeight = value;
            printEngine.Save = true;
        }

        /// <summary>
        /// ZPL图像旋转方式
        /// </summary>
        private void zPLRoteMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The rotation mode is stored as the selected index, so it depends on the order of the
            // combo box items.
            printEngine.ZPLRoteMode = this.zPLRoteMode.SelectedIndex;
            printEngine.Save = true;
        }

        #endregion

    }
}
