/*
 * Hosts the machine components settings in two workbench views that differ only in the control
 * they show. Both use the singleton MachineComponentsViewModel, so their dirty state and Save go
 * to the same model. Each view command brings an open view of its kind to the front or opens a new
 * one. Each auto command binds one of those view commands to the MachinePart item of the
 * configuration tree.
 */
using System.Linq;
using System.Windows;
using Lang = ICSharpCode.Core.ResourceService;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.Core;
using NcConfig.Controls.ConfigTree;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.SharpDevelop;

namespace Machine
{
    public class MachineComponentsView : AbstractViewContentWithoutFile
    {
        MachineComponentsViewModel viewModel;

        public override object Control
        {
            get
            {
                // The control is created on the first request and reused afterwards.
                if (control == null)
                    control = new MacnineComponents();
                return control;
            }
        }
        object control;

        public MachineComponentsView()
        {
            this.SetLocalizedTitle("${res:NcConfigAddins.Machine.Set}");
                    this.viewModel = MachineComponentsViewModel.Instance;
            // Forwards the model's modified flag as the view's dirty state so the workbench can
            // offer saving; the handler lives on the singleton and so keeps a reference to this
            // view.
            this.viewModel.IsModifiedChanged += (e, l) => { this.RaiseIsDirtyChanged(); };
        }

        /// <summary>
        /// Nothing to load: the data lives in the shared view model rather than in a file.
        /// </summary>
        public override void Load()
        {

        }

        public override void Save()
        {
            this.viewModel.Save();
        }

        public override bool IsDirty
        {
            get { return this.viewModel.IsModified; }
        }
    }

    public class MachineComponentsCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Iterates a copy of the collection; only the first open view of this type is
            // selected.
            foreach (IViewContent view in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (!(view is MachineComponentsView))
                    continue;
                view.WorkbenchWindow.SelectWindow();
                return;
            }
            SD.Workbench.ShowView(new MachineComponentsView());
        }
    }

    public class MachineComponentsContent : AbstractViewContentWithoutFile
    {

        MachineComponentsViewModel viewModel;

        public override object Control
        {
            get
            {
                if (control == null)
                    control = new MacnineComponents_New();
                return control;
            }
        }
        object control;

        public MachineComponentsContent()
        {
            this.SetLocalizedTitle("${res:NcConfigAddins.Machine.Set}");
            this.viewModel = MachineComponentsViewModel.Instance;
            this.viewModel.IsModifiedChanged += (e, l) => { this.RaiseIsDirtyChanged(); };
        }

        public override void Load()
        {

        }

        public override void Save()
        {
            this.viewModel.Save();
        }

        public override bool IsDirty
        {
            get { return this.viewModel.IsModified; }
        }
    }

    public class MachineComponentsViewCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (IViewContent view in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (!(view is MachineComponentsContent))
                    continue;
                view.WorkbenchWindow.SelectWindow();
                return;
            }
            SD.Workbench.ShowView(new MachineComponentsContent());
        }
    }

    public class MachineComponentsAutoCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Replaces the command of the MachinePart tree item so that choosing it opens the
            // first view kind; the class below does the same for the second kind.
            var config = ConfigTreeService.FindTreeItem("MachinePart");
            config.Command = new MachineComponentsCommand(); 
        }
    }
    public class MachineComponentsViewAutoCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            var config = ConfigTreeService.FindTreeItem("MachinePart");
            config.Command = new MachineComponentsViewCommand();
        }
    }
}
