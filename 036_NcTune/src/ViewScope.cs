namespace NcTune
{
    using System.Windows;

    /// <summary>
    /// 用于控制界面appearance
    /// </summary>
    public class ViewScope : DependencyObject
    {
        // 日志类别
        public string Flag { get; set; }
        // Appearance切换时间．
        public double MinTime { get; set;}
        /// <summary>
        /// Default show time,if DefaultTime Equal -1 the  logbar never disappear
        /// </summary>
        public double DefaultTime { get; set; }

        // 背景色
        public string Background { get; set; }
        // 字体色
        public string Foreground { get; set; }

        /// <summary>
        /// With zero MinTime and DefaultTime, an item using this scope clears on the first counted
        /// tick. Transparent and Black are the idle colours.
        /// </summary>
        public ViewScope()
        {
            Flag = string.Empty;
            MinTime = 0;
            DefaultTime = 0;
            Background = "Transparent";
            Foreground = "Black";
        }
    }
}
