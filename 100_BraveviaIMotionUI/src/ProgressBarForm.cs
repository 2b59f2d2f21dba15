/*
 * Two modal dialogs show a marquee progress bar while long-running work runs, and they keep the
 * dialog open until that work ends. ProgressBarForm runs one Func<bool> on a dedicated thread when
 * it loads. It marshals the outcome back to the UI thread, and it refuses to close while the work
 * is still running. ProgressBarForm2 runs a queue of registered delegates one after another during
 * Load, each raced against its own countdown. It stores each return value under the token that
 * AddMethod handed out, and its static ShowDialog helpers wrap a single step and read that value
 * back after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using System.Threading.Tasks;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 进度条窗口 
    /// </summary>
    /// <example>
    /// 例子
    /// <code>
    /// using (var frm=new ProgressBarForm())
    /// {
    ///     frm.SetTitle("自动修正中");
    ///     frm.SetTip("正在执行颜色修正", "修正失败！", "修正成功！");//设置提示文本
    ///     frm.EnableGlass = false;
    ///     frm.WorkHandler = delegate()
    ///     {
    ///         //编写耗时操作
    ///         return 成功;
    ///     };
    ///     
    ///     frm.ShowDialog();
    /// }
    /// </code>
    /// </example>
    public class ProgressBarForm : Office2007Form, IMultLanguageNotFinished
    {
        /// <summary>
        /// Runs on the worker thread; returning true counts as success, while a null handler or an
        /// exception counts as failure.
        /// </summary>
        public Func<bool> WorkHandler;//耗时操作

        public ExecuteStatus Status { get; private set; } //执行操作的状态

        /// <summary>
        /// Only the action posted back by ExecuteFunction moves this off 正在执行, and FormClosing
        /// refuses to close until it does.
        /// </summary>
        private ExecuteStatus exeStatus = ExecuteStatus.正在执行;//执行状态

        private string tipStartText;//开始提示文本
        private string tipfailedText;//完成提示文本
        /// <summary>
        /// When this stays null, success closes the form at once instead of showing the text and
        /// the close button.
        /// </summary>
        private string tipSuccessText;//完成提示文本

        private Thread workTread = null;

        private System.Windows.Forms.Button btnClose;
        private LabelX labelTip;
        private ProgressBarX pbStatus;
        private IContainer components = null;

        public ProgressBarForm()
        {
            EnableGlass = false;
            InitializeComponent();
            btnClose.Text = "关闭";
            labelTip.Text = "正在执行....";
            Text = "正在执行操作...";
            exeStatus = ExecuteStatus.正在执行;
        }
        
        public ProgressBarForm SetTitle(string title)
        {
            Text = title;
            return this;
        }

        /// <summary>
        /// Sets only the start and failure texts and leaves tipSuccessText alone, so a successful
        /// run closes the window unless the three-argument overload was used.
        /// </summary>
        public ProgressBarForm SetTip(string tip1, string tip2)
        {
            tipStartText = tip1;
            tipfailedText = tip2;
            return this;
        }

        /// <summary>
        /// tip1 :正执行提示文本，tip2：执行成功提示文字，tip3：执行失败提示文本
        /// </summary>
        public ProgressBarForm SetTip(string tip1, string tip2, string tip3)
        {
            // Arguments are remapped: tip2 becomes the success text, and tip3 is passed on as the
            // failure text, so SetTip("a","b","c") shows "b" on success and "c" on failure.
            tipSuccessText = tip2;
            SetTip(tip1, tip3);
            return this;
        }

        private void ProgressBarForm_Load(object sender, EventArgs e)
        {
            labelTip.Text = tipStartText;
            // The thread starts at Load, so WorkHandler and the tip texts must be set before
            // ShowDialog is called.
            workTread = new Thread(ExecuteFunction);
            workTread.Start();
        }

        private void ProgressBarForm_Shown(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 执行任务方法
        /// </summary>
        private void ExecuteFunction()
        {
            bool rt = false;
            try
            {
                if (WorkHandler != null)
                    rt = WorkHandler(); //开始执行需要处理的耗时操作
            }
            catch (Exception ex)
            {
                rt = false;
                LogHelper.Error(ex.GetBaseMessage(), LogLevel.Fatal);
            }

            // Control and form members may only be touched on the UI thread, so the outcome is
            // applied inside a delegate that BeginInvoke queues there.
            Action action = delegate()
            {
                if (rt)
                {
                    exeStatus = ExecuteStatus.成功;
                    if (tipSuccessText == null)
                    {
                        // exeStatus is already 成功 at this point, so FormClosing lets this close
                        // proceed.
                        Close(); //窗口关闭
                    }
                    else
                    {
                        btnClose.Visible = true;
                        pbStatus.Visible = false;
                        labelTip.Text = tipSuccessText;
                    }
                }
                else
                {
                    exeStatus = ExecuteStatus.失败;
                    btnClose.Visible = true;
                    pbStatus.Visible = false;
                    labelTip.Text = tipfailedText;
                }
            };

            BeginInvoke(action);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ProgressBarForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This also blocks the title-bar close button while the work thread is running.
            if (exeStatus == ExecuteStatus.正在执行) //正在执行时禁止关闭窗口
            {
                e.Cancel = true;
            }
            else
            {
                Status = exeStatus;
                WorkHandler = null; //清空函数
                // The posted action can run before the worker thread has fully returned, so the
                // thread state is checked before aborting it.
                if (workTread.ThreadState != System.Threading.ThreadState.Stopped) //终止线程
                    workTread.Abort();

                // ShowDialog returns Yes after success and No after failure.
                DialogResult = exeStatus == ExecuteStatus.成功 ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.No;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressBarForm));
            btnClose = new System.Windows.Forms.Button();
            labelTip = new LabelX();
            pbStatus = new ProgressBarX();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.BackColor = SystemColors.Control;
            btnClose.Location = new Point(153, 66);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 29);
            btnClose.TabIndex = 3;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Visible = false;
            btnClose.Click += new EventHandler(buttonClose_Click);
            // 
            // labelTip
            // 
            labelTip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelTip.BackgroundStyle.CornerType = eCornerType.Square;
            labelTip.Location = new Point(11, 19);
            labelTip.Name = "labelTip";
            labelTip.Size = new Size(383, 23);
            labelTip.TabIndex = 4;
            labelTip.Text = "正在执行....";
            labelTip.TextAlignment = StringAlignment.Center;
            // 
            // pbStatus
            // 
            pbStatus.BackgroundStyle.CornerType = eCornerType.Square;
            pbStatus.Location = new Point(11, 59);
            pbStatus.MarqueeAnimationSpeed = 40;
            pbStatus.Name = "pbStatus";
            pbStatus.ProgressType = eProgressItemType.Marquee;
            pbStatus.Size = new Size(383, 23);
            pbStatus.Step = 5;
            pbStatus.TabIndex = 2;
            pbStatus.Text = "progressBarX1";
            // 
            // ProgressBarForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(405, 114);
            Controls.Add(btnClose);
            Controls.Add(labelTip);
            Controls.Add(pbStatus);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "ProgressBarForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "正在执行操作...";
            FormClosing += new FormClosingEventHandler(ProgressBarForm_FormClosing);
            Load += new EventHandler(ProgressBarForm_Load);
            Shown += new EventHandler(ProgressBarForm_Shown);
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// 进度条窗口 
    /// </summary>
    public class ProgressBarForm2 : Office2007Form
    {
        #region 成员 
        /// <summary>
        /// When true, the finally block in Load closes the dialog; otherwise the button is shown
        /// for the user to close it.
        /// </summary>
        public bool AutoClose { get; set; }
        public ExecuteStatus Status { get; private set; } = ExecuteStatus.None;
        /// <summary>
        /// Keyed by step token and pre-filled with null by AddMethod, so a step that failed or
        /// never ran still has an entry that reads as null.
        /// </summary>
        public Dictionary<string, object> Results { get; } = new Dictionary<string, object>();

        public bool ThrowError { get; set; } = false;

        /// <summary>
        /// Captured when the form is constructed, so it records the creator's call stack.
        /// </summary>
        public StackTrace StackTrace { get; } = new StackTrace(); 
        private readonly List<Info> infos = new List<Info>();
        #endregion

        private ProgressBarX pbStatus;
        private ButtonX buttonX1;
        private LabelX lblDescription;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelX lblRemain;
        private LabelX lblStep;
        private IContainer components = null;

        public ProgressBarForm2()
        {
            EnableGlass = false;
            InitializeComponent();
            // Pinning both limits to the designer size makes the dialog non-resizable.
            this.MaximumSize = MinimumSize = this.Size;
        }


        /// <summary>
        /// Steps run in registration order, and each is awaited so the UI thread keeps pumping
        /// messages; the first exception skips every later step.
        /// </summary>
        private async void ProgressBarForm_Load(object sender, EventArgs e)
        {
            try
            {
                buttonX1.Visible = false;
                pbStatus.Visible = true;

                foreach (Info info in infos)
                {
                    lblStep.Visible = true;
                    lblDescription.Text = info.Description;
                    lblRemain.Text = null;

                    // Func is covariant, so a Func<Task<T>> also matches here. Such delegates are
                    // invoked on the UI thread and return their own task, while any other delegate
                    // is run on the thread pool through Task.Run.
                    if (info.Method is Func<Task>)
                    {
                        Results[info.Token] = await Execute((info.Method.DynamicInvoke(null) as Task), info.Timespan);
                    }
                    else
                    {
                        Results[info.Token] = await Execute(Task.Run(() => info.Method.DynamicInvoke(null)), info.Timespan);
                    }

                    lblStep.Visible = false;
                    lblRemain.Text = Lang.GetText("success");
                }

                Status = ExecuteStatus.Success;
            }
            catch (Exception ex)
            {
                // A step that outlives its countdown reports OverTime; any other exception reports
                // Fail.
                Status = ex is TimeoutException ? ExecuteStatus.OverTime : ExecuteStatus.Fail;

                lblStep.Visible = false;
                lblRemain.Text = Status.GetDescription();
                LogHelper.Error(ex.GetBaseMessage(), LogLevel.Fatal);
                
                if (ThrowError)
                {
                    // The finally block still runs before the exception leaves this handler, so
                    // the button or auto-close happens first.
                    throw ex;
                }
            }
            finally
            {
                pbStatus.Visible = false;

                if (!AutoClose)
                {
                    buttonX1.Visible = true;
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Races the step against a countdown. If the step wins, the countdown is cancelled and the
        /// step is awaited so that its exception surfaces. For a Task&lt;T&gt;, reflection then
        /// reads its Result as the value.
        /// </summary>
        private async Task<object> Execute(Task task, int timeout)
        {
            using (var cancellationTokenSource = new System.Threading.CancellationTokenSource())
            {
                var completedTask = await Task.WhenAny(task, Delay(timeout, cancellationTokenSource.Token));
                if (completedTask == task)
                {
                    cancellationTokenSource.Cancel();
                    await task;
                    return task.GetType().GetProperty("Result")?.GetValue(task);
                }
                else
                {
                    // Only the wait ends here; the step's task is not cancelled.
                    throw new TimeoutException("The operation has timed out.");
                }
            }
        }

        /// <summary>
        /// 延迟
        /// </summary>
        private async Task Delay(int millisecondsDelay, System.Threading.CancellationToken cancellationToken)
        {
            // Awaits resume on the UI thread, so the label can be written directly. It refreshes
            // every 500 ms with the remaining seconds truncated, e.g. 29.7 s left shows "29s"; the
            // loop ends at dueTime, which completes this task and lets WhenAny pick it.
            DateTime dueTime = DateTime.Now.AddMilliseconds(millisecondsDelay);

            while (!cancellationToken.IsCancellationRequested && DateTime.Now < dueTime)
            {
                lblRemain.Text = $"{Lang.GetText("maximum execution time")}:{(int)dueTime.Subtract(DateTime.Now).TotalSeconds}s";
                await Task.Delay(500, cancellationToken);
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns the step's token, which is the key to read its return value from Results after
        /// the dialog closes; timespan is in milliseconds.
        /// </summary>
        public string AddMethod(string message, Delegate method, int timespan = 30000)
        {
            var info = new Info()
            {
                Description = message,
                Timespan = timespan,
                Method = method
            };
            infos.Add(info);
            Results[info.Token] = null;
            return info.Token;
        }

        public string AddMethod(string message, Func<Task> method, int timespan = 30000)
        {
            var info = new Info()
            {
                Description = message,
                Timespan = timespan,
                Method = method
            };
            infos.Add(info);
            Results[info.Token] = null;
            return info.Token;
        }


        /// <summary>
        /// The limit is padded by 3000 ms so the delay itself finishes first: a 5000 ms wait gets
        /// an 8000 ms countdown. No token is returned because the step yields no value.
        /// </summary>
        public void AddWaitMethod(string message, int timespan)
        {
            var info = new Info()
            {
                Description = message,
                Timespan = timespan + 3000,
                Method = new Func<Task>(() => Task.Delay(timespan))
            };
            infos.Add(info);
            Results[info.Token] = null;
        }


        /// <summary>
        /// Each static helper builds a one-step dialog and blocks in ShowDialog until it closes.
        /// </summary>
        public static void ShowDialog(string message, Action action, int timespan = 30000, bool autoClose = true)
        {
            var dialog = new ProgressBarForm2() { AutoClose = autoClose };
            var token = dialog.AddMethod(message, action, timespan);
            dialog.ShowDialog();
        }

        public static T ShowDialog<T>(string message, Func<T> func, int timespan = 30000, bool autoClose = true)
        {
            var dialog = new ProgressBarForm2() { AutoClose = autoClose };
            var token = dialog.AddMethod(message, func, timespan);
            dialog.ShowDialog();
            // A failed or timed-out step leaves null, and so does an Action, so the pattern fails
            // and default(T) is returned, e.g. 0 for int.
            if (dialog.Results[token] is T value)
            {
                return value;
            }
            else
            {
                return default;
            }
        }


        public static void ShowDialog(string message, Func<Task> action, int timespan = 30000, bool autoClose = true)
        {
            var dialog = new ProgressBarForm2() { AutoClose = autoClose };
            var token = dialog.AddMethod(message, action, timespan);
            dialog.ShowDialog();
        }


        public static T ShowDialog<T>(string message, Func<Task<T>> func, int timespan = 30000, bool autoClose = true)
        {
            var dialog = new ProgressBarForm2() { AutoClose = autoClose };
            var token = dialog.AddMethod(message, func, timespan);
            dialog.ShowDialog();
            if (dialog.Results[token] is T value)
            {
                return value;
            }
            else
            {
                return default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressBarForm2));
            pbStatus = new ProgressBarX();
            buttonX1 = new ButtonX();
            lblDescription = new LabelX();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblRemain = new LabelX();
            lblStep = new LabelX();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pbStatus
            // 
            resources.ApplyResources(pbStatus, "pbStatus");
            pbStatus.BackgroundStyle.CornerType = eCornerType.Square;
            pbStatus.MarqueeAnimationSpeed = 40;
            pbStatus.Name = "pbStatus";
            pbStatus.ProgressType = eProgressItemType.Marquee;
            pbStatus.Step = 5;
            // 
            // buttonX1
            // 
            resources.ApplyResources(buttonX1, "buttonX1");
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            buttonX1.Name = "buttonX1";
            buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonX1.Click += new EventHandler(buttonX1_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.BackgroundStyle.CornerType = eCornerType.Square;
            lblDescription.Name = "lblDescription";
            lblDescription.TextAlignment = StringAlignment.Center;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblRemain, 2, 0);
            tableLayoutPanel1.Controls.Add(lblStep, 0, 0);
            tableLayoutPanel1.Controls.Add(lblDescription, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblRemain
            // 
            resources.ApplyResources(lblRemain, "lblRemain");
            lblRemain.BackgroundStyle.CornerType = eCornerType.Square;
            lblRemain.Name = "lblRemain";
            lblRemain.TextAlignment = StringAlignment.Center;
            // 
            // lblStep
            // 
            resources.ApplyResources(lblStep, "lblStep");
            lblStep.BackgroundStyle.CornerType = eCornerType.Square;
            lblStep.Name = "lblStep";
            lblStep.TextAlignment = StringAlignment.Center;
            // 
            // ProgressBarForm2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(buttonX1);
            Controls.Add(pbStatus);
            DoubleBuffered = true;
            EnableGlass = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressBarForm2";
            ShowIcon = false;
            Load += new EventHandler(ProgressBarForm_Load);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }


        /// <summary>
        /// The Description texts are what Status.GetDescription() puts in the remaining-time label
        /// after a failure.
        /// </summary>
        public enum ExecuteStatus
        {
            [Description("unexecuted")]
            None,
            [Description("success")]
            Success,
            [Description("fail")]
            Fail,
            [Description("overtime")]
            OverTime
        }


        private class Info
        {
            /// <summary>
            /// A new GUID string for each step keeps Results keys unique even when descriptions
            /// repeat.
            /// </summary>
            public string Token { get; set; } = Guid.NewGuid().ToString();

            /// <summary>
            /// 方法
            /// 耗时操作
            /// </summary>
            public Delegate Method { get; set; }

            /// <summary>
            /// 界面提示
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Milliseconds allowed before the step is reported as OverTime.
            /// </summary>
            public int Timespan { get; set; }
        }

    }
   
}
