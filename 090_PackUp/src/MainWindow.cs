/*
 * Shows a Windows Forms window for the current project of a PackConfig and runs the package build
 * on a BackgroundWorker. The parameterless constructor gives an interactive window: the user edits
 * fields and presses build. The two-argument constructor gives a silent run that starts the build
 * as soon as the form loads and closes the form when it ends. Most control handlers write straight
 * into Config.CurrentProject, which the build then reads. On the worker thread the build runs a
 * before-script, Config.BuildBag and an after-script. PackUpNotify progress events are marshalled
 * back to the UI thread, and the completion handler sets Config.IsFinish, which
 * MainWindow_FormClosing checks to decide how the window may close.
 */
namespace PackUp
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Packup.Library;

    public partial class MainWindow : Form
    {
        /// <summary>
        /// Has the same signature as NotifyProgress, so Log_NotifyProgressChanged can pass that
        /// method to Control.Invoke.
        /// </summary>
        public delegate void NotifyMajorEventHandler(string text, double percent);

        internal PackConfig Config { get; set; }

        /// <summary>
        /// Config file in the application base directory, used only when the file in the PackUp
        /// folder is missing.
        /// </summary>
        private readonly string oldConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp.cfg");
        /// <summary>
        /// Folder that holds the before/after scripts, Image.resources and the fallback
        /// melrorix.ico.
        /// </summary>
        private readonly string workPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp");
        /// <summary>
        /// Default config path; the two-argument constructor can replace it, which a readonly field
        /// allows inside a constructor.
        /// </summary>
        private readonly string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp", "PackUp.cfg");
        private readonly string defaultConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp", "Default.cfg");
        private readonly string custPageConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp", "CustomizePages.cfg");

        /// <summary>
        /// A single worker shared by the interactive and silent paths; which completion handler it
        /// uses depends on which path started it.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        private const string RESOURCE_FILE = "Image.resources";

        private bool hasResource;
        private ResourceManager resourceManager;
        private string backBagsPath = string.Empty;
        /// <summary>
        /// Stays true until the advanced panel has been filled once by btnAdvance_Click; after
        /// that, UpdateView refreshes the panel too.
        /// </summary>
        private bool loadOnce = true;
        /// <summary>
        /// Window height while the advanced panel is collapsed; UpdateView lowers it to 185 when
        /// the machine-model row is hidden.
        /// </summary>
        private int originSize = 215;

        /// <summary>
        /// Chains to the silent constructor and then replaces its Silent_Load with MainWindow_Load,
        /// so the window waits for the user instead of building at once. If the other constructor
        /// returned early, Silent_Load was never added and the removal does nothing.
        /// </summary>
        public MainWindow()
            : this(null, null)
        {
            this.Load -= Silent_Load;
            this.Load += new System.EventHandler(this.MainWindow_Load);
        }

        /// <summary>
        /// Builds the form, loads the configuration and picks the icon. It wires the progress,
        /// closing and silent-load handlers only when configuration loading succeeds, because the
        /// early returns skip that wiring.
        /// </summary>
        public MainWindow(string configFilePath, string backBagsPath)
        {
            InitializeComponent();
            InitText();
            // Starts with the progress area and the advanced settings hidden, so only the
            // name/path section shows at originSize height.
            splitContainer1.Panel2Collapsed = true;
            splitContainer4.Panel1Collapsed = true;
            this.Size = new Size(580, originSize);

            this.backBagsPath = backBagsPath;

            if (!string.IsNullOrWhiteSpace(configFilePath))
            {
                this.config = configFilePath;
                // A path with no root, such as "cfg\\a.cfg", gets an empty root and is resolved
                // against the base directory, becoming BaseDirectory\\cfg\\a.cfg.
                var configRoot = Path.GetPathRoot(this.config);
                if (string.IsNullOrWhiteSpace(configRoot) || configRoot == "\\")
                {
                    this.config = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.config));
                }
            }

            // Prefers the config in the PackUp folder and falls back to oldConfig. Missing files
            // are only logged, and Initialize is still called with the chosen path.
            var cfg = File.Exists(this.config) ? this.config : this.oldConfig;
            if (!File.Exists(cfg))
            {
                Log.Write("配置文件不存在！");
            }
            if (!File.Exists(defaultConfig))
            {
                Log.Write("默认配置文件不存在！");
            }
            try
            {
                this.Config = new PackConfig();
                // A false result leaves Config set but skips CheckResource, icon selection and all
                // event wiring below.
                if (!this.Config.Initialize(cfg, "", defaultConfig, custPageConfig))
                {
                    return;
                }

                this.CheckResource();
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message);
                MessageBox.Show(ex.Message, PackUp.Properties.Resources.Msg_WarningTitle);
                return;
            }

            string defaultLanguage = "Default";

            string language = Thread.CurrentThread.CurrentCulture?.Name ?? defaultLanguage;
            // Icon order is the culture entry in Image.resources, then the project's icon, then
            // PackUp\melrorix.ico. If none exists, the designer icon stays.
            var icon = GetIcon("packup", language);
            if (icon != null)
            {
                this.Icon = icon;
            }
            else if (this.Config.CurrentProject.PackUpIcon != null)
            {
                this.Icon = this.Config.CurrentProject.PackUpIcon;
            }
            else
            {
                var defaultIcon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp", "melrorix.ico");
                if (File.Exists(defaultIcon))
                {
                    this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(defaultIcon);
                }
            }

            // Progress events may come from the worker thread; the handler marshals them with
            // Invoke.
            PackUpNotify.NotifyProgressChanged += new PackUpNotify.NotifyProgressEventHandler(Log_NotifyProgressChanged);
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += Silent_Load;
        }

        /// <summary>
        /// Decides whether the window may close. When Config is null, only the log is closed. After
        /// a finished build, the package directory is opened if the user left that box checked,
        /// then the log is closed and Config.Finish runs. During a running build the user must
        /// confirm the cancel.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Config == null)
            {
                Log.CloseLogStream();
                return;
            }

            if (this.Config.IsFinish)
            {
                // The checkbox becomes visible only after an interactive build succeeds, so silent
                // runs and failed builds never open the directory.
                if (cbxOpenPacketDir.Checked && cbxOpenPacketDir.Visible)
                {
                    this.Config.OpenBagDirectory();
                }

                Log.CloseLogStream();
                this.Config.Finish();
            }
            else
            {
                // Not finished and not busy means nothing has been built yet, so the window closes
                // with no further cleanup.
                if (!this.worker.IsBusy)
                {
                    return;
                }
                if (MessageBox.Show(this, PackUp.Properties.Resources.Msg_CancelPackUp, PackUp.Properties.Resources.Msg_WarningTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // Removing a newly created delegate works because delegates compare equal by
                // target and method. Removing it first stops further Invoke calls on a form that
                // is closing.
                PackUpNotify.NotifyProgressChanged -= new PackUpNotify.NotifyProgressEventHandler(Log_NotifyProgressChanged);
                if (this.worker.WorkerSupportsCancellation)
                {
                    this.worker.CancelAsync();
                    this.worker.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces the designer's literal texts with localized resource strings.
        /// </summary>
        private void InitText()
        {
            this.Text = PackUp.Properties.Resources.Form_Title;
            btnClose.Text = PackUp.Properties.Resources.Form_btn_Close;
            build.Text = PackUp.Properties.Resources.Form_btn_Packup;
            backUpButton.Text = PackUp.Properties.Resources.Form_btn_Browse;
            softWareName.Text = PackUp.Properties.Resources.Form_lbl_PackName;
            softWarePath.Text = PackUp.Properties.Resources.Form_lbl_SoftWare;
            cbxOpenPacketDir.Text = PackUp.Properties.Resources.Form_chk_IsOpenBagDirectory;
            lblLanguage.Text = PackUp.Properties.Resources.Form_lbl_Language;
            selectLanguage.Text = PackUp.Properties.Resources.Form_chk_Language;
            startMelroRix.Text = PackUp.Properties.Resources.Form_chk_StartUp;
            checkEnv.Text = PackUp.Properties.Resources.Form_chk_CheckEnv;
            btnAdvance.Text = PackUp.Properties.Resources.Form_lbl_ShowAdvanced;
            var arry = new string[]
            {
                "machineModelLabel",
                "reservedManufacturer",
                "reservedUser",
                "Processing",
                "AdvancedSetting",
                "AutoStart",
                "Param",
                "Tips",
                "Other",
            };

            // Each name must match the Name of a control in the form tree, because Find(...)[0] is
            // read outside the try. The resource key is built from the control type plus the name:
            // the Label "Tips" reads "Form_lbl_Tips" and the CheckBox "reservedUser" reads
            // "Form_chk_reservedUser". A blank or missing string keeps the designer text.
            foreach (var item in arry)
            {
                Control tmpControl = this.Controls.Find(item, true)[0];
                string tmpKey = string.Empty;
                try
                {
                    if (tmpControl is Label tmpLabel)
                    {
                        tmpKey = "Form_lbl_" + item;
                        var tmpText = PackUp.Properties.Resources.ResourceManager.GetString(tmpKey);
                        if (!string.IsNullOrWhiteSpace(tmpText))
                            tmpLabel.Text = tmpText;
                    }
                    else if (tmpControl is CheckBox tmpCheckBox)
                    {
                        tmpKey = "Form_chk_" + item;
                        var tmpText = PackUp.Properties.Resources.ResourceManager.GetString(tmpKey);
                        if (!string.IsNullOrWhiteSpace(tmpText))
                            tmpCheckBox.Text = tmpText;
                    }
                    else if (tmpControl is Button tmpButton)
                    {
                        tmpKey = "Form_btn_" + item;
                        var tmpText = PackUp.Properties.Resources.ResourceManager.GetString(tmpKey);
                        if (!string.IsNullOrWhiteSpace(tmpText))
                            tmpButton.Text = tmpText;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write("Get Resource Exception." + tmpKey + ex.Message);
                }
            }
        }

        private void Log_NotifyProgressChanged(object sender, LogEventArgs e)
        {
            // Invoke blocks the raising thread until the UI thread has updated the label and
            // progress bar, so updates are shown in order.
            this.Invoke(new NotifyMajorEventHandler(this.NotifyProgress), new object[]
			{
				e.Message,
                e.Percentage
            });
        }

        private void NotifyProgress(string text, double percent)
        {
            this.proc.Text = text;
            // Rounds to a whole number before parsing; 42.6 becomes "43" and then 43. Math.Round
            // rounds halves to even by default, so 42.5 becomes 42. Values outside the bar's
            // Minimum..Maximum, 0..100 by default, make the Value setter throw.
            this.progressBar.Value = int.Parse(Math.Round(percent, 0).ToString());
        }

        /// <summary>
        /// Checks the current project in a fixed order and shows a message for the first failure
        /// only. The order is: name, package name, machine model when required, version, output
        /// path, software path, invalid characters, then Config.CheckPathInvaild. If every check
        /// passes, the background build starts. A second click while the worker is busy is ignored.
        /// </summary>
        internal void Build_Click(object sender, EventArgs e)
        {
            if (this.worker.IsBusy)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(this.Config.CurrentProject.Name))
            {
                MessageBox.Show(PackUp.Properties.Resources.Msg_NameEmpty, PackUp.Properties.Resources.Msg_WarningTitle);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.Config.CurrentProject.PackUpName))
            {
                MessageBox.Show(PackUp.Properties.Resources.Msg_PackUpNameEmpty, PackUp.Properties.Resources.Msg_WarningTitle);
            }
            else if (this.Config.CurrentProject.IsCheckMachine && this.Config.CurrentProject.IsCustomPackUp && string.IsNullOrWhiteSpace(this.machineModel.Text))
            {
                MessageBox.Show(PackUp.Properties.Resources.Msg_MachineModelEmpty, PackUp.Properties.Resources.Msg_WarningTitle);
            }
            else if (string.IsNullOrWhiteSpace(this.Config.CurrentProject.Version))
            {
                MessageBox.Show("项目版本号为空不能进行打包", PackUp.Properties.Resources.Msg_WarningTitle);
            }
            else if (string.IsNullOrWhiteSpace(this.Config.CurrentProject.BackBagsPath))
            {
                MessageBox.Show(PackUp.Properties.Resources.Msg_DestFilePathEmpty, PackUp.Properties.Resources.Msg_WarningTitle);
            }
            else if (string.IsNullOrWhiteSpace(this.Config.CurrentProject.Path))
            {
                MessageBox.Show(PackUp.Properties.Resources.Msg_SoftPathEmpty, PackUp.Properties.Resources.Msg_WarningTitle);
            }
            else
            {
                // Checks invalid path characters first and then invalid file-name characters, and
                // reports the first offending character found.
                char[] invalidPathChars = Path.GetInvalidPathChars();
                for (int index = 0; index < invalidPathChars.Length; index++)
                {
                    char value = invalidPathChars[index];
                    if (this.Config.CurrentProject.PackUpName.Contains(value.ToString()))
                    {
                        MessageBox.Show(PackUp.Properties.Resources.Msg_InvalidChar + value.ToString(), PackUp.Properties.Resources.Msg_WarningTitle);
                        return;
                    }
                }
                invalidPathChars = Path.GetInvalidFileNameChars();
                for (int index = 0; index < invalidPathChars.Length; index++)
                {
                    char value = invalidPathChars[index];
                    if (this.Config.CurrentProject.PackUpName.Contains(value.ToString()))
                    {
                        MessageBox.Show(PackUp.Properties.Resources.Msg_InvalidChar + value.ToString(), PackUp.Properties.Resources.Msg_WarningTitle);
                        return;
                    }
                }

                var msg = string.Empty;
                if (!this.Config.CheckPathInvaild(ref msg))
                {
                    MessageBox.Show(msg, PackUp.Properties.Resources.Msg_WarningTitle);
                    return;
                }

                // Hides the input section so only the progress area shows. Removing the handlers
                // before adding them keeps repeated builds from stacking handlers, which would run
                // each step more than once.
                this.splitContainer1.Panel1Collapsed = true;
                this.worker.DoWork -= Worker_DoWork;
                this.worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
                this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
                this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
                this.worker.WorkerReportsProgress = true;
                this.worker.WorkerSupportsCancellation = true;
                this.worker.RunWorkerAsync();
                this.Size = new Size(580, 200);
            }
        }

        /// <summary>
        /// After Checking, Build the pack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Any exception thrown by the scripts or BuildBag ends the
            // work and reaches the completion handler as e.Error.
            RunBeforePackup();

            this.Config.BuildBag();

            RunAfterPackup();
        }

        private void CheckResource()
        {
            var resource = Path.Combine(this.workPath, RESOURCE_FILE);

            if (File.Exists(resource))
            {
                // Opens a file-based resource set named "Image" in workPath. Culture-specific
                // files beside it, such as Image.<culture>.resources, can be picked up by the
                // resource manager.
                this.resourceManager = ResourceManager.CreateFileBasedResourceManager(Path.GetFileNameWithoutExtension(resource), Path.GetDirectoryName(resource), null);
                this.hasResource = true;
            }
        }

        /// <summary>
        /// Tries three keys in turn: "&lt;culture&gt;.&lt;key&gt;", then "Default.&lt;key&gt;",
        /// then the bare key. With culture "zh-CN" and key "packup" these are "zh-CN.packup",
        /// "Default.packup" and "packup". Returns null when no resource file was found. An entry
        /// that is not an Icon makes the cast throw.
        /// </summary>
        private System.Drawing.Icon GetIcon(string key, string language = "")
        {
            if (!this.hasResource || this.resourceManager == null) return null;

            string defaultLanguage = "Default";

            if (string.IsNullOrWhiteSpace(language))
            {
                language = Thread.CurrentThread.CurrentCulture?.Name ?? defaultLanguage;
            }

            Log.Write("Image Source language：" + language);

            var source = (System.Drawing.Icon)this.resourceManager.GetObject(language + "." + key);

            if (source == null)
            {
                source = (System.Drawing.Icon)this.resourceManager.GetObject(defaultLanguage + "." + key);
                if (source == null)
                {
                    source = (System.Drawing.Icon)this.resourceManager.GetObject(key);
                    if (source != null)
                    {
                        Log.Write("GetBitmapSource Icon Name ：" + key);
                    }
                }
                else
                {
                    Log.Write("GetBitmapSource Icon Default language：" + defaultLanguage);
                }
            }
            else
            {
                Log.Write("GetBitmapSource Icon language：" + language);
            }

            if (source == null) return null;

            return source;
        }
        internal void RunBeforePackup()
        {
            PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_RunBeforePackup, 0);
            RunScript(Config.CurrentProject.BeforePackup);
        }
        internal void RunAfterPackup()
        {
            // Reports the after-script step with the progress BuildBag reached, so the bar does
            // not fall back to zero.
            PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_RunAfterPackup, BuildBag.ProgressValue);
            RunScript(Config.CurrentProject.AfterPackup);
        }
        /// <summary>
        /// A missing script is skipped without error. If the script exists but the software
        /// directory does not, this throws, and the build fails through e.Error.
        /// </summary>
        private void RunScript(string scriptName)
        {
            var script = Path.Combine(this.workPath, scriptName);
            if (!File.Exists(script))
            {
                return;
            }
            if (!Directory.Exists(Config.CurrentProject.Path))
            {
                throw new Exception(string.Format(PackUp.Properties.Resources.Ex_SoftDirNotExist, Config.CurrentProject.Path));
            }

            // Passes the software path in quotes, then the active and OEM config directories from
            // the bootstrapper, with workPath as the working directory.
            CreateProcess(script, this.workPath, $"\"{Config.CurrentProject.Path}\" {Config.CurrentProject.Bootstrapper.ActiveConfigDir} {Config.CurrentProject.Bootstrapper.OEMConfigDir}");
        }
        /// <summary>
        /// Runs the program hidden and blocks the worker thread until it exits. It returns false
        /// for a nonzero exit code, but RunScript ignores the result, so a failing script does not
        /// stop the build. Start failures are rethrown with the process name in the message.
        /// </summary>
        private bool CreateProcess(string processName, string processWorkingPath, string argments)
        {
            Log.Write("运行 " + processName);
            try
            {
                var process = new Process();

                process.StartInfo.FileName = processName;
                process.StartInfo.Arguments = argments;
                process.StartInfo.WorkingDirectory = processWorkingPath;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;

                process.Start();
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    process.Close();
                    return false;
                }

                process.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(PackUp.Properties.Resources.Msg_ProcessError, processName, ex.Message));
            }
        }

        /// <summary>
        /// Runs on the UI thread once the interactive build ends. On error it shows the message
        /// with zero progress. On success it sets 100%, shows the open-directory option and moves
        /// proc into the hidden label's place. In both cases it marks the build finished, so the
        /// next close takes the finished branch in MainWindow_FormClosing.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.worker.DoWork -= Worker_DoWork;
            this.worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;

            if (e.Error != null)
            {
                PackUpNotify.WriteNotifyProgress(e.Error.Message, 0);
                Processing.Text = "打包失败: ";
            }
            else
            {
                BuildBag.ProgressValue = 100;
                PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_PackUpSucceed, BuildBag.ProgressValue);
                cbxOpenPacketDir.Visible = true;
                Processing.Visible = false;
                proc.Location = Processing.Location;
            }
            Config.IsFinish = true;
            btnClose.Text = PackUp.Properties.Resources.Form_btn_Finish;
            Config.Finish();
        }

        /// <summary>
        /// The silent counterpart also shows a message box for errors, then closes the form itself.
        /// MainWindow_FormClosing then sees IsFinish and closes the log without opening the
        /// directory, because the checkbox stayed hidden.
        /// </summary>
        private void Worker_SilentRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.worker.DoWork -= Worker_DoWork;
            this.worker.RunWorkerCompleted -= Worker_SilentRunWorkerCompleted;

            if (e.Error != null)
            {
                PackUpNotify.WriteNotifyProgress(e.Error.Message, 0);
                Processing.Text = "打包失败: ";
                MessageBox.Show(e.Error.Message, PackUp.Properties.Resources.Msg_WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                BuildBag.ProgressValue = 100;
                PackUpNotify.WriteNotifyProgress(PackUp.Properties.Resources.Info_PackUpSucceed, BuildBag.ProgressValue);
            }
            Config.IsFinish = true;
            Config.Finish();
            this.Close();
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            this.UpdateView();
        }

        /// <summary>
        /// Starts the build as soon as the form loads, without the validation Build_Click does. An
        /// output path passed to the constructor overrides the one from the configuration. The
        /// close button is hidden, so the window closes only through the completion handler or the
        /// window frame.
        /// </summary>
        private void Silent_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.backBagsPath))
            {
                this.Config.CurrentProject.BackBagsPath = this.backBagsPath;
            }
            btnClose.Visible = false;
            this.splitContainer1.Panel1Collapsed = true;
            this.worker.DoWork -= Worker_DoWork;
            this.worker.RunWorkerCompleted -= Worker_SilentRunWorkerCompleted;
            this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_SilentRunWorkerCompleted);
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.RunWorkerAsync();
            this.Size = new Size(580, 150);
        }

        /// <summary>
        /// Copies the project into the fields; setting the text boxes fires their TextChanged
        /// handlers, which write the same values back. When the project does not require a machine
        /// model, the top row is collapsed, the name and path rows move up, and the window shrinks
        /// to 185.
        /// </summary>
        internal void UpdateView()
        {
            var prj = this.Config.CurrentProject;
            if (prj == null) return;
            this.backUpPath.Text = prj.BackBagsPath;
            this.packUpName.Text = prj.PackUpName;

            if (!loadOnce)
            {
                InitializeSetting();
            }
            if (!prj.IsCheckMachine || !prj.IsCustomPackUp)
            {
                this.originSize = 185;
                this.splitMachine.Panel1Collapsed = true;
                this.packUpName.Location = new Point(149, 34);
                this.softWareName.Location = new Point(10, 34);
                this.backUpButton.Location = new Point(468, 72);
                this.backUpPath.Location = new Point(149, 72);
                this.softWarePath.Location = new Point(10, 72);
                this.splitContainer3.SplitterDistance = 104;
                this.Size = new Size(580, originSize);
                return;
            }
            this.splitMachine.Panel1Collapsed = false;
            machineModel.Text = prj.MachineModel;
        }

        private void BackUpPath_TextChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.BackBagsPath = this.backUpPath.Text;
        }

        /// <summary>
        /// The dialog opens at the current path. On OK, both the project and the text box are
        /// updated; the text box change also fires BackUpPath_TextChanged_1.
        /// </summary>
        private void BackUpButton_Click(object sender, EventArgs e)
        {
            var broser = new FolderBrowserDialog();
            broser.SelectedPath = this.backUpPath.Text;

            if (FolderBrowserLauncher.ShowFolderBrowser(broser) == DialogResult.OK)
            {
                this.Config.CurrentProject.BackBagsPath = broser.SelectedPath;
                this.backUpPath.Text = broser.SelectedPath;
            }
        }

        private void PackUpName_TextChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.PackUpName = packUpName.Text;
        }

        /// <summary>
        /// CancelAsync only requests cancellation. Close then goes through MainWindow_FormClosing,
        /// which asks for confirmation while the worker is busy.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.worker.WorkerSupportsCancellation)
            {
                this.worker.CancelAsync();
            }
            this.Close();
        }

        private void BackUpPath_TextChanged_1(object sender, EventArgs e)
        {
            this.Config.CurrentProject.BackBagsPath = backUpPath.Text;
        }

        private void machineModel_LostFocus(object sender, EventArgs e)
        {
            this.Config.CurrentProject.MachineModel = machineModel.Text;
        }

        /// <summary>
        /// Fills the advanced controls from the project only on the first open, then toggles the
        /// panel. Open height is originSize + 305, for example 215 + 305 = 520, or 490 when the
        /// machine row is hidden.
        /// </summary>
        private void btnAdvance_Click(object sender, EventArgs e)
        {
            if (this.loadOnce)
            {
                this.InitializeSetting();
                this.loadOnce = false;
            }

            splitContainer4.Panel1Collapsed = !splitContainer4.Panel1Collapsed;

            if (splitContainer4.Panel1Collapsed)
            {
                this.Size = new Size(580, this.originSize);
                btnAdvance.Image = Properties.Resources.Open;
            }
            else
            {
                var height = this.originSize + 305;
                this.Size = new Size(580, height);
                btnAdvance.Image = Properties.Resources.Close;
            }
        }

        /// <summary>
        /// Setting SelectedIndex and Checked fires the change handlers, which write the same values
        /// back into the project. The enum value is used as the combo index, so AutoStartType must
        /// match the item order None, Complate, Exclusive.
        /// </summary>
        private void InitializeSetting()
        {
            var prj = this.Config.CurrentProject;
            startUp.SelectedIndex = (int)prj.AutoStartType;
            selectLanguage.Checked = prj.IsShowLangDialog;
            startMelroRix.Checked = prj.IsStartup;
            checkEnv.Checked = prj.IsCheckEnv;
            reservedManufacturer.Checked = prj.IsReservedManufacturer;
            reservedUser.Checked = prj.IsReservedUser;

            var list = prj.LanguageList;
            this.language.DataSource = list;
            this.language.ValueMember = "NativeName";
            // Clears the selection the data binding made, so a project language with no match in
            // the list leaves the box empty.
            this.language.SelectedIndex = -1;

            foreach (var item in list)
            {
                if (item.Culture == prj.DefaultLanguage)
                {
                    this.language.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user choices, so the selection made in
        /// InitializeSetting does not change DefaultLanguage.
        /// </summary>
        private void language_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var langInfo = (sender as ComboBox).SelectedItem;
            if (langInfo == null) return;
            this.Config.CurrentProject.DefaultLanguage = (langInfo as LanguageInfo)?.Culture;
        }
        public List<AutoStartType> AutoStartTypes { get; set; }
        private void startUp_SelectedIndexChanged(object sender, EventArgs e)
        {
            int value = ((ComboBox)sender).SelectedIndex;

            // Only indexes that match an AutoStartType member are stored; any other index leaves
            // the project value unchanged.
            if (Enum.IsDefined(typeof(AutoStartType), value))
            {
                this.Config.CurrentProject.AutoStartType = (AutoStartType)value;
            }
        }

        /// <summary>
        /// Each checkbox handler copies its state into the matching project flag, both for user
        /// clicks and when InitializeSetting changes the value.
        /// </summary>
        private void selectLanguage_CheckedChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.IsShowLangDialog = (sender as CheckBox).Checked;
        }

        private void startMelroRix_CheckedChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.IsStartup = (sender as CheckBox).Checked;
        }

        private void reservedManufacturer_CheckedChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.IsReservedManufacturer = (sender as CheckBox).Checked;
        }

        private void reservedUser_CheckedChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.IsReservedUser = (sender as CheckBox).Checked;
        }

        private void checkEnv_CheckedChanged(object sender, EventArgs e)
        {
            this.Config.CurrentProject.IsCheckEnv = (sender as CheckBox).Checked;
        }
    }
}
