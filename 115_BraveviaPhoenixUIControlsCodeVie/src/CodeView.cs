/*
 * Displays the program file currently loaded by a framework `Auto` object, and follows the line
 * that object reports as it runs. When `Source` is set, `GetAuto` resolves the `Auto` through
 * `Phoenix.GetObject` and subscribes to its file events. On each load or unload, `SetContent`
 * picks the hosted child by file extension, using the mapping `InitTypes` built from `Filter`: a
 * `CurrentFileView` for code files, or a gray `TextBlock` for anything else. Two
 * `DispatcherTimer`s then poll the current line number and whether the file still exists.
 * `OnInitialized` must run before the property callbacks do any work, because they all dereference
 * `currentFileView`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

using System.Text.RegularExpressions;
using System.IO;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    /// <summary>
    /// WPF control whose `Content` is swapped between the code view and the "unsupported" text
    /// block. It holds the event subscriptions and timers for exactly one `Auto` at a time.
    /// </summary>
    public class CodeView : ContentControl
    {
        /// <summary>
        /// 加密信息
        /// </summary>
        public static readonly DependencyProperty EncryptProperty =
          DependencyProperty.Register("Encrypt", typeof(string), typeof(CodeView), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnEncryptPropertyValueChanged)));


        /// <summary>
        /// 自动路径
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
          DependencyProperty.Register("Source", typeof(string), typeof(CodeView), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnSourcePropertyValueChanged)));

        /// <summary>
        /// Display categories an extension can map to. Names are matched against the uppercased
        /// type token in `Filter`; `None` is only the initial value before parsing.
        /// </summary>
        public enum FileType { None, G, PLT, DXF, ENG, NCE, NCEX }

        /// <summary>
        /// 默认文件类型配置
        /// </summary>
        private Dictionary<string, FileType> extensionMapping = new Dictionary<string, FileType>();
        /// <summary>
        /// 默认文件后缀对应类型
        /// </summary>
        private string filter = "g|g;txt;nc;|plt|plt;|eng|eng;|dxf|dxf;|nce|nce;|ncex|ncex;";
        // 当前文件视图
        private CurrentFileView currentFileView;
        //文本控件 - 用于显示不支持代码显示
        private TextBlock textBlock;

        //当前auto对象
        private Auto auto;
        // 卸载时已断开auto事件
        private bool autoDetached;

        // 检测计时器
        private DispatcherTimer timer;
        // 文件不存在计时器
        private DispatcherTimer messageTimer;

        // 默认文件类型可配置 后缀|类型;
        private const string DEFAULTTYPES = "g|g;txt;nc;|plt|plt;|eng|eng;|dxf|dxf;|nce|nce;|ncex|ncex;";

        /// <summary>
        /// Splits a filter string into segments ending in ";|", or a final segment ending in ";".
        /// For example, the default yields "g|g;txt;nc;|", "plt|plt;|", ... and "ncex|ncex;".
        /// </summary>
        private const string RULECODE = @"(\S*?;\|)|(\S*?;)";

        // 加工文件是否存在
        private bool toolPathFileExist;
        // 鼠标滚轮是否可以操作
        private bool enableMouseWheel;
        // 使能当前代码高亮
        private bool enableCodeHighlight;
        // 使能翻页
        private bool enablePageUpPageDown = true;

        // g指令颜色
        private Brush codeColor_G;
        // MTSF指令颜色
        private Brush codeColor_MTSF;
        // 其他颜色代码
        private Brush codeColor_Other;

        public CodeView()
        {
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        /// <summary>
        /// Stops both timers and unhooks the `Auto` events so an unloaded control gets no
        /// callbacks. The flag tells `OnViewLoaded` that it must rebuild the subscriptions.
        /// </summary>
        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            messageTimer?.Stop();
            timer?.Stop();
            if (null != auto)
            {
                auto.FileLoaded -= AutoLoadFile;
                auto.FileUnloaded -= AutoUnLoadFile;
                auto.SubfileLoaded -= AutoLoadFile;
                autoDetached = true;
            }
        }

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // The first `Loaded` after construction does nothing, since `OnInitialized` has
            // already subscribed. Only a reload after an unload re-runs `UpdateSource`, which
            // re-subscribes and restarts the timers.
            if (!autoDetached)
                return;
            autoDetached = false;
            if (!string.IsNullOrWhiteSpace(Source))
                UpdateSource(Source);
        }

        protected override void OnInitialized(EventArgs e)
        {
            try
            {
                base.OnInitialized(e);


                // Must run before any `SetContent` call, which relies on `extensionMapping`. It is
                // the only place `Filter` is read, so `Filter` has to be set before initialization
                // to take effect.
                InitTypes();

                // Created here and never replaced. `EnableCodeHighlight` is copied only at this
                // point, so later changes to that property do not reach the view.
                currentFileView = new CurrentFileView() { EnableMouseWheel = enableMouseWheel, EnableCodeHighlight = enableCodeHighlight, parent = this };
                // Applies any brushes set before initialization; those setters skipped the view
                // while it was still null.
                UpdateBrushColor();
                textBlock = new TextBlock()
                {
                    Text = Localizer.LS("UI.Controls.CodeView.xxUnsupportedShowData", "不支持当前格式数据显示"),
                    FontSize = 20,
                    Foreground = new SolidColorBrush(Colors.Gray),
                    TextAlignment = TextAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                };
                // Applies an `Encrypt` value assigned before initialization, which the change
                // callback ignored.
                UpdateEncrypt(Encrypt);

                if (string.IsNullOrWhiteSpace(Source))
                    return;

                UpdateSource(Source);

            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("CodeView:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 初始化类型格式
        /// </summary>
        private void InitTypes()
        {
            try
            {
                Regex reg = new Regex(RULECODE, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                // Each segment yields one type name before the first "|" and the extensions after
                // it. If a segment has no "|", the type name is empty, `TryParse` fails, and that
                // segment is skipped with a warning.
                foreach (Match mlist in reg.Matches(Filter))
                {
                    Regex fileTypeExp = new Regex(@"(\S*?)\|", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                    GroupCollection groups = mlist.Groups;
                    Match match = fileTypeExp.Match(groups[0].Value);

                    FileType fileType = FileType.None;
                    if (match.Groups.Count > 1)
                    {
                        var extName = match.Groups[1].Value.ToUpper();
                        if (!Enum.TryParse(extName, out fileType))
                        {
                            Log.Warning($"CodeView 配置文件类型错误，暂不支持文件类型：{extName}");
                            continue;
                        }
                    }

                    Regex fileExtendNameExp = new Regex(@"(\S*?);", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                    // The type prefix (e.g. "g|") is stripped from the segment, leaving
                    // "g;txt;nc;|". Each name ending in ";" is then mapped, so "G", "TXT" and "NC"
                    // all map to `FileType.G`.
                    foreach (Match ext in fileExtendNameExp.Matches(groups[0].Value.Replace(match.Groups[0].Value, "")))
                    {
                        if (ext.Groups.Count > 1)
                        {
                            // `Add` throws on a repeated extension. The outer catch then logs and
                            // stops parsing, so every segment after the duplicate stays unmapped.
                            extensionMapping.Add(ext.Groups[1].Value.ToUpper(), fileType);
                        }
                    }
                }
            }
            catch
            {
                Log.Warning("CodeView初始化ExtendFileTypes 异常，请检查配置格式是否符合要求！");
            }
        }

        /// <summary>
        /// 文件类型 后缀名+;
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set
            {
                // A null or blank value falls back to the built-in default rather than leaving no
                // mapping.
                if (string.IsNullOrWhiteSpace(value))
                {
                    filter = DEFAULTTYPES;
                    return;
                }

                filter = value;
            }
        }


        /// <summary>
        /// 使用鼠标滚轮
        /// </summary>
        public bool EnableMouseWheel
        {
            get { return enableMouseWheel; }
            set
            {
                enableMouseWheel = value;
                // Forwarded at once if the view exists; otherwise `OnInitialized` copies the
                // stored value into it.
                if (currentFileView != null)
                    currentFileView.EnableMouseWheel = enableMouseWheel;
            }
        }

        /// <summary>
        /// 需要加密的指令
        /// 以,相隔
        /// </summary>
        public string Encrypt
        {
            get { return (string)GetValue(EncryptProperty); }
            set { SetValue(EncryptProperty, value); }
        }

        /// <summary>
        /// 加密信息变化,处理逻辑
        /// </summary>
        private static void OnEncryptPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                CodeView view = d as CodeView;
                // Before initialization `currentFileView` is null. The value is applied later by
                // `OnInitialized` instead.
                if (!view.IsInitialized)
                    return;

                if (e.NewValue == null)
                    return;

                view.UpdateEncrypt(e.NewValue.ToString());
            }
            catch (Exception err)
            {
                Log.Warning(string.Format("CodeView:{0}", err.Message));
            }
        }

        /// <summary>
        /// 更新需要加密的指令
        /// </summary>
        private void UpdateEncrypt(string encrypt)
        {
            // A blank value returns early, so clearing `Encrypt` leaves the previous list on the
            // view.
            if (string.IsNullOrWhiteSpace(encrypt))
                return;

            // Uppercased and split on commas with empty entries dropped, but not trimmed. For
            // example, "m3,,s" gives ["M3","S"], while "m3, s" keeps " S" with its space.
            currentFileView.Encrypts = encrypt.ToUpper().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// 路径
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// 路径变化，处理逻辑
        /// </summary>
        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                CodeView view = d as CodeView;
                // Same guard as for `Encrypt`. `OnInitialized` picks up a `Source` that was set
                // earlier.
                if (!view.IsInitialized)
                    return;

                if (e.NewValue == null)
                    return;

                var value = e.NewValue.ToString();
                // A null or blank path is ignored, so the previous `Auto` stays subscribed and
                // displayed.
                if (string.IsNullOrWhiteSpace(value))
                    return;

                view.UpdateSource(value);
            }
            catch (Exception err)
            {
                Log.Warning(string.Format("CodeView:{0}", err.Message));
            }
        }

        /// <summary>
        /// 更新函数
        /// </summary>
        /// <param name="source"></param>
        private void UpdateSource(string source)
        {
            try
            {
                if (null != messageTimer)
                    messageTimer.Stop();

                if (null != timer)
                    timer.Stop();

                // Handlers are removed from the old `Auto` before it is replaced. Without this,
                // both objects would keep driving this view.
                if (null != auto)
                {
                    auto.FileLoaded -= AutoLoadFile;
                    auto.FileUnloaded -= AutoUnLoadFile;
                    auto.SubfileLoaded -= AutoLoadFile;
                }

                // Throws if the path does not resolve to an `Auto`. The catch then leaves the old
                // timers stopped and the old handlers detached.
                auto = GetAuto(source);

                // 10,000,000 ticks of 100 ns each gives a one-second existence check.
                messageTimer = new DispatcherTimer()
                {
                    Interval = new TimeSpan(10000000),
                };
                messageTimer.Tick += CheckFile;

                // 3,000,000 ticks gives a line-number poll every 0.3 s.
                timer = new DispatcherTimer()
                {
                    Interval = new TimeSpan(3000000),
                };
                timer.Tick += RefreshCurrentLineNo;

                if (!string.IsNullOrEmpty(auto.TargetFilePath))
                {
                    bool? isCodeView;
                    SetContent(auto.TargetFilePath, out isCodeView);

                    // Here the result is true for a mapped code type, or null for a
                    // whitespace-only path. False, for unknown or non-code types, goes to the else
                    // branch and clears the view's file.
                    if (isCodeView != false)
                    {
                        currentFileView.FilePath = auto.TargetFilePath;
                        currentFileView.CurrentLineNo = (int)auto.Statistics.CurrentLineNo;

                        //不等于等于支持的代码格式不需要启动定时器
                        if (true == isCodeView)
                            messageTimer.Start();
                        if (true == isCodeView && !timer.IsEnabled)
                            timer.Start();
                    }
                    else if (!string.IsNullOrWhiteSpace(currentFileView.FilePath))
                    {
                        currentFileView.FilePath = string.Empty;
                        currentFileView.CurrentLineNo = 0;
                    }
                }
                // Subscribed after the initial content is set, even when the target path is empty,
                // so a later load still updates the view. Subfile loads reuse the same handler.
                auto.FileLoaded += AutoLoadFile;
                auto.FileUnloaded += AutoUnLoadFile;
                auto.SubfileLoaded += AutoLoadFile;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("CodeView:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 检测文件是否按存在，不存在弹出提示
        /// </summary>
        private void CheckFile(object sender, EventArgs e)
        {
            // Despite its name, `toolPathFileExist` is true once the "missing file" warning has
            // been logged. It makes the one-second timer log only once per disappearance, and
            // resets when the file exists again.
            if (File.Exists(currentFileView.FilePath))
            {
                toolPathFileExist = false;
            }
            else
            {
                if (!toolPathFileExist)
                {
                    Log.Warning(Localizer.LS("UI.Controls.CodeView.xxProcesFileNotExist", "加工文件不存在！"));
                    toolPathFileExist = true;
                }
            }
        }

        /// <summary>
        /// 刷新当前行号
        /// </summary>
        private void RefreshCurrentLineNo(object sender, EventArgs e)
        {
            try
            {
                // Only assigns when the line changed, so the view is not updated every 0.3 s with
                // the same value.
                if (currentFileView.CurrentLineNo != (int)auto.Statistics.CurrentLineNo)
                    currentFileView.CurrentLineNo = (int)auto.Statistics.CurrentLineNo;
            }
            catch (Exception err)
            {
                Log.Warning(string.Format("CodeView:{0}", err.Message));
            }
        }

        /// <summary>
        /// 使用代码高亮
        /// </summary>
        public bool EnableCodeHighlight
        {
            get { return enableCodeHighlight; }
            set { enableCodeHighlight = value; }
        }

        /// <summary>
        /// 使用前后翻页
        /// </summary>
        public bool EnablePageUpPageDown
        {
            get { return enablePageUpPageDown; }
            set { enablePageUpPageDown = value; }
        }

        /// <summary>
        /// 一页行数
        /// </summary>
        public int CurrentPageCount
        {
            // Reads from `currentFileView`, so accessing this before initialization throws
            // `NullReferenceException`.
            get { return currentFileView.ShowCount; }
        }

        /// <summary>
        /// G指令颜色
        /// </summary>
        public Brush CodeColor_G
        {
            get { return codeColor_G; }
            set
            {
                codeColor_G = value;
                UpdateBrushColor();
            }
        }

        /// <summary>
        /// MTSF指令色
        /// </summary>
        public Brush CodeColor_MTSF
        {
            get { return codeColor_MTSF; }
            set
            {
                codeColor_MTSF = value;
                UpdateBrushColor();
            }
        }

        /// <summary>
        /// 其他代码颜色
        /// </summary>
        public Brush CodeColor_Other
        {
            get { return codeColor_Other; }
            set
            {
                codeColor_Other = value;
                UpdateBrushColor();
            }
        }

        /// <summary>
        /// 代码进行操作
        /// </summary>
        /// <param name="direction">方向 向上 0 向下 1 向左 2 向右 3</param>
        /// <param name="offset">偏移量</param>
        public void ScrollCodeView(int direction, int offset)
        {
            // The integer is cast without a range check. Per the parameter doc, 0 to 3 are up,
            // down, left and right.
            var temp = (CurrentFileView.Direction)direction;
            currentFileView?.ScorllCodeView(temp, offset);
        }

        /// <summary>
        /// 更新代码颜色
        /// </summary>
        private void UpdateBrushColor()
        {
            // Null-conditional because the colour setters may run before `OnInitialized` creates
            // the view.
            currentFileView?.SetCodeGroupBrush(CharGroupName.G, codeColor_G);
            currentFileView?.SetCodeGroupBrush(CharGroupName.MTSF, codeColor_MTSF);
            currentFileView?.SetCodeGroupBrush(CharGroupName.Other, codeColor_Other);
        }

        /// <summary>
        /// auto文件加载成功事件
        /// </summary>
        private void AutoLoadFile(object sender, EventArgs e)
        {
            // Polling stops and any in-progress drawing is cancelled before the view is pointed at
            // a new file.
            messageTimer.Stop();
            messageTimer.IsEnabled = false;
            timer.Stop();
            timer.IsEnabled = false;

            currentFileView.CancelDrawWorker();

            // The content switch and timer restarts run synchronously on the control's dispatcher,
            // which owns `Content` and the timers.
            Dispatcher.Invoke(() =>
            {
                try
                {
                    // If the event args are not `FileEventArgs`, this throws
                    // `NullReferenceException`, which is logged below and leaves polling stopped.
                    var filePath = (e as FileEventArgs).FileName;

                    bool? isCodeView;
                    SetContent(filePath, out isCodeView);

                    // When the new file is unsupported, the text block is shown but
                    // `currentFileView` keeps its previous path and line.
                    if (isCodeView != false)
                    {
                        currentFileView.FilePath = filePath;
                        currentFileView.CurrentLineNo = (int)auto.Statistics.CurrentLineNo;

                        if (true == isCodeView)
                            messageTimer.Start();

                        if (true == isCodeView && !timer.IsEnabled)
                            timer.Start();
                    }
                }
                catch (Exception ex)
                {
                    Log.Warning($"CodeView异常，异常信息：{ex.Message}");
                }
            });
        }

        /// <summary>
        /// auto文件卸载成功事件
        /// </summary>
        private void AutoUnLoadFile(object sender, EventArgs e)
        {
            // Polling stays off after an unload until the next file load or `UpdateSource`
            // restarts it.
            messageTimer.Stop();
            messageTimer.IsEnabled = false;
            timer.Stop();
            timer.IsEnabled = false;

            currentFileView.CancelDrawWorker();

            Dispatcher.Invoke(() =>
            {
                try
                {
                    var filePath = (e as FileEventArgs).FileName;

                    bool? isCodeView;
                    // Content is still chosen from the unloaded file's name. An empty name sets
                    // `Content` to null, while the view's path is cleared in every case.
                    SetContent(filePath, out isCodeView);

                    currentFileView.FilePath = string.Empty;
                    currentFileView.CurrentLineNo = 0;
                }
                catch (Exception ex)
                {
                    Log.Warning($"CodeView异常，异常信息：{ex.Message}");
                }
            });
        }

        /// <summary>
        /// 根据文件类型填充数据
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="isCodeView">支持代码显示为true 未知类型设为NULL，不支持为FALSE</param>
        private void SetContent(string filePath, out bool? isCodeView)
        {
            // Three outcomes: true hosts the code view; null means no path, with `Content`
            // cleared; false means the text block is shown.
            isCodeView = false;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                this.Content = null;
                isCodeView = null;
                return;
            }

            //转换为大写 进行判断
            var fileExtensionName = Path.GetExtension(filePath).Replace(".", "").ToUpper();
            if (!extensionMapping.ContainsKey(fileExtensionName))
            {
                this.Content = textBlock;
                return;
            }

            switch (extensionMapping[fileExtensionName])
            {
                //文本文件是用g代码解析，带后缀显示
                case FileType.G:
                // `G` and `PLT` both use the code view and enable the timers in the callers.
                case FileType.PLT:
                    Content = currentFileView;
                    isCodeView = true;
                    break;

                // These types are recognized by the mapping but are shown as unsupported, and the
                // result stays false.
                case FileType.ENG:
                case FileType.DXF:
                case FileType.NCE:
                case FileType.NCEX:
                    Content = textBlock;
                    break;

                default:
                    Content = textBlock;
                    break;
            }
        }

        /// <summary>
        /// 获取Auto
        /// </summary>
        /// <param name="autoPath"></param>
        /// <returns></returns>
        private Auto GetAuto(string autoPath)
        {
            if (string.IsNullOrWhiteSpace(autoPath))
            {
                throw new Exception("autoPath is NullOrWhiteSpace");
            }

            // Any object that is missing or not an `Auto` gives null and is rejected below.
            // Callers catch the exception and log it.
            var phoenixObject = Bravevia.Phoenix.Framework.Phoenix.GetObject(autoPath) as Auto;
            if (phoenixObject == null)
            {
                throw new Exception("autoPath is not exist");
            }

            return phoenixObject;
        }
    }
}
