/*
 * Clears work-coordinate zero for one axis, the first two axes or a filtered set of all channel
 * axes, and exposes this as a bindable command with a localized label. The Index chosen at
 * construction picks the case: -2 covers every activated non-virtual axis, -1 covers axis
 * positions 0 and 1, and any other value is one axis position. The command asks for confirmation,
 * and Execute then calls ExecuteByAxesIndex once per selected axis. Each call reads and writes
 * values in the Phoenix object tree: it either stores a kept offset and saves, or clears the axis
 * and any distribute destination axes paired with it.
 */
namespace NcTune
{
    using GalaSoft.MvvmLight.Command;
    using ICSharpCode.Core;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.MotionControl.Channel;
    using Bravevia.Phoenix.MotionControl.Core;

    public class ClearZeroInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Its axes are the ones cleared, its Name builds every object path, and its State decides
        /// whether the command can run.
        /// </summary>
        private Channel channel;

        private ICommand clearZeroCommand;

        /// <summary>
        /// Index values: -2 selects the all-axes case, -1 selects positions 0 and 1, and anything
        /// else is an array position in channel.Axes.
        /// </summary>
        public ClearZeroInfo(Channel channel, int index)
        {
            this.channel = channel;
            this.Index = index;
            // Raising Content on a language change makes bindings fetch the label again with the
            // new resource text.
            ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += (s, e) => NotifyPropertyChanged("Content");
        }

        public string Name
        {
            get
            {
                if (this.Index == -2)
                {
                    return ResourceService.GetString("NcTune.MotionControl.ControlPad.AllAxesName");
                }
                else if (this.Index == -1)
                {
                    return "XY";
                }
                else
                {
                    // For a single axis, the name is read by array position from the runtime
                    // object tree.
                    return Phoenix.GetObject($"#{channel.Name}.Axes[{Index}].Name").ToString();
                }
            }
        }

        public string Content
        {
            get
            {
                // The localized format receives Name, so Content changes whenever Name would.
                return string.Format(ResourceService.GetString("NcTune.MotionControl.ControlPad.AxesClearZero"), this.Name);
            }
        }

        public int Index { get; set; }

        public ICommand ClearZeroCommand
        {
            get
            {
                // The command is built once on first access and then reused.
                if (this.clearZeroCommand == null)
                {
                    this.clearZeroCommand = new RelayCommand<int>(
                        (param) =>
                        {
                            this.Execute();
                        },
                        (param) =>
                        {
                            // The parameter is ignored, and the command is enabled only while the
                            // channel is Idle.
                            if (this.channel.State != ChannelState.Idle)
                            {
                                return false;
                            }

                            return true;
                        },
                        false);
                }

                return this.clearZeroCommand;
            }
        }

        private void Execute()
        {
            string ret = DialogBox.Input.ShowYesNo(ResourceService.GetString("NcTune.MotionControl.ControlPad.SureTheOriginOfCurrentWCS")
                                                   , "NcTune"
                                                   , ResourceService.GetString("NcTune.WorkCoor.Yes")
                                                   , ResourceService.GetString("NcTune.WorkCoor.No")
                                                   , "Question");
            // Only a "No" answer cancels, and any other dialog result goes on to clear.
            if (ret == "No")
            {
                return;
            }

            if (this.Index == -1)
            {
                this.ExecuteByAxesIndex(0);
                this.ExecuteByAxesIndex(1);
            }
            else if (this.Index == -2)
            {
                Distribute.Distribute distribute = Phoenix.GetObject("Phoenix.G.Distribute") as Distribute.Distribute;
                // Collects, for each distribute map entry with at least one destination, the axis
                // Index of its first destination, to compare against each axis's Index rather than
                // its array position.
                var collaborative = distribute.DistributeMap.Where(it => it.DestAxes.Count > 0).Select(item => item.DestAxes[0]);
                for (int i = 0; i < this.channel.Axes.Length; i++)
                {
                    Axis axis = this.channel.Axes[i];
                    if (axis.Activated && axis.Type != AxisType.Virtual)
                    {
                        // For example, if one map entry has DestAxes [5], an axis whose Index is 5
                        // is skipped here and every other eligible axis is cleared.
                        if (collaborative.Count() <= 0 || !collaborative.Contains(axis.Index))
                        {
                            this.ExecuteByAxesIndex(i);
                        }
                    }
                }
            }
            else
            {
                this.ExecuteByAxesIndex(this.Index);
            }
        }

        private void ExecuteByAxesIndex(int index)
        {
            // If no axis object exists at this position, nothing is written.
            if (Phoenix.GetObject($"Phoenix.G.{this.channel.Name}.Axes[{index}]") == null)
            {
                return;
            }

            double machinePos = (double)Phoenix.GetObject($"Phoenix.G.{this.channel.Name}.Axes[{index}].Position");
            object toolNo = Phoenix.GetObject($"Phoenix.G.{this.channel.Name}.Tools.Index");
            double currToolOffset = (double)Phoenix.GetObject($"Phoenix.G.{this.channel.Name}.Tools[{toolNo}].Offset[{index}]");
            object wrkMode = Phoenix.GetObject($"Phoenix.G.{this.channel.Name}.WorkCoor.WorkCoorType");
            object cmdOffSave = Phoenix.GetObject("Phoenix.G.AutoOption.ClearKeepPublicOffset");
            // With the keep-offset option on, the offset becomes machine position minus the
            // current tool's offset, for example 120.5 - 20.5 = 100.0, written into the active
            // work-coordinate type, after which Save is set.
            if (cmdOffSave != null && bool.Parse(cmdOffSave.ToString()))
            {
                Phoenix.SetObject($"Phoenix.G.{this.channel.Name}.WorkCoor.{wrkMode}.OffsetEx[{index}]", machinePos - currToolOffset);
                Phoenix.SetObject($"Phoenix.G.{this.channel.Name}.WorkCoor.Save", true);
            }
            else
            {
                // Otherwise the runtime clears this axis position directly, before any paired
                // axes.
                Phoenix.SetObject($"Phoenix.G.{this.channel.Name}.WorkCoor.ClearWorkCoor", index);
                // Any exception in the pairing step is swallowed, so the main axis stays cleared
                // even if the distribute lookup fails.
                try
                {
                    Distribute.Distribute distribute = Phoenix.GetObject("Phoenix.G.Distribute") as Distribute.Distribute;
                    // The map is indexed by channel index, and pairing applies only when this
                    // axis's Index equals that entry's source axis.
                    if (distribute.DistributeMap[this.channel.Index].SrcIndex == this.channel.Axes[index].Index)  // this is src axis of channel.Index.
                    {
                        foreach (int pairIndex in distribute.DistributeMap[this.channel.Index].DestAxes)
                        {
                            int dstAxesIndex = -1;
                            // Destination entries are axis Index values, so each one is converted
                            // to its array position, because ClearWorkCoor takes a position;
                            // destinations not found in this channel are skipped.
                            for (int k = 0; k < this.channel.Axes.Length; k++)
                            {
                                if (this.channel.Axes[k].Index == pairIndex)
                                {
                                    dstAxesIndex = k;
                                    break;
                                }
                            }
                            if (dstAxesIndex != -1)
                            {
                                Phoenix.SetObject($"Phoenix.G.{this.channel.Name}.WorkCoor.ClearWorkCoor", dstAxesIndex);
                            }
                        }
                    }
                }
                catch
                { }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
