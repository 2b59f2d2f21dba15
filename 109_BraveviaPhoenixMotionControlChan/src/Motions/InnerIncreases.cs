/*
 * Holds one axis's step-motion settings (startup velocity, velocity, step length, acceleration,
 * deceleration, jerk and acceleration-change time) as parameter-screen properties, and starts a
 * single step when P or N is set to true. RunStep is the only path to motion: under a per-object
 * lock it asks the site's engine whether it is idle, runs the precondition and limit checks,
 * pushes the current settings with Site.UpdateSettingData, then calls Site.Engine.Run with this
 * object's Index. Load and Save move the whole object through its SerializationContext and
 * PresistenceService.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class InnerIncreases : ISerializableObject
    {
        private double frp;
        /// <summary>
        /// Held by RunStep so that two P/N writes on this object cannot both pass the idle check
        /// and start overlapping steps.
        /// </summary>
        private readonly object pRunLocker;
        /// <summary>
        /// Defaults in force until a setter or a Load assignment replaces them; unlike InnerJogs,
        /// the step settings start non-zero.
        /// </summary>
        private double startupVelocity = 100000;
        private double velocity = 2000;
        private double distance = 50;
        private double acceleration = 50000;
        private double deceleration = 50000;
        private double jerk = 5e8;
        private double accChangeTime;


        /// <summary>
        /// Index is both the axis slot handed to Site.Engine.Run and the index given to the limit
        /// check.
        /// </summary>
        public InnerIncreases(Increase site, int index, string name)
        {
            Site = site;
            Index = index;
            Name = name;
            pRunLocker = new object();
        }

        public Increase Site { get; private set; }

        public int Index { get; private set; }

        public string Name { get; private set; }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIncStartupVelocity, 手动步进起跳速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncStartupVelocity, 轴手动步进运动时的起跳速度。}")]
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
        [Attr("Name", "${LS:Param.NameIncVelocity, 手动步进速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncVelocity, 轴手动步进的速度。}")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "mm/min")]
        [Attr("Multiple", "60")]
        public double Velocity
        {
            get
            {
                return velocity;
            }
            set
            {
                velocity = value;
            }
        }

        /// <summary>
        /// Distance is the only step setting whose Tag also names Operator, and it has no Multiple
        /// entry, unlike the two velocity settings.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIncDistance, 手动步进步长}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncDistance, 轴手动步进时的步长。}")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Operator, Manufacturer, AX")]
        [Attr("Unit", "mm")]
        public double Distance
        {
            get
            {
                return distance;
            }
            set
            {
                distance = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIncAcceleration, 手动步进加速加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncAcceleration, 轴手动步进运动时的加速加速度。}")]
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
        [Attr("Name", "${LS:Param.NameIncDeceleration, 手动步进减速加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncDeceleration, 轴手动步进运动时的减速加速度。}")]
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
        [Attr("Name", "${LS:Param.NameIncJerk, 手动步进加加速度}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.IncJerk, 轴手动步进的加加速度。}")]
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
        [Attr("Name", "${LS:Param.NameIncreaseAccChangeTime, 手动步进加速度变化时间}(${CAN})")]
        [Attr("Desc", "${CAN}${LS:Param.DescIncreaseAccChangeTime, 轴手动步进的加速度变化时间。}")]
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
        /// Write-only trigger: true starts one negative step, false is ignored, so a step cannot be
        /// cut short from here.
        /// </summary>
        public bool N
        {
            set
            {
                if (value)
                    RunStep(MotionDirection.Negative);
            }
        }

        /// <summary>
        /// Both CheckLimit overloads return true for every input, so limits never block a step in
        /// this class.
        /// </summary>
        private bool CheckLimit(MotionDirection direction)
        {
            return true;
        }

        private bool CheckLimit(MotionDirection direction, int index)
        {
            return true;
        }


        public bool P
        {
            set
            {
                if (value)
                    RunStep(MotionDirection.Positive);
            }
        }

        public double Frp
        {
            get
            {
                return frp;
            }
            set
            {
                frp = value;
            }
        }

        /// <summary>
        /// Returns true for every direction, so RunStep's gate rests only on the engine being idle.
        /// </summary>
        private bool CheckPrecondition(MotionDirection direction)
        {
            return true;
        }

        public virtual bool Load
        {
            // As WorkCoor's: assigning any value reads the axis's parameters back from its parameter file.
            set
            {
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// Assigning any value, true or false, serializes the current settings and hands them to
        /// PresistenceService.Save.
        /// </summary>
        public bool Save
        {
            set
            {
                PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }


        /// <summary>
        /// RunStep and TryBeginStep form the private step sequence: a step starts only once the
        /// previous one is over.
        /// </summary>
        private void RunStep(MotionDirection direction)
        {
            lock (pRunLocker)
            {
                // Short-circuit order: a busy engine ends the call before either check runs, and
                // any failed condition returns silently, dropping the request with no error or
                // queueing.
                if (!TryBeginStep() || !CheckPrecondition(direction) || !CheckLimit(direction, Index))
                    return;
                // The step takes the axes' current setting (distance, velocity ...) with it.
                Site.UpdateSettingData();
                // Example: P set to true on the object with Index 1 while the engine is idle ends
                // here as Run(1, Positive).
                Site.Engine.Run(Index, direction);
            }
        }

        /// <summary>
        /// Only reads IsIdle and reserves nothing; the lock in RunStep keeps the read and the
        /// following Run together within this object.
        /// </summary>
        private bool TryBeginStep()
        {
            return Site.Engine.IsIdle;
        }
    }
}
