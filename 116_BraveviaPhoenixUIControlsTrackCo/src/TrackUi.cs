/*
 * Hosts a native track view inside a WinForms panel and drives it from a toolbar, passing each
 * button's integer code to a native call along with Track.ctrlInstance. The constructor creates
 * the TrackComponent. Initialize then sets up the track, creates the native view on the panel's
 * handle and localizes the button texts. OnLoad wires the buttons and keeps the native window
 * sized to the panel. The full-screen and window buttons move this control between its original
 * parent and the active form or WPF window through native SetParent, and closing that window moves
 * it back. Dispose deletes the native view.
 */
#pragma warning disable 1591

namespace Bravevia.Phoenix.UI.Controls.TrackControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.UI.Controls.TrackControl.Properties;

    public partial class TrackUi : UserControl
    {
        private double autoloadtrackfilesize = 10; // 设置轨迹文件自动加载的大小，单位M

        public TrackUi()
        {
            this.InitializeComponent();

            // Every native call below reads Track.ctrlInstance, so Track must be set here before
            // Initialize, OnLoad or ProcessCmdKey run.
            this.Track = new TrackComponent();
        }

        /// <summary>
        /// 轨迹控件
        /// 构造对象的时候初始化轨迹控件的指针.事件触发对象
        /// </summary>
        public TrackComponent Track { get; internal set; }

        /// <summary>
        /// 设置自动加载轨迹文件的大小
        /// </summary>
        public double AutoLoadTrackFileSize
        {
            get
            {
                return this.autoloadtrackfilesize;
            }

            set
            {
                this.autoloadtrackfilesize = value;
            }
        }

        /// <summary>
        /// 设置操作模式
        /// </summary>
        /// <param name="operationtype">操作模式类型  ZoomOut = 0, ZoomIn, Move, ZoomReset</param>
        internal void SetOperation(int operationtype)
        {
            // The integer goes to the native side unchecked; the handlers in OnLoad pass Operation
            // enum values cast to int.
            NativeMethods.SetOperation(Track.ctrlInstance, operationtype);
        }

        /// <summary>
        /// 设置行为模式
        /// </summary>
        /// <param name="actiontype">行为类型 WindowTyle = 0, MileageKay, Current, Clear, Update);</param>
        internal void SetAction(int actiontype)
        {
            NativeMethods.SetAction(Track.ctrlInstance, actiontype);
        }

        /// <summary>
        /// 设置轨迹显示的投影方向
        /// </summary>
        /// <param name="projectMode">nw, ne,sw,se,left,top, right,bottom.front,back</param>
        internal void SetProjectMode(int projectMode)
        {
            NativeMethods.SetProjectMode(Track.ctrlInstance, projectMode);
        }

        /// <summary>
        /// Order matters here: Track.Initilized runs first, then the paint styles are set, and only
        /// then is the native view created with the panel's handle.
        /// </summary>
        internal virtual void Initialize()
        {
            Track.Initilized();

            this.SetStyle(ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.OptimizedDoubleBuffer |
               ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);

            // Reading trackHost.Handle creates the panel's window handle if it does not exist yet,
            // so the native view always gets a real window.
            NativeMethods.Create(Track.ctrlInstance, this.trackHost.Handle);

            // Each button text comes from Localizer.LS with a key and the matching Resources
            // string, replacing the placeholder texts set in InitializeComponent.
            this.move0.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Move", Resources.Trace_Move);
            this.zoomIn.Text = Localizer.LS("UI.Controls.TrackControl.Trace_ZoomIn", Resources.Trace_ZoomIn);
            this.zoomOut.Text = Localizer.LS("UI.Controls.TrackControl.Trace_ZoomOut", Resources.Trace_ZoomOut);
            this.current.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Current", Resources.Trace_Current);
            this.fixWindow.Text = Localizer.LS("UI.Controls.TrackControl.Trace_FixWindow", Resources.Trace_FixWindow);
            this.clear.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Clear", Resources.Trace_Clear);
            this.top.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Top", Resources.Trace_Top);
            this.bottom.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Bottom", Resources.Trace_Bottom);
            this.left.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Left", Resources.Trace_Left);
            this.right.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Right", Resources.Trace_Right);
            this.forward.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Forward", Resources.Trace_Forward);
            this.back.Text = Localizer.LS("UI.Controls.TrackControl.Trace_Back", Resources.Trace_Back);
            this.sw.Text = Localizer.LS("UI.Controls.TrackControl.Trace_SW", Resources.Trace_SW);
            this.se.Text = Localizer.LS("UI.Controls.TrackControl.Trace_SE", Resources.Trace_SE);
            this.ne.Text = Localizer.LS("UI.Controls.TrackControl.Trace_NE", Resources.Trace_NE);
            this.nw.Text = Localizer.LS("UI.Controls.TrackControl.Trace_NW", Resources.Trace_NW);
            this.fullScreenMode.Text = Localizer.LS("UI.Controls.TrackControl.Trace_FullScreenMode", Resources.Trace_FullScreenMode);
            this.windowMode.Text = Localizer.LS("UI.Controls.TrackControl.Trace_WindowMode", Resources.Trace_WindowMode);
        }

        /// <summary>
        /// 重置D3D窗口显示坐标
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Toolbar visibility is read from Track only once, at load; later changes to
            // IsToolStripVisible are not applied here.
            this.toolStrip1.Visible = Track.IsToolStripVisible;

            // The first three buttons send Operation codes; move0 selects Move, zoomIn ZoomIn,
            // zoomOut ZoomOut.
            this.move0.Click += (o, ex) =>
            {
                this.SetOperation((int)Operation.Move);
            };

            this.zoomIn.Click += (o, ex) =>
            {
                this.SetOperation((int)Operation.ZoomIn);
            };

            this.zoomOut.Click += (o, ex) =>
            {
                this.SetOperation((int)Operation.ZoomOut);
            };

            // The action buttons send Action codes; fixWindow sends Action.WindowType and clear
            // sends Action.Clear.
            this.current.Click += (o, ex) =>
            {
                this.SetAction((int)Action.Current);
            };

            this.fixWindow.Click += (o, ex) =>
            {
                this.SetAction((int)Action.WindowType);
            };

            this.clear.Click += (o, ex) =>
            {
                this.SetAction((int)Action.Clear);
            };

            // The direction buttons send ProjectMode codes; forward and back map to Forward and
            // Back.
            this.top.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.Top);
            };

            this.bottom.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.Bottom);
            };

            this.left.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.left);
            };

            this.right.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.Right);
            };

            this.forward.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.Forward);
            };

            this.back.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.Back);
            };

            this.sw.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.SW);
            };

            this.se.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.SE);
            };

            this.ne.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.NE);
            };

            this.nw.Click += (o, ex) =>
            {
                this.SetProjectMode((int)ProjectMode.NW);
            };

            // The initial placement uses the panel's client rectangle, whose X and Y are 0 in
            // WinForms, e.g. (0, 0, 712, 505) at the designer size.
            Rectangle rect = this.trackHost.ClientRectangle;
            NativeMethods.SetWindowPosition(Track.ctrlInstance, rect.X, rect.Y, rect.Width, rect.Height);

            // These locals are captured by both mode handlers below, so values found by
            // FindActiveWindow on one click persist into later clicks; currentparent is the parent
            // at load time.
            var currentparent = this.Parent;
            System.Windows.Window winActive = null;
            Form formActive = null;
            System.Windows.Interop.WindowInteropHelper winInter = null;

            // Repositioning on every panel paint keeps the native window matched to the docked
            // panel after each resize.
            this.trackHost.Paint += (o, ex) =>
            {
                var rec = this.trackHost.ClientRectangle;
                NativeMethods.SetWindowPosition(Track.ctrlInstance, rec.X, rec.Y, rec.Width, rec.Height);
            };

            this.fullScreenMode.Click += (o, ex) =>
            {
                // The control is moved only if its native parent is not already the active WPF
                // window or form.
                this.FindActiveWindow(currentparent, ref winActive, ref formActive, ref winInter);

                if ((winInter == null || winInter.Handle != NativeMethods.GetParent(this.Handle)) && (formActive == null || formActive.Handle != NativeMethods.GetParent(this.Handle)))
                {
                    // GetClientRect returns a rectangle with left and top at 0, so right and
                    // bottom are the width and height.
                    Rect rect1 = new Rect();
                    if (winInter != null)
                        NativeMethods.GetClientRect(winInter.Handle, ref rect1);
                    else if (formActive != null)
                        NativeMethods.GetClientRect(formActive.Handle, ref rect1);

                    this.ClientSize = new System.Drawing.Size(rect1.right, rect1.bottom);
                    // The control is placed 25 pixels down, the toolbar height; e.g. a 1920x1000
                    // client area gives bounds (0, 25, 1920, 1000).
                    this.Bounds = new System.Drawing.Rectangle(0, 25, rect1.right, rect1.bottom);

                    // Reparenting is done through native SetParent, so the WinForms Parent and
                    // Controls collections are not changed.
                    if (winInter != null)
                        NativeMethods.SetParent(this.Handle, winInter.Handle);
                    else if (formActive != null)
                        NativeMethods.SetParent(this.Handle, formActive.Handle);
                }

            };

            this.windowMode.Click += (o, ex) =>
            {
                this.FindActiveWindow(currentparent, ref winActive, ref formActive, ref winInter);

                // This runs only when full-screen moved the control away; it is resized to the
                // original parent's client area at (0, 0) and reattached to it.
                if (currentparent.Handle != NativeMethods.GetParent(this.Handle))
                {
                    this.ClientSize = currentparent.ClientSize;
                    this.Bounds = new System.Drawing.Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
                    NativeMethods.SetParent(this.Handle, currentparent.Handle);
                }
            };

            base.OnLoad(e);
        }

        // 没有WPF应用程序时，使用WinForms的激活窗口；否则查找激活的System.Windows窗口
        // 如果找到了winActive， 那么就用winActive窗口初始化winInter，否则使用mainwindow初始化winInter
        private void FindActiveWindow(Control currentparent, ref System.Windows.Window winActive, ref Form formActive, ref System.Windows.Interop.WindowInteropHelper winInter)
        {
            // Without a WPF Application, Form.ActiveForm is used, which is null when no form of
            // the application is active. Each call adds another closing handler, but after the
            // first restore Closing's parent check makes the rest do nothing.
            if (System.Windows.Application.Current == null)
            {
                formActive = Form.ActiveForm;
                if (formActive != null)
                {
                    formActive.FormClosing += (o, ex) =>
                       {
                           this.Closing(currentparent);
                       };
                }
            }
            else
            {
                // If no window is active now, winActive keeps the value from an earlier call,
                // because it is not reset before the search.
                foreach (System.Windows.Window win in System.Windows.Application.Current.Windows)
                {
                    if (win.IsActive)
                    {
                        winActive = win;
                        break;
                    }
                }

                // When no WPF window is active, MainWindow is used; WindowInteropHelper exposes
                // its HWND for GetClientRect and SetParent.
                System.Windows.Window window = winActive == null ? System.Windows.Application.Current.MainWindow : winActive;
                winInter = new System.Windows.Interop.WindowInteropHelper(window);
                window.Closing += (o, ex) =>
                {
                    this.Closing(currentparent);
                };
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every command-key message is passed to the native view with its window, message id,
            // LParam and WParam before normal WinForms key handling runs.
            NativeMethods.WndProc(this.Track.ctrlInstance, msg.HWnd, msg.Msg, msg.LParam, msg.WParam);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 当运行全屏模式的时候，当主窗口关闭的时候，用户控件进行还原
        /// </summary>
        private void Closing(Control currentparent)
        {
            // The control is restored only if its native parent differs from the original; unlike
            // window mode, Bounds is not reset here.
            if (currentparent.Handle != NativeMethods.GetParent(this.Handle))
            {
                this.ClientSize = currentparent.ClientSize;
                NativeMethods.SetParent(this.Handle, currentparent.Handle);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The native view is deleted only once, while the control is not yet disposed. If
            // Track is null, the method returns before components.Dispose and base.Dispose run.
            if (!this.IsDisposed)
            {
                if (this.Track == null)
                    return;

                NativeMethods.DeleteTraceCtrl(this.Track.ctrlInstance);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton move0;
        private ToolStripButton zoomIn;
        private ToolStripButton zoomOut;
        private ToolStripButton current;
        private ToolStripButton fixWindow;
        private ToolStripButton clear;
        private ToolStripButton top;
        private ToolStripButton bottom;
        private ToolStripButton left;
        private ToolStripButton right;
        private ToolStripButton forward;
        private ToolStripButton back;
        private ToolStripButton sw;
        private ToolStripButton se;
        private ToolStripButton ne;
        private ToolStripButton nw;
        private ToolStripButton fullScreenMode;
        private ToolStripButton windowMode;
        private Panel trackHost;

        /// <summary>
        /// Builds a toolbar of 18 image-only 23x22 buttons on a 25-pixel strip, plus a panel that
        /// fills the rest. The panel is added before the strip, so docking gives the strip the top
        /// and the panel the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.move0 = new System.Windows.Forms.ToolStripButton();
            this.zoomIn = new System.Windows.Forms.ToolStripButton();
            this.zoomOut = new System.Windows.Forms.ToolStripButton();
            this.current = new System.Windows.Forms.ToolStripButton();
            this.fixWindow = new System.Windows.Forms.ToolStripButton();
            this.clear = new System.Windows.Forms.ToolStripButton();
            this.top = new System.Windows.Forms.ToolStripButton();
            this.bottom = new System.Windows.Forms.ToolStripButton();
            this.left = new System.Windows.Forms.ToolStripButton();
            this.right = new System.Windows.Forms.ToolStripButton();
            this.forward = new System.Windows.Forms.ToolStripButton();
            this.back = new System.Windows.Forms.ToolStripButton();
            this.sw = new System.Windows.Forms.ToolStripButton();
            this.se = new System.Windows.Forms.ToolStripButton();
            this.ne = new System.Windows.Forms.ToolStripButton();
            this.nw = new System.Windows.Forms.ToolStripButton();
            this.fullScreenMode = new System.Windows.Forms.ToolStripButton();
            this.windowMode = new System.Windows.Forms.ToolStripButton();
            this.trackHost = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.move0,
            this.zoomIn,
            this.zoomOut,
            this.current,
            this.fixWindow,
            this.clear,
            this.top,
            this.bottom,
            this.left,
            this.right,
            this.forward,
            this.back,
            this.sw,
            this.se,
            this.ne,
            this.nw,
            this.fullScreenMode,
            this.windowMode});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(712, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // move0
            // 
            this.move0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.move0.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.move1;
            this.move0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.move0.Name = "move0";
            this.move0.Size = new System.Drawing.Size(23, 22);
            this.move0.Text = "move";
            // 
            // zoomIn
            // 
            this.zoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomIn.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.zoomIn1;
            this.zoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomIn.Name = "zoomIn";
            this.zoomIn.Size = new System.Drawing.Size(23, 22);
            this.zoomIn.Text = "toolStripButton1";
            // 
            // zoomOut
            // 
            this.zoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOut.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.zoomOut1;
            this.zoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOut.Name = "zoomOut";
            this.zoomOut.Size = new System.Drawing.Size(23, 22);
            this.zoomOut.Text = "toolStripButton1";
            // 
            // current
            // 
            this.current.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.current.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.current1;
            this.current.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.current.Name = "current";
            this.current.Size = new System.Drawing.Size(23, 22);
            this.current.Text = "toolStripButton1";
            // 
            // fixWindow
            // 
            this.fixWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fixWindow.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.fixWindow1;
            this.fixWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fixWindow.Name = "fixWindow";
            this.fixWindow.Size = new System.Drawing.Size(23, 22);
            this.fixWindow.Text = "toolStripButton1";
            // 
            // clear
            // 
            this.clear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clear.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.clear1;
            this.clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clear.Name = "clear";
            this.clear.Size = new System.Drawing.Size(23, 22);
            this.clear.Text = "toolStripButton1";
            // 
            // top
            // 
            this.top.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.top.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.top1;
            this.top.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.top.Name = "top";
            this.top.Size = new System.Drawing.Size(23, 22);
            this.top.Text = "toolStripButton1";
            // 
            // bottom
            // 
            this.bottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bottom.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.bottom1;
            this.bottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bottom.Name = "bottom";
            this.bottom.Size = new System.Drawing.Size(23, 22);
            this.bottom.Text = "toolStripButton1";
            // 
            // left
            // 
            this.left.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.left.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.left1;
            this.left.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.left.Name = "left";
            this.left.Size = new System.Drawing.Size(23, 22);
            this.left.Text = "toolStripButton1";
            // 
            // right
            // 
            this.right.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.right.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.right1;
            this.right.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.right.Name = "right";
            this.right.Size = new System.Drawing.Size(23, 22);
            // 
            // forward
            // 
            this.forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.forward.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.forward1;
            this.forward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forward.Name = "forward";
            this.forward.Size = new System.Drawing.Size(23, 22);
            this.forward.Text = "toolStripButton1";
            // 
            // back
            // 
            this.back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.back.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.back1;
            this.back.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.back.Name = "back";
            this.back.Size = new System.Drawing.Size(23, 22);
            this.back.Text = "toolStripButton1";
            // 
            // sw
            // 
            this.sw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sw.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.sw1;
            this.sw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sw.Name = "sw";
            this.sw.Size = new System.Drawing.Size(23, 22);
            this.sw.Text = "toolStripButton1";
            // 
            // se
            // 
            this.se.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.se.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.se1;
            this.se.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.se.Name = "se";
            this.se.Size = new System.Drawing.Size(23, 22);
            this.se.Text = "toolStripButton1";
            // 
            // ne
            // 
            this.ne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ne.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.ne1;
            this.ne.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ne.Name = "ne";
            this.ne.Size = new System.Drawing.Size(23, 22);
            this.ne.Text = "toolStripButton1";
            // 
            // nw
            // 
            this.nw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nw.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.nw1;
            this.nw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nw.Name = "nw";
            this.nw.Size = new System.Drawing.Size(23, 22);
            this.nw.Text = "toolStripButton1";
            // 
            // fullScreenMode
            // 
            this.fullScreenMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenMode.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.fullScreenMode1;
            this.fullScreenMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenMode.Name = "fullScreenMode";
            this.fullScreenMode.Size = new System.Drawing.Size(23, 22);
            this.fullScreenMode.Text = "toolStripButton1";
            // 
            // windowMode
            // 
            this.windowMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.windowMode.Image = global::Bravevia.Phoenix.UI.Controls.TrackControl.Properties.Resources.windowMode1;
            this.windowMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.windowMode.Name = "windowMode";
            this.windowMode.Size = new System.Drawing.Size(23, 22);
            this.windowMode.Text = "toolStripButton1";
            // 
            // trackHost
            // 
            this.trackHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackHost.Location = new System.Drawing.Point(0, 25);
            this.trackHost.Name = "trackHost";
            this.trackHost.Size = new System.Drawing.Size(712, 505);
            this.trackHost.TabIndex = 1;
            // 
            // TrackUi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackHost);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TrackUi";
            this.Size = new System.Drawing.Size(712, 530);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
