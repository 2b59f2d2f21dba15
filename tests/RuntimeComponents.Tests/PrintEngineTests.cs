using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using Xunit;
using Engine = PrintEngine.PrintEngine;

namespace RuntimeComponents.Tests
{
    public class PrintEngineTests
    {
        [Fact]
        public void ALabelIsPrintedOnItsPageRotatedAndScaledIntoItsSize()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var label = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(label))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, 0, 0, 20, 10);
                }
                label.Save(file);
            }
            var engine = new Engine { PrintFilePath = file, LeftUpPointX = 10, LeftUpPointY = 5, PictureWidth = 40, PictureHeight = 40, ZPLRoteMode = 1, SelfAdjust = true };
            engine.PrintFixedInit();
            var document = (PrintDocument)typeof(Engine).GetField("document", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            var page = new Bitmap(400, 400);
            // Mono prints only to an installed printer: the document's page handler draws onto a bitmap here.
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                typeof(Engine).GetMethod("PrintPage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(engine, new object[] { document, new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null) });
            }
            File.Delete(file);

            // The label is placed at its offset (the margins; Mono reads page settings only with a printer installed).
            Assert.True(document.OriginAtMargins);
            // Turned 90° clockwise, the 20 x 40 mm picture keeps its shape: its black corner lies at 10-20 mm across, 0-20 mm down.
            Assert.Equal(Color.Black.ToArgb(), page.GetPixel(57, 57).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(19, 19).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(113, 38).ToArgb());
        }
    }
}
