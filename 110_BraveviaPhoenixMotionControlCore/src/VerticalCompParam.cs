/*
 * Holds the vertical compensation setting that links a base axis with a bevel axis, saved through
 * its owner. Changing Enable, an index or the error angle raises ValueChanged. These changes may
 * also clear the homed flags of both linked axes. While the setting is enabled, losing the homed
 * flag on either axis clears it on the other. UpdateRawPosition uses the current positions of both
 * axes to rewrite the base axis raw position through MCC. Dispose detaches the axis handlers.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public class VerticalCompParam: ISerializableItem, ISerializableObject, IDisposable
    {
        public VerticalCompParam(string name, ISerializableObject owner, bool needTrace)
        {
            Name = name;
            Owner = owner;
            axes = Axes.Instance;
            this.needTrace = needTrace;
        }

        public string Name { get; private set; }

        #region Xml 配置参数

        /// <summary>
        /// Captured once, and the index setters check values against its Length.
        /// </summary>
        readonly Axes axes;

        bool enable;
        [ParamAttribute("Control")]
        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                if (value == enable) return;
                enable = value;
                // Passing true makes ResetIsHomed clear the homed flags even when Enable has just
                // turned off, a case it would otherwise skip.
                RaiseValueChanged(true);
            }
        }

        int baseIndex;
        [Param("Control")]
        public int BaseIndex
        {
            get { return baseIndex; }
            set
            {
                // Values equal to the current one, or outside 0 to Length-1, are ignored with no
                // event.
                if (value == baseIndex || value<0 || value >=axes.Length) return;
                // OnIndexChanging runs before the assignment so the homed reset and the
                // unsubscription hit the old axis. OnIndexChanged then subscribes the new one.
                OnIndexChanging();
                baseIndex = value;
                OnIndexChanged();
                RaiseValueChanged(false);
            }
        }

        int bevelIndex;
        [Param("Control")]
        public int BevelIndex
        {
            get { return bevelIndex; }
            set
            {
                if (value == bevelIndex || value<0 || value>=axes.Length) return;
                OnIndexChanging();
                bevelIndex = value;
                OnIndexChanged();
                RaiseValueChanged(false);
            }
        }

        double errorAngle;
        [Param("Machine")]
        public double ErrorAngle
        {
            get
            {
                return errorAngle;
            }
            set
            {
                // Only magnitudes up to 0.01 are kept: 0.005 is stored, while 0.02 is dropped
                // without an event.
                if (value == errorAngle || Math.Abs(value) > 0.01) return;
                errorAngle = value;
                RaiseValueChanged(false);
            }
        }

        public bool DoUpdateRawPosition
        {
            // Assigning either true or false runs UpdateRawPosition, and the assigned value itself
            // is discarded.
            set
            {
                UpdateRawPosition();
            }
        }

        public void UpdateRawPosition()
        {
            if (!Enable)
                return;
            double newBasePos = axes[baseIndex].Position;
            double bevelPos = axes[bevelIndex].Position;

            // MCC derives the compensated base position from both current positions and stores it
            // as the base axis raw position.
            MCC.Instance.SetRawPosition(BaseIndex, MCC.Instance.GetRevCompensate(BaseIndex, newBasePos, bevelPos), false);
        }

        #endregion

        #region ISerializable Members

        public ISerializableObject Owner { get; private set; }

        /// <summary>
        /// 设置Load
        /// 可加载任何单元下的ISerializableItem
        /// </summary>
        public bool Load
        {
            set
            {
                // This item has no storage of its own, so loading and saving are forwarded to the
                // owner.
                Owner.Load = true;
            }
        }

        /// <summary>
        /// 设置Save
        /// 可加载任何单元下的ISerializableItem
        /// </summary>
        public bool Save
        {
            set
            {
                Owner.Save = true;
            }
        }
        #endregion

        public event EventHandler ValueChanged;
        private void RaiseValueChanged(bool isForceResetIsHomed = false)
        {
            ResetIsHomed(isForceResetIsHomed);
            if (ValueChanged != null) ValueChanged(this, null);
        }

        /// <summary>
        /// 重置原点标记
        /// 数值改变
        /// 垂直轴功能切换
        /// </summary>
        private void ResetIsHomed(bool isForce = false)
        {
            // Without force, the flags are cleared only while compensation is enabled.
            if (!isForce && !Enable)
                return;

            axes[BaseIndex].IsHomed = false;
            axes[BevelIndex].IsHomed = false;
        }

        void OnIndexChanging()
        {
            ResetIsHomed();
            UnSubHomedChangedEvent();
        }

        void OnIndexChanged()
        {
            SubHomedChangedEvent();
        }

        void UnSubHomedChangedEvent()
        {
            // The handlers are attached only by SubHomedChangedEvent, which runs only when an
            // index setter accepts a new value. The constructor subscribes nothing.
            axes[BaseIndex].IsHomedChanged -= OnBaseAxisHomeChanged;
            axes[BevelIndex].IsHomedChanged -= OnBevelAxisHomeChanged;
        }

        void SubHomedChangedEvent()
        {
            axes[BaseIndex].IsHomedChanged += OnBaseAxisHomeChanged;
            axes[BevelIndex].IsHomedChanged += OnBevelAxisHomeChanged;
        }

        void OnBaseAxisHomeChanged(object sender, EventArgs e)
        {
            if (!Enable)
                return;

            var axis = sender as Axis;
            // Only the loss of the homed flag matters here; re-homing the base axis leaves the
            // bevel axis as it is.
            if (axis == null || axis.IsHomed)
                return;

            axes[BevelIndex].IsHomed = false;
            if (needTrace)
            {
                Log.Warning(Localizer.LS("VerticalData.HomeChanged", "基准轴/倾斜轴原点标记取消，需要重建机械坐标系。请同步对基准轴和垂直轴进行回原点或校准操作！"));
            }
        }

        void OnBevelAxisHomeChanged(object sender, EventArgs e)
        {
            if (!Enable)
                return;

            var axis = sender as Axis;
            // This mirrors the base handler by clearing the base axis flag, but it logs nothing.
            if (axis.IsHomed)
                return;

            axes[BaseIndex].IsHomed = false;
        }

        public void Dispose()
        {
            UnSubHomedChangedEvent();
        }

        /// <summary>
        /// The initializer runs before the constructor body, so the constructor argument always
        /// decides the final value.
        /// </summary>
        private readonly bool needTrace = true;
    }
}
