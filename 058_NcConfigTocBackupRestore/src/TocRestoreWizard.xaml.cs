/*
 * Window that hosts the restore wizard. It builds a fresh restore view model and model, then links
 * them. It records the target TOC folder and name, and decides whether the TOC is the one in the
 * application's bin folder or one under a Tocs folder. It then registers the restore pages. Back,
 * Next, Finish and Cancel commands go to the shared TocBackupRestoreWizard. Through
 * IWizardWindowController, that wizard can close the window or focus a button.
 */
using ICSharpCode.Core;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// TocRestoreWizardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TocRestoreWizardWindow : Window,IWizardWindowController
    {
        private TocBackupRestoreWizard wizard = null;
        private static TocRestoreWizardWindow instance = null;

        public static TocRestoreWizardWindow Instance
        {
            get
            {
                if (instance == null)
                    instance = new TocRestoreWizardWindow();
                return instance;
            }
        }

        /// <summary>
        /// Both constructions come before the pages are created, so the pages see the new
        /// singletons. Because the RestoreModel constructor sets instance to itself,
        /// RestoreModel.Instance here is the model just built. That model is assigned to whatever
        /// RestoreViewModel.Instance returns.
        /// </summary>
        public TocRestoreWizardWindow(string targetDirectory = null, string tocName = null)
        {
            instance = this;
            RestoreViewModel vm = new RestoreViewModel();
            RestoreModel model = new RestoreModel();
            RestoreViewModel.Instance.Model = RestoreModel.Instance;
            wizard = new TocBackupRestoreWizard(this);
            LoadResource();
            DataContext = wizard;


            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.LastPageCommand, wizard.ExecuteLastPageCommand, wizard.CanExecuteLastPageCommand));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.NextPageCommand, wizard.ExecuteNextPageCommand, wizard.CanExecuteNextPageCommand));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.FinishCommand, wizard.ExecuteFinishCommand, wizard.CanExecuteFinishCommand));
            CommandBindings.Add(new System.Windows.Input.CommandBinding(wizard.CancelCommand, wizard.ExecuteCancelCommand, wizard.CanExecuteCancelCommand));


            InitializeComponent();
            InitializeWizard(targetDirectory, tocName);
        }

        private void LoadResource()
        {
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/TocBackupRestore;component/Themes/Bravevia.Images.xaml", System.UriKind.RelativeOrAbsolute) });
        }

        /// <summary>
        /// The model's target and name are set before the pages are constructed.
        /// </summary>
        private void InitializeWizard(string targetDirectory,string tocName)
        {
            RestoreModel.Instance.TargetDirectory = targetDirectory;
            RestoreModel.Instance.TocName = tocName;
            DirectoryInfo tocDir = new DirectoryInfo(targetDirectory);
            // A folder named bin, in any case, whose parent has exactly the application's name (a
            // case-sensitive compare) marks a bin TOC. A folder whose parent is named Tocs, in any
            // case, marks a normal TOC, as in X\Tocs\Mill. Any other layout leaves IsBinToc
            // unchanged, which is false on a fresh model.
            if (tocDir.Name.Equals(@"bin", StringComparison.OrdinalIgnoreCase) && tocDir.Parent.Name.Equals(Phoenix.Instance.AppName))
            {
                RestoreModel.Instance.IsBinToc = true;
            }
            else if (tocDir.Parent.Name.Equals(@"Tocs", StringComparison.OrdinalIgnoreCase))
            {
                RestoreModel.Instance.IsBinToc = false;
            }
            // The restore pages run in a chain: choose backup file, decompress, merge settings,
            // automatic merge, finish. RestoreFailedPage is registered by name only and is never
            // set as a next page here.
            this.wizard.AddWizardPage("ChoiceBackupFilePage", new ChoiceBackupFilePage("DecompressPage"));
            this.wizard.AddWizardPage("DecompressPage", new DecompressPage("MergeSettingPage"));
            this.wizard.AddWizardPage("MergeSettingPage", new MergeSettingPage("AutoMergePage"));
            this.wizard.AddWizardPage("AutoMergePage", new AutoMergePage("RestoreFinishPage"));
            this.wizard.AddWizardPage("RestoreFinishPage", new RestoreFinishPage());
            this.wizard.AddWizardPage("RestoreFailedPage", new RestoreFailedPage());
            this.wizard.SetStartPage("ChoiceBackupFilePage");
        }

        void IWizardWindowController.CloseWindow()
        {
            this.Close();
        }

        /// <summary>
        /// Recognizes only the exact names "NextPage" and "Cancel". Any other name returns false,
        /// and the result otherwise is whether the button accepted focus.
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
