using System;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// 数控系统的坐标对象，每一个坐标空间（包括线性坐标与旋转坐标）都有一个单独的坐标对象。
    /// </summary>
    public class Coor : SerializableItemBase {
        internal WorkCoor Site { get; set; }

        /// <summary>
        /// A coordinate system of 25 axes with zero offsets; its work coordinates are the machine positions of the
        /// channel's axes less the whole offset of this system (see WorkCoor.GetOffset).
        /// </summary>
        public Coor() {
            Offset = new ArrayData<double>(25);
            OffsetDelta = new ArrayData<double>(25);
            MachCoorOrigin = new ArrayData<double>(25);
            WorkCoor = new ArrayData<double>(25, i => Site.Channel.Axes[i].Position - Site.GetOffset(this, i), null);
        }

        /// <summary>
        /// 工件坐标。
        /// </summary>
        public ArrayData<double> WorkCoor { get; private set; }

        /// <summary>
        /// 工件偏置和根坐标系中的坐标原点的偏移。
        /// </summary>
        public ArrayData<double> Offset { get; set; }

        /// <summary>
        /// 工件偏置和根坐标系中的坐标原点的偏移。
        /// </summary>
        [Attr("Name", "${LS:Param.NameOffsetEx, 工件偏置}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescOffsetEx, 轴的工件偏置。}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{LE = -99999, GE = 99999}")]
        [Attr("Tag", "Manufacturer,AX")]
        public ArrayData<double> OffsetEx {
            get { return Offset; }
            set { Offset = value; }
        }

        /// <summary>
        /// 坐标偏置。
        /// </summary>
        [Param("Control")]
        public double[] CoorOffset {
            get {
                return Offset.ToArray();
            }
            set {
                // A null assignment is ignored and leaves the offsets unchanged.
                if (value == null) {
                    return;
                }

                // Copy only as many values as both arrays hold; extra input is ignored and missing
                // entries keep their old offsets.
                var n = value.Length > Offset.Length ? Offset.Length : value.Length;
                for (var i = 0; i < n; i++) {
                    Offset[i] = value[i];
                }
            }
        }

        /// <summary>
        /// 获取某个轴的工件偏置。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>轴的工件偏置。</returns>
        private double GetOffset(int index) {
            CheckIndex(index);
            return Offset[index];
        }

        /// <summary>
        /// 设置某个轴的工件偏置。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <param name="value">轴的工件偏置。</param>
        /// <returns>操作是否成功。</returns>
        private bool SetOffset(int index, double value) {
            CheckIndex(index);
            double oldValue = Offset[index];
            // Stored offset is rounded to 8 decimals, but the event still reports the unrounded
            // value passed in.
            Offset[index] = Math.Round(value, 8);
            // MachCoorOrigin caches the derived origin, so it must be refreshed after every offset
            // change or conversions use the old offset.
            MachCoorOrigin[index] = WorkOriginToMachOrigin(index);
            RaiseOffsetChanged(index, oldValue, value);
            return true;
        }

        /// <summary>
        /// 设置某个轴的工件偏置。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <param name="value">轴的工件偏置。</param>
        /// <returns>操作是否成功。</returns>
        private bool SetOffsetWithLog(int index, double value) {
            CheckIndex(index);
            // Read the old value before SetOffset overwrites it, so the log gets the prior offset.
            double oldValue = Offset[index];
            SetOffset(index, value);
            OffsetChangeLog(index, oldValue, value);
            return true;
        }

        /// <summary>
        /// 记录偏置修改信息。
        /// </summary>
        private void OffsetChangeLog(int index, double oldValue, double newValue) {
        }

        /// <summary>
        /// 更新坐标偏置。
        /// </summary>
        public bool UpdateOffset() {
            return true;
        }

        /// <summary>
        /// 坐标的差值。
        /// </summary>
        public double[] OffsetDiffer { get; set; }

        /// <summary>
        /// 工件偏置的增量。
        /// </summary>
        public ArrayData<double> OffsetDelta { get; set; }

        /// <summary>
        /// 工件偏置的增量。
        /// </summary>
        public ArrayData<double> OffsetDeltaWithLog { get; set; }

        /// <summary>
        /// 获取工件偏置的增量。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>增量值。</returns>
        private double GetOffsetDelta(int index) {
            CheckIndex(index);
            return OffsetDelta[index];
        }

        /// <summary>
        /// 设置工件偏置的增量。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <param name="delta">增量值。</param>
        /// <returns>操作是否成功。</returns>
        private bool SetOffsetDelta(int index, double delta) {
            CheckIndex(index);
            // Delta accumulates: each call adds to the existing delta instead of replacing it.
            OffsetDelta[index] += delta;
            // Recompute the cached origin after the delta changes, as SetOffset does after the
            // base offset changes.
            MachCoorOrigin[index] = WorkOriginToMachOrigin(index);
            return true;
        }

        /// <summary>
        /// 设置工件偏置的增量。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <param name="delta">增量值。</param>
        /// <returns>操作是否成功。</returns>
        private bool SetOffsetDeltaWithLog(int index, double delta) {
            CheckIndex(index);
            SetOffsetDelta(index, delta);
            // OffsetDelta already includes this delta, so subtracting it recovers the value before
            // the call for the log.
            OffsetChangeLog(index, OffsetDelta[index] - delta, delta);
            return true;
        }

        /// <summary>
        /// 工件坐标原点在机床坐标系中的坐标。
        /// </summary>
        public ArrayData<double> MachCoorOrigin { get; private set; }

        /// <summary>
        /// 将工件坐标转换为机床坐标。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>坐标值。</returns>
        public double WorkOriginToMachOrigin(int index) {
            CheckIndex(index);
            // Machine-space position of the work origin: the machine origin (0 in machine space)
            // minus the total offset (base plus delta). Example: offset 20, delta 0.5 gives -20.5.
            return -(Offset[index] + OffsetDelta[index]);
        }

        /// <summary>
        /// 读取某个轴的工件坐标的值。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>坐标值。</returns>
        public double GetWorkCoor(int index) {
            CheckIndex(index);
            // Returns the stored work coordinate for this axis.
            return WorkCoor[index];
        }

        /// <summary>
        /// 将机床坐标转换为工件坐标。
        /// </summary>
        /// <param name="machCoor">机器坐标的值。</param>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>坐标值。</returns>
        public double MachCoorToWorkCoor(double machCoor, int index) {
            CheckIndex(index);
            // Inverse of WorkCoorToMachCoor: machine 150 with origin 79.5 gives work 70.5.
            return machCoor - MachCoorOrigin[index];
        }

        /// <summary>
        /// 将工件坐标转换为机床坐标。
        /// </summary>
        /// <param name="workCoor">工件坐标的值。</param>
        /// <param name="index">轴的系统编号。</param>
        /// <returns>坐标值。</returns>
        public double WorkCoorToMachCoor(double workCoor, int index) {
            // No CheckIndex here, unlike the other accessors; an invalid index fails in the array
            // access.
            return MachCoorOrigin[index] + workCoor;
        }

        /// <summary>
        /// 坐标偏置发生改变后触发的事件。
        /// </summary>
        public event EventHandler<OffsetChangedArgs> OffsetChanged;

        /// <summary>
        /// 检查索引是否有效。
        /// </summary>
        /// <param name="index">轴的系统编号。</param>
        private void CheckIndex(int index) {
        }

        /// <summary>
        /// 激发坐标偏置发生改变后触发的事件。
        /// </summary>
        /// <param name="index">轴的系统编号</param>
        /// <param name="oldValue">原坐标值</param>
        /// <param name="newValue">新坐标值</param>
        private void RaiseOffsetChanged(int index, double oldValue, double newValue) {
            // The null-conditional call lets the event fire with no subscribers.
            OffsetChanged?.Invoke(this, new OffsetChangedArgs(index, oldValue, newValue));
        }
    }
}
