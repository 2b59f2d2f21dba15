/*
 * Shows a window onto a large text file. A code area draws lines from a cache of lines, and
 * vertical and horizontal scroll bars sit beside it. The cache covers about fifty pages on each
 * side of the visible page. The cache range (CacheFrom to CacheTo on the code area) is filled
 * through GetText, which asks the task file for a span of lines. The wheel, keys, the vertical bar
 * and clicks all move ShowFirstLineNo, and the cache is reloaded when the new page falls outside
 * it. Changing CurrentLineNo starts a background draw pass: GetContent works out a new first line
 * and any new cache, and its completion handler applies them on the UI thread. Setting FilePath
 * resets the view and shows a first page against a provisional total of 1000 lines; a second
 * worker then indexes the file and installs the real total.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    public class CurrentFileView : DockPanel
    {
        /// <summary>
        /// Static, so every CurrentFileView in the process contends on this one lock. The writers
        /// here pass -1, which waits with no timeout. It guards the cache and position writes made
        /// by the keys, Update, ResetView and the draw completion.
        /// </summary>
        internal static readonly ReaderWriterLock RwLock = new ReaderWriterLock();

        /// <summary>
        /// File extensions that mark a file as encrypted, written upper-case and without the dot.
        /// OnFilePathPropertyValueChanged compares the new file's extension against this list and
        /// sets codeArea.IsEncrypt from the result.
        /// </summary>
        internal List<string> Encrypts = new List<string>();


        /// <summary>
        /// The drawing surface. It holds the visible-page state (ShowFirstLineNo, ShowCount) and
        /// the line cache (CacheFrom, CacheTo, CacheCollection), which the methods here read and
        /// rewrite. CacheFrom and CacheTo are passed by ref and out straight into GetText.
        /// </summary>
        private readonly NcCodeAreaControl codeArea = new NcCodeAreaControl();
        /// <summary>
        /// Both bars are created in the private constructor. The vertical bar's value follows the
        /// first shown line, except after a draw pass, which sets it to the current line.
        /// </summary>
        private readonly ScrollBar verticalScrollBar;
        private readonly ScrollBar horicalScrollBar;
        /// <summary>
        /// Runs GetContent off the UI thread for each CurrentLineNo change. It is created once, in
        /// the private constructor, and supports cancellation.
        /// </summary>
        private BackgroundWorker drawWorker;
        /// <summary>
        /// Builds the line index of the current file. Each FilePath change cancels and replaces it.
        /// </summary>
        private BackgroundWorker analysisWorker;
        /// <summary>
        /// The window whose preview key events are hooked in Loaded. It is kept so that Unloaded
        /// can unhook from the same window.
        /// </summary>
        private Window w;
        internal CodeView parent;
        /// <summary>
        /// The number of pages cached on each side of the visible page, so a cache side spans this
        /// times ShowCount lines: 50 × 30 = 1500 lines for a 30-line page. It is static and
        /// writable, so all instances share it.
        /// </summary>
        private static int getPageCount = 50;
        /// <summary>
        /// Drains mouseMoves. The wheel handler starts it only when it is not already running.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Wheel steps waiting to be applied. The UI thread enqueues them and worker dequeues them,
        /// so the steps are applied in the order of the notches.
        /// </summary>
        private ConcurrentQueue<MouseMove> mouseMoves = new ConcurrentQueue<MouseMove>();
        /// <summary>
        /// Down moves toward higher line numbers and Up toward lower ones, both for wheel steps and
        /// in UpdateLinesCache.
        /// </summary>
        public enum Direction
        {
            [Description("向下")]
            Down = 0,
            [Description("向上")]
            Up = 1
        };

        /// <summary>
        /// The number of lines the code area fits on screen. It is the page size for all paging and
        /// cache arithmetic here.
        /// </summary>
        internal int ShowCount
        {
            get
            {
                return codeArea.ShowCount;
            }
        }

        internal bool EnableCodeHighlight
        {
            get
            {
                return codeArea.HeighlightEnable;
            }
            set
            {
                codeArea.HeighlightEnable = value;
            }
        }

        internal bool SetCodeGroupBrush(CharGroupName name, Brush brush)
        {
            return codeArea.SetCodeGroupBrush(name, brush);
        }

        /// <summary>
        /// Falls back to the code area's Foreground when the group has no brush of its own, so null
        /// comes back only if Foreground is null too.
        /// </summary>
        internal Brush GetCodeGroupBrush(CharGroupName name)
        {
            Brush brush = codeArea.GetCodeGroupBrush(name);
            if (brush == null)
            {
                brush = codeArea.Foreground;
            }
            return brush;
        }

        /// <summary>
        /// Registers the view's own dependency properties. Each has a callback that forwards
        /// changes to the code area or to a scroll bar. WPF does not run a PropertyChangedCallback
        /// for a default value, so codeArea keeps its own setting for a property until that
        /// property is set on this view.
        /// </summary>
        static CurrentFileView()
        {
            CurrentLineNoProperty = DependencyProperty.Register("CurrentLineNo", typeof(int), typeof(CurrentFileView),
                new PropertyMetadata(0, new PropertyChangedCallback(OnCurrentLineNoPropertyValueChanged)));
            FilePathProperty = DependencyProperty.Register("FilePath", typeof(string), typeof(CurrentFileView),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnFilePathPropertyValueChanged)));
            HorialScrollBarMaxinumProperty = DependencyProperty.Register("HorialScrollBarMaxinum", typeof(double), typeof(CurrentFileView),
                new UIPropertyMetadata(0.0, new PropertyChangedCallback(OnHorialScrollBarMaxinumChanged)));

            ScrollBarStyleProperty = DependencyProperty.Register("ScrollBarStyle", typeof(Style), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnScrollBarStylePropertyValueChanged)));
            HorizontalScrollBarStyleProperty = DependencyProperty.Register("HorizontalScrollBarStyle", typeof(Style), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnHorizontalScrollBarStyleStylePropertyValueChanged)));

            FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(CurrentFileView),
                           new PropertyMetadata(12.0, new PropertyChangedCallback(OnFontSizePropertyValueChanged)));
            FontFamilyProperty = DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnFontFamilyPropertyValueChanged)));
            FontStyleProperty = DependencyProperty.Register("FontStyle", typeof(FontStyle), typeof(CurrentFileView),
                new PropertyMetadata(FontStyles.Normal, new PropertyChangedCallback(OnFontStylePropertyValueChanged)));
            FontStretchProperty = DependencyProperty.Register("FontStretch", typeof(FontStretch), typeof(CurrentFileView),
                new PropertyMetadata(FontStretches.Normal, new PropertyChangedCallback(OnFontStretchPropertyValueChanged)));
            FontWeightProperty = DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(CurrentFileView),
                new PropertyMetadata(FontWeights.Normal, new PropertyChangedCallback(OnFontWeightPropertyValueChanged)));

            LineNoBackgroundProperty = DependencyProperty.Register("LineNoBackground", typeof(Brush), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnLineNoBackgroundPropertyValueChanged)));
            LineNoForegroundProperty = DependencyProperty.Register("LineNoForeground", typeof(Brush), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnLineNoForegroundPropertyValueChanged)));
            SelectLineBackgroundProperty = DependencyProperty.Register("SelectLineBackground", typeof(Brush), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnSelectLineBackgroundPropertyValueChanged)));
            SelectLineForegroundProperty = DependencyProperty.Register("SelectLineForeground", typeof(Brush), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnSelectLineForegroundPropertyValueChanged)));

            ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(CurrentFileView),
                new PropertyMetadata(null, new PropertyChangedCallback(OnForegroundPropertyValueChanged)));

            // Merges the control's Style.xaml into the application's resources the first time the
            // type is used. This needs Application.Current to exist at that moment.
            var uri = new Uri("pack://application:,,,/Bravevia.Phoenix.UI.Controls.CodeView;component/Style.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
        }

        /// <summary>
        /// Chains to the private constructor, which builds the children. The scroll bars and
        /// codeArea therefore exist before the handlers below are attached.
        /// </summary>
        public CurrentFileView()
            : this(true)
        {
            this.Loaded += new RoutedEventHandler(CurrentNcCode_Loaded);
            this.Unloaded += new RoutedEventHandler(CurrentNcCode_UnLoaded);
            if (verticalScrollBar != null)
            {
                verticalScrollBar.Scroll += new ScrollEventHandler(ScrollBar_Scroll);
            }

            if (horicalScrollBar != null)
            {
                horicalScrollBar.Scroll += new ScrollEventHandler(HoricalScrollBar_Scroll);
            }

            if (codeArea != null)
            {
                codeArea.ShowCountChanged += ShowCountChanged;
                // The wheel is taken on the whole panel, not only on the code area. It is acted on
                // only while EnableMouseWheel is true.
                this.MouseWheel += new MouseWheelEventHandler(CodeArea_MouseWheel);
            }
            // Processes queued wheel steps. It is not a cancellable worker, unlike the draw and
            // analysis workers.
            this.worker = new BackgroundWorker();
            this.worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
        }

        /// <summary>
        /// Dequeues wheel steps until the queue is empty and applies each one through
        /// ScorllCodeView on the UI thread. Invoke is synchronous, so one step finishes before the
        /// next is dequeued and their order is kept. With no Application, steps are still dequeued
        /// but never applied.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            MouseMove move = null;
            mouseMoves.TryDequeue(out move);
            while (move != null)
            {
                Application.Current?.Dispatcher.Invoke((Action)delegate ()
                    {
                        ScorllCodeView(move.dir, move.offset);
                    }
                );
                mouseMoves.TryDequeue(out move);
            }
        }

        /// <summary>
        /// One queued wheel step: a direction and a number of lines.
        /// </summary>
        internal class MouseMove
        {
            internal Direction dir;
            internal int offset;
        }

        /// <summary>
        /// An auto-property with the bool default of false, so the wheel does nothing until a
        /// caller enables it.
        /// </summary>
        internal bool EnableMouseWheel { get; set; }

        /// <summary>
        /// Queues the step and starts worker if it is idle; a worker that is already running picks
        /// the new step up in its loop. Integer division drops fractions: a delta of 240 gives 2
        /// lines up, -120 gives 1 line down, and 60 gives 0 lines.
        /// </summary>
        private void CodeArea_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (EnableMouseWheel)
            {
                MouseMove mm = new MouseMove()
                {
                    dir = e.Delta > 0 ? Direction.Up : Direction.Down, // 鼠标滚轮，数值大于0即向上滚动，反之向下滚动
                    offset = Math.Abs(e.Delta / 120) // 一般滚轮一格值为120
                };
                mouseMoves.Enqueue(mm);
                if (worker != null)
                {
                    if (!worker.IsBusy)
                    {
                        worker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Lays out the children. The horizontal bar is added first and docked at the bottom, so it
        /// spans the full width. The vertical bar docks right, above it. codeArea is added last and
        /// fills the rest, because a DockPanel fills its last child by default.
        /// </summary>
        private CurrentFileView(bool isBuild)
        {
            verticalScrollBar = new ScrollBar();
            horicalScrollBar = new ScrollBar
            {
                Orientation = Orientation.Horizontal
            };

            codeArea.FocusVisualStyle = null;
            horicalScrollBar.SmallChange = 1;
            DockPanel.SetDock(verticalScrollBar, Dock.Right);
            DockPanel.SetDock(horicalScrollBar, Dock.Bottom);
            Children.Add(horicalScrollBar);
            Children.Add(verticalScrollBar);
            Children.Add(codeArea);

            // Bindings come first, then the draw worker that every CurrentLineNo change relies on.
            DoBindingProperty();

            CreatDrawWorker();
        }

        private void ShowCountChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(codeArea.FilePath))
            {
                return;
            }
            int to = codeArea.ShowFirstLineNo + codeArea.ShowCount + getPageCount * codeArea.ShowCount;
            int max = to > this.FileTotalLineNo ? this.FileTotalLineNo : to;
            codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, max, out codeArea.CacheTo, codeArea.ShowCount, this.FileTotalLineNo);
        }

        /// <summary>
        /// The horizontal maximum goes through HorialScrollBarMaxinumProperty, whose callback
        /// copies it to horicalScrollBar.Maximum. Visibility is bound directly onto the bar.
        /// </summary>
        private void DoBindingProperty()
        {
            Binding horialMaxiumBinding = new Binding("HorialMaxium") { Source = codeArea };
            BindingOperations.SetBinding(this, CurrentFileView.HorialScrollBarMaxinumProperty, horialMaxiumBinding);

            Binding hScrollVisibilityBinding = new Binding("HScrollVisibility") { Source = codeArea };
            BindingOperations.SetBinding(horicalScrollBar, CurrentFileView.VisibilityProperty, hScrollVisibilityBinding);
        }

        /// <summary>
        /// Scrolls sideways by shifting the code area left by the scroll value, using a negative
        /// left margin.
        /// </summary>
        private void HoricalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            codeArea.Margin = new Thickness(-e.NewValue, 0, 0, 0);
        }

        /// <summary>
        /// Maps the vertical bar's value to a first visible line. The event is marked handled
        /// first. It is ignored when the whole file fits on one page or no file is loaded.
        /// </summary>
        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            e.Handled = true;
            if (codeArea.ShowCount >= this.FileTotalLineNo)
            {
                return;
            }

            if (codeArea.Taskfile == null)
            {
                return;
            }

            var newval = (int)Math.Floor(e.NewValue);

            // The whole file is cached, so the value is only clamped to keep the last page full.
            // Example: 500 lines with 30 shown: any value above 471 becomes 471.
            if (codeArea.CacheFrom == 0 && codeArea.CacheTo == this.FileTotalLineNo)
            {
                //在file totalline不变的情况下，看到的最后一页时候的最底部判断
                if (newval > this.FileTotalLineNo - codeArea.ShowCount + 1)
                {
                    codeArea.ShowFirstLineNo = this.FileTotalLineNo - codeArea.ShowCount + 1;
                }
                else
                {
                    codeArea.ShowFirstLineNo = newval;
                }
            }
            else if (codeArea.CacheFrom < newval && codeArea.CacheTo > newval + codeArea.ShowCount)
            {
                //维持原有的cache区间不动
                codeArea.ShowFirstLineNo = newval;
            }
            else
            {
                //更新显示区间至cache
                codeArea.CacheFrom = newval;
                // The new page leaves the cache. The cache is reloaded starting at the new value
                // but only up to the end of its page. GetText may pull CacheFrom back to keep a
                // full last page, which is why the first line is read from CacheFrom after the
                // call.
                codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, newval + codeArea.ShowCount, out codeArea.CacheTo, codeArea.ShowCount, this.FileTotalLineNo);
                codeArea.ShowFirstLineNo = codeArea.CacheFrom;
            }

            // BeRender is inverted rather than set, so codeArea sees a changed value each time the
            // view state moves.
            codeArea.BeRender = !codeArea.BeRender;
        }

        /// <summary>
        /// Requests cancellation of the draw pass. DoWork checks for it only at its start, and a
        /// pass cancelled there resets the view to the top.
        /// </summary>
        internal void CancelDrawWorker()
        {
            drawWorker?.CancelAsync();
        }

        /// <summary>
        /// DoWork runs on a pool thread and works only from the BackArgument snapshot, returning a
        /// BackResult. The completion handler is raised on the UI thread that started the pass. It
        /// writes the result into codeArea and the vertical bar under the writer lock.
        /// </summary>
        private void CreatDrawWorker()
        {
            drawWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
            drawWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs e)
              {
                  BackgroundWorker worker = o as BackgroundWorker;
                  // Checked once, before any work. A cancel requested after this point still lets
                  // the pass complete.
                  if (worker != null && worker.CancellationPending)
                  {
                      e.Cancel = true;
                      return;
                  }

                  BackResult result = new BackResult();
                  BackArgument argument = e.Argument as BackArgument;
                  // The defaults are copied from the argument. When GetContent loads no new lines,
                  // TempCollection stays null and the handler keeps the current cache.
                  result.TempCacheFrom = argument.CacheFrom;
                  result.TempCacheTo = argument.CacheTo;
                  result.ShowFirstNo = argument.ShowFirstNo;
                  result.CurrentLineNo = argument.CurrentLineNo;
                  if (argument.TaskFile != null)
                  {
                      GetContent(argument, result);
                  }
                  e.Result = result;
              });

            drawWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs e)
              {
                  try
                  {
                      // Exceptions from DoWork are dropped here without changing the view.
                      if (e.Error != null)
                      {
                          return;
                      }
                      RwLock.AcquireWriterLock(-1);
                      // A cancelled pass puts the view at the top with no current line (-1) and an
                      // empty cache range. The lock is released before the redraw flip.
                      if (e.Cancelled)
                      {
                          codeArea.CurrentLineNo = -1;
                          codeArea.ShowFirstLineNo = 0;
                          verticalScrollBar.Value = 0;
                          codeArea.CacheFrom = 0;
                          codeArea.CacheTo = 0;
                          RwLock.ReleaseWriterLock();
                          codeArea.BeRender = !codeArea.BeRender;
                          return;
                      }
                      BackResult result = e.Result as BackResult;
                      codeArea.CurrentLineNo = result.CurrentLineNo;
                      codeArea.ShowFirstLineNo = result.ShowFirstNo;
                      // The vertical bar is set to the current line number here, not to the first
                      // shown line.
                      verticalScrollBar.Value = result.CurrentLineNo;
                      // Only a pass that reloaded lines replaces the cache. The collection and its
                      // bounds are swapped together while the lock is held.
                      if (result.TempCollection != null)
                      {
                          codeArea.CacheCollection = result.TempCollection;
                          codeArea.CacheFrom = result.TempCacheFrom;
                          codeArea.CacheTo = result.TempCacheTo;
                      }
                      RwLock.ReleaseWriterLock();
                      codeArea.BeRender = !codeArea.BeRender;
                  }
                  catch (Exception ex)
                  {
                      // The exception may come before or after the lock was taken, so the lock is
                      // released only if this thread holds it.
                      if (RwLock.IsWriterLockHeld)
                      {
                          RwLock.ReleaseWriterLock();
                      }
                      Log.Warning(string.Format("CodeView:{0}", ex.Message));
                  }
              });
        }

        /// <summary>
        /// Hooks the keys at window level through the preview events, so they reach this view
        /// whichever child has focus. Removing the handlers before adding them keeps a single
        /// subscription when Loaded fires more than once. In the designer nothing is hooked.
        /// </summary>
        private void CurrentNcCode_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    return;
                }

                w = Window.GetWindow(sender as DependencyObject);
                if (w == null)
                {
                    return;
                }
                w.PreviewKeyDown -= new KeyEventHandler(CurrentNcCode_KeyDown);
                w.PreviewKeyUp -= new KeyEventHandler(CurrentNcCode_KeyUp);

                w.PreviewKeyDown += new KeyEventHandler(CurrentNcCode_KeyDown);
                w.PreviewKeyUp += new KeyEventHandler(CurrentNcCode_KeyUp);
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("CurrentFileView:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Unhooks from the window saved in Loaded. If Loaded found no window, there is nothing to
        /// undo.
        /// </summary>
        private void CurrentNcCode_UnLoaded(object sender, RoutedEventArgs e)
        {
            if (w == null)
            {
                return;
            }
            w.PreviewKeyDown -= new KeyEventHandler(CurrentNcCode_KeyDown);
            w.PreviewKeyUp -= new KeyEventHandler(CurrentNcCode_KeyUp);
        }

        internal void Update()
        {
            if (codeArea == null)
            {
                return;
            }
            if (codeArea.Taskfile == null)
            {
                return;
            }

            if (!File.Exists(codeArea.Taskfile.FilePath))
            {
                return;
            }

            RwLock.AcquireWriterLock(-1);
            var from = codeArea.ShowFirstLineNo - getPageCount * codeArea.ShowCount;
            from = from < 0 ? 0 : from;
            var to = codeArea.ShowFirstLineNo + codeArea.ShowCount + getPageCount * codeArea.ShowCount;
            int max = to > this.FileTotalLineNo ? this.FileTotalLineNo : to;
            codeArea.CacheFrom = from;
            codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, max, out codeArea.CacheTo, codeArea.ShowCount, this.FileTotalLineNo);
            RwLock.ReleaseWriterLock();
        }

        /// <summary>
        /// Handles Home and End. When nothing is cached or the file fits on one page, only
        /// CurrentLineNo is set, and the draw pass that this starts moves the page.
        /// </summary>
        private void CurrentNcCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Home
                && e.Key != Key.End)
            {
                return;
            }

            if (codeArea.CacheCollection == null ||
                this.FileTotalLineNo <= codeArea.ShowCount ||
                codeArea.CacheCollection.Count <= 0)
            {
                switch (e.Key)
                {
                    case Key.End:
                        this.CurrentLineNo = this.FileTotalLineNo;
                        break;
                    case Key.Home:
                        this.CurrentLineNo = 1;
                        break;
                }

                e.Handled = true;
                return;
            }
            switch (e.Key)
            {
                case Key.End:
                    RwLock.AcquireWriterLock(-1);
                    if (codeArea.CacheTo < this.FileTotalLineNo)
                    {
                        int from = this.FileTotalLineNo - getPageCount * codeArea.ShowCount;
                        int to = this.FileTotalLineNo;
                        codeArea.CacheFrom = from;
                        codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, to, out codeArea.CacheTo, codeArea.ShowCount, this.FileTotalLineNo);
                    }
                    int temp = codeArea.CacheTo - codeArea.ShowCount;
                    codeArea.ShowFirstLineNo = temp;
                    verticalScrollBar.Value = temp;
                    this.CurrentLineNo = codeArea.CacheTo;
                    RwLock.ReleaseWriterLock();
                    e.Handled = true;
                    break;
                case Key.Home:
                    RwLock.AcquireWriterLock(-1);
                    if (codeArea.CacheFrom != 0)
                    {
                        codeArea.CacheFrom = 0;
                        codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, getPageCount * codeArea.ShowCount, out codeArea.CacheTo, codeArea.ShowCount, this.FileTotalLineNo);
                    }
                    codeArea.ShowFirstLineNo = 0;
                    verticalScrollBar.Value = 0;
                    this.CurrentLineNo = 1;
                    RwLock.ReleaseWriterLock();
                    e.Handled = true;
                    break;
            }
            // Reached only by Home or End, after the lock has been released.
            codeArea.BeRender = !codeArea.BeRender;

        }

        /// <summary>
        /// Paging and line keys act on key up. PageUp and PageDown (Prior and Next) are ignored
        /// unless the parent CodeView enables them. Up and Down pass the filter but match no case
        /// in the locked switch below, so for them the handler only takes and releases the lock and
        /// flips BeRender.
        /// </summary>
        private void CurrentNcCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Next || e.Key == Key.Prior)
            {
                if (!parent.EnablePageUpPageDown)
                {
                    return;
                }
            }
            if (e.Key != Key.Down
                && e.Key != Key.Up
                && e.Key != Key.Next
                && e.Key != Key.Prior)
            {
                return;
            }

            if (codeArea.CacheCollection == null ||
                this.FileTotalLineNo <= codeArea.ShowCount ||
                this.FileTotalLineNo <= codeArea.ShowFirstLineNo + codeArea.ShowCount ||
                codeArea.CacheCollection.Count <= 0)
            {
                switch (e.Key)
                {
                    case Key.Prior:
                        this.CurrentLineNo = 1;
                        break;
                    case Key.Next:
                        this.CurrentLineNo = this.FileTotalLineNo;
                        break;
                }
                codeArea.BeRender = !codeArea.BeRender;
                e.Handled = true;
                return;
            }

            RwLock.AcquireWriterLock(-1);
            switch (e.Key)
            {
                case Key.Next:
                    // At the end of the file the page stays where it is and the current line moves
                    // to the last cached line. Each early return releases the lock itself.
                    if (FileAtEnd(codeArea.ShowFirstLineNo, codeArea.ShowCount, this.FileTotalLineNo))
                    {
                        CurrentLineNo = codeArea.CacheTo;
                        RwLock.ReleaseWriterLock();
                        codeArea.BeRender = !codeArea.BeRender;
                        e.Handled = true;
                        return;
                    }

                    // Moves the page down by one page, reloading the cache if needed. The current
                    // line then moves by the same count, capped at the total.
                    UpdateLinesCache(codeArea.ShowFirstLineNo, codeArea.ShowCount, Direction.Down, codeArea.ShowCount);

                    var val = CurrentLineNo + codeArea.ShowCount;
                    CurrentLineNo = val < this.FileTotalLineNo ? val : this.FileTotalLineNo;
                    e.Handled = true;
                    break;
                case Key.Prior:
                    // At the top the page stays and the current line becomes 1.
                    if (FileAtStart(codeArea.ShowFirstLineNo))
                    {
                        CurrentLineNo = 1;
                        RwLock.ReleaseWriterLock();
                        codeArea.BeRender = !codeArea.BeRender;
                        e.Handled = true;
                        return;
                    }

                    UpdateLinesCache(codeArea.ShowFirstLineNo, codeArea.ShowCount, Direction.Up, codeArea.ShowCount);

                    // The current line moves up one page and never goes below 1.
                    var offset = CurrentLineNo - codeArea.ShowCount;
                    CurrentLineNo = offset > 0 ? offset : 1;
                    e.Handled = true;
                    break;
            }

            RwLock.ReleaseWriterLock();
            codeArea.BeRender = !codeArea.BeRender;
        }

        /// <summary>
        /// Shifts the first visible line by offset in the given direction and reloads the cache
        /// when the new page leaves it. Down checks against codeArea.TotalCount and CacheTo; Up
        /// checks against CacheFrom. It takes no lock itself: the key handler calls it under the
        /// writer lock, and ScorllCodeView calls it without one.
        /// </summary>
        private void UpdateLinesCache(int startLineIndex, int perPageLines, Direction direction, int offset)
        {
            switch (direction)
            {
                case Direction.Down:
                    //新的一页起始行
                    var startNextLine = startLineIndex + offset;
                    var endNextLine = startNextLine + perPageLines;
                    if (endNextLine > codeArea.TotalCount)
                    {
                        startNextLine = codeArea.TotalCount - perPageLines + 1;
                    }
                    // The move is skipped entirely when the file is shorter than a page and the
                    // target page runs past its end.
                    if (this.FileTotalLineNo < codeArea.ShowCount && codeArea.TotalCount < endNextLine)
                    {
                        break;
                    }
                    else if (endNextLine > codeArea.CacheTo) //当新的页数超出了上次的缓冲最大值，读取新的缓冲
                    {
                        // Reloads 50 pages from the new first line. GetText pulls the start back
                        // if it would leave a short last page.
                        codeArea.CacheFrom = startNextLine;
                        var toNextLine = startNextLine + (perPageLines) * getPageCount;
                        codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, toNextLine, out codeArea.CacheTo, perPageLines, this.FileTotalLineNo);
                    }

                    RefreshViewPage(startNextLine);
                    break;
                case Direction.Up:

                    //新的页数起始行和终止行
                    var startPreLine = startLineIndex - offset;
                    startPreLine = startPreLine < 0 ? 0 : startPreLine;
                    var endPreLine = startPreLine + perPageLines;
                    //当新的起始行小于上次的起始行，换一批缓冲，否则refresh并返回
                    if (startPreLine < codeArea.CacheFrom)
                    {
                        int preFrom = startPreLine - (getPageCount) * perPageLines;
                        preFrom = preFrom < 0 ? 0 : preFrom;
                        codeArea.CacheFrom = preFrom;
                        int preTo = endPreLine;
                        codeArea.CacheCollection = GetText(codeArea.Taskfile, ref codeArea.CacheFrom, preTo, out codeArea.CacheTo, perPageLines, this.FileTotalLineNo);
                    }
                    RefreshViewPage(startPreLine);
                    break;
            }
        }

        /// <summary>
        /// Keeps the first shown line and the vertical bar in step.
        /// </summary>
        private void RefreshViewPage(int startLineIndex)
        {
            codeArea.ShowFirstLineNo = startLineIndex;
            verticalScrollBar.Value = startLineIndex;
        }

        #region go file end or file start
        private bool FileAtEnd(int startLineIndex, int perPageLins, int totalLines)
        {
            var endLine = startLineIndex + perPageLins;
            return FileAtEnd(endLine, totalLines);

        }

        private bool FileAtEnd(int endLineIndex, int totalLines)
        {
            return endLineIndex >= totalLines - 1;
        }

        private bool FileAtStart(int startLineIndex)
        {
            return startLineIndex == 0;

        }
        #endregion

        /// <summary>
        /// Scrolls by offset lines and moves the current line by the same amount, clamped to
        /// 1..FileTotalLineNo. The wheel worker calls this on the UI thread through the dispatcher.
        /// </summary>
        public void ScorllCodeView(Direction direction, int offset)
        {
            UpdateLinesCache(codeArea.ShowFirstLineNo, codeArea.ShowCount, direction, offset);
            switch (direction)
            {
                case Direction.Down:

                    var offsetdown = CurrentLineNo + offset;
                    CurrentLineNo = offsetdown < this.FileTotalLineNo ? offsetdown : this.FileTotalLineNo;


                    break;
                case Direction.Up:
                    var offsetup = CurrentLineNo - offset;
                    CurrentLineNo = offsetup > 0 ? offsetup : 1;
                    break;
            }
            this.codeArea.BeRender = !this.codeArea.BeRender;
        }

        /// <summary>
        /// Created on first read and then reused. The setter lets a caller replace it with another
        /// command.
        /// </summary>
        public ICommand SingleLineUpCommand
        {
            get
            {
                if (singleLineUpCommand == null)
                {
                    singleLineUpCommand = new RelayCommand(delegate (object x)
                    {
                        SingleLineUp();
                    });
                }
                return singleLineUpCommand;
            }
            set
            {
                singleLineUpCommand = value;
            }
        }
        private ICommand singleLineUpCommand;

        public ICommand SingleLineDownCommand
        {
            get
            {
                if (singleLineDownCommand == null)
                {
                    singleLineDownCommand = new RelayCommand(delegate (object x)
                    {
                        SingleLineDown();
                    });
                }
                return singleLineDownCommand;
            }
            set
            {
                singleLineDownCommand = value;
            }
        }
        private ICommand singleLineDownCommand;

        private void SingleLineUp()
        {
            if (FileAtStart(codeArea.ShowFirstLineNo))
            {
                return;
            }
            ScorllCodeView(Direction.Up, 1);
        }

        /// <summary>
        /// Moves down one line, doing nothing once FileAtEnd reports the page at the end.
        /// </summary>
        private void SingleLineDown()
        {
            if (FileAtEnd(codeArea.ShowFirstLineNo, codeArea.ShowCount, this.FileTotalLineNo))
            {
                return;
            }
            ScorllCodeView(Direction.Down, 1);
        }

        /// <summary>
        /// Receives codeArea.HorialMaxium through the binding set up in DoBindingProperty and
        /// copies it to the horizontal bar's Maximum.
        /// </summary>
        private static void OnHorialScrollBarMaxinumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView currentFileView = d as CurrentFileView;
            currentFileView.horicalScrollBar.Maximum = (double)e.NewValue;
        }

        /// <summary>
        /// Holds 1000 while a new file is being indexed, then the counted total. Most paging and
        /// clamping checks here compare against it.
        /// </summary>
        public int FileTotalLineNo { get; set; }

        /// <summary>
        /// The 1-based current line. Each change starts a draw pass unless one is already running.
        /// </summary>
        public int CurrentLineNo
        {
            get
            {
                return (int)this.GetValue(CurrentLineNoProperty);
            }
            set
            {
                this.SetValue(CurrentLineNoProperty, value);
            }
        }

        /// <summary>
        /// Reads the new value as an int through its string form and hands it to CeateArgument.
        /// </summary>
        private static void OnCurrentLineNoPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            int number;
            if (!int.TryParse(e.NewValue.ToString(), out number))
            {
                return;
            }
            var c = d as CurrentFileView;
            CeateArgument(c, number);
        }

        /// <summary>
        /// Copies the view state into a BackArgument so that DoWork never reads UI objects. If a
        /// pass is already running, the request is dropped: the property keeps its new value, but
        /// no pass runs for it.
        /// </summary>
        private static void CeateArgument(CurrentFileView n, int currentLineNo)
        {
            if (n.drawWorker.IsBusy)
            {
                return;
            }
            var argument = new BackArgument();
            argument.ShowFirstNo = n.codeArea.ShowFirstLineNo;
            argument.ShowCount = n.codeArea.ShowCount;
            argument.TaskFile = n.codeArea.Taskfile;
            argument.CacheFrom = n.codeArea.CacheFrom;
            argument.CacheTo = n.codeArea.CacheTo;
            argument.CurrentLineNo = currentLineNo;
            argument.CacheCollection = n.codeArea.CacheCollection;
            argument.FileTotalLineNo = n.FileTotalLineNo;
            n.drawWorker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// What a draw pass returns: the new first line and current line. TempCollection and its
        /// bounds are filled only when lines were reloaded; otherwise TempCollection stays null.
        /// </summary>
        internal class BackResult
        {
            internal int ShowFirstNo;
            internal StringCollection TempCollection;
            internal int TempCacheFrom;
            internal int TempCacheTo;
            internal int CurrentLineNo;
        }


        /// <summary>
        /// A copy of the view state, taken on the UI thread, for one draw pass.
        /// </summary>
        internal class BackArgument
        {
            internal int ShowFirstNo;
            internal int CurrentLineNo;
            internal int ShowCount;
            internal int CacheTo;
            internal int CacheFrom;
            internal int FileTotalLineNo;
            internal TaskFile TaskFile;
            internal StringCollection CacheCollection;
        }

        /// <summary>
        /// Picks the first visible line for the current line. A current line above the page moves
        /// the page up by whole pages: first 100, 20 shown, index 45: (55 / 20 + 1) × 20 = 60, so
        /// first becomes 40 and the page 40..59 holds 45. A line below the page moves it down:
        /// first 100, index 175: (75 / 20) × 20 = 60, so first becomes 160. With 0 lines shown and
        /// the line off the page, the division throws and the pass ends with an error.
        /// </summary>
        private void GetContent(BackArgument argument, BackResult result)
        {
            int showFirstNo = argument.ShowFirstNo;
            // CurrentLineNo is 1-based and page positions are 0-based, so -1 here stands for no
            // current line.
            int currentLine = argument.CurrentLineNo - 1;
            int showCount = argument.ShowCount;
            int showFirst = showFirstNo;
            int cacheTo = argument.CacheTo;
            if (currentLine >= -1
                && showFirstNo > currentLine)
            {
                showFirst = showFirstNo - ((showFirstNo - currentLine) / showCount + 1) * showCount;
                showFirst = showFirst < 0 ? 0 : showFirst;
            }
            else if (currentLine > -1
                && currentLine > showFirstNo + showCount)
            {
                showFirst = showFirstNo + ((currentLine - showFirstNo) / showCount) * showCount;
            }

            // Reloads when the line lies before the cache or within two pages of its end, taking
            // showFirst ± 50 pages. Example: showFirst 160, 20 shown: the start 160 − 1000 is made
            // 0 by GetText, and the end is 1160.
            if (currentLine < argument.CacheFrom ||
                currentLine + (showCount * 2) >= cacheTo)
            {
                result.TempCacheFrom = showFirst - getPageCount * showCount;
                cacheTo = showFirst + getPageCount * showCount;
                result.TempCollection = GetText(argument.TaskFile, ref result.TempCacheFrom, cacheTo, out result.TempCacheTo, argument.ShowCount, argument.FileTotalLineNo);
                result.ShowFirstNo = showFirst;
                showFirstNo = showFirst;
            }
            else
            {
                var cachednextpageTop = argument.CacheTo;
                // The line is cached and sits below the page, so it becomes the first shown line.
                // If that page would run past CacheTo, the page is pulled back to end there:
                // CacheTo 1000, 20 shown, index 990: 1010 > 1000, so first becomes 980. Otherwise
                // showFirst is used, which stays unchanged when the line is already on the page.
                if (currentLine >= showFirstNo + showCount)
                {
                    showFirstNo = currentLine + showCount > cachednextpageTop ? cachednextpageTop - showCount : currentLine;
                    if (showFirstNo < 0)
                    {
                        showFirstNo = 0;
                    }
                    result.ShowFirstNo = showFirstNo;
                }
                else
                {
                    result.ShowFirstNo = showFirst;
                    showFirstNo = showFirst;
                }

            }
        }

        public string FilePath
        {
            get
            {
                return (string)GetValue(FilePathProperty);
            }
            set
            {
                SetValue(FilePathProperty, value);
            }
        }

        /// <summary>
        /// On a new path it resets the view and then, if the file exists, marks encryption by
        /// extension and creates a fresh NcCodeFile. It shows a first page against a provisional
        /// total of 1000 lines so that something appears before indexing ends. The analysis worker
        /// then builds the line dictionary and installs the real total. Exceptions are logged as
        /// warnings.
        /// </summary>
        private static void OnFilePathPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                CurrentFileView target = d as CurrentFileView;
                // The reset happens even when the new path is null or missing, so the old file's
                // content is cleared either way.
                target.ResetView();
                if (e.NewValue == null)
                {
                    return;
                }

                string filepath = e.NewValue.ToString();
                if (!File.Exists(filepath))
                {
                    return;
                }
                // "a.nc" becomes "NC", so entries in Encrypts must be upper-case and have no dot.
                var extension = Path.GetExtension(filepath).Replace(".", "").ToUpper();
                if (target.Encrypts.Contains(extension))
                {
                    target.codeArea.IsEncrypt = true;
                }
                else
                {
                    target.codeArea.IsEncrypt = false;
                }
                target.codeArea.Taskfile = new NcCodeFile();
                target.codeArea.Taskfile.FilePath = filepath;
                target.codeArea.FilePath = filepath;
                target.codeArea.ShowFirstLineNo = 0;
                // Filled by the analysis worker through the out argument and read by its
                // completion handler once the work has finished.
                int totalLineNo = 0;
                target.FileTotalLineNo = 1000;
                target.codeArea.Taskfile.TotalCount = 1000;
                target.verticalScrollBar.Maximum = 1000;
                target.codeArea.TotalCount = 1000;
                target.Update();
                target.codeArea.BeRender = !target.codeArea.BeRender;
                // The previous indexing run is asked to stop and is dropped before a new one
                // starts.
                if (target.analysisWorker != null)
                {
                    target.analysisWorker.CancelAsync();
                    target.analysisWorker.Dispose();
                    target.analysisWorker = null;
                }
                using (var w = target.analysisWorker = new BackgroundWorker())
                {
                    target.analysisWorker.WorkerSupportsCancellation = true;
                    target.analysisWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs e1)
                    {
                        e1.Result = GetLineNoOffset.GetOffsetDictionary((o as BackgroundWorker), e1, filepath, out totalLineNo);
                    });
                    target.analysisWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs e1)
                    {
                        if (e1.Cancelled)
                        {
                            Console.WriteLine("analysisworker cancelled");
                        }
                        // Only a run that finished without error or cancellation installs its
                        // results, and only while the code area still has a task file. A non-empty
                        // LinesDictionary is what lets GetText clamp against the real total.
                        if (e1.Error == null && !e1.Cancelled)
                        {
                            if (target.codeArea.Taskfile == null)
                            {
                                return;
                            }
                            target.codeArea.Taskfile.LinesDictionary = e1.Result as Dictionary<int, long>;
                            target.FileTotalLineNo = totalLineNo;
                            target.codeArea.Taskfile.TotalCount = target.FileTotalLineNo;
                            target.verticalScrollBar.Maximum = target.FileTotalLineNo;
                            target.codeArea.TotalCount = target.FileTotalLineNo;
                        }
                    });
                    target.analysisWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("CurrentFileView:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Under the writer lock it cancels both workers, clears the code area and puts both bars
        /// back to 0. A draw pass already past its cancellation check still completes.
        /// </summary>
        private void ResetView()
        {
            RwLock.AcquireWriterLock(-1);
            drawWorker?.CancelAsync();
            analysisWorker?.CancelAsync();
            codeArea?.ResetContent();
            if (verticalScrollBar != null)
            {
                verticalScrollBar.Value = 0;
            }
            if (horicalScrollBar != null)
            {
                horicalScrollBar.Value = 0;
            }
            RwLock.ReleaseWriterLock();
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            var pos = e.GetPosition(this);
            int lineNo = codeArea.ShowFirstLineNo + (int)((pos.Y / this.FontSize) + 1);
            if (lineNo == CurrentLineNo)
            {
                return;
            }
            if (lineNo > this.FileTotalLineNo)
            {
                return;
            }
            CurrentLineNo = lineNo;
            codeArea.BeRender = !codeArea.BeRender;
        }

        internal double HorialScrollBarMaxinum
        {
            get
            {
                return (double)GetValue(HorialScrollBarMaxinumProperty);
            }
            set
            {
                SetValue(HorialScrollBarMaxinumProperty, value);
            }
        }

        public Style ScrollBarStyle
        {
            get
            {
                return (Style)GetValue(ScrollBarStyleProperty);
            }
            set
            {
                SetValue(ScrollBarStyleProperty, value);
            }
        }

        /// <summary>
        /// A null style is ignored, so setting null does not clear the bar's current style.
        /// </summary>
        private static void OnScrollBarStylePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.verticalScrollBar == null)
            {
                return;
            }
            codeView.verticalScrollBar.Style = e.NewValue as Style;
        }

        public Style HorizontalScrollBarStyle
        {
            get
            {
                return (Style)GetValue(HorizontalScrollBarStyleProperty);
            }
            set
            {
                SetValue(HorizontalScrollBarStyleProperty, value);
            }
        }

        private static void OnHorizontalScrollBarStyleStylePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.horicalScrollBar == null)
            {
                return;
            }
            codeView.horicalScrollBar.Style = e.NewValue as Style;
        }

        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// The font callbacks forward their values to codeArea. OnPreviewMouseLeftButtonDown uses
        /// this same FontSize as the row height.
        /// </summary>
        private static void OnFontSizePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.FontSize = (double)e.NewValue;
        }

        public FontFamily FontFamily
        {
            get
            {
                return (FontFamily)GetValue(FontFamilyProperty);
            }
            set
            {
                SetValue(FontFamilyProperty, value);
            }
        }

        private static void OnFontFamilyPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.FontFamily = e.NewValue as FontFamily;
        }

        public FontStyle FontStyle
        {
            get
            {
                return (FontStyle)GetValue(FontStyleProperty);
            }
            set
            {
                SetValue(FontStyleProperty, value);
            }
        }

        private static void OnFontStylePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.FontStyle = (FontStyle)e.NewValue;
        }

        public FontStretch FontStretch
        {
            get
            {
                return (FontStretch)GetValue(FontStretchProperty);
            }
            set
            {
                SetValue(FontStretchProperty, value);
            }
        }

        private static void OnFontStretchPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.FontStretch = (FontStretch)e.NewValue;
        }


        public FontWeight FontWeight
        {
            get
            {
                return (FontWeight)GetValue(FontWeightProperty);
            }
            set
            {
                SetValue(FontWeightProperty, value);
            }
        }

        private static void OnFontWeightPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.FontWeight = (FontWeight)e.NewValue;
        }

        public Brush LineNoBackground
        {
            get
            {
                return (Brush)GetValue(LineNoBackgroundProperty);
            }
            set
            {
                SetValue(LineNoBackgroundProperty, value);
            }
        }

        /// <summary>
        /// A null brush is ignored, so clearing the property leaves codeArea's brush as it was.
        /// </summary>
        private static void OnLineNoBackgroundPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.LineNoBackground = (Brush)e.NewValue;
        }

        public Brush LineNoForeground
        {
            get
            {
                return (Brush)GetValue(LineNoForegroundProperty);
            }
            set
            {
                SetValue(LineNoForegroundProperty, value);
            }
        }

        private static void OnLineNoForegroundPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.LineNoForeground = (Brush)e.NewValue;
        }

        public Brush SelectLineBackground
        {
            get
            {
                return (Brush)GetValue(SelectLineBackgroundProperty);
            }
            set
            {
                SetValue(SelectLineBackgroundProperty, value);
            }
        }

        /// <summary>
        /// The SelectLine brushes map onto codeArea's CurrentLine brushes, which colour the current
        /// line.
        /// </summary>
        private static void OnSelectLineBackgroundPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.CurrentLineBackground = e.NewValue as Brush;
        }

        public Brush SelectLineForeground
        {
            get
            {
                return (Brush)GetValue(SelectLineForegroundProperty);
            }
            set
            {
                SetValue(SelectLineForegroundProperty, value);
            }
        }

        private static void OnSelectLineForegroundPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.CurrentLineForeground = e.NewValue as Brush;
        }

        public Brush Foreground
        {
            get
            {
                return (Brush)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        private static void OnForegroundPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            CurrentFileView codeView = d as CurrentFileView;
            if (codeView.codeArea == null)
            {
                return;
            }
            codeView.codeArea.Foreground = e.NewValue as Brush;
        }

        /// <summary>
        /// Assigned in the static constructor, which runs before any instance exists.
        /// </summary>
        public static readonly DependencyProperty CurrentLineNoProperty;
        public static readonly DependencyProperty FilePathProperty;
        internal static readonly DependencyProperty HorialScrollBarMaxinumProperty;

        private static readonly DependencyProperty ScrollBarStyleProperty;
        private static readonly DependencyProperty HorizontalScrollBarStyleProperty;
        private static readonly DependencyProperty FontSizeProperty;
        private static readonly DependencyProperty FontFamilyProperty;
        private static readonly DependencyProperty FontStyleProperty;
        private static readonly DependencyProperty FontStretchProperty;
        private static readonly DependencyProperty FontWeightProperty;

        private static readonly DependencyProperty LineNoBackgroundProperty;
        private static readonly DependencyProperty LineNoForegroundProperty;
        private static readonly DependencyProperty SelectLineBackgroundProperty;
        private static readonly DependencyProperty SelectLineForegroundProperty;
        private static readonly DependencyProperty ForegroundProperty;

        /// <summary>
        /// Reads the span from..to through the task file, and rto reports the end that the task
        /// file returned. A to of 0 gives null with rto 0. Once the line index exists, a start that
        /// would leave a short last page is moved back: 500 lines, 30 shown, from 490 becomes from
        /// 471, to 500. A negative start becomes 0, and because from is ref, the adjusted start is
        /// written back to the caller.
        /// </summary>
        private StringCollection GetText(TaskFile taskFile, ref int from, int to, out int rto, int showcount, int filetotalline)
        {
            rto = to;
            if (to == 0)
            {
                return null;
            }
            if (taskFile.LinesDictionary.Count > 0 && from + showcount > filetotalline)
            {
                from = filetotalline - showcount + 1;
                to = filetotalline;
            }

            if (from < 0)
            {
                from = 0;
            }

            return taskFile.GetLines(from, to, out rto);
        }
    }
}
