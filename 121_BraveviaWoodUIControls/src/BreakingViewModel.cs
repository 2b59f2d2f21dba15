using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Path = System.IO.Path;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Model of the second-screen breaking view (BreakingView): draws the finished plate of the
    /// current job (CurFilePath: the job's folder, whose LabelInfo.lua holds the plate and its
    /// pieces, as LabelPreviewView reads it) on CanvasBackground, every piece with the label
    /// texts chosen in BreakingLabelInfoSetViewModel.BreakWindowInstance, turned by
    /// BreakingShowRote quarter turns clockwise.
    /// </summary>
    public class BreakingViewModel : ObservableObject
    {
        public static BreakingViewModel Instance { get; } = new BreakingViewModel();

        /// <summary>
        /// Raised when CanvasBackground is replaced, so the view shows the new one.
        /// </summary>
        public event Func<bool> ChangeLabelInfosRefresh;

        public string CurFilePath { get; set; }

        private string curFileName;

        public string CurFileName
        {
            get { return curFileName; }
            set { curFileName = value; OnPropertyChanged("CurFileName"); }
        }

        public Canvas CanvasBackground { get; private set; } = new Canvas();

        public double CanvasWidth { get; set; }

        public double CanvasHeight { get; set; }

        public int BreakingShowRote { get; set; }

        public void ShowBreaking()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CanvasBackground = Draw(Path.Combine(CurFilePath, "LabelInfo.lua"));
                ChangeLabelInfosRefresh?.Invoke();
            }));
        }

        private Canvas Draw(string luaFile)
        {
            var canvas = new Canvas { Width = CanvasWidth, Height = CanvasHeight };
            if (!File.Exists(luaFile))
            {
                Log.Inner("BreakingViewModel: " + luaFile + " not found");
                return canvas;
            }
            var lua = Scripts.Lua;
            lua.DoFile(luaFile);
            Dictionary<object, object> plate = lua.GetTableItemsByPath("OriginGlassInfo");
            double plateW = double.Parse(plate[0.0].ToString()), plateH = double.Parse(plate[1.0].ToString());
            bool turned = BreakingShowRote % 2 == 1;
            // Plate units to pixels, the plate filling the canvas as far as its sides allow.
            double scale = Math.Min(CanvasWidth / (turned ? plateH : plateW), CanvasHeight / (turned ? plateW : plateH));
            var plateArea = new Grid { Width = plateW * scale, Height = plateH * scale, Background = Brushes.White };
            plateArea.LayoutTransform = new RotateTransform(90 * BreakingShowRote);
            var settings = BreakingLabelInfoSetViewModel.BreakWindowInstance;
            foreach (var item in plate.Where(p => (double)p.Key > 11).OrderBy(p => (double)p.Key))
            {
                Dictionary<int, object> piece = lua.GetTableItems(item.Value).ToDictionary(k => Convert.ToInt32(k.Key), v => v.Value);
                double length = double.Parse(piece[0].ToString()), width = double.Parse(piece[1].ToString());
                double left = double.Parse(piece[2].ToString()), bottom = double.Parse(piece[3].ToString());
                var pieceArea = new Grid
                {
                    Width = length * scale,
                    Height = width * scale,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    // Program Y grows upward from the plate's bottom edge.
                    Margin = new Thickness(left * scale, (plateH - bottom - width) * scale, 0, 0),
                };
                pieceArea.Children.Add(new Rectangle { Stroke = Brushes.Black, StrokeThickness = 1 });
                pieceArea.Children.Add(Text(Join(piece, settings.LeftTopLabelContents), settings.LeftTopFontSize, settings.LeftTopTypefaceBrushString, HorizontalAlignment.Left, VerticalAlignment.Top));
                pieceArea.Children.Add(Text(Join(piece, settings.MiddleLabelContents), settings.MiddleFontSize, settings.MiddleTypefaceBrushString, HorizontalAlignment.Center, VerticalAlignment.Center));
                pieceArea.Children.Add(Text(length.ToString().UnitConverter(true) + "\r\n" + width.ToString().UnitConverter(true), settings.RightBottomFontSize, settings.RightBottomTypefaceBrushString, HorizontalAlignment.Right, VerticalAlignment.Bottom));
                plateArea.Children.Add(pieceArea);
            }
            canvas.Children.Add(plateArea);
            return canvas;
        }

        /// <summary>
        /// The chosen fields of a piece joined with "_", each converted to the unit system when its
        /// check box says so.
        /// </summary>
        private static string Join(Dictionary<int, object> piece, List<LabelChooseInfo> contents)
        {
            var convert = BreakingLabelInfoSetViewModel.BreakWindowInstance.checkBoxContents;
            return string.Join("_", contents.Where(c => piece.ContainsKey(c.ID)).Select(c => piece[c.ID].ToString().UnitConverter(convert[c.ID].Value)));
        }

        private static TextBlock Text(string text, int fontSize, string brush, HorizontalAlignment h, VerticalAlignment v)
        {
            return new TextBlock
            {
                Text = text,
                FontSize = fontSize,
                Foreground = (Brush)new BrushConverter().ConvertFromString(brush),
                HorizontalAlignment = h,
                VerticalAlignment = v,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(2),
            };
        }
    }
}
