/*
 * Workbench document that hosts the wiring diagram control and forwards save, dirty state and
 * disposal to the shared view model singleton. Its dirty flag follows that view model's
 * IsModifiedChanged event.
 */
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.SharpDevelop;
using NcConfig.Controls;


namespace NcConfig
{
    public class WiringDiagramView : AbstractViewContentWithoutFile
    {
        WiringDiagramViewModel viewModel;

        public override object Control
        {
            get
            {
                // Each read builds a new WiringDiagram control instead of returning a stored one.
                return new WiringDiagram();
            }
        }

        public WiringDiagramView() : base()
        {
            SetLocalizedTitle("${res:NcConfigAddins.WiringDiagram.Set}");
            this.viewModel = WiringDiagramViewModel.Instance;
            this.viewModel.IsModifiedChanged += (a, b) =>
            {
                RaiseIsDirtyChanged();
            };
        }

        public override void Load()
        {

        }

        public override void Save()
        {
            this.viewModel.Save();
        }

        public override void Dispose()
        {
            // Clearing the singleton's cached data makes the next opened view reload it from disk.
            this.viewModel.Clear();
            base.Dispose();
        }

        public override bool IsDirty
        {
            get
            {
                return this.viewModel.IsModified;
            }
        }
    }
}
