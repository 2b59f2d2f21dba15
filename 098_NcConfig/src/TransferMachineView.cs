/*
 * Presents the shared TransferMachineViewModel as a workbench document. The view's dirty state and
 * Save both go straight to that singleton. The menu item brings an already open view to the front
 * before it creates a new one.
 */
using Machine;
using System.Linq;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig.Controls;
using CommandManager = System.Windows.Input.CommandManager;

namespace NcConfig
{
    public class TransferMachineView : AbstractViewContentWithoutFile
    {
        /// <summary>
        /// Each read of Control builds a new TransferMachine control, and the view keeps no
        /// reference to it.
        /// </summary>
        public override object Control => new TransferMachine();
        public TransferMachineView()
        {
            SetLocalizedTitle("${res:NcConfigAddins.TransferMachine.Set}");
            viewModel = TransferMachineViewModel.Instance;
            // Forwarding the singleton's modified event lets the workbench refresh its dirty
            // marker whenever IsModified flips.
            viewModel.IsModifiedChanged += (b, c) =>
            {
                RaiseIsDirtyChanged();
            };
        }
        TransferMachineViewModel viewModel;
        public override void Load()
        {

        }

        public override void Save()
        {
            viewModel.Save();
        }

        /// <summary>
        /// Dirty state lives on the shared view model, so every TransferMachineView reports the
        /// same value.
        /// </summary>
        public override bool IsDirty => viewModel.IsModified;
    }

    class TransferMachineItem : SimpleCommand
    {
        public override void Execute(object parameter)
        {
            // ToArray takes a snapshot, so the loop does not run over the live collection while
            // views may be shown or selected.
            foreach (IViewContent vc in SD.Workbench.ViewContentCollection.ToArray())
            {
                // Only one TransferMachineView is kept: an existing one is selected instead of
                // opening a second.
                if (vc is TransferMachineView)
                {
                    vc.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            SD.Workbench.ShowView(new TransferMachineView());
        }
    }

    public class TransferMachineCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Reading Instance creates the shared view model on first use.
            TransferMachineViewModel.Instance.DoNothing();
        }
    }
}
