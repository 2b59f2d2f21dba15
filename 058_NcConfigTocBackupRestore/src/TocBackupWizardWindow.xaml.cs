/*
 * Window that hosts the backup wizard. Its constructor sets up a fresh BackupModel and
 * BackupViewModel before any page exists. Each page's constructor then reads
 * BackupViewModel.Instance. The window routes Back, Next, Finish and Cancel commands to a
 * TocBackupRestoreWizard and registers four pages. Path and Backup run in a chain, while Finish
 * and Failed are registered by name. Through IWizardWindowController, the wizard can close the
 * window or move focus to a button.
 */
using ICSharpCode.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// TocBackupWizardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TocBackupWizardWindow : Window, IWizardWindowController
    {
        private TocBackupRestoreWizard wizard = null;
        private static TocBackupWizardWindow instance = null;

        public static TocBackupWizardWindow Instance
        {
            get
            {
                if (instance == null)
                    instance = new TocBackupWizardWindow();
                return instance;
            }
        }

        /// <summary>
        /// Order matters. The model is built first, so BackupModel.Instance points to it when
        /// InitializeWizard writes the TOC folder and name. The wizard becomes the DataContext so
        /// the XAML binds to its state. Command bindings are added before the XAML loads.
        /// </summary>
        public TocBackupWizardWindow(string tocDir = null, string tocName = null) : base()
        {
            instance = this;
            BackupModel model = new BackupModel();
            BackupViewModel vm = new BackupViewModel(model);
            wizard = new TocBackupRestoreWizard(this);
            LoadResource();
            DataContext = wizard;
            // Setup command bindings:	
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.LastPageCommand, wizard.ExecuteLastPageCommand, wizard.CanExecuteLastPageCommand));	
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.NextPageCommand, wizard.ExecuteNextPageCommand, wizard.CanExecuteNextPageCommand));	
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.FinishCommand, wizard.ExecuteFinishCommand, wizard.CanExecuteFinishCommand));	
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.CancelCommand, wizard.ExecuteCancelCommand, wizard.CanExecuteCancelCommand));	
            InitializeComponent();	
            // Add wizard pages:	
            InitializeWizard(tocDir,tocName);
        }

        private void LoadResource()
        {
            // Merges the image dictionary into the application-wide resources before
            // InitializeComponent, so the images are available while the window's XAML loads. The
            // dictionary stays after the window closes.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/TocBackupRestore;component/Themes/Bravevia.Images.xaml", System.UriKind.RelativeOrAbsolute) });
        }

        /// <summary>
        /// SetBackupPathPage leads to BackupPage, which leads to BackupFinishPage. BackupFailedPage
        /// is not named as any page's next page here, so it is reached only when something switches
        /// to it by name.
        /// </summary>
        private void InitializeWizard(string tocDir,string tocName)
        {
            wizard.AddWizardPage("SetBackupPathPage", new SetBackupPathPage("BackupPage"));
            BackupModel.Instance.SourceDirectory = tocDir;
            BackupModel.Instance.TocName = tocName;
            wizard.AddWizardPage("BackupPage", new BackupPage("BackupFinishPage"));
            wizard.AddWizardPage("BackupFinishPage", new BackupFinishPage());
            wizard.AddWizardPage("BackupFailedPage", new BackupFailedPage());
            wizard.SetStartPage("SetBackupPathPage");
        }

        void IWizardWindowController.CloseWindow()
        {
            this.Close();
        }

        /// <summary>
        /// Only the exact names "NextPage" and "Cancel" are recognized. Any other name returns
        /// false, as does a Focus call that fails.
        /// </summary>
        bool IWizardWindowController.SetFocusTo(string buttonName)
        {
            if (buttonName == "NextPage")
            {
                return this.PART_NextButton.Focus();
            }
            else if (buttonName == "Cancel")
            {
                return this.PART_CancelButton.Focus();
            }
            return false;
        }
    }
}
