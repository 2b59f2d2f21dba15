/*
 * Implements a WPF rich-text editor that loads a text file into its document in the background and
 * supports editing, searching, replacing, jumping to a line, inserting, duplicating and deleting
 * lines, and saving. Setting Path starts a load: Update clears the document and runs a
 * BackgroundWorker that reads the file, groups its lines into chunks and posts each chunk to the
 * dispatcher, where it becomes one Paragraph. A final posted call re-attaches change tracking and
 * empties the undo stack. A generation counter shared by Update and the posted callbacks drops
 * chunks from an older load once a newer one starts. Most actions are write-only bool properties
 * whose setter runs the action when given true; search and replace compare upper-cased text, and
 * the encoding found on load is reused on save.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    using Bravevia.Phoenix;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.UI.Interactions.Controls;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    /// <summary>
    /// Derives from RichTextBox so the loaded text lives in Document.Blocks; IDisposable only
    /// detaches the event handlers the control attached to itself.
    /// </summary>
    public class EditFileControl : RichTextBox, IDisposable
    {
        /// <summary>
        /// Dirty flag: set by the TextChanged handler and by line edits, and cleared after a load
        /// is requested through Path, after a successful save and by Clear. ExitEditFunc prompts
        /// only when it is true.
        /// </summary>
        protected bool isTextChanged;
        /// <summary>
        /// Target line for PositionLineFunc, 1-based; it is clamped into 1..TotalLineCount before
        /// use.
        /// </summary>
        protected int positionlineno;
        /// <summary>
        /// Changing Path to the name of an existing file loads it via OnPathChanged; the default is
        /// the empty string, which loads nothing.
        /// </summary>
        public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(EditFileControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback(EditFileControl.OnPathChanged)));
        /// <summary>
        /// Line count reported by the worker when a load finishes.
        /// </summary>
        private int totallinecount;
        /// <summary>
        /// Created on the first load and reused for later loads.
        /// </summary>
        private BackgroundWorker WriteWorker;
        private WriteDelegate writeDelegate;
        private WriteFinish writeFinish;
        /// <summary>
        /// Incremented by each Update; every callback the worker posts compares its captured value
        /// with this one and does nothing if a newer load has started, so chunks from an abandoned
        /// load are not appended to the new document.
        /// </summary>
        private int loadGeneration;
        /// <summary>
        /// Replaced by the encoding the StreamReader ends up with after reading the file, so a file
        /// with a byte order mark is written back in the same encoding; until a file has been read,
        /// the system default is used.
        /// </summary>
        private Encoding fileEncoding = Encoding.Default;
        /// <summary>
        /// Range of the last successful find; it is highlighted and is the range ReplaceFunc
        /// overwrites. Only CancelFunc sets it back to null.
        /// </summary>
        protected TextRange SelectedTextRange;

        public string Path
        {
            get
            {
                return (string)base.GetValue(PathProperty);
            }
            set
            {
                base.SetValue(PathProperty, value);
            }
        }

        /// <summary>
        /// Runs on every Path change; a null or nonexistent path leaves the current document as it
        /// is. The dirty flag is reset right after the load starts, before any chunk arrives, and
        /// Update detaches the TextChanged handler for the load, so filling the document does not
        /// mark it changed.
        /// </summary>
        public static void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                string path = e.NewValue.ToString();
                if (File.Exists(path))
                {
                    EditFileControl editControl = d as EditFileControl;
                    editControl.Update(path);
                    editControl.isTextChanged = false;
                }
            }
        }

        /// <summary>
        /// Completion needs no work here; the end of a load is signalled by the posted WriteEnd
        /// call instead.
        /// </summary>
        private void WriteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void WriteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Captured before reading; Update increments loadGeneration before starting the
            // worker, so this is the current load's number.
            int generation = loadGeneration;
            int currnetno = 0;
            StringBuilder buffer = new StringBuilder();
            // The StreamReader(path, encoding) constructor detects byte order marks, so
            // Encoding.Default is only the fallback for files without one.
            using (StreamReader sr = new StreamReader(((workerAgument)e.Argument).Path, Encoding.Default))
            {
                string[] arrline = sr.ReadToEnd().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                // Read after ReadToEnd, once byte order mark detection has happened.
                fileEncoding = sr.CurrentEncoding;
                int totallineno = arrline.Length;

                foreach (string s in arrline)
                {
                    currnetno++;
                    buffer.Append(s);
                    // A file of exactly 50 lines skips this branch and is sent by the next one
                    // together with the finish call.
                    if (currnetno == 50 && currnetno != totallineno)
                    {
                        // The buffer is copied into a local string before it is cleared, so each
                        // posted lambda keeps its own chunk.
                        string chunk = buffer.ToString();
                        // Background priority lets input and rendering run between chunks; the
                        // generation check discards the chunk if another file has been loaded in
                        // the meantime.
                        Dispatcher.BeginInvoke(new Action(() => { if (generation == loadGeneration) writeDelegate(chunk); }), System.Windows.Threading.DispatcherPriority.Background);
                        buffer.Clear();
                    }
                    else if ((currnetno < totallineno && currnetno % 1000 == 0) || currnetno == totallineno)
                    {
                        // Reached at every thousandth line and at the last line. The line that
                        // ends a chunk gets no newline, because the chunk becomes its own
                        // paragraph and the paragraph break supplies the line break.
                        string chunk = buffer.ToString();
                        Dispatcher.BeginInvoke(new Action(() => { if (generation == loadGeneration) writeDelegate(chunk); }), System.Windows.Threading.DispatcherPriority.Background);
                        if (currnetno == totallineno)
                        {
                            // Posted after the last chunk at the same priority, so it runs after
                            // all chunks have been appended.
                            Dispatcher.BeginInvoke(new Action(() => { if (generation == loadGeneration) writeFinish(totallineno); }), System.Windows.Threading.DispatcherPriority.Background);
                        }
                        buffer.Clear();
                    }
                    else
                    {
                        // Lines inside a chunk are joined with Environment.NewLine, so CR-only or
                        // LF-only endings in the file come back as CRLF on save.
                        buffer.AppendLine();
                    }
                }
            }
        }

        /// <summary>
        /// Called on the UI thread through writeDelegate. Each chunk becomes one paragraph, and
        /// FindLine relies on this when it guesses which block holds a line.
        /// </summary>
        private void AppendString(string str)
        {
            AddParagraph(str, Document.Blocks);
        }


        /// <summary>
        /// Runs once the last chunk is in. Removing the handler before adding it keeps it from
        /// being attached twice when several loads complete. Switching IsUndoEnabled off and on
        /// empties the undo stack, so undo cannot remove the loaded text.
        /// </summary>
        private void WriteEnd(int totallineno)
        {
            TextChanged -= new TextChangedEventHandler(EditFileControl_TextChanged);
            TextChanged += new TextChangedEventHandler(EditFileControl_TextChanged);
            totallinecount = totallineno;
            this.IsUndoEnabled = false;
            this.IsUndoEnabled = true;
            this.Focus();
        }

        /// <summary>
        /// Marks the control dirty for any real change; the handler is attached only from the end
        /// of a load until the next Update or Dispose.
        /// </summary>
        private void EditFileControl_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (e.Changes.Count > 0)
            {
                IsTextChanged = true;
            }
        }

        /// <summary>
        /// Line of the caret as a string, updated by SetLocalPosition; starts at "1".
        /// </summary>
        public static readonly DependencyProperty LineNoProperty = DependencyProperty.Register("LineNo", typeof(string), typeof(EditFileControl), new PropertyMetadata("1"));

        public string LineNo
        {
            get
            {
                return (string)base.GetValue(LineNoProperty);
            }
            set
            {
                base.SetValue(LineNoProperty, value);
            }
        }

        /// <summary>
        /// Column of the caret as a string; 1 means the caret is at the start of the line.
        /// </summary>
        public static readonly DependencyProperty ColumnNoProperty = DependencyProperty.Register("ColumnNo", typeof(string), typeof(EditFileControl), new PropertyMetadata("1"));

        public string ColumnNo
        {
            get
            {
                return (string)base.GetValue(ColumnNoProperty);
            }
            set
            {
                base.SetValue(ColumnNoProperty, value);
            }
        }

        /// <summary>
        /// Name of the loaded file without its directory, set by Update.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(EditFileControl));

        public string FileName
        {
            get
            {
                return (string)base.GetValue(FileNameProperty);
            }
            set
            {
                base.SetValue(FileNameProperty, value);
            }
        }

        /// <summary>
        /// A change of this value moves the caret to the top of the document. Property-changed
        /// callbacks fire only when the value differs, so assigning the same value again does
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty BeToHomeProperty = DependencyProperty.Register("BeToHome", typeof(bool), typeof(EditFileControl), new UIPropertyMetadata(false, new PropertyChangedCallback(EditFileControl.OnBeToHomePropertyChanged)));

        public bool BeToHome
        {
            get
            {
                return (bool)base.GetValue(BeToHomeProperty);
            }
            set
            {
                base.SetValue(BeToHomeProperty, value);
            }
        }

        protected static void OnBeToHomePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue == null)
                {
                    return;
                }
                bool isToHome;
                // Both true and false parse, so a change in either direction moves the caret.
                if (!bool.TryParse(e.NewValue.ToString(), out isToHome))
                {
                    return;
                }
                EditFileControl editControl = d as EditFileControl;
                if (!editControl.IsInitialized)
                {
                    return;
                }
                editControl.CaretPosition = editControl.Document.ContentStart;
                editControl.MoveScroll(editControl.CaretPosition);
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings rather than thrown out of the property callback.
                LogService.Log.Warning(ex.Message, null);
            }
        }

        public bool IsTextChanged
        {
            get
            {
                return this.isTextChanged;
            }
            set
            {
                this.isTextChanged = value;
            }
        }

        /// <summary>
        /// Text searched for; it is compared case-insensitively by upper-casing both sides.
        /// </summary>
        protected string findstring = string.Empty;

        public string FindString
        {
            get
            {
                return this.findstring;
            }
            set
            {
                this.findstring = value;
            }
        }

        /// <summary>
        /// Replacement text; ReplaceFunc treats null as empty.
        /// </summary>
        public string ReplaceString { get; set; }

        /// <summary>
        /// Target for SaveFileAs; on success it becomes the new Path.
        /// </summary>
        public string SaveAsPath { get; set; }

        /// <summary>
        /// Argument handed to the worker; it carries the path read when Update ran.
        /// </summary>
        public struct workerAgument
        {
            public string Path;
        }

        public int PositionLineNo
        {
            get
            {
                return this.positionlineno;
            }
            set
            {
                this.positionlineno = value;
            }
        }

        /// <summary>
        /// Counts lines by moving the caret to the end and asking how far back the first line is.
        /// GetLineStartPosition with a huge negative count stops at the first line and reports the
        /// lines actually moved as a negative number: with 3 lines it reports -2, and the result is
        /// 3. As a side effect, the caret is left at the document start.
        /// </summary>
        public int TotalLineCount
        {
            get
            {
                int lineno = 0;
                this.CaretPosition = this.Document.ContentEnd;
                this.CaretPosition.GetLineStartPosition(-int.MaxValue, out lineno);
                this.CaretPosition = this.Document.ContentStart;
                return -lineno + 1;
            }
        }

        /// <summary>
        /// The vertical scroll bar is always shown; the horizontal one appears only when needed.
        /// </summary>
        public EditFileControl()
        {
            this.Document.LineHeight = 1;
            this.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            this.Loaded += new RoutedEventHandler(this.EditFileControl_Loaded);
            this.Unloaded += new RoutedEventHandler(this.EditFileControl_Unloaded);
        }

        protected virtual void EditFileControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Marks the routed event as handled; the control itself does nothing on unload.
        /// </summary>
        protected virtual void EditFileControl_Unloaded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Keeps LineNo and ColumnNo in step with each caret move or selection change.
        /// </summary>
        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            this.SetLocalPosition();
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Refuses files over 3200 KB (1024 * 3.125), measured on the file named by Path. Otherwise
        /// it starts a new load generation, detaches the TextChanged handler until WriteEnd
        /// re-attaches it, empties the document and starts the worker. The document then fills
        /// asynchronously, so callers must not expect content when this returns.
        /// </summary>
        protected virtual void Update(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            // Example: a 4,000,000-byte file is 3906.25 KB, above 3200, so it is refused.
            if (Math.Round(double.Parse(new FileInfo(this.Path).Length.ToString()) / 1024, 3) > 1024 * 3.125)
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.R_FileTooBigNotEdit", "文件太大不支持编辑或浏览"), null);
                return;
            }
            // This must happen before the worker starts, so that the worker captures the new
            // number.
            loadGeneration++;
            TextChanged -= new TextChangedEventHandler(EditFileControl_TextChanged);
            this.Document.Blocks.Clear();
            if (WriteWorker == null)
            {
                WriteWorker = new BackgroundWorker();
                WriteWorker.DoWork += new DoWorkEventHandler(WriteWorker_DoWork);
                WriteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WriteWorker_RunWorkerCompleted);
            }
            // The delegates are created once and reused by every load.
            if (writeDelegate == null)
            {
                writeDelegate = new WriteDelegate(AppendString);
            }
            if (writeFinish == null)
            {
                writeFinish = new WriteFinish(WriteEnd);
            }
            workerAgument argument = new workerAgument();
            argument.Path = this.Path;
            // RunWorkerAsync returns immediately; DoWork reads the file on a pool thread.
            WriteWorker.RunWorkerAsync(argument);
            this.FileName = new FileInfo(path).Name;
        }

        /// <summary>
        /// Wraps the text in a single Run inside a new Paragraph; the CRLFs inside a chunk stay
        /// within that run.
        /// </summary>
        private void AddParagraph(string v, System.Windows.Documents.BlockCollection c)
        {
            Paragraph paragraph = new Paragraph();
            Run run = new Run(v);
            paragraph.Inlines.Add(run);
            c.Add(paragraph);
        }

        /// <summary>
        /// Highlights a range with the selection brush; subclasses can change how matches are
        /// marked.
        /// </summary>
        protected virtual void SetBackGround(TextRange t)
        {
            t.ApplyPropertyValue(TextElement.BackgroundProperty, this.SelectionBrush);
        }

        /// <summary>
        /// Resets the background of the whole document to the control's background, removing the
        /// previous match highlight before a new one is applied.
        /// </summary>
        protected virtual void ClearBackGround()
        {
            TextRange t = new TextRange(this.Document.ContentStart, this.Document.ContentEnd);
            t.ApplyPropertyValue(TextElement.BackgroundProperty, this.Background);
        }

        /// <summary>
        /// Scrolls the framework element or content element that contains the caret into view. Any
        /// failure is swallowed, so scrolling never interrupts a search or a jump.
        /// </summary>
        protected virtual void MoveScroll(TextPointer p)
        {
            try
            {
            	DependencyObject obj = this.CaretPosition.Parent;
                FrameworkElement frameworkElement = obj as FrameworkElement;
                if (frameworkElement != null)
                {
                    frameworkElement.BringIntoView();
                }
                else
                {
                    FrameworkContentElement frameworkContentElement = obj as FrameworkContentElement;
                    if (frameworkContentElement != null)
                    {
                        frameworkContentElement.BringIntoView();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write-only trigger: any assigned value opens the modal find dialog with this control as
        /// its target. The caret is first moved to the start so the first search runs from the top,
        /// and focus returns here when the dialog closes.
        /// </summary>
        public bool StartFindWindow
        {
            set
            {
                EditFindWindow cp = new EditFindWindow();
                cp.Target = this;
                cp.Owner = Window.GetWindow(this);
                this.CaretPosition = this.Document.ContentStart;
                cp.ShowDialog();
                this.Focus();
            }
        }

        /// <summary>
        /// Setting true searches forward from the caret; false does nothing.
        /// </summary>
        public bool FindNext
        {
            set
            {
                if (value)
                {
                    this.FindNextFunc();
                }
            }
        }

        /// <summary>
        /// Chooses the search by the caret's paragraph. A paragraph with more than one inline, for
        /// example after edits or highlighting split its run, needs the multi-run search, which can
        /// match across run boundaries; a single-run paragraph uses the per-run search.
        /// </summary>
        protected virtual void FindNextFunc()
        {
            if (this.CaretPosition.Paragraph.Inlines.Count > 1)
            {
                this.FindInMuliRun(LogicalDirection.Forward);
            }
            else
            {
                this.FindInRun(LogicalDirection.Forward);
            }
        }

        /// <summary>
        /// Walks forward from the caret, appending each run's upper-cased text to attachstr so a
        /// match can span runs. When the walk crosses element tags between runs, tp2 remembers the
        /// first tag and the symbol distance to the next text is added to attchOffset;
        /// GetSelectedRange uses that count to turn the character index in attachstr back into a
        /// document range. Reaching the end without a match logs that the search is finished.
        /// </summary>
        private void FindInMuliRun(LogicalDirection logicalDirection)
        {
            try
            {
                TextPointer tp = this.CaretPosition;
                if ((object)this.Document.ContentStart == this.Document.ContentEnd)
                {
                    return;
                }
                bool isFindOk = false;
                string attachstr = string.Empty;
                TextPointer tp2 = null;
                int attchOffset = 0;
                while (!isFindOk)
                {
                    if (tp.GetPointerContext(logicalDirection) == TextPointerContext.Text)
                    {
                        // Only the text from tp to the end of its run is read, so the string
                        // starts at the caret and grows run by run.
                        string findstr = tp.GetTextInRun(logicalDirection).ToUpper();
                        attachstr += findstr;
                        // The index counts characters from the caret, not document symbols.
                        int index = attachstr.IndexOf(this.FindString.ToUpper(), 0);
                        if (tp2 != null)
                        {
                            // Adds the number of tag symbols between the previous text and this
                            // one, such as a Run end tag and the next Run start tag.
                            attchOffset += tp2.GetOffsetToPosition(tp);
                            tp2 = null;
                        }
                        if (index != -1)
                        {
                            // GetSelectedRange starts from the caret and reconciles the character
                            // index with the tags counted in attchOffset.
                            this.SelectedTextRange = this.GetSelectedRange(this.CaretPosition, this.FindString.ToUpper(), index, attchOffset);
                            this.ClearBackGround();
                            this.SetBackGround(this.SelectedTextRange);
                            // Placing the caret at the end of the match makes the next FindNext
                            // continue after it.
                            this.CaretPosition = this.SelectedTextRange.End;
                            this.MoveScroll(this.CaretPosition);
                            isFindOk = true;
                            break;
                        }
                        else
                        {
                            tp = tp.GetNextContextPosition(logicalDirection);
                            if (tp == null)
                            {
                                isFindOk = true;
                                LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                            }
                        }
                    }
                    else if (tp.GetPointerContext(logicalDirection) == TextPointerContext.ElementEnd)
                    {
                        // Only the first tag of a stretch of tags is remembered, so the distance
                        // measured later covers the whole stretch.
                        if (tp2 == null)
                        {
                            tp2 = tp;
                        }
                        tp = tp.GetNextContextPosition(logicalDirection);
                        if (tp == null)
                        {
                            isFindOk = true;
                            LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                        }
                    }
                    else
                    {
                        tp = tp.GetNextContextPosition(logicalDirection);
                        if (tp == null)
                        {
                            isFindOk = true;
                            LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                        }
                    }
                }
                this.MoveScroll(this.CaretPosition);
            }
            catch
            {
                // A failing pointer operation ends the search and returns focus to the editor.
                this.Focus();
            }
        }

        /// <summary>
        /// Looks for a match inside one run at a time, starting at the caret. The run text after tp
        /// is searched, and a match starts index symbols from tp, which inside a run is the same as
        /// index characters. A match that crosses into another run is not found here.
        /// </summary>
        private void FindInRun(LogicalDirection logicalDirection)
        {
            try
            {
                TextPointer tp = this.CaretPosition;
                if ((object)this.Document.ContentStart == this.Document.ContentEnd)
                {
                    return;
                }
                bool isFindOk = false;
                while (!isFindOk)
                {
                    if (tp.GetPointerContext(logicalDirection) == TextPointerContext.Text)
                    {
                        int index = tp.GetTextInRun(logicalDirection).ToUpper().IndexOf(this.FindString.ToUpper(), 0);
                        if (index != -1)
                        {
                            TextPointer startP = tp.GetPositionAtOffset(index);
                            TextPointer endP = startP.GetPositionAtOffset(this.FindString.Length);
                            this.SelectedTextRange = new TextRange(startP, endP);
                            this.ClearBackGround();
                            this.SetBackGround(this.SelectedTextRange);
                            // The caret goes to the end of the match, so the next call continues
                            // after it.
                            this.CaretPosition = this.SelectedTextRange.End;
                            this.MoveScroll(this.CaretPosition);
                            isFindOk = true;
                            break;
                        }
                        else
                        {
                            tp = tp.GetNextContextPosition(logicalDirection);
                            if (tp == null)
                            {
                                isFindOk = true;
                                LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                            }
                        }
                    }
                    else
                    {
                        tp = tp.GetNextContextPosition(logicalDirection);
                        if (tp == null)
                        {
                            isFindOk = true;
                            LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                        }
                    }
                }
                this.MoveScroll(this.CaretPosition);
            }
            catch
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Maps a character index in the concatenated run text to a document range. It tries start
        /// offsets index, index+1 and so on up to index+attachOffset from the caret, because each
        /// tag before the match shifts the start by one symbol. When the range text is only the
        /// beginning of findString, tags inside the match are taking up symbols, so the end is
        /// pushed out by up to attachOffset more. If nothing matches, the last range tried is
        /// returned.
        /// </summary>
        private TextRange GetSelectedRange(TextPointer caretPosition, string findString, int index, int attachOffset)
        {
            int offset = findString.Length;
            TextPointer startP = null;
            TextPointer endP = null;
            TextRange tr = null;
            // Example: the caret is at the start of the text "ab", the next run is "cd", and the
            // search is "BC", giving index 1 and attachOffset 2. The range at offset 1 with length
            // 2 reads "b" because the Run end tag took one symbol; widening it by 2 reaches "bc",
            // which matches.
            for (int i = 0; i <= attachOffset; i++)
            {
                startP = caretPosition.GetPositionAtOffset(index + i);
                endP = startP.GetPositionAtOffset(offset);
                tr = new TextRange(startP, endP);
                string tmp = tr.Text.ToUpper();
                if (!string.IsNullOrWhiteSpace(tmp))
                {
                    if (findString == tmp)
                    {
                        break;
                    }
                    else if (findString.StartsWith(tmp))
                    {
                        for (int j = 1; j <= attachOffset; j++)
                        {
                            endP = startP.GetPositionAtOffset(offset + j);
                            tr = new TextRange(startP, endP);
                            tmp = tr.Text.ToUpper();
                            if (findString == tmp)
                            {
                                return tr;
                            }
                        }
                    }
                }
            }
            return tr;
        }

        /// <summary>
        /// Setting true searches backward from the caret; false does nothing.
        /// </summary>
        public bool FindPrevious
        {
            set
            {
                if (value)
                {
                    this.FindPreviousFunc();
                }
            }
        }

        /// <summary>
        /// Walks backward run by run from the caret and takes the last occurrence in the text
        /// before tp, so the nearest earlier match wins. The caret is left at the start of the
        /// match, so the next backward search does not find the same match again. A match must lie
        /// within a single run.
        /// </summary>
        protected virtual void FindPreviousFunc()
        {
            try
            {
                TextPointer tp = this.CaretPosition;
                if ((object)this.Document.ContentStart == this.Document.ContentEnd)
                {
                    return;
                }
                bool isFindOk = false;
                while (!isFindOk)
                {
                    if (tp.GetPointerContext(LogicalDirection.Backward) == TextPointerContext.Text)
                    {
                        int index = tp.GetTextInRun(LogicalDirection.Backward).ToUpper().LastIndexOf(this.FindString.ToUpper());
                        if (index != -1)
                        {
                            // The match is placed back from tp by the length of the run text
                            // before it; inside a run text offsets equal character offsets.
                            TextPointer startP = tp.GetPositionAtOffset(index - tp.GetTextInRun(LogicalDirection.Backward).Length);
                            TextPointer endP = startP.GetPositionAtOffset(this.FindString.Length);
                            this.SelectedTextRange = new TextRange(startP, endP);
                            this.ClearBackGround();
                            this.SetBackGround(this.SelectedTextRange);
                            this.CaretPosition = startP;
                            break;
                        }
                        else
                        {
                            tp = tp.GetNextContextPosition(LogicalDirection.Backward);
                            if (tp == null)
                            {
                                isFindOk = true;
                                LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                            }
                        }
                    }
                    else
                    {
                        tp = tp.GetNextContextPosition(LogicalDirection.Backward);
                        if (tp == null)
                        {
                            isFindOk = true;
                            LogService.Log.Warning(Localizer.LS("UI.Controls.SearchFinish", "搜索完毕"), null);
                        }
                    }
                }
                this.MoveScroll(this.CaretPosition);
            }
            catch
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Setting true overwrites the last found range; IsTextChanged is set only when a
        /// replacement took place.
        /// </summary>
        public bool Replace
        {
            set
            {
                if (value)
                {
                    if (this.ReplaceFunc())
                    {
                        this.IsTextChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the modal replace dialog, like StartFindWindow, with the caret moved to the
        /// document start first.
        /// </summary>
        public bool StartReplaceWindow
        {
            set
            {
                EditReplaceWindow cp = new EditReplaceWindow();
                cp.Target = this;
                cp.Owner = Window.GetWindow(this);
                this.CaretPosition = this.Document.ContentStart;
                cp.ShowDialog();
                this.Focus();
            }
        }

        /// <summary>
        /// Works on SelectedTextRange from the last find, so a find must come first; without one it
        /// returns false. Assigning Text replaces the range content in place. If the caret ends up
        /// at a line start, it is moved past the inserted text. Any exception returns false.
        /// </summary>
        protected virtual bool ReplaceFunc()
        {
            try
            {
                if ((object)this.SelectedTextRange == null)
                {
                    return false;
                }
                if (this.ReplaceString == null)
                {
                    this.ReplaceString = string.Empty;
                }
                this.SelectedTextRange.Text = this.ReplaceString;
                if (this.CaretPosition.IsAtLineStartPosition)
                {
                    this.CaretPosition = this.CaretPosition.GetPositionAtOffset(this.ReplaceString.Length);
                }
                return true;
            }
            catch
            {
                this.Focus();
                return false;
            }
        }

        /// <summary>
        /// Replaces every occurrence after three checks: FindString must contain visible
        /// characters, the file on disk at Path must be at most 512 KB, and the document must
        /// contain between 1 and 300 matches. The count uses a regex built with Regex.Escape, so
        /// characters such as '.' or '*' match literally, and both sides are upper-cased.
        /// ReplaceText then does the replacing one step per call.
        /// </summary>
        public bool ReplaceAll
        {
            set
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(this.FindString))
                    {
                        return;
                    }
                    // Example: a 600,000-byte file is 585.938 KB after rounding to three places,
                    // above 512, so it is refused.
                    if (Math.Round(double.Parse(new FileInfo(this.Path).Length.ToString()) / 1024, 3) > 512)
                    {
                        LogService.Log.Warning(Localizer.LS("UI.Controls.R_FileTooBigNotReplaceAll", "文件太大不支持全部替换"), null);
                        return;
                    }
                    string txt = new TextRange(this.Document.ContentStart, this.Document.ContentEnd).Text.ToUpper();
                    Regex rx = new Regex(Regex.Escape(this.FindString.ToUpper()));
                    MatchCollection matchcol = rx.Matches(txt);
                    if (matchcol.Count == 0)
                    {
                        LogService.Log.Information(Localizer.LS("UI.Controls.NoReplaceAll", "没有可替换字符串！"), null);
                        return;
                    }
                    if (matchcol.Count > 300)
                    {
                        LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.TooMuchNotRelaceAll", "可替换条目：{0},替换需要时间过长，不支持全部替换。"), matchcol.Count), null);
                        return;
                    }
                    TextPointer startP = this.Document.ContentStart;
                    bool hasReplace = false;
                    while (startP != null)
                    {
                        // Each call advances startP; the loop ends when GetNextContextPosition
                        // returns null at the end of the document.
                        this.ReplaceText(ref startP, ref hasReplace);
                    }
                    LogService.Log.Information(Localizer.LS("UI.Controls.ReplaceAllFinish", "全部替换完成！"), null);
                }
                catch
                {
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// One step of ReplaceAll. If startP is at text, the first case-insensitive match in that
        /// run is replaced and startP moves to the end of the replacement, so the inserted text is
        /// not searched again. Otherwise, or when the run has no match, startP moves to the next
        /// context position. A run with several matches is handled over several calls.
        /// </summary>
        private void ReplaceText(ref TextPointer startP, ref bool hasReplace)
        {
            if (startP.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
            {
                int index = startP.GetTextInRun(LogicalDirection.Forward).ToUpper().IndexOf(this.FindString.ToUpper(), 0);
                if (index != -1)
                {
                    TextPointer startP2 = startP.GetPositionAtOffset(index);
                    TextPointer endP = startP2.GetPositionAtOffset(this.FindString.Length);
                    TextRange textrange = new TextRange(startP2, endP);
                    textrange.Text = this.ReplaceString;
                    startP = textrange.End;
                    hasReplace = true;
                    return;
                }
                else
                {
                    startP = startP.GetNextContextPosition(LogicalDirection.Forward);
                }
            }
            else
            {
                startP = startP.GetNextContextPosition(LogicalDirection.Forward);
            }
        }

        /// <summary>
        /// Setting true drops the current match, its highlight and the find and replace strings.
        /// </summary>
        public bool Cancel
        {
            set
            {
                if (value)
                {
                    this.CancelFunc();
                }
            }
        }

        /// <summary>
        /// Also resets FindResult; Clear calls this method as well.
        /// </summary>
        protected virtual void CancelFunc()
        {
            this.SelectedTextRange = null;
            this.ClearBackGround();
            this.FindString = string.Empty;
            this.ReplaceString = string.Empty;
            this.FindResult = false;
        }

        /// <summary>
        /// Setting true inserts an empty line above the caret's line and refocuses the editor; an
        /// error only refocuses.
        /// </summary>
        public bool InsertLine
        {
            set
            {
                try
                {
                    if (!value)
                    {
                        return;
                    }
                    this.InsertLineFunc();
                    this.Focus();
                }
                catch
                {
                    this.Focus();
                }
            }
        }

        public virtual void InsertLineFunc()
        {
            try
            {
                this.InsertLineContent("");
            }
            catch
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Inserts content plus CRLF at the start of the caret's line, which pushes the current
        /// line down by one. The caret is then moved to the start of the line it is on, and the
        /// control is marked dirty. InsertTextInRun puts the text into the run at that position, so
        /// the new line stays in the same paragraph.
        /// </summary>
        protected virtual void InsertLineContent(string content)
        {
            this.CaretPosition.GetLineStartPosition(0).InsertTextInRun(content + "\r\n");
            this.CaretPosition = this.CaretPosition.GetLineStartPosition(0);
            IsTextChanged = true;
        }

        /// <summary>
        /// Setting true duplicates the caret's line and puts its text on the clipboard.
        /// </summary>
        public bool CopyLine
        {
            set
            {
                if (value)
                {
                    this.CopyLineFunc();
                }
            }
        }

        /// <summary>
        /// Reads from the start of the caret's line to the end of its paragraph and cuts at the
        /// first CRLF, which leaves just the current line. For the paragraph text foo CRLF bar with
        /// the caret in foo, the line is foo; on the last line of a paragraph there is no CRLF and
        /// the whole rest is the line. The line goes to the clipboard and is inserted above, so it
        /// appears twice.
        /// </summary>
        protected virtual void CopyLineFunc()
        {
            try
            {
                TextPointer stp = this.CaretPosition.GetLineStartPosition(0);
                TextPointer etp = this.CaretPosition.Paragraph.ContentEnd;
                string txtrang = new TextRange(stp, etp).Text;
                int crlfindex = txtrang.IndexOf("\r\n", 0);
                string line = string.Empty;
                if (crlfindex == -1)
                {
                    line = txtrang;
                }
                else
                {
                    line = txtrang.Substring(0, crlfindex);
                }
                System.Windows.Clipboard.SetDataObject(line);
                this.InsertLineContent(line);
                this.Focus();
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(ex.Message, null);
                this.Focus();
            }
        }

        /// <summary>
        /// Setting true deletes the caret's line and marks the control dirty whether or not the
        /// deletion succeeded.
        /// </summary>
        public bool DeleteLine
        {
            set
            {
                if (value)
                {
                    this.DeleteLineFunc();
                    IsTextChanged = true;
                }
            }
        }

        /// <summary>
        /// Deletes the caret's line in two steps. First it takes the text from the line start to
        /// the paragraph end and keeps only what follows the first CRLF, which removes the line and
        /// its break; on the last line of a paragraph, everything from the line start is removed.
        /// Then it removes one leftover CRLF next to the line start, on the following paragraph's
        /// side if there is one and on the preceding side otherwise. The caret goes to a pointer
        /// taken two symbols from its old place before the edit.
        /// </summary>
        protected virtual void DeleteLineFunc()
        {
            try
            {
                TextPointer start = CaretPosition.GetLineStartPosition(0);
                TextPointer newCaretPosition = CaretPosition.GetPositionAtOffset(2, LogicalDirection.Backward);
                TextPointer newCaretPosition2 = CaretPosition.GetPositionAtOffset(2, LogicalDirection.Forward);

                TextPointer end = CaretPosition.Paragraph.ContentEnd;

                TextRange tr = new TextRange(start, end);
                int crlfindex = tr.Text.IndexOf("\r\n", 0);
                if (crlfindex == -1)
                {
                    tr.Text = string.Empty;
                }
                else
                {
                    // Example: for foo CRLF bar with the caret on foo, the range becomes bar.
                    tr.Text = tr.Text.Substring(crlfindex + 2);
                }
                this.Focus();
                start = CaretPosition.GetLineStartPosition(0);

                if ((object)CaretPosition.Paragraph.NextBlock != null)
                {
                    end = CaretPosition.Paragraph.NextBlock.ContentEnd;
                    tr = new TextRange(start, end);
                    if (tr.Text.StartsWith("\r\n"))
                    {
                        tr.Text = tr.Text.Substring(2);
                    }
                    CaretPosition = newCaretPosition;
                }
                else if ((object)CaretPosition.Paragraph.PreviousBlock != null)
                {
                    tr = new TextRange(CaretPosition.Paragraph.PreviousBlock.ContentEnd, start);
                    if (tr.Text.EndsWith("\r\n"))
                    {
                        tr.Text = tr.Text.Substring(0, tr.Text.Length - 2);
                    }
                    CaretPosition = newCaretPosition2;
                }
                else
                {
                    tr = new TextRange(CaretPosition.Paragraph.ContentStart, start);
                    if (tr.Text.EndsWith("\r\n"))
                    {
                        tr.Text = tr.Text.Substring(0, tr.Text.Length - 2);
                    }
                    CaretPosition = newCaretPosition2;
                }

                this.Focus();
            }
            catch
            {
                this.Focus();
                // On failure, LineNo and ColumnNo are refreshed from the current selection.
                this.SetLocalPosition();
            }
        }

        /// <summary>
        /// Updates LineNo and ColumnNo only when nothing is selected. The line number is found as
        /// in TotalLineCount: moving back as far as possible gives the negative count of lines
        /// moved, so a caret on the third line yields -2 and LineNo becomes 3. ColumnNo is the
        /// number of characters from the line start to the caret, plus one.
        /// </summary>
        private void SetLocalPosition()
        {
            if (this.Selection.IsEmpty)
            {
                TextPointer stp = this.Selection.Start.GetLineStartPosition(0);
                int counts = int.MaxValue;
                int lineno;
                this.Selection.Start.GetLineStartPosition(0 - counts, out lineno);
                this.LineNo = (-(lineno - 1)).ToString();
                TextPointer etp = this.Selection.Start;
                TextRange tr = new TextRange(stp, etp);
                this.ColumnNo = (tr.Text.Length + 1).ToString();
            }
        }

        /// <summary>
        /// Setting true writes the document to Path.
        /// </summary>
        public bool SaveFile
        {
            set
            {
                if (value)
                {
                    this.SaveFileFunc(this.Path);
                }
            }
        }

        /// <summary>
        /// Setting true writes to SaveAsPath. On success Path is switched to it; when that differs
        /// from the old path, OnPathChanged reloads the document from the new file and clears the
        /// dirty flag.
        /// </summary>
        public bool SaveFileAs
        {
            set
            {
                if (value)
                {
                    if (SaveFileFunc(this.SaveAsPath))
                    {
                        this.Path = this.SaveAsPath;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the whole document with the encoding the file was read with, and replaces any
        /// existing file.
        /// </summary>
        protected virtual bool SaveFileFunc(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.SavePathIsNull", "保存路径为空！"), null);
                    return false;
                }
                // The document text joins paragraphs with CRLF and ends with one after the last
                // paragraph. Cutting at the last CRLF removes only that final break, so chunk
                // boundaries turn back into ordinary line breaks. A file a CRLF b CRLF loads as
                // one paragraph, reads back with one extra CRLF, and is saved as a CRLF b CRLF
                // again.
                TextRange tr = new TextRange(this.Document.ContentStart, this.Document.ContentEnd);
                string txt = tr.Text;
                int index1 = txt.LastIndexOf("\r\n");
                string txt1 = txt.Substring(0, index1);
                if (File.Exists(path))
                {
                    // Clears read-only and other attributes so an existing file can be
                    // overwritten.
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                // Passing false for append truncates the file; fileEncoding is the encoding found
                // when the file was read.
                StreamWriter sw = new StreamWriter(path, false, fileEncoding);
                sw.Write(txt1);
                sw.Close();
                IsTextChanged = false;
                LogService.Log.Information(Localizer.LS("UI.Controls.SaveSuccess", "保存成功！"), null);
                return true;
            }
            catch
            {
                // Every failure is reported with the same file-in-use message and returns false.
                LogService.Log.Warning(Localizer.LS("UI.Controls.FileBeUsedDontSave", "文件被占用,不能保存！"), null);
                return false;
            }
        }

        /// <summary>
        /// Setting true asks whether to save unsaved changes.
        /// </summary>
        public bool ExitEdit
        {
            set
            {
                if (value)
                {
                    this.ExitEditFunc();
                }
            }
        }

        /// <summary>
        /// Returns at once when nothing has changed. Otherwise a yes/no/cancel prompt is shown
        /// through Input.Lua_ShowYesNoCancel, and its string answer is parsed as a MessageBoxResult
        /// name. Only Yes saves to Path; No and Cancel both leave the file alone. Any exception,
        /// including an answer that is not a MessageBoxResult name, is swallowed.
        /// </summary>
        protected virtual void ExitEditFunc() 
        {
            try
            {
                if (!IsTextChanged)
                {
                    return;
                }
                TextRange tr = new TextRange(this.Document.ContentStart, this.Document.ContentEnd);
                string yesno = Input.Lua_ShowYesNoCancel(string.Format(Localizer.LS("UI.Controls.R_FileChangedIsSave", "文件（{0}）已经改变，是否需要保存"),Path), "MelroRix"
                    , Localizer.LS("UI.Controls.Yes", "是"), Localizer.LS("UI.Controls.No", "否"), Localizer.LS("UI.Controls.Cancel", "取消"), "Question");
                if ((MessageBoxResult)Enum.Parse(typeof(MessageBoxResult), yesno) == MessageBoxResult.Yes)
                {
                    this.SaveFileFunc(this.Path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the modal go-to-line dialog with this control as its target.
        /// </summary>
        public bool StartPositionLineWindow
        {
            set
            {
                EditFilePositionWindow cp = new EditFilePositionWindow();
                cp.Target = this;
                cp.Owner = Window.GetWindow(this);
                cp.ShowDialog();
                this.Focus();
            }
        }

        /// <summary>
        /// Setting true moves the caret to PositionLineNo.
        /// </summary>
        public bool PositionLine
        {
            set
            {
                if (value)
                {
                    this.PositionLineFunc();
                }
            }
        }

        protected virtual void PositionLineFunc()
        {
            try
            {
                if (this.PositionLineNo >= this.TotalLineCount)
                {
                    this.PositionLineNo = TotalLineCount;
                }
                if (this.PositionLineNo <= 0)
                {
                    this.PositionLineNo = 1;
                }
                int index = this.PositionLineNo / 1000;
                if (index == 0)
                {
                    index = 1;
                }
                FindLine(this.PositionLineNo, index);
                this.MoveScroll(this.CaretPosition);
                this.Focus();
            }
            catch
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Recursively steps through blocks until it reaches the one containing the 1-based
        /// findline. If the line number at the block end is below the target, it tries the next
        /// block. If it is above, it computes the block's first line number: above the target means
        /// the previous block, equal means the block start, and otherwise it walks into the block.
        /// A target equal to the block-end line puts the caret at the start of that line.
        /// </summary>
        private void FindLine(int findline, int index)
        {
            Block block = Enumerable.ElementAt<Block>(this.Document.Blocks, index - 1);
            this.CaretPosition = block.ContentEnd;
            int endlineno = 0;
            this.CaretPosition.GetLineStartPosition(-int.MaxValue, out endlineno);
            endlineno--;
            if (-endlineno < findline)
            {
                this.FindLine(findline, index + 1);
            }
            else if (-endlineno > findline)
            {
                this.CaretPosition = block.ContentStart;
                int startlineno = 0;
                TextPointer blockLineStart = this.CaretPosition.GetLineStartPosition(-int.MaxValue, out startlineno);
                startlineno--;
                if (-startlineno > findline)
                {
                    this.FindLine(findline, index - 1);
                }
                else if (-startlineno == findline)
                {
                    this.CaretPosition = blockLineStart;
                }
                else
                {
                    string[] blocklines = new TextRange(block.ContentStart, block.ContentEnd).Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    int linesToSkip = findline - -startlineno;
                    int totaloffset = 0;
                    for (int lineindex = 0; lineindex < linesToSkip; lineindex++)
                    {
                        totaloffset += blocklines[lineindex].Length + 2;
                    }
                    TextPointer target = this.CaretPosition.GetPositionAtOffset(totaloffset);
                    // Tags between the block start and its text take symbols that the character
                    // count leaves out, so when the offset misses a line start, the position two
                    // symbols further is snapped back to its line start.
                    if (!target.IsAtLineStartPosition)
                    {
                        target = this.CaretPosition.GetPositionAtOffset(totaloffset + 2);
                        target = target.GetLineStartPosition(0);
                    }
                    this.CaretPosition = target;
                }
            }
            else
            {
                this.CaretPosition = this.CaretPosition.GetLineStartPosition(0);
            }
        }

        /// <summary>
        /// This and the following write-only triggers run the built-in RichTextBox editing commands
        /// when set to true.
        /// </summary>
        public bool EditFileControlUndo
        {
            set
            {
                if (value)
                {
                    this.Undo();
                }
            }
        }

        public bool EditFileControlCut
        {
            set
            {
                if (value)
                {
                    this.Cut();
                }
            }
        }

        public bool EditFileControlSelectAll
        {
            set
            {
                if (value)
                {
                    this.SelectAll();
                }
            }
        }

        public bool EditFileControlCopy
        {
            set
            {
                if (value)
                {
                    this.Copy();
                }
            }
        }

        public bool EditFileControlPaste
        {
            set
            {
                if (value)
                {
                    this.Paste();
                }
            }
        }

        /// <summary>
        /// Setting true empties the control. Path becomes empty, which OnPathChanged ignores
        /// because no file exists under that name; the document and the find state are cleared, and
        /// the dirty flag is reset.
        /// </summary>
        public bool Clear
        {
            set
            {
                if (value)
                {
                    this.Path = string.Empty;
                    this.FileName = string.Empty;
                    this.Document.Blocks.Clear();
                    this.CancelFunc();
                    this.isTextChanged = false;
                }
            }
        }

        /// <summary>
        /// Reset to false by CancelFunc.
        /// </summary>
        public bool FindResult { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Detaches the handlers and suppresses finalization; calls after the first do nothing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed = false;
        /// <summary>
        /// Only the disposing path does work, removing the TextChanged, Loaded and Unloaded
        /// handlers this control attached to itself.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            if (disposing)
            {
                this.TextChanged -= new TextChangedEventHandler(this.EditFileControl_TextChanged);
                this.Loaded -= new RoutedEventHandler(this.EditFileControl_Loaded);
                this.Unloaded -= new RoutedEventHandler(this.EditFileControl_Unloaded);
            }
        }

        #endregion

        /// <summary>
        /// Delegate types used to marshal chunk appends and the finish call onto the UI thread.
        /// </summary>
        private delegate void WriteDelegate(string str);
        private delegate void WriteFinish(int TotalLineNo);
    }
}
