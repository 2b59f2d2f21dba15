/*
 * Builds three 20 x 20 circle images once, when the class is first used, and shares them as
 * read-only static fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Bravevia.IMotion.UI
{
    public static class ImageHelper
    {
        /// <summary>
        /// Fills a black disc from 1 to 19, then a coloured disc inset one more pixel, which leaves
        /// a one-pixel black ring on a transparent background.
        /// </summary>
        private static Bitmap GetImage(Color color)
        {
            var size = new Size(20, 20);
            var bitmap = new Bitmap(size.Width, size.Height);
            var g = Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillPie(new SolidBrush(Color.Black), 1, 1, size.Width - 2, size.Height - 2, 0, 360);
            g.FillPie(new SolidBrush(color), 2, 2, size.Width - 4, size.Height - 4, 0, 360);
            return bitmap;
        }

        /// <summary>
        /// Every caller receives the same Image instance.
        /// </summary>
        public readonly static Image LightGrayCircle = GetImage(Color.LightGray);
        public readonly static Image YellowCircle = GetImage(Color.Yellow);
        public readonly static Image LightGreenCircle = GetImage(Color.LightGreen);
    }
}
