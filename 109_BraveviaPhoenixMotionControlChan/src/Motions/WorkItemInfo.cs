/*
 * Holds WorkItemInfos, a RingQueue of WorkItemInfo with a head-relative indexer, and the manual
 * modes Increase (step) and Jog (continuous) built on ManualBase. Both modes follow one sequence.
 * BindIssuer creates the mode's own engine once. Initialization then links the engine's
 * DateItemCheck to the channel's PreCheckItem and its StateChanged to ManualBase.OnStateChanged,
 * then calls UpdateSettingData. Calling Initialization before BindIssuer returns false and links
 * nothing. Their remaining properties return fixed values.
 */
using System;
using System.Security.Permissions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;
using Bravevia.Phoenix.MotionControl.Channel.Logger;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// class WorkItemInfos
    /// </summary>
    [Serializable()]
    public class WorkItemInfos : RingQueue<WorkItemInfo>
    {
        public WorkItemInfo this[int index]
        {
            get
            {
                // The index counts from head and wraps around the array: with a buffer of 8, head
                // 6 and index 3, (6 + 3) % 8 = 1. Index is not checked against the queue's count,
                // so a value past the last item reads whatever slot it lands on. A negative sum
                // gives a negative remainder and throws IndexOutOfRangeException.
                return this.buffer[(head + index) % buffer.Length];
            }
        }
    }

    /// <summary>
    /// 手动步进移动
    /// </summary>
    public class Increase : ManualBase, ISerializableObject
    {
        [VersionScope(Scope.InERverV2000)]
        public override void BindIssuer(int channelId, int numOfAxis)
        {
            // Creates the engine only on the first call; later calls keep the existing engine and
            // its subscriptions. channelId and numOfAxis are not used here.
            if (Engine == null)
            {
                Engine = new ParseEngine.IncreaseEngine();
            }
        }

        public bool Initialization()
        {
            // Without an engine from BindIssuer there is nothing to subscribe to, so it reports
            // failure.
            if (Engine == null)
                return false;
            // Reading Channel.PreCheckItem requires Channel to be non-null, or this line throws
            // NullReferenceException. Each call adds handlers again with +=, so calling
            // Initialization twice makes every engine event run each handler twice.
            Engine.DateItemCheck += Channel.PreCheckItem;
            Engine.StateChanged += OnStateChanged;
            UpdateSettingData();
            return true;
        }


        /// <summary>
        /// Set only by BindIssuer through the private setter.
        /// </summary>
        internal ParseEngine.IncreaseEngine Engine { get; private set; }

        /// <summary>
        /// 步进步长
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameUserDistance, 步进步长}")]
        [Attr("Desc", "${LS:Param.DescUserDistance, 步进时，每前进一次相应轴移动的距离。}")]
        [Attr("Tag", "Operator,Manufacturer,AX")]
        [Attr("Unit", "mm")]
        [Attr("Check", "{LE =0.001, GE = 9999}")]
        [Attr("Format", "%f3")]
        [Obsolete]
        public double UserDistance
        {
            // The getter returns 0 and the setter discards the value.
            get
            {
                return 0;
            }

            set
            {
            }
        }


        public InnerIncreases this[int index]
        {
            get 
            {
                // Returns null for every index, including negative ones.
                return null;
            }
        }

        public override bool Abort
        {
            set
            {
            }
        }

        public override bool Stop
        {
            set
            {
            }
        }

        /// <summary>
        /// Frp reads 0 regardless of assignments.
        /// </summary>
        public override double Frp
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// 是否使用加速度时间(Jerk)
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间}")]
        [Attr("Desc", "${LS:Param.DescIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool UseAccChangeTime
        {
            // Reads true whatever is assigned.
            get
            {
                return true;
            }

            set
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Load and Save are write-only and their setters are empty, so assigning either has no
        /// effect.
        /// </summary>
        public virtual bool Load
        {
            set
            {
            }
        }

        public virtual bool Save
        {
            set
            {
            }
        }
        /// <summary>
        /// Both EngineMap overloads and ChangeMap report success without reading their arguments.
        /// </summary>
        [VersionScope(Scope.InERverV1000)]
        protected override bool EngineMap(LuaNet.CLua cLuaProxy)
        {
            return true;
        }

        [VersionScope(Scope.InERverV2000)]
        protected override bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }
        protected override bool ChangeMap(string mapString)
        {
            return true;
        }

        /// <summary>
        /// Called last by Initialization. Its body is empty, so no setting reaches the engine.
        /// </summary>
        [VersionScope(Scope.InERverV2000)]
        public void UpdateSettingData()
        {
        }
    }


    /// <summary>
    /// 手动连续
    /// </summary>
    public class Jog : ManualBase, ISerializableObject
    {
        [VersionScope(Scope.InERverV2000)]
        public override void BindIssuer(int channelId, int numOfAxis)
        {
            if (Engine == null)
            {
                // Same lazy creation as Increase: only the first call builds a JogEngine.
                Engine = new ParseEngine.JogEngine();
            }
        }

        public bool Initialization()
        {
            if (Engine == null)
                return false;
            // Subscribes in the reverse order of Increase. The two handlers sit on different
            // events, so the order does not matter, and the same Channel and repeat-call rules
            // apply.
            Engine.StateChanged += OnStateChanged;
            Engine.DateItemCheck += Channel.PreCheckItem;
            UpdateSettingData();
            return true;
        }


        internal ParseEngine.JogEngine Engine { get; private set; }

        public InnerJogs this[int index]
        {
            get 
            {
                return null;
            }
        }

        public override bool Abort
        {
            set
            {
            }
        }

        public override bool Stop
        {
            set
            {
            }
        }

        public override double Frp
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// HighFrp and LowFrp both read 0, so they never differ.
        /// </summary>
        public double HighFrp
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public double LowFrp
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Turbo reads true regardless of assignment.
        /// </summary>
        public bool Turbo
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 是否使用加速度时间(Jerk)
        /// </summary>
        [ParamAttribute(ParamConfigType.Control)]
        [Attr("Name", "${LS:Param.NameJogUseTimeControlJerk, 手动连续是否使用加速度变化时间}")]
        [Attr("Desc", "${LS:Param.DescJogUseTimeControlJerk, 手动连续是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool UseAccChangeTime
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
        }

        public virtual bool Load
        {
            set
            {
            }
        }

        public virtual bool Save
        {
            set
            {
            }
        }
        [VersionScope(Scope.InERverV1000)]
        protected override bool EngineMap(LuaNet.CLua cLuaProxy)
        {
            return true;
        }
        [VersionScope(Scope.InERverV2000)]
        protected override bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }

        [VersionScope(Scope.InERverV2000)]
        public void UpdateSettingData()
        {
        }

        protected override bool ChangeMap(string mapString)
        {
            return true;
        }
    }
}
