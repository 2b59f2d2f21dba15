/*
 * Keeps per-axis work offsets for one coordinate system as two added layers, Offset and OffsetEx,
 * plus two delta layers, and converts positions between machine and work space. The setters store
 * only the part of a requested total that OffsetEx or OffsetDeltaWithLog does not already supply,
 * so the matching getter then returns the requested value. The logging setters read the old total
 * first and queue the log entry on ProjectContext.Current.Delegate. The offset setter then calls
 * UpdateOffset, while the delta setters then update the Rebuilder and call UpdateKeyList.
 */
namespace Bravevia.Phoenix.MotionControl.Channel
{
    using System;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Log;
    using Bravevia.Phoenix.MotionControl.Core;

    public class Coor : SerializableItemBase
    {
        internal WorkCoor Site { get; set; }
        public ArrayData<double> WorkCoor { get; private set; }

        public ArrayData<double> Offset { get; set; }

        [Attr("Name", "${LS:Param.NameOffsetEx, 工件偏置}(${CAN})"),
         Attr("Format", "%f3"),
         Attr("Unit", "mm"),
         Attr("Check","{LE = -99999, GE = 99999}"),
         Attr("Desc", "${CAN}${LS:Param.DescOffsetEx, 轴的工件偏置。}"),
         Attr("Tag", "Manufacturer,AX"),
        ]
        public ArrayData<double> OffsetEx { get; set; }

        [Param("Control")]
        public double[] CoorOffset { get; set; }


        private double GetOffset(int index)
        {
            // The effective offset is the sum of both layers; OffsetEx 5 and Offset 15 give 20.
            return OffsetEx[index] + Offset[index];
        }

        private bool SetOffset(int index, double value)
        {
            var action = new Action<ArrayData<double>>(delegate(ArrayData<double> ArrayOffset)
            {
                // Stores the remainder so OffsetEx plus Offset equals value: with OffsetEx 5, a
                // request of 20 stores 15.
                ArrayOffset[index] = value - (OffsetEx[index]);
            });
            action.Invoke(Offset);
            return true;
        }
        private bool SetOffsetWithLog(int index, double value)
        {
            var action = new Action<ArrayData<double>>(delegate(ArrayData<double> ArrayOffset)
            {
                ArrayOffset[index] = value - (OffsetEx[index]);
            });
            // Read before the write so the log gets the total as it was before this call.
            var oldValue = GetOffset(index);
            action.Invoke(Offset);
            // The log call is handed to the project's delegate instead of being made here; index,
            // oldValue and value are captured now.
            ProjectContext.Current.Delegate.Invoke(() => OffsetChangeLog(index, oldValue, value));
            UpdateOffset();
            return true;
        }

        private void OffsetChangeLog(int index, double oldValue, double newValue)
        {
            // The entry carries the old and new values, the current channel and a path pattern
            // filled with the axis index.
            OperationLog.SetLog(Bravevia.Phoenix.MotionControl.Channel.Constants.OffsetChange, oldValue, newValue, GroupHost.Status.Channel.Current, "/Param/Offset/Offset{0}", index);
        }
      
        public bool UpdateOffset()
        {
            return true;
        }
        public double[] OffsetDiffer { get; set; }
        public ArrayData<double> OffsetDelta { get; set; }
        public ArrayData<double> OffsetDeltaWithLog { get; set; }
        private double GetOffsetDelta(int index)
        {
            // The delta total is OffsetDelta plus OffsetDeltaWithLog.
            return OffsetDelta[index] + OffsetDeltaWithLog[index];
        }

        private bool SetOffsetDelta(int index, double delta)
        {
            var action = new Action<ArrayData<double>>(delegate (ArrayData<double> arrayOffsetDelta)
            {
                // Stores delta less the OffsetDeltaWithLog part, so GetOffsetDelta afterwards
                // reports delta.
                arrayOffsetDelta[index] = delta - (OffsetDeltaWithLog[index]);
            });
            action.Invoke(OffsetDelta);
            // After the delta is written, the channel and group constraints are passed to the
            // Rebuilder, then UpdateKeyList runs.
            Rebuilder.Update(Constants.ChannelConstraint,Constants.GroupConstraint);
            UpdateKeyList();
            return true;
        }
        private bool SetOffsetDeltaWithLog(int index, double delta)
        {
            var action = new Action<ArrayData<double>>(delegate(ArrayData<double> arrayOffsetDelta)
            {
                arrayOffsetDelta[index] = delta - (OffsetDeltaWithLog[index]);
            });
            var oldDelta = GetOffsetDelta(index);
            action.Invoke(OffsetDelta);
            ProjectContext.Current.Delegate.Invoke(() => OffsetChangeLog(index, oldDelta, delta));
            Rebuilder.Update(Constants.ChannelConstraint, Constants.GroupConstraint);
            UpdateKeyList();
            return true;
        }

        public ArrayData<double> MachCoorOrigin { get; private set; }

        public double WorkOriginToMachOrigin(int index)
        {
            // Maps current machine feedback into path space; index then picks one axis from that
            // result.
            var axis = GroupHost.Status.View.Trans.MachToPath(
                       GroupHost.Status.Feedback.MachCoor);
            // Path position minus work coordinate; path 120 with work 20 gives 100.
            var offset = axis[index] - WorkCoor[index];
            return offset;
        }
        public double GetWorkCoor(int index)
        {
            return WorkOriginToMachOrigin(index);
        }

        public double MachCoorToWorkCoor(double machCoor, int index)
        {
            // Subtracts the origin offset: machine 150 with an origin offset of 100 gives work 50,
            // and WorkCoorToMachCoor adds it back.
            return machCoor - WorkOriginToMachOrigin(index);
        }
        public double WorkCoorToMachCoor(double workCoor, int index)
        {
            return workCoor + WorkOriginToMachOrigin(index);
        }
        private double GetAllOffset(int index)
        {
            // Sums the Site entry, both offset layers and OffsetDelta; OffsetDeltaWithLog is not
            // part of this total.
            var total = Site[index] + GetOffset(index) + OffsetDelta[index];
            return total;
        }

        public event EventHandler<OffsetChangedArgs> OffsetChanged;

        private void CheckIndex(int index)
        {
            // Only indexes 0 and 1 pass; any other value throws before the event is raised.
            if (index < 0 || index > 1)
            {
                throw new ArgumentOutOfRangeException("index", index, "超出了工件偏置的下标范围 [0, 1]。");
            }
        }

        private double GetExtend(int index)
        {
            return Site[index] + Offset[index] + OffsetDelta[index];
        }
        private void RaiseOffsetChanged(int index, double oldValue, double newValue)
        {
            CheckIndex(index);
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from nulling it.
            var handler = OffsetChanged;
            if (handler != null)
            {
                // The index is turned into a ProjAxis value for the event arguments.
                var axisName = System.Enum.ToObject(typeof(ProjAxis), index);
                var args = new OffsetChangedArgs(axisName, oldValue, newValue);
                handler(this, args);
            }
        }
    }
}
