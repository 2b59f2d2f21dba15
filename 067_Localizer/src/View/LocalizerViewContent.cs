/*
 * Workbench document hosting the single LocalizerView; it forwards the shared view model's dirty
 * flag to the workbench and saves either into the default folder or through an export dialog.
 */
using System.Windows;
using ICSharpCode.SharpDevelop.Workbench;
using Localizer.Model;
using Localizer.ViewModel;
using Action = System.Action;

namespace Localizer.View
{
    public class LocalizerViewContent : AbstractViewContentWithoutFile
    {
        public LocalizerViewContent()
        {
            SetLocalizedTitle("${res:NcConfig.Localizer.Localizer}");
            // The view model is a shared singleton, so Dispose must remove this handler or the
            // singleton keeps this content reachable.
            LocalizerViewModel.Instance.IsDirtyChanged += ViewModelIsDirtyChanged;

            if (LocalizerViewModel.Instance.IsDirty)
            {
                LocalizerViewModel.Instance.Initialize();
            }
        }

        private void ViewModelIsDirtyChanged(object sender, bool e)
        {
            RaiseIsDirtyChanged();
        }

        public override object Control => LocalizerView.Instance;

        public override void Save()
        {
            // Pending cell edits are committed on the UI thread first, so values still being typed
            // reach the view model before SynToModel runs.
            LocalizerView.Instance.Dispatcher.Invoke(new Action(() =>
            {
                LocalizerView.Instance.DgLocalizer.CommitEdit();
                LocalizerView.Instance.DgLocalizer.CancelEdit();
            }));
            LocalizerViewModel.Instance.SynToModel();
            //如果文件目录是默认目录，则直接保存
            if (LocalizerManager.Instance.IsDefaultFolder)
            {
                LocalizerManager.Instance.SaveLocalCorpus();
                LocalizerViewModel.Instance.IsDirty = false;
            }
            else//如果文件目录不是默认目录，则弹出导出窗口
            {
                var dialog = new ExportFileDialog() { Owner = Application.Current.MainWindow };
                bool? result = dialog.ShowDialog();
                // Only a true result clears the dirty flag; cancelling or closing the dialog
                // leaves the document marked unsaved.
                if (result != null && result == true)
                {
                    LocalizerViewModel.Instance.IsDirty = false;
                }
            }
        }

        public override void Load()
        {
        }

        public override bool IsDirty => LocalizerViewModel.Instance.IsDirty;

        public override void Dispose()
        {
            LocalizerViewModel.Instance.IsDirtyChanged -= ViewModelIsDirtyChanged;
            base.Dispose();
        }

    }
}
