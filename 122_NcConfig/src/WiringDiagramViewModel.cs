/*
 * Shared view model behind the wiring diagram view: a lazily created singleton that loads the
 * diagram data and a filtered list of port mappings on first access, and drops both in Clear so
 * they are reloaded next time. Its IsModified flag raises IsModifiedChanged on each real change,
 * and the view uses it as its dirty state. Save writes the diagram JSON before the base save and
 * then clears the flag.
 */
using NcConfig.WiringDiagramNameSpace;
using Machine;
using System.Linq;
using NcConfig.Controls;
using System.IO;
using System.Reflection;
using System.Collections.ObjectModel;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.SharpDevelop.Gui;
using System.Windows;
using ICSharpCode.Core;
using NPOI.XWPF.UserModel;
using System.Windows.Forms;

namespace NcConfig
{
    public partial class WiringDiagramViewModel : BasicAddin
    {
        private static WiringDiagramViewModel instance;
        public static WiringDiagramViewModel Instance
        {
            get
            {
                // Created on first access under the name WiringDiagram and reused afterwards,
                // including after Clear.
                if (instance == null)
                {
                    instance = new WiringDiagramViewModel("WiringDiagram");
                    return instance;
                }
                return instance;
            }
        }

        ObservableCollection<MappingPort> portMappings;
        public ObservableCollection<MappingPort> PortMappings
        {
            get
            {
                if (this.portMappings == null)
                {
                    // Only valid mappings that have both a description and a physical address are
                    // kept; the list is a snapshot of PortMappingViewModel's mappings that lasts
                    // until Clear.
                    this.portMappings = new ObservableCollection<MappingPort>(PortMappingViewModel.Instance.PortMappings.Where(x => !x.IsInvalid && !string.IsNullOrEmpty(x.Desc) && !string.IsNullOrEmpty(x.PhysicalAddress)));
                }
                return this.portMappings;
            }
        }


        private WiringDiagramData fileDataInfo;
        public WiringDiagramData FileDataInfo
        {
            get
            {
                if (this.fileDataInfo == null)
                {
                    // Reads the JSON file on first access, and again after Clear.
                    this.fileDataInfo = WiringDiagramData.FromJson();
                }
                return this.fileDataInfo;
            }
        }

        public override void OnLoadData()
        {
            this.IsModified = false;
            MachineComponentsViewModel.Instance.IsModified = false;
        }

        public override void UpdatePrivatePortMappings()
        {
            return;
        }

        protected override void MachinePropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            return;
        }

        protected override string AssemblyLocation
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        bool isModified;
        public override bool IsModified
        {
            get
            {
                return this.isModified;
            }
            set
            {
                // Setting the current value again is ignored, except that setting true while
                // already true re-checks the data: if it matches the saved snapshot, the flag
                // drops to false and the event fires.
                if (value == this.isModified)
                {
                    if (value)
                    {
                        if (!this.FileDataInfo.IsModified)
                        {
                            value = false;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                this.isModified = value;
                IsModifiedChanged?.Invoke(this, null);
            }
        }

        public override bool Save()
        {
            this.FileDataInfo.Save();
            // The diagram file is written before the base save, and the flag is cleared only after
            // both have run.
            bool result = base.Save();
            this.IsModified = false;
            return result;
        }

        public void Clear()
        {
            this.portMappings = null;
            // Nulling the data makes the next access reload it from disk, which discards unsaved
            // edits.
            this.fileDataInfo = null;
            this.IsModified = false;
        }
    }
}
