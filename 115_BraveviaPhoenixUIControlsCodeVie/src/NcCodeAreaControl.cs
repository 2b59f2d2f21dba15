/*
 * A WPF control that paints a window of text lines with a zero-padded line-number gutter, a
 * highlighted current line and optional per-letter coloring. Lines come from CacheCollection,
 * whose first item is line CacheFrom. OnRender reads them through GetLine under the shared reader
 * lock and stops at the first line that is not cached. Each render also works out how many rows
 * fit (ShowCount) and updates HorialMaxium for the horizontal scroll extent. ResetContent clears
 * this state and flips BeRender, whose AffectsRender option forces a repaint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    public class NcCodeAreaControl : System.Windows.Controls.Control
    {
        #region Fields
        /// <summary>
        /// GetLine reads item lineno - CacheFrom, so this collection must line up with CacheFrom.
        /// </summary>
        internal StringCollection CacheCollection = null;
        internal TaskFile Taskfile = null;
        internal bool IsEncrypt = false;
        /// <summary>
        /// Recorded only while Margin.Left is 0. OnRender uses it to compute how far the text
        /// overruns the view.
        /// </summary>
        double actualWidth;
        int showCount;
        internal int CacheFrom = 0;
        internal int CacheTo = 0;
        /// <summary>
        /// Largest overrun kept across renders. It only grows until ResetContent sets it back to 0.
        /// A local variable of the same name inside OnRender's drawing block is a different
        /// variable.
        /// </summary>
        double maxWidth = 0;
        #endregion

        #region Properties
        /// <summary>
        /// 1-based number of the highlighted line, where -1 means none. OnRender compares it with i
        /// + ShowFirstLineNo + 1.
        /// </summary>
        public static readonly DependencyProperty CurrentLineNoProperty =
            DependencyProperty.Register("CurrentLineNo", typeof(int), typeof(NcCodeAreaControl),
                                        new FrameworkPropertyMetadata(-1));

        /// <summary>
        /// 0-based index of the line shown in the top row.
        /// </summary>
        public static readonly DependencyProperty ShowFirstLineNoProperty =
            DependencyProperty.Register("ShowFirstLineNo", typeof(int), typeof(NcCodeAreaControl),
                                        new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty FilePathProperty =
            DependencyProperty.Register("FilePath", typeof(string), typeof(NcCodeAreaControl),
                                        new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty HorialMaxiumProperty =
            DependencyProperty.Register("HorialMaxium", typeof(double), typeof(NcCodeAreaControl),
                                        new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty HScrollVisibilityProperty =
            DependencyProperty.Register("HScrollVisibility", typeof(Visibility), typeof(NcCodeAreaControl),
                                        new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Its value carries no meaning of its own. Changing it invalidates rendering because of
        /// AffectsRender.
        /// </summary>
        public static readonly DependencyProperty BeRenderProperty =
            DependencyProperty.Register("BeRender", typeof(bool), typeof(NcCodeAreaControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));


        internal int CurrentLineNo
        {
            set { this.SetValue(CurrentLineNoProperty, value); }
            get { return (int)this.GetValue(CurrentLineNoProperty); }
        }

        internal int ShowFirstLineNo
        {
            set { this.SetValue(ShowFirstLineNoProperty, value); }
            get { return (int)this.GetValue(ShowFirstLineNoProperty); }
        }

        internal Brush LineNoBackground { get; set; }
        internal Brush LineNoForeground { get; set; }

        internal string FilePath
        {
            set { this.SetValue(FilePathProperty, value); }
            get { return (string)this.GetValue(FilePathProperty); }
        }

        internal Brush CurrentLineBackground { get; set; }
        internal Brush CurrentLineForeground { get; set; }

        internal double HorialMaxium
        {
            set { this.SetValue(HorialMaxiumProperty, value); }
            get { return (double)this.GetValue(HorialMaxiumProperty); }
        }

        public Visibility HScrollVisibility
        {
            set { this.SetValue(HScrollVisibilityProperty, value); }
            get { return (Visibility)this.GetValue(HScrollVisibilityProperty); }
        }

        internal bool BeRender
        {
            set { this.SetValue(BeRenderProperty, value); }
            get { return (bool)this.GetValue(BeRenderProperty); }
        }

        internal int ShowCount
        {
            get
            {
                return showCount;
            }
            // Raises ShowCountChanged only on a real change, with a null sender and null args.
            // OnRender sets this on every paint, so listeners hear only when the row count
            // changes.
            set
            {
                if (value != showCount)
                {
                    showCount = value;
                    ShowCountChanged?.Invoke(null, null);
                }
            }
        }
        internal int TotalCount { get; set; }

        internal double CharWidth { get; set; }

        public event EventHandler ShowCountChanged;
        #endregion

        internal void ResetContent()
        {
            this.CacheCollection = null;
            this.FilePath = string.Empty;
            this.Taskfile = null;
            this.ShowFirstLineNo = 0;
            this.CurrentLineNo = -1;
            CacheFrom = 0;
            CacheTo = 0;
            TotalCount = 0;
            HorialMaxium = 0;
            maxWidth = 0;
            this.HScrollVisibility = Visibility.Collapsed;
            this.Margin = new Thickness(0);
            // Flipping rather than assigning guarantees a changed value, so a repaint is always
            // requested.
            this.BeRender = !BeRender;
        }

        #region private
        /// <summary>
        /// Returns null when there is no path, no cache, or the line lies past the end of the
        /// cache, and that null ends OnRender's row loop. A line before CacheFrom gives a negative
        /// index, which makes the StringCollection indexer throw. The catch then returns an empty
        /// string, so that row is drawn blank instead of ending the loop.
        /// </summary>
        string GetLine(int lineno)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.FilePath)) return null;
                if (CacheCollection == null) return null;
                if (lineno - CacheFrom >= CacheCollection.Count) return null;
                return CacheCollection[lineno - CacheFrom];
            }
            catch
            {
                return string.Empty;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // -1 waits without a timeout. The finally block releases the lock even if drawing
            // throws.
            CurrentFileView.RwLock.AcquireReaderLock(-1);
            try
            {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            // Number of rows that fit, truncated: a height of 400 with FontSize 16 gives 25.
            ShowCount = (int)(this.RenderSize.Height / this.FontSize);
            int lineNoCharCount = 0;
            int MaxLine = this.ShowCount + ShowFirstLineNo;
            if (MaxLine > 0)
            {
                // Digits of the last visible line number plus one. ShowFirstLineNo 90 and 25 rows
                // give MaxLine 115, so the width is 4 characters and numbers print as 0091.
                lineNoCharCount = (MaxLine).ToString().Length + 1;
            }
            FormattedText Dummy = new FormattedText((1).ToString("D" + lineNoCharCount.ToString()), culture, this.FlowDirection, typeface, this.FontSize, this.Foreground);
            if (CacheTo > 1 && CurrentLineNo == 0)
            {
                CurrentLineNo = 1;
            }
            if (this.Margin.Left == 0)
            {
                actualWidth = this.ActualWidth;
            }
            double lineNoWidth = Dummy.Width;
            if (lineNoCharCount > 0) CharWidth = lineNoWidth / lineNoCharCount;
            Rect rect = new Rect(this.RenderSize);
            drawingContext.PushClip(new RectangleGeometry(rect));
            drawingContext.DrawRectangle(this.Background, null, rect);
            // The gutter band is lineNoWidth + 20 wide; code text starts 5 further right, at
            // lineNoWidth + 25.
            drawingContext.DrawRectangle(this.LineNoBackground, null,
                                         new Rect(0, 0, lineNoWidth + 20, RenderSize.Height));
            if (!string.IsNullOrEmpty(this.FilePath) && CurrentLineNo >= ShowFirstLineNo + 1 && CurrentLineNo <= ShowCount + ShowFirstLineNo)
            {
                drawingContext.DrawRectangle(this.CurrentLineBackground, null,
                                            new Rect(lineNoWidth + 25, (this.FontSize * (CurrentLineNo - ShowFirstLineNo - 1)), this.RenderSize.Width, Dummy.Height));
            }

            Point pt = new Point(0, 0);
            string formatString = "D" + lineNoCharCount.ToString();

            for (int i = 0; i < ShowCount; i++)
            {
                string line = null;
                // In IsEncrypt mode every row shows the same localized placeholder and GetLine is
                // never called, so all ShowCount rows are filled.
                if (IsEncrypt)
                {
                    line = Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.CodeView.EncryptText", "二进制文件");
                }
                else
                {
                    line = GetLine(i + ShowFirstLineNo);
                }

                if (line == null) break;
                FormattedText LineNoText = new FormattedText((i + ShowFirstLineNo + 1).ToString(formatString), culture, this.FlowDirection, typeface, this.FontSize, this.LineNoForeground);
                pt.X = 10;
                drawingContext.DrawText(LineNoText, pt);

                pt.X = lineNoWidth + 25;

                char[] chars = line.ToCharArray();
                double allCharWidth = 0;
                Brush currentBrush = this.Foreground;

                // currentChar is never reassigned and stays default(char). nextChar equals it only
                // on the final flush step, which keeps that step from adding a character.
                char currentChar = default(char);
                bool beginNotesStr = false;
                char notesStartChar = currentChar;

                List<char> printString = new List<char>();

                // Runs one step past the last character. That extra step has no character and only
                // flushes the pending run.
                for (int charIndex = 0; charIndex <= chars.Length; charIndex++)
                {
                    bool isDrawing = false;
                    Brush lastBrush = currentBrush;
                    char nextChar = currentChar;

                    if (charIndex < chars.Length)
                    {
                        nextChar = chars[charIndex];
                        if (HeighlightEnable)
                        {
                            bool isOpen;
                            bool isNote = CodeColorGroup.IsNotesChar(nextChar, out isOpen);

                            bool isbeginNote = false; //这个字符就是注释开始字符
                            // An opening note character starts an uncolored span. isbeginNote
                            // marks only the character that started it. A later opener inside the
                            // span keeps the span open but replaces notesStartChar.
                            if (isNote && isOpen)
                            {
                                if (!beginNotesStr)
                                {
                                    isbeginNote = true;
                                }
                                beginNotesStr = true;
                                notesStartChar = nextChar; //临时保存开始字符
                            }
                            else if (isNote && !isOpen)
                            {
                                beginNotesStr = false;  //这个字符是结束注释的字符，关闭注释区
                            }

                            // A quote both opens and closes, so inside a span started by a quote,
                            // any later quote closes it. ')' closes a span whatever opened it.
                            if (nextChar.Equals(HighLightCode.NOTECHAR_DOUBLE_QUOTATION_MARKS) && notesStartChar.Equals(HighLightCode.NOTECHAR_DOUBLE_QUOTATION_MARKS))
                            {
                                if (beginNotesStr && !isbeginNote) //这个引号不是开始引号，它是结束引号
                                {
                                    beginNotesStr = false;
                                }
                            }

                            // Outside a span, a letter with a group brush switches the brush,
                            // while digits, spaces and signs keep the brush of the letter before
                            // them. Example: 'G01 X10' draws 'G01 ' in the G brush, then 'X10' in
                            // the Other group's brush, which is the default.
                            if (!beginNotesStr)
                            {
                                Brush brush = GetCodeBrush(nextChar);
                                if (brush != null)
                                {
                                    currentBrush = brush;
                                }
                            }
                            else //如果已经开始区段了，读到任何ＣＯＤＥ　直接还原
                            {
                                currentBrush = this.Foreground;
                            }

                            // A brush change draws the run collected so far in lastBrush and
                            // starts a new run with this character. The first colored letter of a
                            // row may therefore flush an empty run.
                            if (!lastBrush.Equals(currentBrush))
                            {
                                isDrawing = true;
                            }
                            else
                            {
                                printString.Add(nextChar);
                            }

                        }
                        else
                        {
                            printString.Add(nextChar);
                        }
                    }
                    else
                    {
                        isDrawing = true;
                    }

                    if (isDrawing)
                    {
                        string currentPrintString = string.Join(string.Empty, printString.ToArray());

                        FormattedText LineText;
                        // On the current line every run uses CurrentLineForeground, so letter
                        // coloring does not show there.
                        if (CurrentLineNo == i + ShowFirstLineNo + 1)
                        {
                            LineText = new FormattedText(currentPrintString, culture, this.FlowDirection, typeface, this.FontSize, this.CurrentLineForeground);
                        }
                        else
                        {
                            LineText = new FormattedText(currentPrintString, culture, this.FlowDirection, typeface, this.FontSize, lastBrush);
                        }

                        // Each run is limited to one line and to whatever remains of 50000 units
                        // across the row, with an ellipsis beyond that.
                        double maxWidth = 50000 - allCharWidth;
                        if (maxWidth < 0) maxWidth = 0;
                        LineText.MaxLineCount = 1;
                        LineText.MaxTextWidth = maxWidth;
                        LineText.Trimming = TextTrimming.CharacterEllipsis;
                        drawingContext.DrawText(LineText, pt);
                        // WidthIncludingTrailingWhitespace counts spaces at the end of a run in
                        // the advance.
                        allCharWidth += LineText.WidthIncludingTrailingWhitespace;
                        pt.X += LineText.WidthIncludingTrailingWhitespace;

                        printString.Clear();
                        if (!nextChar.Equals(currentChar))
                        {
                            printString.Add(nextChar);
                        }
                    }
                }

                pt.Y += this.FontSize;

                // Full row width is the gutter, the 25 gap, the text and 10 spare. HorialMaxium
                // keeps the widest row seen.
                double allWidth = lineNoWidth + 25 + allCharWidth + 10;
                if (allWidth > HorialMaxium)
                {
                    HorialMaxium = allWidth;
                }
            }



            if (string.IsNullOrWhiteSpace(this.FilePath))
            {
                HScrollVisibility = Visibility.Collapsed;
            }
            else
            {
                HScrollVisibility = Visibility.Visible;
                // After the rows, HorialMaxium is replaced by the overrun beyond the view plus 10,
                // kept at least as large as any earlier overrun: a 900-wide row in a 600-wide view
                // gives 310. On the next render, row widths are compared with this stored value.
                if (maxWidth < HorialMaxium - this.actualWidth + 10)
                {
                    maxWidth = HorialMaxium - this.actualWidth + 10;
                }
                HorialMaxium = maxWidth;
            }

            // Pops the clip pushed before drawing.
            drawingContext.Pop();
            base.OnRender(drawingContext);
            }
            finally
            {
                CurrentFileView.RwLock.ReleaseReaderLock();
            }
        }
        #endregion

        #region Heighlight
        internal bool HeighlightEnable { get; set; }

        HighLightCode codeColorGroup;
        internal HighLightCode CodeColorGroup
        {
            get
            {
                if (codeColorGroup == null)
                {
                    // The default brush is Foreground as it stands at first access. Later
                    // Foreground changes do not reach groups that took it.
                    codeColorGroup = new HighLightCode(this.Foreground);
                }
                return codeColorGroup;
            }
        }

        Brush GetCodeBrush(char c)
        {
            Brush brush = null;
            Brush codeBrush = CodeColorGroup.GetBrush(c);
            if (codeBrush != null)
            {
                brush = codeBrush;
            }
            return brush;
        }

        internal Brush GetCodeGroupBrush(CharGroupName name)
        {
            Brush brush = this.Foreground;
            // The indexer throws for a name that is not a key, but every CharGroupName value is
            // one. Falls back to Foreground when the group's brush is null.
            Brush codeBrush = CodeColorGroup.NameGroup[name]?.Brush;
            if (codeBrush != null)
            {
                brush = codeBrush;
            }
            return brush;
        }

        /// <summary>
        /// Returns false and changes nothing for a null brush. The group object is shared with
        /// CharGroup, so GetBrush sees the new brush at once. Nothing here requests a repaint.
        /// </summary>
        internal bool SetCodeGroupBrush(CharGroupName name, Brush brush)
        {
            bool isSet = false;
            if (CodeColorGroup.NameGroup.ContainsKey(name) && brush != null)
            {
                CodeColorGroup.NameGroup[name].Brush = brush;
                isSet = true;
            }
            return isSet;
        }
        #endregion
    }
}
