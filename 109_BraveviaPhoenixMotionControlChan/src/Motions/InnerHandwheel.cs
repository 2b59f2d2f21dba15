/*
 * Holds the handwheel motion settings of one channel axis: velocity, startup velocity,
 * acceleration, deceleration, jerk and acceleration change time. Each setting is a parameter whose
 * attributes give its localized name, description, display format, unit and tags. The constructor
 * ties the object to its owning handwheel and looks up the channel axis at the same index. Writing
 * to Load or Save moves the whole object to or from its persisted form through the object's
 * serialization context and PresistenceService.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.MotionControl.Core;

    /// <summary>
    /// 内部手轮（手轮的轴）。
    /// </summary>
    public class InnerHandwheel : ISerializableObject
    {
        /// <summary>
        /// 数据改变事件。
        /// </summary>
        public event System.EventHandler DataChanged;

        /// <summary>
        /// 软件轴。
        /// </summary>
        private readonly Axis axis;

        /// <summary>
        /// 速度。
        /// </summary>
        private double velocity = 0.0;

        /// <summary>
        /// 起跳速度。
        /// </summary>
        private double startupVelocity = 0.0;

        /// <summary>
        /// 加速加速度。
        /// </summary>
        private double acceleration = 0.0;

        /// <summary>
        /// 减速加速度。
        /// </summary>
        private double deceleration = 0.0;

        /// <summary>
        /// 加加速度。
        /// </summary>
        private double jerk = 0.0;

        /// <summary>
        /// 加速度变化时间。
        /// </summary>
        private double accChangeTime = 0.0;

        /// <summary>
        /// 最大速度。
        /// </summary>
        private double maxVelocity = 0.0;

        /// <summary>
        /// 是否回过零。
        /// </summary>
        private bool isHomed;

        /// <summary>
        /// 轴上限。
        /// </summary>
        private double upperLimit = 0.0;

        /// <summary>
        /// 轴下限。
        /// </summary>
        private double lowerLimit = 0.0;

        /// <summary>
        /// 是否检查轴限位。
        /// </summary>
        private bool isCheckLimit = false;

        /// <summary>
        /// 是否可正向运动。
        /// </summary>
        private bool canPosMove = false;

        /// <summary>
        /// 是否可负向运动。
        /// </summary>
        private bool canNegMove = false;

        /// <summary>
        /// 是否可开始。
        /// </summary>
        private bool canStart = false;

        /// <summary>
        /// 控制器参数改变事件。
        /// </summary>
        private System.EventHandler ControllerParamChangedDelegate;

        /// <summary>
        /// 控制器数据ID。
        /// </summary>
        private int controllerDataID;

        /// <summary>
        /// 控制器数据名称。
        /// </summary>
        private string controllerDataName = "axHandwheel";

        /// <summary>
        /// 轴手轮。
        /// </summary>
        /// <param name="site">手轮。</param>
        /// <param name="index">轴索引号。</param>
        /// <param name="name">轴名。</param>
        public InnerHandwheel(Handwheel site, int index, string name)
        {
            Site = site;
            Index = index;
            Name = name;
            // The channel's axis of this slot.
            Axis[] axes = site.Channel?.Axes;
            // The lookup only succeeds when the channel has an axis array and the index falls
            // inside it; otherwise the axis is null. For example, with three axes, index 2 gets
            // axes[2], while index 3 or -1 gets null. The ?. guards only Channel, so a null site
            // throws before this line is reached.
            axis = axes != null && index >= 0 && index < axes.Length ? axes[index] : null;
        }

        /// <summary>
        /// 手。
        /// </summary>
        public Handwheel Site
        {
            // Only the constructor assigns this, so the owning handwheel cannot change after
            // construction.
            get;
            private set;
        }

        /// <summary>
        /// 索引，轴在手轮中的索引。
        /// </summary>
        public int Index
        {
            // Only the constructor assigns this, and it is the same value used to pick the channel
            // axis, so the two always match.
            get;
            private set;
        }

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name
        {
            // Fixed at construction; nothing in this class checks or changes it.
            get;
            private set;
        }

        #region 轴对象

        /// <summary>
        /// 轴速度。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWVelocity, 手轮速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWVelocity, 轴手轮的默认速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Multiple", "60")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/min")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Operator,Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double Velocity
        {
            // This is a plain auto-property. Setting it raises no DataChanged and writes nothing
            // to the axis. The attributes only describe the value, given in mm/min, to the
            // parameter framework.
            get;
            set;
        }

        /// <summary>
        /// 起跳速度。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWStartupVelocity, 手轮起跳速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWStartupVelocity, 轴手轮的起跳速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Multiple", "60")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/min")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double StartupVelocity
        {
            // Like Velocity, this is stored as given, with no check against Velocity or against
            // the private limit fields.
            get;
            set;
        }

        /// <summary>
        /// 加速加速度。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWAcceleration, 手轮加速加速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWAcceleration, 轴手轮的加速加速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/s^2")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double Acceleration
        {
            // This is kept separately from Deceleration, so the ramp up and the ramp down can
            // differ; both are in mm/s^2.
            get;
            set;
        }

        /// <summary>
        /// 减速加速度。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWDeceleration, 手轮减速加速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWDeceleration, 轴手轮的减速加速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/s^2")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double Deceleration
        {
            // Independent of Acceleration; setting one never changes the other.
            get;
            set;
        }

        /// <summary>
        /// 加加速度。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWJerk, 手轮加加速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWJerk, 轴手轮的加加速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/s^3")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double Jerk
        {
            // The attributes give the unit as mm/s^3; no range is enforced here.
            get;
            set;
        }

        /// <summary>
        /// 加速度变化时间。
        /// </summary>
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameHWAccChangeTime, 手轮加速度变化时间}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${CAN}${LS:Param.DescHWAccChangeTime, 轴手轮的加速度变化时间。}")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "ms")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Param("Control")]
        public double AccChangeTime
        {
            // The attributes give the unit as milliseconds, unlike the per-second units of the
            // other settings, so anyone converting it must not mix the two scales.
            get;
            set;
        }

        #endregion

        #region ISerializableObject成员

        /// <summary>
        /// 读取。
        /// </summary>
        public virtual bool Load
        {
            // As InnerJogs': assigning any value reads the axis's parameters back from its parameter file.
            set
            {
                // The stored data is fetched first and then applied through this object's
                // serialization context, which fills in the parameter properties. Nothing here
                // catches an exception, so a failure in either call leaves the setter.
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// 保存。
        /// </summary>
        public virtual bool Save
        {
            // Writing true or false has the same effect, because the assigned value is never read.
            set
            {
                // The current property values are serialized first, and the result is then handed
                // to PresistenceService for this object. Calling Save and then Load therefore
                // returns the parameters to the values they had at the time of the save.
                PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }

        #endregion

        /// <summary>
        /// 向控制器更新参数。
        /// </summary>
        /// <returns>是否更新成功。</returns>
        internal bool UpdateParam()
        {
            // Returns true without reading or sending any field, so a caller always sees success
            // from this method.
            return true;
        }

        /// <summary>
        /// 从控制器同步参数。
        /// </summary>
        internal void SynParam()
        {
        }

        /// <summary>
        /// 引发数据改变事件。
        /// </summary>
        private void RaiseDataChanged()
        {
        }
    }
}
