/*
 * Holds one axis's continuous-jog settings and drives jog motion: setting P or N to true starts
 * the site's engine on this Index in that direction, and setting either to false sends direction
 * None, which stops it. Velocity and Frp choose between a low and a high value by Site.Turbo, and
 * Velocity switches to VelocityBeforeHome while the channel's axis for this slot reports not
 * homed. The parameter fields start at zero, so Initialization must run before use to fill them
 * through Load, and Save writes them back through PresistenceService.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class InnerJogs : ISerializableObject
    {
        /// <summary>
        /// Set on the first Initialization call so later calls return at once.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Null when the site has no channel, the channel has no axes, or Index is outside the
        /// array; Velocity then skips the homed test.
        /// </summary>
        private readonly Axis axis;
        private double accChangeTime;
        private double jerk;
        private double deceleration;
        private double acceleration;
        private double startupVelocity;
        private double velocityLow;
        private double velocityHigh;
        private double velocityBeforeHome;
        private double lowFrp;
        private double highFrp;

        /// <summary>
        /// Site must be non-null because its Channel is read here, though a null Channel is
        /// allowed.
        /// </summary>
        public InnerJogs(Jog site, int index, string name)
        {
            Site = site;
            Index = index;
            Name = name;
            // The channel's axis of this slot, whose homed state chooses the speed.
            Axis[] axes = site.Channel?.Axes;
            // Example: with two axes, index 2 fails index < axes.Length and leaves axis null, as
            // does a negative index.
            axis = axes != null && index >= 0 && index < axes.Length ? axes[index] : null;
        }

        /// <summary>
        /// Call this before use (the jog's indexer does, once): it takes the axis's saved settings (Load). The
        /// isInitialized field records whether it has run.
        /// </summary>
        public void Initialization()
        {
            if (isInitialized)
                return;
            // The flag is set before Load runs, so if Load throws, later calls still return early
            // and the settings stay unloaded.
            isInitialized = true;
            Load = true;
        }

        public Jog Site { get; private set; }

        public int Index { get; private set; }

        public string Name { get; private set; }


        /// <summary>
        /// Both P and N feed the same Run, so writing N false while a positive jog runs also sends
        /// None and stops it.
        /// </summary>
        public bool N
        {
            set
            {
                Run(value ? MotionDirection.Negative : MotionDirection.None);
            }
        }
        public bool P
        {
            set
            {
                Run(value ? MotionDirection.Positive : MotionDirection.None);
            }
        }

        /// <summary>
        /// A jog starts with the axes' current setting (velocity ...); direction None stops it.
        /// </summary>
        private void Run(MotionDirection direction)
        {
            // Settings are pushed only when a jog starts; a stop sends None to the engine with
            // whatever setting it already holds.
            if (direction != MotionDirection.None)
                Site.UpdateSettingData();
            // Unlike the step path in InnerIncreases, no lock or idle test guards this call, so a
            // new direction reaches the engine even while it is moving.
            Site.Engine.Run(Index, direction);
        }

        /// <summary>
        /// Frp, HighFrp and LowFrp are not parameter-screen entries. They carry no Param attribute.
        /// Frp is the override of the speed in use: HighFrp while the jog is in Turbo, else LowFrp.
        /// </summary>
        public double Frp
        {
            get
            {
                // Example: with Turbo on, reading gives highFrp and writing 0.5 changes only
                // highFrp; lowFrp keeps its value for when Turbo is off.
                return Site.Turbo ? highFrp : lowFrp;
            }
            set
            {
                if (Site.Turbo)
                    highFrp = value;
                else
                    lowFrp = value;
            }
        }

        /// <summary>
        /// HighFrp and LowFrp reach each field directly, whatever the Turbo state.
        /// </summary>
        public double HighFrp
        {
            get
            {
                return highFrp;
            }
            set
            {
                highFrp = value;
            }
        }

        public double LowFrp
        {
            get
            {
                return lowFrp;
            }
            set
            {
                lowFrp = value;
            }
        }

        /// <summary>
        /// Velocity returns this in place of VelocityLow or VelocityHigh while the axis is not
        /// homed, whatever the Turbo state.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameVelocityBeforeHome, 回机械原点前的最大手动速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescVelocityBeforeHome, 轴回机械原点前手动模式下的最高可达速度。}")]
        [Attr("Tag", "Operator,Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/min")]
        [Attr("Multiple", "60")]
        public double VelocityBeforeHome
        {
            get
            {
                return velocityBeforeHome;
            }
            set
            {
                velocityBeforeHome = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameVelocityHigh, 手动高速}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescVelocityHigh, 轴手动模式下高速运行时的速度。}")]
        [Attr("Tag", "Operator,Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/min")]
        [Attr("Multiple", "60")]
        public double VelocityHigh
        {
            get
            {
                return velocityHigh;
            }
            set
            {
                velocityHigh = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameVelocityLow, 手动低速}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescVelocityLow, 轴手动模式下的默认速度。}")]
        [Attr("Tag", "Operator,Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/min")]
        [Attr("Multiple", "60")]
        public double VelocityLow
        {
            get
            {
                return velocityLow;
            }
            set
            {
                velocityLow = value;
            }
        }

        /// <summary>
        /// Read-only effective jog speed: VelocityBeforeHome while the axis is not homed, else
        /// VelocityHigh in Turbo and VelocityLow otherwise. It has no setter, so change VelocityLow,
        /// VelocityHigh or VelocityBeforeHome instead.
        /// </summary>
        public double Velocity
        {
            get
            {
                // Example: axis not homed and Turbo on gives velocityBeforeHome; axis homed and
                // Turbo on gives velocityHigh; a null axis counts as homed here.
                if (axis != null && !axis.IsHomed)
                    return velocityBeforeHome;
                return Site.Turbo ? velocityHigh : velocityLow;
            }
        }


        /// <summary>
        /// Like the other jog settings, this stays zero until Load or a setter assigns it.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameJogStartupVelocity, 手动连续起跳速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescJogStartupVelocity, 轴手动连续运动时的起跳速度。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/min")]
        [Attr("Multiple", "60")]
        public double StartupVelocity
        {
            get
            {
                return startupVelocity;
            }
            set
            {
                startupVelocity = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameJogAcceleration, 手动连续加速加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescJogAcceleration, 轴手动连续运动时的加速加速度。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/s^2")]
        public double Acceleration
        {
            get
            {
                return acceleration;
            }
            set
            {
                acceleration = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameJogDeceleration, 手动连续减速加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescJogDeceleration, 轴手动连续运动时的减速加速度。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/s^2")]
        public double Deceleration
        {
            get
            {
                return deceleration;
            }
            set
            {
                deceleration = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameJogJerk, 手动连续加加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescJogJerk, 轴手动连续的加加速度。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/s^3")]
        public double Jerk
        {
            get
            {
                return jerk;
            }
            set
            {
                jerk = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameJogAccChangeTime, 手动连续加速度变化时间}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescJogAccChangeTime, 轴手动连续的加速度变化时间。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "ms")]
        public double AccChangeTime
        {
            get
            {
                return accChangeTime;
            }
            set
            {
                accChangeTime = value;
            }
        }

        /// <summary>
        /// CheckPrecondition and both CheckLimit overloads return true for every input.
        /// </summary>
        private bool CheckPrecondition(MotionDirection direction)
        {
            return true;
        }

        private bool CheckLimit(MotionDirection direction)
        {
            return true;
        }

        private bool CheckLimit(MotionDirection direction, int index)
        {
            return true;
        }
        public virtual bool Load
        {
            // As WorkCoor's: assigning any value reads the axis's parameters back from its parameter file.
            set
            {
                // Deserialize is fed whatever PresistenceService.Load returns for this object;
                // Initialization reaches this setter with true.
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }
        /// <summary>
        /// Virtual here, as is Load; assigning any value serializes the current settings and passes
        /// them to PresistenceService.Save.
        /// </summary>
        public virtual bool Save
        {
            set
            {
                PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }
    }
}
