/*
 * Shows a machining program as a preview: a ListBox of label entries placed over a background
 * image, with drag to pan and wheel to zoom. Property-driven reloads go through one static
 * DispatcherTimer that waits 100 ms and keeps only the last request. The channel's Auto FileLoaded
 * event draws at once instead. Either path picks a parser by file extension (NCEX zip, CYC XML, NC
 * or ANC text, NCEXA folder with a Lua script), refills LabelEntitys and sets ImageBackground,
 * partly through one static ProgramPreview. For NCEXA, a text overlay Grid is added to the parent
 * Panel, which must hold this view as child 0.
 */
namespace Bravevia.Wood.UI.Controls
{
    using ICSharpCode.SharpZipLib.Zip;
    using LuaNet;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Xml.Linq;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.MotionControl.Channel.Motions;
    using Bravevia.Phoenix.UI.Interactions;
    using Point = System.Windows.Point;
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
    using Uri = System.Uri;
    using Brush = System.Windows.Media.Brush;

    /// <summary>
    /// The items shown are the LabelEntitys collection, which the constructor sets as ItemsSource.
    /// Zoom changes Width and Height, and pan changes a TranslateTransform in RenderTransform.
    /// Label positions are recomputed from Width and Height against the plate size each time either
    /// changes.
    /// </summary>
    public class LabelPreviewView : ListBox
    {
        /// <summary>
        /// Static, so it is shared by every instance. GetBackgroundImage sets it to true when
        /// ProgramPreview returned a background path. The reset paths and the fallback-image paths
        /// set it to false. While it is true, CustomCycBackgroundPathChanged leaves the background
        /// alone.
        /// </summary>
        internal static bool IsCreatedByAnalyze { get; set; } = false;
        /// <summary>
        /// Created lazily by UpdatePrviewBackgroundImage and shared by all instances. Each request
        /// stores its view and flag in Tag and restarts the interval. A burst of requests within
        /// 100 ms therefore ends in a single tick that sees only the last Tag.
        /// </summary>
        private static DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Guards the lazy creation of dispatcherTimer and the Tag, Stop and Start sequence, so two
        /// callers cannot create two timers.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Created by the first instance that raises Loaded and kept for the process. Later Loaded
        /// instances only point its labelPreviewView at themselves. CutFilePath changes are ignored
        /// until it exists, and GetBackgroundImage needs it to be non-null.
        /// </summary>
        private static ProgramPreview programPreview = null;
        /// <summary>
        /// One shared temp file for the "unsupported type" bitmap. Each unsupported file overwrites
        /// it, and ImageBackground then points at this same path.
        /// </summary>
        private static string otherFormatImage = Path.Combine(Path.GetTempPath(), "NcPreviewImage", "OtherFormatImage.bmp");

        /// <summary>
        /// Pointer position relative to the control when a drag starts. On release, the pointer's
        /// move from here is added to mouseDownControlPosition.
        /// </summary>
        private Point mouseDownPosition;

        /// <summary>
        /// The TranslateTransform offset when the drag started. The new offset on release is this
        /// value plus the pointer's move.
        /// </summary>
        private Point mouseDownControlPosition;

        /// <summary>
        /// Merges the theme dictionary into the application resources once, on first use of the
        /// type. Application.Current must already exist at that point.
        /// </summary>
        static LabelPreviewView()
        {
            var rd = new ResourceDictionary { Source = new Uri("pack://application:,,,/Bravevia.Wood.UI.Controls;component/Themes/LabelPreviewViewTheme.xaml", UriKind.RelativeOrAbsolute) };
            Application.Current.Resources.MergedDictionaries.Add(rd);
        }

        /// <summary>
        /// The parsers call Clear and Add on this instance rather than assigning a new collection.
        /// This keeps the ItemsSource binding set in the constructor pointing at the live list.
        /// </summary>
        public ObservableCollection<LabelEntity> LabelEntitys { get; set; } = new ObservableCollection<LabelEntity>();

        /// <summary>
        /// An optional cut program whose drawing becomes the background. When it is empty or the
        /// file is missing, the tick derives a path from the label file name by using LabelSign and
        /// CutSign.
        /// </summary>
        public static readonly DependencyProperty CutFilePathProperty = DependencyProperty.Register("CutFilePath", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null, new PropertyChangedCallback(CurFilePathPropertyChanged)));

        /// <summary>
        /// True from a press on a view that has a background until the next mouse up. Only while it
        /// is true does PreviewMouseUp move the view.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// The cursor in use before the drag switched to the hand cursor. It is put back when the
        /// drag ends.
        /// </summary>
        private Cursor cursors = Cursors.Arrow;

        /// <summary>
        /// The label program path. In the timer tick it wins over autoFilePath whenever it is not
        /// blank.
        /// </summary>
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register("FilePath", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(string.Empty, new PropertyChangedCallback(FilePathPropertyChanged)));

        /// <summary>
        /// A path string, not an image object. A null or empty value means no background, and
        /// MouseDown then does not start a drag.
        /// </summary>
        public static readonly DependencyProperty ImageBackgroundProperty = DependencyProperty.Register("ImageBackground", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null));

        /// <summary>
        /// Passed to each LabelEntity when positions are updated. Like the other size properties, a
        /// change runs OnPriviewSizeChanged, which resets size and transform and schedules a
        /// redraw.
        /// </summary>
        public static readonly DependencyProperty OriginLocationProperty = DependencyProperty.Register("OriginLocation", typeof(OriginLocation), typeof(LabelPreviewView), new PropertyMetadata(OriginLocation.LeftTop, new PropertyChangedCallback(OnPriviewSizeChanged)));

        /// <summary>
        /// When true, ChangeXY swaps ABSX and ABSY of each parsed entity. OnPriviewSizeChanged also
        /// copies the value to programPreview.
        /// </summary>
        public static readonly DependencyProperty IsChangeXYProperty = DependencyProperty.Register("IsChangeXY", typeof(bool), typeof(LabelPreviewView), new PropertyMetadata(false, new PropertyChangedCallback(OnPriviewSizeChanged)));

        /// <summary>
        /// Plate width in program units, with 1220 as the default. UpdateLabelPosition divides the
        /// view Width by it to get pixels per unit.
        /// </summary>
        public static readonly DependencyProperty PlateRatioWidthProperty = DependencyProperty.Register("PlateRatioWidth", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(1220.0, new PropertyChangedCallback(OnPriviewSizeChanged)));

        /// <summary>
        /// Plate height in program units, with 2440 as the default. Dividing the view Height by it
        /// gives the vertical scale.
        /// </summary>
        public static readonly DependencyProperty PlateRatioHeightProperty = DependencyProperty.Register("PlateRatioHeight", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(2440.0, new PropertyChangedCallback(OnPriviewSizeChanged)));

        /// <summary>
        /// A "width*height" text form of the two plate properties.
        /// OnPlateRatioWidthHeightRatioChanged splits it and writes both numbers into them.
        /// </summary>
        public static readonly DependencyProperty PlateRatioWidthHeightProperty = DependencyProperty.Register("PlateRatioWidthHeight", typeof(string), typeof(LabelPreviewView), new PropertyMetadata("1220*2440", new PropertyChangedCallback(OnPlateRatioWidthHeightRatioChanged)));

        /// <summary>
        /// Passed to each LabelEntity as the item width. InitializePreviewView puts back the value
        /// snapshotted in InitialItemwidth.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty = DependencyProperty.Register("ItemWidth", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(0.0));

        /// <summary>
        /// Passed to each LabelEntity as the item height. It is restored from InitialItemheight in
        /// the same way as ItemWidth.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty = DependencyProperty.Register("ItemHeight", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(0.0));

        /// <summary>
        /// Restored from InitialFontSize by InitializePreviewView. It is not read elsewhere in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty ItemFontSizeProperty = DependencyProperty.Register("ItemFontSize", typeof(int), typeof(LabelPreviewView), new PropertyMetadata(0));

        /// <summary>
        /// Used as a regex pattern that the tick replaces with CutSign in the label file name to
        /// find the cut program. It is also used in the CYC fallback-image patterns. When it is
        /// empty, no derived path is built and the tick returns early.
        /// </summary>
        public static readonly DependencyProperty LabelSignProperty = DependencyProperty.Register("LabelSign", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null));

        /// <summary>
        /// The replacement for LabelSign in derived cut-file names. Null is treated as an empty
        /// string, so the sign is simply removed.
        /// </summary>
        public static readonly DependencyProperty CutSignProperty = DependencyProperty.Register("CutSign", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null));

        /// <summary>
        /// Chooses the file-name pattern in CycGetBackgroundImage_WithoutNCFile. Only 1 and 2 are
        /// handled, and with any other value no fallback image is looked up.
        /// </summary>
        public static readonly DependencyProperty FlagPlaceProperty = DependencyProperty.Register("FlagPlace", typeof(int), typeof(LabelPreviewView), new PropertyMetadata(0));

        public static readonly DependencyProperty BackgroundOriginLocationProperty = DependencyProperty.Register("BackgroundOriginLocation", typeof(OriginLocation), typeof(LabelPreviewView), new PropertyMetadata(OriginLocation.LeftDown));

        /// <summary>
        /// A fallback image for CYC programs. It is used when no cut program and no SmallPreview
        /// bitmap exist, and whenever it changes while IsCreatedByAnalyze is false.
        /// </summary>
        public static readonly DependencyProperty CustomCycBackgroundPathProperty = DependencyProperty.Register("CustomCycBackgroundPath", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null, new PropertyChangedCallback(CustomCycBackgroundPathChanged)));

        /// <summary>
        /// The container width. Resets set Width to it, drag and zoom are bounded by it, and a
        /// change triggers OnPriviewSizeChanged.
        /// </summary>
        public static readonly DependencyProperty CanvasWidthProperty = DependencyProperty.Register("CanvasWidth", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(0.0, new PropertyChangedCallback(OnPriviewSizeChanged)));

        /// <summary>
        /// The container height, with the same roles as CanvasWidth on the vertical axis.
        /// </summary>
        public static readonly DependencyProperty CanvasHeightProperty = DependencyProperty.Register("CanvasHeight", typeof(double), typeof(LabelPreviewView), new PropertyMetadata(0.0, new PropertyChangedCallback(OnPriviewSizeChanged)));

        public static readonly DependencyProperty PlateBackgroundPathProperty = DependencyProperty.Register("PlateBackgroundPath", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(null));

        /// <summary>
        /// The channel whose Auto object drives FileLoaded and FileUnloaded. It is read only once,
        /// on the first Loaded, and must match Ch0 to Ch9, else Ch0 is used.
        /// </summary>
        public static readonly DependencyProperty ParserChannelNameProperty = DependencyProperty.Register("ParserChannelName", typeof(string), typeof(LabelPreviewView), new PropertyMetadata("Ch0"));

        /// <summary>
        /// Only 6, 9 and 16 are passed on to MultiAxisInfo.MaxAxixCount. Other values are logged
        /// and not applied there.
        /// </summary>
        public static readonly DependencyProperty SupportsAxisCountProperty = DependencyProperty.Register("SupportsAxisCount", typeof(int), typeof(LabelPreviewView), new PropertyMetadata(6, new PropertyChangedCallback(OnSupportsAxisCountChanged)));

        /// <summary>
        /// Text such as length×width×thickness, filled from the Lua data. PreviewReset clears it.
        /// </summary>
        public static readonly DependencyProperty OriginalSizeProperty = DependencyProperty.Register("OriginalSize", typeof(string), typeof(LabelPreviewView), new PropertyMetadata(""));

        /// <summary>
        /// Snapshot of ItemWidth taken by GetInitialValue. InitializePreviewView restores ItemWidth
        /// and ItemHeight from the snapshots when either of them is non-zero.
        /// </summary>
        internal double InitialItemwidth = 0;

        internal double InitialItemheight = 0;

        /// <summary>
        /// Snapshot of ItemFontSize. A value of 0 means no snapshot yet, so InitializePreviewView
        /// takes one instead of restoring.
        /// </summary>
        internal int InitialFontSize = 0;

        /// <summary>
        /// A trigger property. WPF calls the changed callback only when the value differs, so a
        /// caller must set a new number, for example by incrementing it, to schedule a redraw
        /// without reparse.
        /// </summary>
        public static readonly DependencyProperty ManualUpdatePreviewProperty = DependencyProperty.Register("ManualUpdatePreview", typeof(int), typeof(LabelPreviewView), new PropertyMetadata(0, new PropertyChangedCallback(OnUpdatePreview)));

        /// <summary>
        /// The path last reported by Auto.FileLoaded. The tick uses it when FilePath is blank.
        /// Changing FilePath clears it, and so does changing CutFilePath on the view bound to
        /// programPreview.
        /// </summary>
        private string autoFilePath = string.Empty;

        /// <summary>
        /// The wheel handler is added with handledEventsToo set to true. Zoom then still runs when
        /// an inner element of the ListBox has already handled the wheel event.
        /// </summary>
        public LabelPreviewView()
        {
            this.ItemsSource = LabelEntitys;
            this.AddHandler(MouseWheelEvent, new MouseWheelEventHandler(LabelPreviewView_MouseWheel), true);
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(LabelPreviewView_MouseDown);
            // The tunnelling PreviewMouseUp ends the drag even if a child element handles the
            // normal MouseUp.
            this.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(LabelPreviewView_PreviewMouseUp);
            this.Loaded += LabelPreviewView_Loaded;
        }

        /// <summary>
        /// Only the first instance to load subscribes to the Auto events, and those handlers are
        /// bound to that first instance. Later instances only take over
        /// programPreview.labelPreviewView. Removing the handlers before adding them keeps one
        /// subscription even if this branch runs again.
        /// </summary>
        private void LabelPreviewView_Loaded(object sender, RoutedEventArgs e)
        {
            if (programPreview != null)
            {
                programPreview.labelPreviewView = this;
            }
            else
            {
                string channelName = "Ch0";
                // The pattern allows exactly one digit. For example, "Ch3" is kept, while "Ch12"
                // or "ch3" falls back to "Ch0".
                Regex regex = new Regex("^Ch[0-9]{1}$");
                Match match = regex.Match(this.ParserChannelName);
                if (match.Success)
                {
                    channelName = this.ParserChannelName;
                }
                programPreview = new ProgramPreview(channelName);
                programPreview.labelPreviewView = this;
                programPreview.IsChangeXY = this.IsChangeXY;
                // The lookup key is built from the channel, for example "Phoenix.G.Ch0.Auto" for
                // the default.
                var auto = Phoenix.GetObject("Phoenix.G." + channelName + ".Auto") as Auto;
                auto.FileLoaded -= LabelPreviewView_FileLoaded;
                auto.FileLoaded += LabelPreviewView_FileLoaded;

                auto.FileUnloaded -= Auto_FileUnloaded;
                auto.FileUnloaded += Auto_FileUnloaded;
            }
        }

        /// <summary>
        /// Skipped while the task flag reads true. Otherwise the reset runs through
        /// Dispatcher.Invoke, which runs it on the UI thread and blocks the caller until it is
        /// done.
        /// </summary>
        private void Auto_FileUnloaded(object sender, EventArgs e)
        {
            bool tasksActive = (bool)Phoenix.GetObject("Phoenix.G.Tasks.IsEffective");
            if (tasksActive) return;
            Application.Current.Dispatcher.Invoke(() =>
            {
                PreviewReset(this);
            });
        }

        /// <summary>
        /// Draws straight away instead of going through the debounce timer. For NCEX, NC and ANC it
        /// renders only the background, with reparse true, and does not parse labels. CYC files
        /// fall into the default branch here and get the "unsupported" image. A blank or missing
        /// path resets the view.
        /// </summary>
        private void LabelPreviewView_FileLoaded(object sender, EventArgs e)
        {
            bool tasksActive = (bool)Phoenix.GetObject("Phoenix.G.Tasks.IsEffective");
            if (tasksActive) return;
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The sender is expected to be the Auto object subscribed in Loaded, and its
                // FilePath is the program that was just loaded.
                string path = (sender as Auto).FilePath;
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                {
                    PreviewReset(this);
                }
                else
                {
                    // Stored so that later timer ticks can reuse this path while FilePath stays
                    // blank.
                    autoFilePath = path;
                    try
                    {
                        // The extension is normalised to upper case without its dot. For example,
                        // "D:\p\job.nc" gives "NC", and a file with no extension gives "", which
                        // falls to default.
                        string extension = Path.GetExtension(path).Replace(".", "").ToUpper();
                        switch (extension)
                        {
                            case "NCEX":
                            case "NC":
                            case "ANC":
                                {
                                    GetBackgroundImage(this, path, true);
                                    break;
                                }
                            case "NCEXA":
                                {
                                    // An NCEXA program keeps its data in a folder of the same name
                                    // beside it. For example, "D:\p\Job.ncexa" gives the folder
                                    // "D:\p\Job\", the image "D:\p\Job\Path.png", and
                                    // LabelInfo.lua inside that folder.
                                    string pathBase = Path.GetDirectoryName(path);
                                    string filename = Path.GetFileNameWithoutExtension(path);
                                    string filenamePath = Path.Combine(pathBase, filename + "\\");
                                    ImageBackground = filenamePath + "Path.png";
                                    GetLabelEntitys_Lua(this, filenamePath);
                                    break;
                                }
                            default:
                                {
                                    // The bitmap size comes from Width and Height cast to int. If
                                    // either is not a positive size, the Bitmap constructor throws
                                    // and the catch below logs the exception.
                                    Bitmap bm = new Bitmap((int)this.Width, (int)this.Height);
                                    Graphics g = Graphics.FromImage(bm);
                                    StringFormat strFormat = new StringFormat();
                                    strFormat.Alignment = StringAlignment.Center;
                                    strFormat.LineAlignment = StringAlignment.Center;
                                    // With both alignments set to Center, the point given is the
                                    // centre of the text rather than its top-left corner. The
                                    // message is therefore centred in the bitmap.
                                    g.DrawString(string.Format(Localizer.LS("Wood.UI.Controls.UnsupportedType", "{0}格式文件\r\n不支持贴标加工及预览"), extension), new System.Drawing.Font("Microsoft Yahei", 20), new System.Drawing.SolidBrush(System.Drawing.Color.Black), (int)this.Width / 2, (int)this.Height / 2, strFormat);
                                    bm.Save(otherFormatImage);
                                    // The flag is cleared, so a later CustomCycBackgroundPath
                                    // change may still replace this message image.
                                    IsCreatedByAnalyze = false;
                                    ImageBackground = otherFormatImage;
                                    break;
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the branches above is only logged. The labels and
                        // background stay as they were before the call.
                        Log.Inner(Localizer.LS("Wood.UI.Controls.FileInvaild", "文件内容不合法：") + ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Static so that the overlay Grid handlers can forward to it with the view as the sender.
        /// It captures the mouse, so the release is seen even outside the control. It replaces
        /// RenderTransform when that is not a TranslateTransform.
        /// </summary>
        private static void LabelPreviewView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LabelPreviewView pre = sender as LabelPreviewView;
            if (string.IsNullOrEmpty(pre.ImageBackground)) return;
            pre.isMouseDown = true;
            pre.mouseDownPosition = e.GetPosition(pre);
            TranslateTransform translate = pre.RenderTransform as TranslateTransform;
            if (translate == null)
            {
                translate = new TranslateTransform();
                pre.RenderTransform = translate;
            }
            pre.mouseDownControlPosition = new Point(translate.X, translate.Y);
            pre.CaptureMouse();
            pre.cursors = pre.Cursor;
            pre.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The view does not follow the pointer while dragging. The whole move is applied once, on
        /// release. For example, with CanvasWidth 800 and ActualWidth 600, a new X from -600 to 800
        /// is accepted, while 900 leaves the position unchanged.
        /// </summary>
        private static void LabelPreviewView_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            LabelPreviewView pre = sender as LabelPreviewView;
            if (pre.isMouseDown)
            {
                Point mouseUpPosition = e.GetPosition(pre);
                Vector delta = mouseUpPosition - pre.mouseDownPosition;

                // MouseDown already made RenderTransform a TranslateTransform before isMouseDown
                // became true, so the value here is not null.
                TranslateTransform translate = pre.RenderTransform as TranslateTransform;
                double xP = pre.mouseDownControlPosition.X + delta.X;
                double yP = pre.mouseDownControlPosition.Y + delta.Y;
                if (xP > pre.CanvasWidth || xP < -pre.ActualWidth || yP > pre.CanvasHeight || yP < -pre.ActualHeight)
                {
                    pre.isMouseDown = false;
                    pre.ReleaseMouseCapture();
                    pre.Cursor = pre.cursors;
                    return;
                }
                translate.X = pre.mouseDownControlPosition.X + delta.X;
                translate.Y = pre.mouseDownControlPosition.Y + delta.Y;
            }
            // The capture is released and the cursor restored on every release, including ones
            // without a drag.
            pre.isMouseDown = false;
            pre.ReleaseMouseCapture();
            pre.Cursor = pre.cursors;
        }

        /// <summary>
        /// Zoom works by resizing the control rather than by a scale transform. The factor is
        /// Delta/2000 + 1, so one notch (Delta 120) gives 1.06 and -120 gives 0.94. A step is
        /// ignored if the new size would leave the range from 0.3× to 3× the canvas.
        /// </summary>
        private static void LabelPreviewView_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            LabelPreviewView pre = sender as LabelPreviewView;

            float Wheelw = 2000.0f;
            double size = e.Delta / Wheelw + 1;
            double width = pre.ActualWidth * size;
            double height = pre.ActualHeight * size;
            if (width > pre.CanvasWidth * 3 || height > pre.CanvasHeight * 3) return;
            if (width < pre.CanvasWidth * 0.3 || height < pre.CanvasHeight * 0.3) return;
            // The old size is kept so the offset can move by half the size change, which keeps the
            // centre in place. For example, a width going from 600 to 636 moves X by -18.
            double w0 = pre.ActualWidth;
            double h0 = pre.ActualHeight;

            pre.Height = height;
            pre.Width = width;

            TranslateTransform translate = pre.RenderTransform as TranslateTransform;
            if (translate == null)
            {
                translate = new TranslateTransform();
                pre.RenderTransform = translate;
            }
            translate.X += (w0 - width) / 2;
            translate.Y += (h0 - height) / 2;

            // UpdateLabelPosition reads Width and Height, which were just set. ActualWidth updates
            // only after layout, so using the new values lets the labels follow at once.
            pre.UpdateLabelPosition();

            // The NCEXA overlay at parent index 1 is scaled by the same factor and given the same
            // transform. Only the Width and Margin of its children are scaled, not their Height.
            // The parent must be a Panel.
            Panel panel = pre.Parent as Panel;
            if (panel.Children.Count > 1 && panel.Children[1] is Panel topGrid)
            {
                topGrid.Width *= size;
                topGrid.Height *= size;
                topGrid.RenderTransform = translate;
                foreach (FrameworkElement child in topGrid.Children)
                {
                    child.Width *= size;
                    Thickness thickness = new Thickness(child.Margin.Left * size, child.Margin.Top * size, child.Margin.Right * size, child.Margin.Bottom * size);
                    child.Margin = thickness;
                }
            }
        }

        /// <summary>
        /// Requests from hidden views are dropped. Stop followed by Start restarts the 100 ms wait,
        /// so only the last call in a burst runs. Because the timer is static, a request from
        /// another view in that time replaces this one.
        /// </summary>
        private static void UpdatePrviewBackgroundImage(LabelPreviewView pv, bool reparse)
        {
            if (!pv.IsVisible) return;
            lock (lockObject)
            {
                if (dispatcherTimer == null)
                {
                    dispatcherTimer = new DispatcherTimer();
                    dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                    dispatcherTimer.Tick += DispatcherTimer_Tick;
                }
                dispatcherTimer.Tag = new TimerEventArgs(pv, reparse);
                dispatcherTimer.Stop();
                dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// Stopping first makes the timer fire once per request. The file comes from FilePath, or
        /// from autoFilePath when FilePath is blank. A view that became hidden in the meantime is
        /// skipped.
        /// </summary>
        private static void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();

            TimerEventArgs tag = (sender as DispatcherTimer).Tag as TimerEventArgs;
            bool reparse = tag.IsReparse;
            var pv = tag.PreviewView;
            if (pv == null) return;
            if (!pv.IsVisible) return;
            string fileName = string.IsNullOrWhiteSpace(pv.FilePath) ? pv.autoFilePath : pv.FilePath;
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    string extension = Path.GetExtension(fileName).Replace(".", "").ToUpper();
                    switch (extension)
                    {
                        case "NCEX":
                            // Labels are read from the archive first. The background then comes
                            // from CutFilePath when that file exists, else from a derived name.
                            // For example, "D:\p\Job_L.ncex" with LabelSign "_L" and CutSign "_C"
                            // gives "D:\p\Job_C.ncex".
                            GetLabelEntitys_Ncex(pv, fileName);
                            string mergeFile = "";
                            if (!string.IsNullOrEmpty(pv.CutFilePath) && File.Exists(pv.CutFilePath))
                            {
                                mergeFile = pv.CutFilePath;
                            }
                            else
                            {
                                // Without LabelSign no cut file can be derived, so the tick
                                // returns. In this case the labels have already been replaced but
                                // the background is not redrawn.
                                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(pv.LabelSign)) return;
                                string cs = string.IsNullOrEmpty(pv.CutSign) ? "" : pv.CutSign;
                                string path = Path.GetDirectoryName(fileName);
                                string file = Regex.Replace(Path.GetFileNameWithoutExtension(fileName), pv.LabelSign, cs);
                                mergeFile = Path.Combine(path, file + ".ncex");
                            }
                            GetBackgroundImage(pv, mergeFile, reparse);
                            break;
                        // For CYC the derived cut program ends in ".nc". If no cut program exists,
                        // the fallback bitmaps are used instead. The labels are always read from
                        // the CYC XML itself, after the background.
                        case "CYC":
                            string cycFilePath = "";
                            if (string.IsNullOrEmpty(pv.CutFilePath) || !File.Exists(pv.CutFilePath))
                            {
                                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(pv.LabelSign)) return;
                                string cs = string.IsNullOrEmpty(pv.CutSign) ? "" : pv.CutSign;
                                string path = Path.GetDirectoryName(fileName);
                                string file = Regex.Replace(Path.GetFileNameWithoutExtension(fileName), pv.LabelSign, cs);
                                cycFilePath = Path.Combine(path, file + ".nc");
                            }
                            else
                            {
                                cycFilePath = pv.CutFilePath;
                            }
                            if (File.Exists(cycFilePath))
                            {
                                GetBackgroundImage(pv, cycFilePath, reparse);
                            }
                            else
                            {
                                CycGetBackgroundImage_WithoutNCFile(pv, fileName);
                            }
                            GetLabelEntitys_Cyc(pv, fileName);
                            break;
                        // Same derivation as CYC. If the derived or given cut file is missing, the
                        // label program itself is drawn as the background.
                        case "NC":
                        case "ANC":
                            string ncFilePath = "";
                            if (string.IsNullOrEmpty(pv.CutFilePath) || !File.Exists(pv.CutFilePath))
                            {
                                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(pv.LabelSign)) return;
                                string cs = string.IsNullOrEmpty(pv.CutSign) ? "" : pv.CutSign;
                                string path = Path.GetDirectoryName(fileName);
                                string file = Regex.Replace(Path.GetFileNameWithoutExtension(fileName), pv.LabelSign, cs);
                                ncFilePath = Path.Combine(path, file + ".nc");
                            }
                            else
                            {
                                ncFilePath = pv.CutFilePath;
                            }
                            if (!File.Exists(ncFilePath))
                            {
                                ncFilePath = fileName;
                            }
                            GetBackgroundImage(pv, ncFilePath, reparse);
                            GetLabelEntitys_NC(pv, fileName);
                            break;
                        // Same handling as in LabelPreviewView_FileLoaded: the background is
                        // Path.png in the companion folder, and the labels come from its Lua
                        // script.
                        case "NCEXA":
                            string pathBase = Path.GetDirectoryName(fileName);
                            string filename = Path.GetFileNameWithoutExtension(fileName);
                            string filenamePath = Path.Combine(pathBase, filename + "\\");
                            pv.ImageBackground = filenamePath + "Path.png";
                            GetLabelEntitys_Lua(pv, filenamePath);
                            break;
                        default:
                            // Unlike FileLoaded, the background is set through Dispatcher.Invoke.
                            // The tick already runs on the timer's dispatcher thread, and when
                            // Invoke is called from that thread it runs the delegate at once.
                            Bitmap bm = new Bitmap((int)pv.Width, (int)pv.Height);
                            Graphics g = Graphics.FromImage(bm);
                            StringFormat strFormat = new StringFormat();
                            strFormat.Alignment = StringAlignment.Center;
                            strFormat.LineAlignment = StringAlignment.Center;
                            g.DrawString(string.Format(Localizer.LS("Wood.UI.Controls.UnsupportedType", "{0}格式文件\r\n不支持贴标加工及预览"), extension), new System.Drawing.Font("Microsoft Yahei", 20), new System.Drawing.SolidBrush(System.Drawing.Color.Black), (int)pv.Width / 2, (int)pv.Height / 2, strFormat);
                            bm.Save(otherFormatImage);
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                IsCreatedByAnalyze = false;
                                pv.ImageBackground = otherFormatImage;
                            });
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Parse failures are logged. Labels added before the failure stay in
                    // LabelEntitys.
                    Log.Inner(Localizer.LS("Wood.UI.Controls.FileInvaild", "文件内容不合法：") + ex.Message);
                }
            }
        }

        /// <summary>
        /// With reparse false, RedrawBackgroundImage returns a path, and an empty result keeps the
        /// current background. With reparse true, DrawNewBackgroundImage is called and
        /// ImageBackground is not set in this method. Both branches need programPreview to be
        /// non-null, as it is after the first Loaded.
        /// </summary>
        private static void GetBackgroundImage(LabelPreviewView pv, string source, bool reparse)
        {
            if (!reparse)
            {
                var bg = programPreview.RedrawBackgroundImage(source);
                if (string.IsNullOrEmpty(bg)) return;
                pv.ImageBackground = bg;
                IsCreatedByAnalyze = true;
            }
            else
            {
                programPreview.DrawNewBackgroundImage(source);
            }
        }

        private static void CycGetBackgroundImage_WithoutNCFile(LabelPreviewView pv, string fileName)
        {
            // The flag is cleared first, so a later CustomCycBackgroundPath change can still take
            // over the background.
            IsCreatedByAnalyze = false;
            // FlagPlace 1 means the sign ends the name before ".cyc". Example: "Job01_L.cyc" with
            // LabelSign "_L" looks for "SmallPreview_Job01.bmp" in the program's folder. If neither
            // bitmap exists, the current image stays.
            if (pv.FlagPlace == 1)
            {
                string fileNameP = Path.GetFileName(fileName);
                string fileParh = Path.Combine(Path.GetDirectoryName(fileName), Regex.Replace(fileNameP, "(.*?)" + pv.LabelSign + "\\.cyc", "SmallPreview_$1.bmp"));
                // When the pattern does not match, Replace returns the name unchanged and the
                // rebuilt path equals fileName. The inequality test therefore rejects a non-match.
                if (File.Exists(fileParh) && fileParh != fileName)
                {
                    pv.ImageBackground = fileParh;
                }
                else if (File.Exists(pv.CustomCycBackgroundPath))
                {
                    pv.ImageBackground = pv.CustomCycBackgroundPath;
                }
            }
            else if (pv.FlagPlace == 2)
            {
                // FlagPlace 2 means the sign comes first. The pattern runs on the full path. For
                // example, "D:\p\L_Job01.cyc" with LabelSign "L_" becomes
                // "D:\p\SmallPreview_Job01.bmp".
                string fileParh = Regex.Replace(fileName, pv.LabelSign + "(.*?)\\.cyc", "SmallPreview_$1.bmp");
                if (File.Exists(fileParh) && fileParh != fileName)
                {
                    pv.ImageBackground = fileParh;
                }
                else if (File.Exists(pv.CustomCycBackgroundPath))
                {
                    pv.ImageBackground = pv.CustomCycBackgroundPath;
                }
            }
            // The pan is reset to zero and the size to the canvas, whether or not an image was
            // found.
            TranslateTransform translate = pv.RenderTransform as TranslateTransform;
            if (translate == null)
            {
                translate = new TranslateTransform();
                pv.RenderTransform = translate;
            }
            translate.X = 0;
            translate.Y = 0;
            pv.Width = pv.CanvasWidth;
            pv.Height = pv.CanvasHeight;

            pv.SelectedIndex = 0;
        }

        /// <summary>
        /// The archive is unpacked to "%TEMP%\NcexPreviewFile\&lt;name&gt;". A folder already there
        /// is reused without unpacking. The finally block deletes the folder once the try block has
        /// run, so the next call unpacks again. If unpacking fails, the method returns before the
        /// try, and the list stays unchanged.
        /// </summary>
        private static void GetLabelEntitys_Ncex(LabelPreviewView pv, string fileName)
        {
            string tmpPath = Path.GetTempPath();
            string tmpFile = Path.Combine(tmpPath, "NcexPreviewFile");
            if (!Directory.Exists(tmpFile))
            {
                Directory.CreateDirectory(tmpFile);
            }
            tmpFile = Path.Combine(tmpFile, Path.GetFileNameWithoutExtension(fileName));
            if (!Directory.Exists(tmpFile))
            {
                if (!DecompressingFiles(tmpFile, fileName, null)) return;
            }
            try
            {
                // Publishes the unpacked CNC folder path. The folder is deleted in the finally
                // block at the end of this method.
                Phoenix.TrySetObject("Phoenix.G.App.CurrentNxecPreviewPath", Path.Combine(tmpFile, "CNC"));
                // The default script path. It is replaced by the ZuaItem Name from CncOutline.xml,
                // or by the item href from Base.xml when only that file exists.
                string zuaPath = @"CNC\Base-1.zua";
                if (File.Exists(Path.Combine(tmpFile, "CNC/CncOutline.xml")))
                {
                    XElement element = XElement.Load(Path.Combine(tmpFile, "CNC/CncOutline.xml"));
                    if (element != null)
                    {
                        zuaPath = element.Element("Base").Element("ZuaItem").Attribute("Name").Value;
                    }
                }
                else if (File.Exists(Path.Combine(tmpFile, "CNC/Base.xml")))
                {
                    XElement element = XElement.Load(Path.Combine(tmpFile, "CNC/Base.xml"));
                    if (element != null)
                    {
                        zuaPath = element.Element("cnc").Element("item").Attribute("href").Value;
                    }
                }
                string zuaFile = Path.Combine(tmpFile, zuaPath);
                pv.LabelEntitys.Clear();
                if (File.Exists(zuaFile))
                {
                    int i = 1;
                    // Each "{...}" match within one line is one label. Spaces are removed before
                    // the value regexes run, and each value needs a trailing comma. For example,
                    // {X=100.5,Y=-20,R=90,P="D:/lbl/A1.png",} gives X 100.5, Y -20, ABSY 20, R 90
                    // and file "A1.png". A missing X, Y or R makes double.Parse throw into the
                    // catch.
                    MatchCollection moveCollection = new Regex("{.*}").Matches(File.ReadAllText(zuaFile, Encoding.Default));
                    Regex xRegex = new Regex("X=((\\-|\\+)?\\d*(\\.\\d*)?),");
                    Regex yRegex = new Regex("Y=((\\-|\\+)?\\d*(\\.\\d*)?),");
                    Regex rRegex = new Regex("R=((\\-|\\+)?\\d*(\\.\\d*)?),");
                    Regex matDirRegex = new Regex("P=(\\u0022)(.*)(\\u0022),");
                    foreach (var move in moveCollection)
                    {
                        string x_y_r = move.ToString().Replace(" ", "");
                        //读取标签
                        LabelEntity labelEntity = new LabelEntity
                        {
                            Index = i++,
                            ABSX = Math.Abs(double.Parse(xRegex.Match(x_y_r).Groups[1].ToString())),
                            ABSY = Math.Abs(double.Parse(yRegex.Match(x_y_r).Groups[1].ToString())),
                            X = double.Parse(xRegex.Match(x_y_r).Groups[1].ToString()),
                            Y = double.Parse(yRegex.Match(x_y_r).Groups[1].ToString()),
                            R = double.Parse(rRegex.Match(x_y_r).Groups[1].ToString()),
                            FilePath = Path.Combine(Path.GetDirectoryName(fileName), "Label", new Regex(@".+/([^/]*\.\w+)$").Match(matDirRegex.Match(x_y_r).Groups[2].ToString().Replace(@"\\", @"\")).Groups[1].ToString())
                        };
                        // The label image is looked for first in a "Label" folder beside the
                        // archive, then directly beside it. The file name is the part after the
                        // last '/'.
                        if (!File.Exists(labelEntity.FilePath))
                        {
                            labelEntity.FilePath = Path.Combine(Path.GetDirectoryName(fileName), new Regex(@".+/([^/]*\.\w+)$").Match(matDirRegex.Match(x_y_r).Groups[2].ToString().Replace(@"\\", @"\")).Groups[1].ToString());
                        }

                        // Indices start at 1 and follow the order in which the labels appear in
                        // the script.
                        pv.LabelEntitys.Add(ChangeXY(labelEntity, pv));
                    }
                    pv.UpdateLabelPosition();
                    pv.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Inner("GetLabelEntitys_Ncex" + ex.Message);
            }
            finally
            {
                // The extracted folder is removed even when parsing threw.
                DirectoryInfo directoryInfo = new DirectoryInfo(tmpFile);
                directoryInfo.Delete(true);
            }
        }

        /// <summary>
        /// FastZip extracts all entries, because the filter is null, into DirPath. A null password
        /// means the archive is not encrypted. Any exception is logged and turned into false.
        /// </summary>
        private static bool DecompressingFiles(string DirPath, string ZipPath, string ZipPWD)
        {
            try
            {
                FastZip fastZip = new FastZip();
                fastZip.Password = ZipPWD;  // 密码解压文件
                fastZip.ExtractZip(ZipPath, DirPath, null);     // 解压Zip文件
                return true;
            }
            catch (Exception ex)
            {
                Log.Inner(Localizer.LS("Wood.UI.Controls.FileInvaild", "文件内容不合法：") + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Each Cycle child of the root becomes one label. Its Field elements are matched by Name,
        /// and the first LabelName, X, Y and R values are used, for example &lt;Field Name="X"
        /// Value="100"/&gt;. A Cycle missing any of them throws to the caller's catch, and the
        /// labels added so far stay.
        /// </summary>
        private static void GetLabelEntitys_Cyc(LabelPreviewView pv, string filePath)
        {
            string cycPath = Directory.GetParent(filePath).FullName;
            XElement doc = XElement.Load(filePath);
            int i = 0;
            pv.LabelEntitys.Clear();
            foreach (var cycle in doc.Elements("Cycle"))
            {
                XElement[] file = cycle.Elements("Field").Where(item => item.Attribute("Name").Value == "LabelName").ToArray();
                XElement[] xE = cycle.Elements("Field").Where(item => item.Attribute("Name").Value == "X").ToArray();
                XElement[] yE = cycle.Elements("Field").Where(item => item.Attribute("Name").Value == "Y").ToArray();
                XElement[] rE = cycle.Elements("Field").Where(item => item.Attribute("Name").Value == "R").ToArray();
                pv.LabelEntitys.Add(ChangeXY(new LabelEntity
                {
                    FilePath = Path.Combine(cycPath, file[0].Attribute("Value").Value),
                    ABSX = Math.Abs(double.Parse(xE[0].Attribute("Value").Value)),
                    ABSY = Math.Abs(double.Parse(yE[0].Attribute("Value").Value)),
                    X = double.Parse(xE[0].Attribute("Value").Value),
                    Y = double.Parse(yE[0].Attribute("Value").Value),
                    R = double.Parse(rE[0].Attribute("Value").Value),
                    Index = ++i
                }, pv));
            }
            pv.UpdateLabelPosition();
            pv.SelectedIndex = 0;
        }

        private static void GetLabelEntitys_NC(LabelPreviewView pv, string filePath)
        {
            string path = Directory.GetParent(filePath).FullName;

            Regex fileReg = new Regex(@"^MSG""(.*)""");
            Regex xReg = new Regex(@"X([-+]?\d+(?:\.\d+)?) *");
            Regex yReg = new Regex(@"Y([-+]?\d+(?:\.\d+)?) *");
            Regex r = new Regex(@"R([-+]?\d+(?:\.\d+)?)");

            pv.LabelEntitys.Clear();
            string str, nextStr = string.Empty;
            int i = 0;
            using (StreamReader reader = new StreamReader(filePath, Encoding.Default))
            {
                while ((str = reader.ReadLine()) != null)
                {
                    string XY = string.Empty;
                    if (!string.IsNullOrEmpty(nextStr))
                    {
                        if (fileReg.IsMatch(nextStr))
                        {
                            XY = str;
                            str = nextStr;
                        }
                        nextStr = string.Empty;
                    }
                    if (fileReg.IsMatch(str))//读取标签
                    {
                        // The coordinate line is the one carried over from the previous pass, or
                        // else the next line read. At end of file ReadLine returns null, and that
                        // MSG line adds no label.
                        XY = string.IsNullOrEmpty(XY) ? reader.ReadLine() : XY;
                        if (XY != null && xReg.IsMatch(XY) && yReg.IsMatch(XY))
                        {
                            pv.LabelEntitys.Add(ChangeXY(new LabelEntity
                            {
                                FilePath = Path.Combine(path, fileReg.Match(str).Groups[1].ToString()).Replace(@"\", "//"),
                                ABSX = Math.Abs(double.Parse(xReg.Match(XY).Groups[1].ToString())),
                                ABSY = Math.Abs(double.Parse(yReg.Match(XY).Groups[1].ToString())),
                                X = double.Parse(xReg.Match(XY).Groups[1].ToString()),
                                Y = double.Parse(yReg.Match(XY).Groups[1].ToString()),
                                R = double.Parse(r.IsMatch(XY) ? r.Match(XY).Groups[1].ToString() : "0"),
                                Index = ++i
                            }, pv));
                        }
                        else
                        {
                            // When the line after a MSG line lacks X or Y, that line is kept here.
                            // On the next pass, if it is a MSG line, it is examined in place of the
                            // read line, and the read line serves as its coordinates.
                            nextStr = XY;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                // Positions and selection are refreshed once, after the whole file has been read.
                pv.UpdateLabelPosition();
                pv.SelectedIndex = 0;
            } 
        }

        /// <summary>
        /// The argument is the NCEXA folder path with a trailing separator. The shared Scripts.Lua
        /// runs LabelInfo.lua, and the OriginGlassInfo table gives the plate size at keys 0.0 and
        /// 1.0, a thickness at key 11.0, and one entry per piece at each key above 11. If the
        /// script is missing, the earlier labels and overlay stay and only positions are refreshed.
        /// </summary>
        private static void GetLabelEntitys_Lua(LabelPreviewView pv, string filePath)
        {
            string lua = filePath + "LabelInfo.lua";
            if (File.Exists(lua))
            {
                NLua nLua = Scripts.Lua;
                nLua.DoFile(lua);
                Dictionary<object, object> OriginGlassInfo = nLua.GetTableItemsByPath("OriginGlassInfo");
                // Setting these dependency properties runs OnPriviewSizeChanged for each value
                // that changes. That handler resets size and transform and schedules a timer
                // redraw without reparse.
                pv.PlateRatioWidth = double.Parse((string)OriginGlassInfo[0.0]);
                pv.PlateRatioHeight = double.Parse((string)OriginGlassInfo[1.0]);
                pv.LabelEntitys.Clear();
                pv.OriginalSize = OriginGlassInfo[0.0].ToString().UnitConverter(true) + "×" + OriginGlassInfo[1.0].ToString().UnitConverter(true) + "×"+ OriginGlassInfo[11.0].ToString().UnitConverter(true);
                string currentLabelThickness = OriginGlassInfo[11.0].ToString();
                // Every key is cast to double, so a table with a non-numeric key throws here.
                var LabelInfos = OriginGlassInfo.Where(item => (double)item.Key > 11).OrderBy(item => (double)item.Key);   //此处排序实现按照玻璃低高度到底布局叠加
                // The overlay takes the view's current size and the same transform instance, so
                // pan and zoom applied to that transform also move the text.
                Grid LabelInfoGrid = new Grid
                {
                    Name = "LabelInfoGrid",
                    Width = pv.ActualWidth,
                    Height = pv.ActualHeight,
                    RenderTransform = pv.RenderTransform
                };
                // The overlay is added after the view in the Panel and covers it. These handlers
                // pass its mouse input on to the view's handlers.
                LabelInfoGrid.AddHandler(MouseWheelEvent, new MouseWheelEventHandler(LabelInfoGrid_MouseWheel));
                LabelInfoGrid.MouseDown += new System.Windows.Input.MouseButtonEventHandler(LabelInfoGrid_MouseDown);
                LabelInfoGrid.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(LabelInfoGrid_PreviewMouseUp);

                // A 1-based piece counter. It sets Index and SortNum of the label entries and is
                // the base for the laser marks' SortNum.
                int laserLabelSortNum = 1;
                List<LabelEntity> sortLabelEntitys = new List<LabelEntity>();
                foreach (var item in LabelInfos)
                {
                    // Keys of the piece table are turned into ints. Indices 0 and 1 give the piece
                    // size, 2 and 3 the offsets, and 20 the label image name. Indices 4, 5, 10, 18
                    // and 19 are read by the laser branch below.
                    Dictionary<int, object> label = nLua.GetTableItems(item.Value).ToDictionary(k => Convert.ToInt32(k.Key), v => v.Value);

                    double pieceL = double.Parse(label[0].ToString());
                    double pieceW = double.Parse(label[1].ToString());
                    // The label is placed at the piece centre. For example, an offset of "100"
                    // with pieceL 400 gives picX 300.
                    double picX = double.Parse((string)label[2]) + pieceL / 2;
                    double picY = double.Parse((string)label[3]) + pieceW / 2;

                    if ((bool)Phoenix.GetObject("Phoenix.G.Label.Enable"))
                    {
                        sortLabelEntitys.Add(new LabelEntity
                        {
                            FilePath = Path.Combine(filePath, (string)label[20]),
                            ABSX = Math.Abs(picX),
                            ABSY = Math.Abs(picY),
                            X = picX,
                            Y = picY,
                            R = 0,
                            Index = laserLabelSortNum,
                            SortNum = laserLabelSortNum,
                        });
                    }

                    #region 激光标贴内容计算
                    if ((bool)Phoenix.GetObject("Phoenix.G.LaserMark.Enable"))
                    {
                        string laserTemplateRing = label[10].ToString();
                        if ((bool)Phoenix.GetObject("Phoenix.G.LaserMark.FixTemplatePos"))
                        {
                            laserTemplateRing = Phoenix.GetObject("Phoenix.G.LaserMark.CustomTempPos").ToString();
                        }
                        // The ring is read three characters at a time: one digit for the position
                        // and two for the template. For example, "105203" gives position 1 with
                        // "05" and position 2 with "03", and a "00" template is skipped. A length
                        // that is zero or not a multiple of 3 yields no marks for this piece.
                        if (laserTemplateRing.Length > 0 && laserTemplateRing.Length % 3 == 0)
                        {
                            List<LaserInfo> laserInfoList = new List<LaserInfo>();
                            for (; laserTemplateRing != ""; laserTemplateRing = laserTemplateRing.Substring(3))
                            {
                                string laserNumString = laserTemplateRing[0].ToString();
                                string laserTemplateString = laserTemplateRing.Substring(1, 2);
                                if (int.Parse(laserTemplateString) != 0)
                                {
                                    laserInfoList.Add(new LaserInfo(int.Parse(laserNumString), laserTemplateString));
                                }
                            }
                            bool isRotation = false;
                            // A value that fails to parse leaves 0, which then takes part in the
                            // comparison below.
                            double.TryParse(label[4].ToString(), out double CenBarX);
                            double.TryParse(label[5].ToString(), out double CenBarY);
                            double.TryParse(label[18].ToString(), out double IdealBarX);
                            double.TryParse(label[19].ToString(), out double IdealBarY);
                            int base_point = (int)Phoenix.GetObject("Phoenix.G.LaserMark.PieceDatumType");
                            int compare_point = (int)Phoenix.GetObject("Phoenix.G.LaserMark.DatumComparisonIndex");
                            // Marks use the rotated layout when base type 1 finds IdealBarX equal
                            // to CenBarY (comparison index 5) or to pieceW, when type 2 has a
                            // piece that is taller than long, or when type 3 has one that is
                            // longer than tall.
                            if ((base_point == 1 && IdealBarX == (compare_point == 5 ? CenBarY : pieceW))
                                || (base_point == 2 && pieceL < pieceW)
                                || (base_point == 3 && pieceL > pieceW))
                            {
                                isRotation = true;
                            }

                            int laserTempLabelSortNum = 1;
                            Dictionary<int, int> temp = new Dictionary<int, int>();   //用来判断上下左右哪四个方位已经添加过标记了
                            foreach (var laserInfo in laserInfoList)
                            {
                                // temp counts the marks already placed at each position. Each
                                // repeat at the same position is pushed 60 units further along.
                                int posNum = laserInfo.PositionNum;
                                if (!temp.ContainsKey(posNum))
                                {
                                    temp.Add(posNum, 0);
                                }
                                double laser_X = double.Parse((string)label[2]);
                                double laser_Y = double.Parse((string)label[3]);
                                // Rotated layout: positions 1, 8 and 7 sit 25 units in from the
                                // left, 2, 9 and 6 in the middle, and 3, 4 and 5 25 units in from
                                // the right. Along Y they stack by 25 + 60n. For example, the
                                // second mark at position 5 gets Y equal to the offset plus 85.
                                // Position numbers outside 1 to 9 add nothing and stay at the
                                // piece offsets.
                                if (isRotation)           //isRotation 表示是否为横向旋转后的标签
                                {
                                    double distance_from_left_right = 25;
                                    double distance_from_each_other = 60;
                                    double laserPosX = distance_from_left_right + distance_from_each_other * temp[posNum];
                                    switch (posNum)
                                    {
                                        case 1:
                                        case 8:
                                        case 7:
                                            laser_X += distance_from_left_right;
                                            break;
                                        case 2:
                                        case 9:
                                        case 6:
                                            laser_X += pieceL / 2;
                                            break;
                                        case 3:
                                        case 4:
                                        case 5:
                                            laser_X += pieceL - distance_from_left_right;
                                            break;
                                    }
                                    switch (posNum)
                                    {
                                        case 5:
                                        case 6:
                                        case 7:
                                            laser_Y += laserPosX;
                                            break;
                                        case 4:
                                        case 8:
                                            laser_Y += pieceW / 2 + distance_from_each_other - laserPosX;
                                            break;
                                        case 1:
                                        case 2:
                                        case 3:
                                            laser_Y += pieceW - laserPosX;
                                            break;
                                        case 9:
                                            laser_Y += pieceW / 2 - laserPosX;
                                            break;
                                    }
                                }
                                else
                                {
                                    // Unrotated layout: the step 25 + 60n runs along X. Positions
                                    // 1, 2 and 3 are stepped from the left, 5, 6 and 7 from the
                                    // right, 4 and 8 from the middle minus 60, and 9 from the
                                    // middle. For example, the first mark at position 9 with
                                    // pieceL 400 sits at offset + 225.
                                    double distance_from_each_other = 60;
                                    double distance_from_left_right = 25 + distance_from_each_other * temp[posNum];
                                    double distance_from_up_down = 25;
                                    switch (posNum)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                            laser_X += distance_from_left_right;
                                            break;
                                        case 4:
                                        case 8:
                                            laser_X += pieceL / 2 - distance_from_each_other + distance_from_left_right;
                                            break;
                                        case 5:
                                        case 6:
                                        case 7:
                                            laser_X += pieceL - distance_from_left_right;
                                            break;
                                        case 9:
                                            laser_X += pieceL / 2 + distance_from_left_right;
                                            break;
                                    }
                                    switch (posNum)
                                    {
                                        case 1:
                                        case 8:
                                        case 7:
                                            laser_Y += distance_from_up_down;
                                            break;
                                        case 2:
                                        case 9:
                                        case 6:
                                            laser_Y += pieceW / 2;
                                            break;
                                        case 3:
                                        case 4:
                                        case 5:
                                            laser_Y += pieceW - distance_from_up_down;
                                            break;
                                    }
                                }
                                // SortNum = piece + k×0.1 − 1, where k counts the marks of this
                                // piece. For example, the marks of piece 3 get 2.1, 2.2 and so on,
                                // and sort after piece 2's label (2) and before piece 3's label
                                // (3). X and ABSX both take the raw value, without Math.Abs.
                                sortLabelEntitys.Add(
                                    new LaserMarkEntity
                                    {
                                        LaserContent = GetMarkString(label, currentLabelThickness),
                                        X = laser_X,
                                        Y = laser_Y,
                                        ABSX = laser_X,
                                        ABSY = laser_Y,
                                        R = 0,
                                        Index = laserTempLabelSortNum,
                                        LaserTemplate = laserInfo.TemplateString,
                                        SortNum = laserLabelSortNum + laserTempLabelSortNum * 0.1 - 1,
                                        IsRotation = isRotation
                                    });
                                laserTempLabelSortNum++;
                                temp[posNum]++;
                            }
                        }
                    }
                    #endregion

                    // The counter advances for every piece, even when neither label nor laser
                    // marks are enabled.
                    laserLabelSortNum++;

                    // Each piece adds three TextBlocks to the overlay: configured text at its top
                    // edge, configured text at its middle, and its size at its bottom-right
                    // corner.
                    AddLeftTopLabelInfo(pv, LabelInfoGrid, label, pieceL, pieceW);

                    AddCenterLabelInfo(pv, LabelInfoGrid, label, pieceL, pieceW);

                    AddRightBottomLabelInfo(pv, LabelInfoGrid, label, pieceL, pieceW);
                }

                // OrderBy keeps insertion order for equal keys. ChangeXY is applied only now, as
                // the entries go into the list that was cleared before the loop.
                List<LabelEntity> sortList = sortLabelEntitys.OrderBy(item => item.SortNum).ToList();
                foreach (var item in sortList)
                {
                    pv.LabelEntitys.Add(ChangeXY(item, pv));
                }
                // Any earlier overlay is removed by deleting every child after index 0, then the
                // new Grid is added. The parent must be a Panel with this view first.
                Panel panel = pv.Parent as Panel;
                if (panel.Children.Count > 1) panel.Children.RemoveRange(1, panel.Children.Count - 1);
                panel.Children.Add(LabelInfoGrid);
            }
            pv.UpdateLabelPosition();
            pv.SelectedIndex = 0;
        }

        /// <summary>
        /// The text joins the configured fields with "_", each passed through UnitConverter with
        /// its own checkbox value. Y flips the plate axis into a top margin at the piece's upper
        /// edge. For example, with grid height 1220, HRatio 0.5, offset 100 and pieceW 300, Y =
        /// 1220 − 200 + offset = 1020 + offset.
        /// </summary>
        private static void AddLeftTopLabelInfo(LabelPreviewView pv, Grid topGrid, Dictionary<int, object> label, double pieceL, double pieceW)
        {
            double Ratio = topGrid.Width / pv.PlateRatioWidth;
            double HRatio = topGrid.Height / pv.PlateRatioHeight;
            double offset = (double)Phoenix.GetObject("Phoenix.G.App.LabelShowUpDownMargin");

            string content = string.Empty;
            foreach (var item in BreakingLabelInfoSetViewModel.PreviewWindowInstance.LeftTopLabelContents)
            {
                if (content == string.Empty)
                {
                    // label[item.ID] throws KeyNotFoundException if the piece table has no such
                    // index.
                    content = label[item.ID].ToString().UnitConverter(BreakingLabelInfoSetViewModel.BreakWindowInstance.checkBoxContents[item.ID].Value);
                }
                else
                {
                    content = content + "_" + label[item.ID].ToString().UnitConverter(BreakingLabelInfoSetViewModel.BreakWindowInstance.checkBoxContents[item.ID].Value);
                }
            }

            double marginLeft = double.Parse((string)label[2]);
            double marginBottom = double.Parse((string)label[3]);

            double X = marginLeft * Ratio;
            double Y = topGrid.Height - (marginBottom + pieceW) * HRatio + offset;

            TextBlock text = new TextBlock()
            {
                Text = content,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Width = (pieceL) * Ratio,
                TextWrapping = TextWrapping.Wrap,
                FontSize = BreakingLabelInfoSetViewModel.PreviewWindowInstance.LeftTopFontSize,
                Foreground = (Brush)new BrushConverter().ConvertFromString(BreakingLabelInfoSetViewModel.PreviewWindowInstance.LeftTopTypefaceBrushString),
                Margin = new Thickness(X, Y, 0, 0)
            };

            topGrid.Children.Add(text);
        }

        /// <summary>
        /// Built the same way as the top-left text, but the top margin sits at the middle of the
        /// piece (pieceW / 2), the text is centred, and the centre offset setting is used.
        /// </summary>
        private static void AddCenterLabelInfo(LabelPreviewView pv, Grid topGrid, Dictionary<int, object> label, double pieceL, double pieceW)
        {
            double Ratio = topGrid.Width / pv.PlateRatioWidth;
            double HRatio = topGrid.Height / pv.PlateRatioHeight;
            double offset = (double)Phoenix.GetObject("Phoenix.G.App.LabelShowCenterOffset");
            string content = string.Empty;
            foreach (var item in BreakingLabelInfoSetViewModel.PreviewWindowInstance.MiddleLabelContents)
            {
                if (content == string.Empty)
                {
                    content = label[item.ID].ToString().UnitConverter(BreakingLabelInfoSetViewModel.BreakWindowInstance.checkBoxContents[item.ID].Value);
                }
                else
                {
                    content = content + "_" + label[item.ID].ToString().UnitConverter(BreakingLabelInfoSetViewModel.BreakWindowInstance.checkBoxContents[item.ID].Value);
                }
            }

            double marginLeft = double.Parse((string)label[2]);
            double marginBottom = double.Parse((string)label[3]);

            double X = marginLeft * Ratio;
            double Y = topGrid.Height - (marginBottom + pieceW / 2) * HRatio + offset;

            TextBlock text = new TextBlock()
            {
                Text = content,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Width = (pieceL) * Ratio,
                TextWrapping = TextWrapping.Wrap,
                FontSize = BreakingLabelInfoSetViewModel.PreviewWindowInstance.MiddleFontSize,
                Foreground = (Brush)new BrushConverter().ConvertFromString(BreakingLabelInfoSetViewModel.PreviewWindowInstance.MiddleTypefaceBrushString),
                Margin = new Thickness(X, Y, 0, 0)
            };
            topGrid.Children.Add(text);
        }

        /// <summary>
        /// Shows length and width on two lines, anchored by right and bottom margins. For example,
        /// with grid width 610, Ratio 0.5, offset 100 and pieceL 400, the right margin is 610 − 250
        /// = 360, the piece's right edge. The bottom margin is offset × HRatio plus the up/down
        /// margin setting.
        /// </summary>
        private static void AddRightBottomLabelInfo(LabelPreviewView pv, Grid topGrid, Dictionary<int, object> label, double pieceL, double pieceW)
        {
            double Ratio = topGrid.Width / pv.PlateRatioWidth;
            double HRatio = topGrid.Height / pv.PlateRatioHeight;
            double offset = (double)Phoenix.GetObject("Phoenix.G.App.LabelShowUpDownMargin");

            double marginLeft = double.Parse((string)label[2]);
            double marginBottom = double.Parse((string)label[3]);

            double Marginright = topGrid.Width - (pieceL + marginLeft) * Ratio;
            double Marginbottom = marginBottom * HRatio + offset;

            TextBlock text = new TextBlock()
            {
                Text = pieceL.ToString().UnitConverter(true) + "\r\n" + pieceW.ToString().UnitConverter(true),
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                FontSize = BreakingLabelInfoSetViewModel.PreviewWindowInstance.RightBottomFontSize,
                Foreground = (Brush)new BrushConverter().ConvertFromString(BreakingLabelInfoSetViewModel.PreviewWindowInstance.RightBottomTypefaceBrushString),
                Margin = new Thickness(0, 0, Marginright, Marginbottom)
            };
            topGrid.Children.Add(text);
        }

        /// <summary>
        /// The overlay's sender is its Grid, and the Grid's parent Panel holds the view at index 0.
        /// Zoom is forwarded to that view.
        /// </summary>
        private static void LabelInfoGrid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            LabelPreviewView pv = ((sender as Panel).Parent as Panel).Children[0] as LabelPreviewView;
            LabelPreviewView_MouseWheel(pv, e);
        }

        /// <summary>
        /// Forwards a press on the overlay, so drags can start from the text as well.
        /// </summary>
        private static void LabelInfoGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LabelPreviewView pv = ((sender as Panel).Parent as Panel).Children[0] as LabelPreviewView;
            LabelPreviewView_MouseDown(pv, e);
        }

        /// <summary>
        /// Forwards the release, so a drag that started on the overlay still ends and moves the
        /// view.
        /// </summary>
        private static void LabelInfoGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            LabelPreviewView pv = ((sender as Panel).Parent as Panel).Children[0] as LabelPreviewView;
            LabelPreviewView_PreviewMouseUp(pv, e);
        }

        /// <summary>
        /// Returns "customNo;qrLine" followed by ";value" for each enabled content flag. For
        /// example, Sequence "OrderNO/Size" with dic[9] "A1", dic[0] "600" and dic[1] "400",
        /// CustomNO off, and OrderNO and Size on, gives ";A1,600 * 400;A1;600 * 400".
        /// </summary>
        private static string GetMarkString(Dictionary<int, object> dic, string glassThickness)
        {
            // Maps content names to indices of the piece table. Names in the sequence setting that
            // are not listed here, other than Size, LabelThickness and CustomCheck, throw
            // KeyNotFoundException.
            Dictionary<string, int> contentDict = new Dictionary<string, int>
            {
                { "CustomNO", 6 },
                { "ShelfNum", 8 },
                { "OrderNO", 9 },
                { "Comment1", 10 },
                { "Comment2", 11 },
                { "Comment3", 12 },
                { "Comment4", 13 },
                { "Comment5", 14 },
                { "Comment6", 15 },
                { "Comment7", 16 },
                { "Comment8", 17 },
                { "Comment9", 18 },
                { "Comment10", 19 }
            };
            //构造二维码内容串
            string qrCodeLine = "";
            string sequenceResult = Phoenix.GetObject("Phoenix.G.QrCodeContent.Sequence").ToString();
            // The sequence setting is a '/'-separated list of names. Empty parts, such as one from
            // a trailing '/', are skipped.
            string[] contentSequenceArray = sequenceResult.Split(new char[] { '/' });
            foreach (var item in contentSequenceArray)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    if (item.Equals("Size"))
                    {
                        qrCodeLine += "," + dic[0]?.ToString() + " * " + dic[1]?.ToString();
                    }
                    else if (item.Equals("LabelThickness"))
                    {
                        qrCodeLine += "," + glassThickness;
                    }
                    else if (item.Equals("CustomCheck"))
                    {
                        string customStr = Phoenix.GetObject("Phoenix.G.QrCodeContent.Custom").ToString();
                        qrCodeLine += "," + customStr;
                    }
                    else
                    {
                        qrCodeLine += "," + dic[contentDict[item]]?.ToString();
                    }
                }
            }
            // Every item was added with a leading comma, which is removed here. A result of a
            // single comma, from one empty value, is left as it is.
            if (qrCodeLine.Length > 1)
            {
                qrCodeLine = qrCodeLine.Substring(1);
            }

            //构造切割指令（含客户编号）串
            string cutCommand = "";
            // When the CustomNO flag is off, the output still begins with ';', so the QR line is
            // always the second ';'-separated field.
            bool customNOChecked = (bool)Phoenix.GetObject("Phoenix.G.LabelContent.CustomNO");
            if (customNOChecked)
            {
                cutCommand = dic[6]?.ToString() + ";" + qrCodeLine;
            }
            else
            {
                cutCommand = ";" + qrCodeLine;
            }

            //构造激光标贴内容
            List<string> chkList = new List<string>
            {
                "OrderNO",
                "Size",
                "ShelfNum",
                "LabelThickness"
            };
            // Comment1 to Comment10 follow the four fixed names, which sets the order of the mark
            // fields.
            for (int i = 1; i <= 10; i++)
            {
                chkList.Add("Comment" + i);
            }
            string chkMarkString = "";
            foreach (var item in chkList)
            {
                bool enabled = (bool)Phoenix.GetObject("Phoenix.G.LabelContent." + item);
                if (enabled)
                {
                    if (item.Equals("Size"))
                    {
                        chkMarkString += ";" + dic[0]?.ToString() + " * " + dic[1]?.ToString();
                    }
                    else if (item.Equals("LabelThickness"))
                    {
                        chkMarkString += ";" + glassThickness;
                    }
                    else
                    {
                        chkMarkString += ";" + dic[contentDict[item]]?.ToString();
                    }
                }
            }
            string markString = cutCommand + chkMarkString;
            return markString;
        }
        #region 方法
        /// <summary>
        /// The scale is the view Width, not ActualWidth, over the plate size. For example, Width
        /// 610 and PlateRatioWidth 1220 give 0.5 pixels per unit. Each entry then computes its own
        /// position from this scale, the item size and the origin.
        /// </summary>
        private void UpdateLabelPosition()
        {
            double Ratio = Width / PlateRatioWidth;
            double HRatio = Height / PlateRatioHeight;
            foreach (var item in this.LabelEntitys)
            {
                item.UpdateActualWidth(Ratio, ItemWidth, PlateRatioWidth, this.OriginLocation);
                item.UpdateActualHeight(HRatio, ItemHeight, PlateRatioHeight, this.OriginLocation);
            }
        }

        /// <summary>
        /// Clears the background and, when either canvas size is non-zero, sets the view size back
        /// to the canvas. It restores item size and font size from the snapshots, or takes
        /// snapshots when they are zero. Finally it centres the view: canvas 800 with width 600
        /// gives an offset of 100.
        /// </summary>
        internal static void InitializePreviewView(LabelPreviewView pv)
        {
            pv.ImageBackground = null;
            IsCreatedByAnalyze = false;
            if (pv.CanvasHeight != 0 || pv.CanvasWidth != 0)
            {
                pv.Height = pv.CanvasHeight;
                pv.Width = pv.CanvasWidth;
            }
            if (pv.InitialItemwidth != 0 || pv.InitialItemheight != 0)
            {
                pv.ItemWidth = pv.InitialItemwidth;
                pv.ItemHeight = pv.InitialItemheight;
            }
            else
            {
                GetInitialValue(pv);
            }
            if (pv.InitialFontSize != 0)
            {
                pv.ItemFontSize = pv.InitialFontSize;
            }
            else
            {
                GetInitialValue(pv);
            }
            TranslateTransform translate = pv.RenderTransform as TranslateTransform;
            if (translate == null)
            {
                translate = new TranslateTransform();
                pv.RenderTransform = translate;
            }
            // The offset centres the size just set in the canvas. When either value is 0, the
            // offset is 0.
            translate.X = (pv.CanvasWidth != 0 && pv.Width != 0) ? (pv.CanvasWidth - pv.Width) / 2 : 0;
            translate.Y = (pv.CanvasHeight != 0 && pv.Height != 0) ? (pv.CanvasHeight - pv.Height) / 2 : 0;
        }

        /// <summary>
        /// A snapshot is replaced when it is still 0 or the current value is non-zero. For example,
        /// snapshot 50 with ItemWidth 0 keeps 50, while ItemWidth 60 replaces it with 60.
        /// </summary>
        private static void GetInitialValue(LabelPreviewView pv)
        {
            if (pv.InitialItemwidth == 0 || pv.ItemWidth != 0)
            {
                pv.InitialItemwidth = pv.ItemWidth;
            }
            if (pv.InitialItemheight == 0 || pv.ItemHeight != 0)
            {
                pv.InitialItemheight = pv.ItemHeight;
            }
            if (pv.InitialFontSize == 0 || pv.ItemFontSize != 0)
            {
                pv.InitialFontSize = pv.ItemFontSize;
            }
        }

        /// <summary>
        /// Only the absolute values are swapped. The signed X and Y stay as parsed, and the same
        /// entity is changed and returned.
        /// </summary>
        private static LabelEntity ChangeXY(LabelEntity entity, LabelPreviewView pv)
        {
            if (!pv.IsChangeXY) return entity;
            double x = entity.ABSX;
            entity.ABSX = entity.ABSY;
            entity.ABSY = x;
            return entity;
        }

        #endregion

        #region 依赖属性
        public string CutFilePath
        {
            get
            {
                return this.GetValue(CutFilePathProperty)?.ToString();
            }
            set
            {
                this.SetValue(CutFilePathProperty, value);
            }
        }

        /// <summary>
        /// Ignored before programPreview exists and while the view is hidden. A blank path clears
        /// the labels and background. On a view other than the one programPreview is bound to, the
        /// redraw is scheduled without reparse. On the bound view, autoFilePath is cleared and the
        /// redraw reparses.
        /// </summary>
        private static void CurFilePathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null) return;
            if (programPreview != null && d is LabelPreviewView pv)
            {
                if (!pv.IsVisible)
                {
                    return;
                }
                string fileP = e.NewValue.ToString();
                if (string.IsNullOrWhiteSpace(fileP))
                {
                    pv.LabelEntitys.Clear();
                    pv.ImageBackground = null;
                }
                else if (pv != programPreview.labelPreviewView)
                {
                    UpdatePrviewBackgroundImage(pv, false);
                }
                else
                {
                    pv.autoFilePath = string.Empty;
                    UpdatePrviewBackgroundImage(pv, true);
                }
            }
        }

        public string FilePath
        {
            get
            {
                return (string)this.GetValue(FilePathProperty);
            }
            set
            {
                this.SetValue(FilePathProperty, value);
            }
        }

        /// <summary>
        /// Clearing autoFilePath makes the tick use this path. A blank value resets the view at
        /// once; any other value schedules a reparse. The default is string.Empty, so the first
        /// non-empty path fires this.
        /// </summary>
        private static void FilePathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null) return;
            LabelPreviewView pv = d as LabelPreviewView;
            if (!pv.IsVisible) return;
            pv.autoFilePath = string.Empty;
            string fileP = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(fileP))
            {
                PreviewReset(pv);
            }
            else
                UpdatePrviewBackgroundImage(pv, true);
        }

        /// <summary>
        /// Shared by the geometry properties. Labels are first repositioned with the current size.
        /// Then size and transform are reset, which also clears ImageBackground, ProgramPreview is
        /// told the new size, and a redraw without reparse is scheduled.
        /// </summary>
        private static void OnPriviewSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabelPreviewView pv = d as LabelPreviewView;
            if (!pv.IsVisible) return;
            if (programPreview != null)
            {
                programPreview.IsChangeXY = pv.IsChangeXY;
            }
            pv.UpdateLabelPosition();
            InitializePreviewView(pv);
            ProgramPreview.ChangeSize(pv);
            UpdatePrviewBackgroundImage(pv, false);
        }

        /// <summary>
        /// Clears labels, background and OriginalSize, and puts size and pan back to the canvas and
        /// zero. It then removes the overlay, which requires the parent to be a Panel.
        /// </summary>
        private static void PreviewReset(LabelPreviewView pv)
        {
            if (pv == null) return;
            pv.LabelEntitys.Clear();
            pv.ImageBackground = null;
            pv.Width = pv.CanvasWidth;
            pv.Height = pv.CanvasHeight;
            pv.RenderTransform = new TranslateTransform(0, 0);
            pv.OriginalSize = string.Empty;
            IsCreatedByAnalyze = false;
            ProgramPreview.ChangeSize(pv);
            Panel panel = pv.Parent as Panel;
            if (panel.Children.Count > 1) panel.Children.RemoveRange(1, panel.Children.Count - 1);
        }

        public string ImageBackground
        {
            get
            {
                return (string)this.GetValue(ImageBackgroundProperty);
            }
            set
            {
                this.SetValue(ImageBackgroundProperty, value);
            }
        }

        public OriginLocation OriginLocation
        {
            get
            {
                return (OriginLocation)this.GetValue(OriginLocationProperty);
            }
            set
            {
                this.SetValue(OriginLocationProperty, value);
            }
        }

        public bool IsChangeXY
        {
            get
            {
                return (bool)this.GetValue(IsChangeXYProperty);
            }
            set
            {
                this.SetValue(IsChangeXYProperty, value);
            }
        }

        public double PlateRatioWidth
        {
            get
            {
                return (double)this.GetValue(PlateRatioWidthProperty);
            }
            set
            {
                this.SetValue(PlateRatioWidthProperty, value);
            }
        }

        public double PlateRatioHeight
        {
            get
            {
                return (double)this.GetValue(PlateRatioHeightProperty);
            }
            set
            {
                this.SetValue(PlateRatioHeightProperty, value);
            }
        }

        public string PlateRatioWidthHeight
        {
            get
            {
                return this.GetValue(PlateRatioWidthHeightProperty).ToString();
            }
            set
            {
                this.SetValue(PlateRatioWidthHeightProperty, value);
            }
        }

        /// <summary>
        /// The regex takes the text from the first digit to the last, so "Plate 1220 * 2440 mm"
        /// becomes "1220 * 2440". This is split at '*' and trimmed. Only two numbers that both
        /// parse are applied, and setting them runs OnPriviewSizeChanged. Labels are repositioned
        /// in every case.
        /// </summary>
        private static void OnPlateRatioWidthHeightRatioChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabelPreviewView pv = d as LabelPreviewView;
            string[] WH = Regex.Match(pv.PlateRatioWidthHeight, @"\d.*\d").ToString().Split(new char[] { '*' });
            if (WH.Count() == 2)
            {
                if (double.TryParse(WH[0].Trim(), out double width) && double.TryParse(WH[1].Trim(), out double height))
                {
                    pv.PlateRatioWidth = width;
                    pv.PlateRatioHeight = height;
                }
            }
            pv.UpdateLabelPosition();
        }

        public double ItemWidth
        {
            get
            {
                return (double)this.GetValue(ItemWidthProperty);
            }
            set
            {
                this.SetValue(ItemWidthProperty, value);
            }
        }

        public double ItemHeight
        {
            get
            {
                return (double)this.GetValue(ItemHeightProperty);
            }
            set
            {
                this.SetValue(ItemHeightProperty, value);
            }
        }

        public int ItemFontSize
        {
            get
            {
                return (int)this.GetValue(ItemFontSizeProperty);
            }
            set
            {
                this.SetValue(ItemFontSizeProperty, value);
            }
        }

        public string LabelSign
        {
            get
            {
                return (string)this.GetValue(LabelSignProperty);
            }
            set
            {
                this.SetValue(LabelSignProperty, value);
            }
        }

        public string CutSign
        {
            get
            {
                return (string)this.GetValue(CutSignProperty);
            }
            set
            {
                this.SetValue(CutSignProperty, value);
            }
        }

        public int FlagPlace
        {
            get
            {
                return (int)this.GetValue(FlagPlaceProperty);
            }
            set
            {
                this.SetValue(FlagPlaceProperty, value);
            }
        }

        public OriginLocation BackgroundOriginLocation
        {
            get
            {
                return (OriginLocation)this.GetValue(BackgroundOriginLocationProperty);
            }
            set
            {
                this.SetValue(BackgroundOriginLocationProperty, value);
            }
        }

        public string CustomCycBackgroundPath
        {
            get
            {
                return this.GetValue(CustomCycBackgroundPathProperty)?.ToString();
            }
            set
            {
                this.SetValue(CustomCycBackgroundPathProperty, value);
            }
        }
        /// <summary>
        /// Skipped while the current background came from ProgramPreview. The flag is static, so
        /// analysis in any view blocks this. Otherwise an existing file becomes the background at
        /// once.
        /// </summary>
        private static void CustomCycBackgroundPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (IsCreatedByAnalyze) return;
            LabelPreviewView pv = d as LabelPreviewView;
            if (pv.CustomCycBackgroundPath != null && pv.CustomCycBackgroundPath != "" && File.Exists(pv.CustomCycBackgroundPath))
            {
                pv.ImageBackground = pv.CustomCycBackgroundPath;
            }
        }
        /// <summary>
        /// 预览容器宽度
        /// </summary>
        public double CanvasWidth
        {
            get
            {
                return (double)this.GetValue(CanvasWidthProperty);
            }
            set
            {
                this.SetValue(CanvasWidthProperty, value);
            }
        }

        /// <summary>
        /// 预览容器高度
        /// </summary>
        public double CanvasHeight
        {
            get
            {
                return (double)this.GetValue(CanvasHeightProperty);
            }
            set
            {
                this.SetValue(CanvasHeightProperty, value);
            }
        }

        /// <summary>
        /// 原料底图文件
        /// </summary>
        public string PlateBackgroundPath
        {
            get
            {
                return this.GetValue(PlateBackgroundPathProperty)?.ToString();
            }
            set
            {
                this.SetValue(PlateBackgroundPathProperty, value);
            }
        }

        /// <summary>
        /// 解析实现
        /// </summary>
        public string ParserChannelName
        {
            get
            {
                return this.GetValue(ParserChannelNameProperty).ToString();
            }
            set
            {
                this.SetValue(ParserChannelNameProperty, value);
            }
        }

        public int SupportsAxisCount
        {
            get
            {
                return (int)this.GetValue(SupportsAxisCountProperty);
            }
            set
            {
                this.SetValue(SupportsAxisCountProperty, value);
            }
        }

        /// <summary>
        /// The property keeps any value, but only 6, 9 or 16 reach MultiAxisInfo.MaxAxixCount.
        /// Others are logged as errors and the earlier maximum stays.
        /// </summary>
        private static void OnSupportsAxisCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                int carvingCount = (int)e.NewValue;
                int[] axisCounts = new int[] { 6, 9, 16 };
                if (axisCounts.ToList().Contains(carvingCount))
                {
                    MultiAxisInfo.MaxAxixCount = carvingCount;
                }
                else
                {
                    Log.Error(Localizer.LS("Wood.UI.Controls.SupportsAxisError", "LabelPreviewView.SupportsAxisCount写入错误，有效轴数只能是：") + string.Join(",", axisCounts));
                }
            }
        }

        public string OriginalSize
        {
            get
            {
                return (string)this.GetValue(OriginalSizeProperty);
            }
            set
            {
                this.SetValue(OriginalSizeProperty, value);
            }
        }

        public int ManualUpdatePreview
        {
            get
            {
                return (int)this.GetValue(ManualUpdatePreviewProperty);
            }
            set
            {
                this.SetValue(ManualUpdatePreviewProperty, value);
            }
        }

        /// <summary>
        /// Schedules a redraw without reparse through the debounce timer, on every change of the
        /// trigger value.
        /// </summary>
        private static void OnUpdatePreview(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdatePrviewBackgroundImage(d as LabelPreviewView, false);
        }
        #endregion
    }
}
