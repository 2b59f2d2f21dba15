namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Corner of the plate that the program's coordinates start from, as the preview shows it.
    /// </summary>
    public enum OriginLocation
    {
        LeftTop,
        LeftDown,
        RightTop,
        RightDown,
    }

    /// <summary>
    /// One label of a program in LabelPreviewView: its place on the plate (X, Y, R as the program
    /// gives them, ABSX/ABSY as placed), the label file, and where the item is drawn
    /// (ActualWidth/ActualHeight: left and top of the item in the view, in pixels).
    /// </summary>
    public class LabelEntity : ObservableObject
    {
        public int Index { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double R { get; set; }

        public double ABSX { get; set; }

        public double ABSY { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// Order of the item in the view (laser marks of a piece come just before its label).
        /// </summary>
        public double SortNum { get; set; }

        private double actualWidth;

        public double ActualWidth
        {
            get { return actualWidth; }
            private set { actualWidth = value; OnPropertyChanged("ActualWidth"); }
        }

        private double actualHeight;

        public double ActualHeight
        {
            get { return actualHeight; }
            private set { actualHeight = value; OnPropertyChanged("ActualHeight"); }
        }

        /// <summary>
        /// Left of the item: the label centre (ABSX, counted from the origin's side of a plate
        /// plateWidth wide) at ratio pixels per unit, less half the item width.
        /// </summary>
        public void UpdateActualWidth(double ratio, double itemWidth, double plateWidth, OriginLocation origin)
        {
            double x = origin == OriginLocation.RightTop || origin == OriginLocation.RightDown ? plateWidth - ABSX : ABSX;
            ActualWidth = x * ratio - itemWidth / 2;
        }

        /// <summary>
        /// Top of the item: as UpdateActualWidth, with the plate height; a bottom origin counts Y up.
        /// </summary>
        public void UpdateActualHeight(double ratio, double itemHeight, double plateHeight, OriginLocation origin)
        {
            double y = origin == OriginLocation.LeftDown || origin == OriginLocation.RightDown ? plateHeight - ABSY : ABSY;
            ActualHeight = y * ratio - itemHeight / 2;
        }
    }

    /// <summary>
    /// A laser mark of a piece: the text to mark, the template number and whether the piece is
    /// turned.
    /// </summary>
    public class LaserMarkEntity : LabelEntity
    {
        public string LaserContent { get; set; }

        public string LaserTemplate { get; set; }

        public bool IsRotation { get; set; }
    }

    /// <summary>
    /// One group of a piece's laser ring: the mark position (1-9) and the two-digit template.
    /// </summary>
    public class LaserInfo
    {
        public LaserInfo(int positionNum, string templateString)
        {
            PositionNum = positionNum;
            TemplateString = templateString;
        }

        public int PositionNum { get; }

        public string TemplateString { get; }
    }

    /// <summary>
    /// A label field chosen for the breaking/preview label text: its index in
    /// BreakingLabelInfoSetViewModel.checkBoxContents (= the piece field number) and its text.
    /// </summary>
    public class LabelChooseInfo
    {
        public int ID { get; set; }

        public string Content { get; set; }
    }

    /// <summary>
    /// Number of carving heads the label machine has (LabelPreviewView.SupportsAxisCount: 6, 9 or 16).
    /// </summary>
    internal static class MultiAxisInfo
    {
        public static int MaxAxixCount { get; set; } = 6;
    }
}
