using System.IO;
using ICSharpCode.SharpDevelop.Workbench;
using ModEditor.AddIn.UserControls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// The graphical view of a .mod file: the editor panel over the file's ModViewModel; saving writes the
    /// model back to the file (ModViewModel.Save), and the view is dirty while the model is modified.
    /// </summary>
    public class ModGraphicalEditViewContent : AbstractViewContent
    {
        private ModViewModel viewModel;
        private ModEditorPanel panel;

        public ModGraphicalEditViewContent(OpenedFile file) : base(file)
        {
        }

        public ModViewModel ViewModel
        {
            get { return viewModel; }
            set
            {
                if (viewModel != null)
                    viewModel.IsModifiedChanged -= ViewModelIsModifiedChanged;
                viewModel = value;
                panel = null;
                if (viewModel != null)
                    viewModel.IsModifiedChanged += ViewModelIsModifiedChanged;
            }
        }

        public override object Control => panel ?? (panel = new ModEditorPanel(viewModel));

        public override bool IsDirty => viewModel != null && viewModel.IsModified;

        public override void Load(OpenedFile file, Stream stream)
        {
            viewModel?.Reload();
        }

        /// <summary>The model writes the file itself (through the TOC save path); the stream is left unused.</summary>
        public override void Save(OpenedFile file, Stream stream)
        {
            if (viewModel != null && viewModel.Save())
            {
                viewModel.IsModified = false;
            }
        }

        private void ViewModelIsModifiedChanged(object sender, System.EventArgs e)
        {
            RaiseIsDirtyChanged();
        }

        public override void Dispose()
        {
            ViewModel = null;
            base.Dispose();
        }
    }
}
