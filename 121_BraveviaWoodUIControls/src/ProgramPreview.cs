/*
 * Turns a program into a path image for the label preview in three steps. The engine reports each
 * move through OnCode, and OnCode collects the moves under linesLock into a list that is still
 * being filled. When the engine reports End, that list becomes the finished set and is tied to the
 * file it came from. The drawing is then made on the view's thread. Draw maps the finished set
 * from plate units to pixels at the size set by ChangeSize, which is shared by every instance. It
 * writes the result as a PNG and returns its path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ProgramPreviewEngine;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Draws a program's tool path as LabelPreviewView's background image. The preview engine
    /// (ProgramPreviewEngine.Preview) reads the program and hands on its moves; they are kept as
    /// lines (arcs in short pieces) and drawn into a bitmap of the view's size, plate
    /// (PlateRatioWidth x PlateRatioHeight) to view, from BackgroundOriginLocation, in
    /// %TEMP%\NcPreviewImage.
    /// </summary>
    internal class ProgramPreview
    {
        internal LabelPreviewView labelPreviewView;

        /// <summary>
        /// The size starts at 1 so that a bitmap can be made before ChangeSize has run.
        /// </summary>
        private static int width = 1;
        private static int height = 1;
        /// <summary>
        /// The counter's parity picks one of two file names, so each new image goes to the other
        /// file from the previous one.
        /// </summary>
        private static int imageNo;

        private readonly Preview preview = new Preview();
        private readonly object linesLock = new object();
        /// <summary>
        /// The list still being filled is kept apart from lines, so a redraw during a new read
        /// still uses the last complete set.
        /// </summary>
        private List<PointF[]> reading = new List<PointF[]>();
        private List<PointF[]> lines;
        private string readingFile;
        private string loadedFile;
        private PointF current;

        public ProgramPreview(string channelName)
        {
            preview.Initialization(channelName);
            preview.CodeDispatcher += OnCode;
        }

        public bool IsChangeXY { get; set; }

        /// <summary>
        /// The size of the images drawn next: the view's canvas size (its own size while none is set).
        /// </summary>
        public static void ChangeSize(LabelPreviewView pv)
        {
            // The size falls back from CanvasWidth to Width to ActualWidth, for example
            // CanvasWidth 0 and Width 800.4 give 800. Math.Max keeps the size at least 1 pixel,
            // since a bitmap needs a positive size.
            width = Math.Max(1, (int)(pv.CanvasWidth > 0 ? pv.CanvasWidth : pv.Width > 0 ? pv.Width : pv.ActualWidth));
            height = Math.Max(1, (int)(pv.CanvasHeight > 0 ? pv.CanvasHeight : pv.Height > 0 ? pv.Height : pv.ActualHeight));
        }

        /// <summary>
        /// Reads the program anew; when the engine ends, the image is drawn and shown in the view.
        /// </summary>
        public void DrawNewBackgroundImage(string source)
        {
            lock (linesLock)
            {
                // A new list is made rather than clearing the old one, because after End lines
                // refers to that same list object.
                reading = new List<PointF[]>();
                readingFile = source;
            }
            preview.LoadFile(source);
        }

        /// <summary>
        /// Draws again what was read of this program; null when it has not been read.
        /// </summary>
        public string RedrawBackgroundImage(string source)
        {
            lock (linesLock)
            {
                // The file name is compared ignoring case, and the result is null until an End has
                // arrived for this file.
                if (lines == null || !string.Equals(source, loadedFile, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
            }
            return Draw();
        }

        private unsafe void OnCode(IntPtr code)
        {
            // The first int of every code block is its tag, and the block is then read as the
            // struct that the tag names.
            var tag = (PreviewNcCode)(*(int*)code);
            lock (linesLock)
            {
                switch (tag)
                {
                    case PreviewNcCode.MoveTo:
                        // A MoveTo only moves the pen, so no line is added.
                        current = ToPoint(((NcMoveTo*)code)->End);
                        break;
                    case PreviewNcCode.LineTo:
                        var end = ToPoint(((NcLineTo*)code)->End);
                        reading.Add(new[] { current, end });
                        current = end;
                        break;
                    case PreviewNcCode.CwArcTo:
                    case PreviewNcCode.CcwArcTo:
                        var arc = (NcArcTo*)code;
                        var arcEnd = ToPoint(arc->End);
                        // The arc is stored as a run of short segments starting at the current
                        // point.
                        reading.Add(ArcPoints(current, arcEnd, ToPoint(arc->Center), tag == PreviewNcCode.CwArcTo));
                        current = arcEnd;
                        break;
                    case PreviewNcCode.End:
                        // Only End publishes the collected moves, so a read the engine never ends
                        // is never drawn.
                        lines = reading;
                        loadedFile = readingFile;
                        break;
                }
            }
            // Drawing happens outside the lock and on the view's dispatcher, because the image is
            // set on the view there.
            if (tag == PreviewNcCode.End && labelPreviewView != null)
            {
                labelPreviewView.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var image = Draw();
                    if (image != null)
                    {
                        labelPreviewView.ImageBackground = image;
                        LabelPreviewView.IsCreatedByAnalyze = true;
                    }
                }));
            }
        }

        private PointF ToPoint(FixedDoubles p)
        {
            // With IsChangeXY set, the program's X and Y are swapped before any use.
            return IsChangeXY ? new PointF((float)p[1], (float)p[0]) : new PointF((float)p[0], (float)p[1]);
        }

        private static PointF[] ArcPoints(PointF start, PointF end, PointF center, bool clockwise)
        {
            double r = Math.Sqrt(Math.Pow(start.X - center.X, 2) + Math.Pow(start.Y - center.Y, 2));
            double a0 = Math.Atan2(start.Y - center.Y, start.X - center.X);
            double a1 = Math.Atan2(end.Y - center.Y, end.X - center.X);
            // The sweep is measured in the arc's direction. For a counterclockwise arc from angle
            // 0 to π/2 it is π/2. For a clockwise arc between the same angles it is -π/2, which is
            // raised to 3π/2.
            double sweep = clockwise ? a0 - a1 : a1 - a0;
            // When the start and end are the same point, the sweep is 0, and this turns it into a
            // full circle.
            if (sweep <= 0)
            {
                sweep += 2 * Math.PI;
            }
            // There is about one segment per 10 degrees, with at least 2, for example a sweep of
            // π/2 gives 9 segments and 10 points.
            int n = Math.Max(2, (int)(sweep * 18 / Math.PI));
            var points = new PointF[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double a = a0 + (clockwise ? -1 : 1) * sweep * i / n;
                points[i] = new PointF((float)(center.X + r * Math.Cos(a)), (float)(center.Y + r * Math.Sin(a)));
            }
            return points;
        }

        private string Draw()
        {
            var pv = labelPreviewView;
            if (pv == null)
            {
                return null;
            }
            double plateW = pv.PlateRatioWidth, plateH = pv.PlateRatioHeight;
            OriginLocation origin = pv.BackgroundOriginLocation;
            bool right = origin == OriginLocation.RightTop || origin == OriginLocation.RightDown;
            bool down = origin == OriginLocation.LeftDown || origin == OriginLocation.RightDown;
            string dir = Path.Combine(Path.GetTempPath(), "NcPreviewImage");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Preview" + (imageNo++ % 2) + ".png");
            using (var bitmap = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black))
            {
                lock (linesLock)
                {
                    foreach (var line in lines)
                    {
                        var points = new PointF[line.Length];
                        for (int i = 0; i < line.Length; i++)
                        {
                            // Points are counted from the origin's side and scaled to the bitmap.
                            // For example, with a right origin, a plate 2440 wide, a width of 800
                            // and X 610, the result is (2440-610)*800/2440 = 600.
                            double x = (right ? plateW - line[i].X : line[i].X) * width / plateW;
                            double y = (down ? plateH - line[i].Y : line[i].Y) * height / plateH;
                            points[i] = new PointF((float)x, (float)y);
                        }
                        g.DrawLines(pen, points);
                    }
                }
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }
    }
}
