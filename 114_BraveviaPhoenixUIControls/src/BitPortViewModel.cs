/*
 * Turns a BitPortManager found at a framework path into a flat, bindable list of BitPortEntity
 * rows, and applies list-level commands to the current selection. The collection is built on first
 * read: input ports, then output ports, each preceded by a header row unless grouping is used.
 * SelectedItems is filled by the owning view, and the write-only bool properties act as commands:
 * assigning any value runs them against the selected entities, or against all entities for
 * CancelTestAll. IsFilter, SampleInterval and UpdateSampleInfo work on the first selected item
 * only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BitPortViewModel:ObservableObject
    {
        private BitPortManager bitPortManager;
        public BitPortViewModel(string path,bool isGrouping=false)
        {
           // The two failures are reported separately: nothing found at the path, or an object
           // that is not a BitPortManager.
           var obj=Bravevia.Phoenix.Framework.Phoenix.GetObject(path);
           if (obj == null)
           {
               throw new Exception(string.Format("{0} 寻址不到对象", path));
           }
           this.bitPortManager = obj as BitPortManager;
           if (bitPortManager == null)
           {
               throw new Exception(string.Format("{0} 类型不正确，应该为BitPortManager类型", path));
           }
           this.SelectedItems = new List<BitPortEntity>();
           this.isGrouping = isGrouping;
        }

        private bool isGrouping;
        private ObservableCollection<BitPortEntity> bitportCollection;
        public ObservableCollection<BitPortEntity> BitPortCollection
        {
            get
            {
                if (bitPortManager == null)
                {
                    return null;
                }
                // Built once on first read and then reused; later reads return the same instance.
                if(bitportCollection!=null)
                {
                    return bitportCollection;
                }
                bitportCollection = new ObservableCollection<BitPortEntity>();
                var inports = bitPortManager.InBitPorts;
                var outports = bitPortManager.OutBitPorts;
                // Without grouping, header rows separate the sections. For two inputs and one
                // output the list reads [input header, in1, in2, output header, out1]; with
                // grouping it is just [in1, in2, out1].
                if (!isGrouping)
                {
                    bitportCollection.Add(new BitPortEntity(Localizer.LS("UI.Controls.InputPort", "输入端口")));
                }
                foreach (var inport in inports)
                {
                    bitportCollection.Add(new BitPortEntity(inport.Value));
                }
                if (!isGrouping)
                {
                    bitportCollection.Add(new BitPortEntity(Localizer.LS("UI.Controls.OutputPort", "输出端口")));
                }
                foreach (var outport in outports)
                {
                    bitportCollection.Add(new BitPortEntity(outport.Value));
                }
                return bitportCollection;
            }
        }

        public List<BitPortEntity> SelectedItems { get; private set; }

        public bool TestOn
        {
            set
            {
                // The assigned value is ignored: any assignment switches test on for every
                // selected port, after a warning if nothing is selected.
                if (SelectedItems.Count == 0)
                {
                    LogService.Log.Warning(Localization.Localizer.LS("UI.Controls.BitPort_Unselected","未选中任何端口"));
                    return;
                }
                foreach (var item in SelectedItems)
                {
                    item.Test = true;
                }
            }
        }

        public bool TestOff
        {
            set
            {
                if (SelectedItems.Count == 0)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }
                foreach (var item in SelectedItems)
                {
                    item.Test = false;
                }
            }
        }

        public bool CancelTest
        {
            set
            {
                if (SelectedItems.Count == 0)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                    return;
                }
                foreach (var item in SelectedItems)
                {
                    item.Test = null;
                }
            }
        }

        public bool ExchangePolarity
        {
            set
            {
                if (SelectedItems.Count == 0)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected","未选中任何端口"));
                    return;
                }
                foreach (var item in SelectedItems)
                {
                    item.ExchangePolarity = true;
                }
            }
        }

        public bool CancelTestAll
        {
            set
            {
                // Goes through the whole collection, so no selection is needed.
                foreach (var item in BitPortCollection)
                {
                    item.Test = null;
                }
            }
        }

        public bool IsReadOnly
        {
            set
            {
                // An empty selection does nothing, and no warning is logged, unlike the test
                // commands.
                foreach (var item in SelectedItems)
                {
                    item.IsReadOnly = value;
                }
            }
        }

        public bool IsFilter
        {
            get
            {
                // Reads and writes only the first selected entity, so at least one item must be
                // selected.
                return SelectedItems[0].IsFilter;
            }
            set
            {
                SelectedItems[0].IsFilter = value;
            }
        }

        public ushort SampleInterval
        {
            get
            {
                return SelectedItems[0].SampleInterval;
            }
            set
            {
                SelectedItems[0].SampleInterval = value;
            }
        }
        
        internal Window OwnerWindow { get; set; }

        /// <summary>
        /// Write-only trigger that opens the wave-filter dialog for the first selected port. False
        /// does nothing; an empty selection or an output port only logs a warning.
        /// </summary>
        public bool UpdateSampleInfo
        {
            set
            {
                if(!value)
                {
                    return;
                }
                if(SelectedItems.Count==0)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.NeedSelectedBitport","请选择一个输入端口！"));
                    return;
                }
                if(SelectedItems[0].IsOutBitPort)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.NeedSelectedBitport", "请选择一个输入端口！"));
                    return;
                }
                // The dialog is prefilled from the first selected port and owned by OwnerWindow,
                // which the view sets just before triggering this.
                var win=new SetBitPortWaveFilterWindow()
                {
                    WindowStartupLocation= WindowStartupLocation.CenterScreen,
                    SizeToContent= SizeToContent.WidthAndHeight,
                    SampleInterval=this.SampleInterval,
                    Owner = this.OwnerWindow,
                    IsEnableFilter=this.IsFilter,
                    ShowInTaskbar=false,
                };
                var ok = win.ShowDialog();
                // ShowDialog returns a nullable bool, and the values are applied only on an
                // explicit true. The interval is written before the filter flag.
                if (ok == true)
                {
                    this.SampleInterval = win.SampleInterval;
                    this.IsFilter = win.IsEnableFilter;
                }
            }
        }
    }
}
