/*
 * Adds an extension method that saves a chart control as a BMP file. It renders the control at its
 * current width and height into a bitmap, then writes that bitmap to the given path.
 */
using DevComponents.DotNetBar;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public static class WaveFileHelper
    {
        /// <summary>
        /// 保存图表为BMP文件
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="fileName"></param>
        public static void ExportToBMP(this DevComponents.DotNetBar.Charts.ChartControl chartControl, string fileName)
        {
            // The bitmap is disposed once it has been saved.
            using (var bitmap = new System.Drawing.Bitmap(chartControl.Width, chartControl.Height))
            {
                chartControl.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }
    }
}
