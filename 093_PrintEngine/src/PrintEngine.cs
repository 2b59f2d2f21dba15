using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace PrintEngine
{
    /// <summary>
    /// 标签打印组件：打印机、打印文件(图片)、标签位置与尺寸(mm)、ZPL 旋转方式等参数，存于参数文件；
    /// 通过打印机驱动打印图片。
    /// </summary>
    public class PrintEngine : SerializableObjectBase
    {
        private PrintDocument document;

        public PrintEngine()
            : base("PrintEngine")
        {
            Load = true;
        }

        [Param("Control")]
        public bool Enable { get; set; }

        [Param("Control")]
        public string PrinterName { get; set; }

        [Param("Control")]
        public string PrintFilePath { get; set; }

        [Param("Control")]
        public string PrintFileFormat { get; set; }

        [Param("Control")]
        public int PrintModel { get; set; }

        /// <summary>ZPL 图像旋转：0 N(0°)，1 R(90°)，2 I(180°)，3 B(270°)。</summary>
        [Param("Control")]
        public int ZPLRoteMode { get; set; }

        /// <summary>自适应：图片按比例缩放到标签尺寸内；否则拉伸到标签尺寸。</summary>
        [Param("Control")]
        public bool SelfAdjust { get; set; }

        [Param("Control")]
        public float LeftUpPointX { get; set; }

        [Param("Control")]
        public float LeftUpPointY { get; set; }

        /// <summary>
        /// Label size in millimetres. The paper is this size plus the start offset.
        /// </summary>
        [Param("Control")]
        public int PictureWidth { get; set; } = 100;

        [Param("Control")]
        public int PictureHeight { get; set; } = 50;

        /// <summary>本机安装的打印机（设置窗口的打印机列表）。</summary>
        public IEnumerable<string> InstalledPrinters
        {
            get { return PrinterSettings.InstalledPrinters.Cast<string>(); }
        }

        /// <summary>打开打印设置窗口。</summary>
        public bool ShowSetting
        {
            set
            {
                // Only true opens the window, and the setter blocks until the window closes; false
                // does nothing.
                if (value)
                    new PrintEngineWindow(this).ShowDialog();
            }
        }

        /// <summary>把打印机设为系统默认打印机（Windows）。</summary>
        public static void SetDefaultPrinter(string printerName)
        {
            // The message holds only the printer name. SetLastError is on, so
            // Marshal.GetLastWin32Error gives the cause.
            if (!NativeMethods.SetDefaultPrinter(printerName))
                throw new InvalidOperationException(printerName);
        }

        /// <summary>按打印机与标签尺寸初始化打印文档。</summary>
        public void PrintFixedInit()
        {
            // Each init builds a fresh document, so PrintPage is attached only once per document.
            document?.Dispose();
            document = new PrintDocument();
            // An empty name keeps the system default printer.
            if (!string.IsNullOrEmpty(PrinterName))
                document.PrinterSettings.PrinterName = PrinterName;
            // The paper covers the offset plus the label: X 10 + width 100 = 110 mm, which is 433
            // hundredths of an inch.
            document.DefaultPageSettings.PaperSize = new PaperSize("Label", ToHundredthInch(LeftUpPointX + PictureWidth), ToHundredthInch(LeftUpPointY + PictureHeight));
            document.PrintPage += PrintPage;
            PrintPosInit();
        }

        /// <summary>按起始点设置打印位置。</summary>
        public void PrintPosInit()
        {
            if (document == null)
                return;
            // OriginAtMargins moves the drawing origin to the left and top margins, so PrintPage
            // draws at 0,0 and lands on the start point.
            document.DefaultPageSettings.Margins = new Margins(ToHundredthInch(LeftUpPointX), 0, ToHundredthInch(LeftUpPointY), 0);
            document.OriginAtMargins = true;
        }

        /// <summary>测试打印当前打印文件。</summary>
        public void TestPrint()
        {
            // The document is built on the first print; later printer or size changes need
            // PrintFixedInit to take effect.
            if (document == null)
                PrintFixedInit();
            try
            {
                document.Print();
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("PrintEngine.PrintFailed", "打印失败：") + ex.Message);
                throw;
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The file is read again for every page, so edits show on the next print. Disposing
            // releases the lock FromFile holds on the file.
            using (var image = Image.FromFile(PrintFilePath))
            {
                // Only the low two bits count: 5 turns like 1 (90°), and -1 like 3 (270°).
                image.RotateFlip(new[] { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone }[ZPLRoteMode & 3]);
                e.Graphics.PageUnit = GraphicsUnit.Millimeter;
                float width = PictureWidth, height = PictureHeight;
                if (SelfAdjust)
                {
                    // Fit inside the label and keep the aspect ratio. A 400×100 px image on 100×50
                    // mm gives min(0.25, 0.5) = 0.25 mm per pixel, drawn at 100×25 mm.
                    float scale = Math.Min(width / image.Width, height / image.Height);
                    width = image.Width * scale;
                    height = image.Height * scale;
                }
                e.Graphics.DrawImage(image, 0, 0, width, height);
            }
        }

        private static int ToHundredthInch(float millimetre)
        {
            // 25.4 mm per inch: 50 mm → 196.85 → 197.
            return (int)Math.Round(millimetre / 25.4 * 100);
        }

        private static class NativeMethods
        {
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool SetDefaultPrinter(string name);
        }
    }
}
