/*
 * Spindle variant of the rotary axis, created with AxisOn off. Initialize runs the base setup,
 * then turns angle wrapping on, disables limit checking and switches to velocity mode. Its control
 * properties are write-only and forward straight to MCC for this axis Index.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Linq;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 主轴类
    /// </summary>
    public class SpindleAxis : RotaryAxis
    {

        #region 构造器 Constructors

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="index">在挂载卡上的位置</param>
        public SpindleAxis(string name, int index)
            : base(name, index)
        {
            Type = AxisType.Spindle;
            AxisOn = false;
        }

        #endregion 构造器 Constructors

        #region Axis 方法 Methods
        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns>成功:true 失败:false</returns>
        public override bool Initialize()
        {
            if (!base.Initialize())
            {
                return false;
            }
            // These settings are applied only when base initialization succeeded; otherwise false
            // is returned with none of them set.
            CycleAngles_Obj.Value = true;
            IsCheckLimit = false;
            MotionMode = Phoenix.MotionControl.Core.MotionMode.Velocity;
            return true;
        }
        #endregion Axis 方法 Methods

        #region Axis 属性 Properties

        /// <summary>
        /// ,开关状态.
        /// </summary>
        public override bool IsHomed
        {
            // Always reports homed, and assignments are ignored.
            get { return true; }
            set { }
        }

        /// <summary>
        /// 固定值,1.通过plc来更改 2.不推荐去更改
        /// </summary>
        public int VRef
        {
            set { MotionControlCore.MCC.SetSpindleVRef(Index, value); }
        }

        /// <summary>
        /// 主轴的当前模式.
        /// </summary>
        public MotionMode MotionMode
        {
            // Write-only: the mode is sent to MCC and not kept on this object.
            set { MotionControlCore.MCC.SetSpindleMode(this.Index, value); }
        }

        /// <summary>
        /// set主轴的状态模式.
        /// </summary>
        public bool On
        {
            set { MotionControlCore.MCC.SetSpindleOn(Index, value); }
        }

        #endregion Axis 属性 Properties
    }
}
