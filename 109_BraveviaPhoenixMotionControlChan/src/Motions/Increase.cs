using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.NcCore;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 步进
    /// </summary>
    public class Increase : ManualBase, ISerializableObject
    {
        /// <summary>
        /// 数据绑定参数发行者
        /// </summary>
        /// <param name="channelId">通道ID.</param>
        /// <param name="numOfAxis">本通道支持轴最大个数.</param>
        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        public override void BindIssuer(int channelId, int numOfAxis)
        {
            // Initialization made the engine; binding it to the channel's issuer lets it run.
            this.Engine.BindIssuer(channelId, numOfAxis);
            this.Engine.Initialize(new CLua());
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Initialization()
        {
            // The engine is built from the channel's parse-engine settings for this motion type,
            // so it must run after Channel is available; a null Channel or a missing Increase
            // entry fails here.
            ParseEngineSettingItem settings = this.Channel.ParseEngineSettings[MotionType.Increase];
            // The "as" cast gives null when the settings create some other engine type, and the
            // next line would then throw a NullReferenceException, so the Increase entry must
            // create an IncreaseEngine.
            this.Engine = settings.CreateEngine() as IncreaseEngine;
            // Engine state changes are routed into the shared ManualBase state, so State only
            // follows the engine after this subscription; calling Initialization twice builds a
            // second engine and leaves the first one still subscribed.
            this.Engine.StateChanged += new System.EventHandler<EngineStateChangedEventArg>(this.OnStateChanged);
            // Named after the channel's component, e.g. "Ch0.Increase": its parameter files Increase_Ch0.Increase.xml,
            // InnerIncreases_Ch0.Increase[0].xml.
            this.Name = this.Channel.Name + "." + this.Site.Name;
            this.Load = true;

            // Always returns true; a failure shows up as an exception, not as a false result.
            return true;
        }

        internal IncreaseEngine Engine { get; private set; }

        /// <summary>
        /// 获取设置手动步进距离(方向1是正向, -1是反向))
        /// </summary>
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameUserDistance, 步进步长}")]
        [Attr("Unit", "mm")]
        [Attr("Desc", "${LS:Param.DescUserDistance, 步进时，每前进一次相应轴移动的距离。}")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Operator,Manufacturer,AX")]
        [Attr("Check", "{LE =0.001, GE = 9999}")]
        [Obsolete]
        public double UserDistance
        {
            // The step distance of every axis of the channel.
            get { return this[0].Distance; }
            set
            {
                for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
                    this[i].Distance = value;
            }
        }

        /// <summary>
        /// 获取内部调用步进对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public InnerIncreases this[int index]
        {
            // One per axis, kept with its settings.
            get
            {
                lock (this.items)
                {
                    if (!this.items.TryGetValue(index, out var item))
                        this.items.Add(index, item = new InnerIncreases(this, index, Name + "[" + index + "]"));
                    return item;
                }
            }
        }

        private readonly System.Collections.Generic.Dictionary<int, InnerIncreases> items = new System.Collections.Generic.Dictionary<int, InnerIncreases>();

        /////////////////////////////////////

        /// <summary>
        /// 是否进行插补规划，true为需要进行插补规划，false为不需要进行插补规划
        /// </summary>
        /// <value><c>true</c> if abort; otherwise, <c>false</c>.</value>
        public override bool Abort
        { set { if (value) this.Engine.Abort(); } }

        /////////////////////////////////////

        /// <summary>
        /// 是否移动
        /// </summary>
        /// <value><c>true</c> if stop; otherwise, <c>false</c>.</value>
        public override bool Stop
        { set { if (value) this.Engine.Stop(); } }

        /////////////////////////////////////

        /// <summary>
        /// 进给速度
        /// </summary>
        public override double Frp
        {
            get { return this.Engine.GetFrp(); }
            set { this.Engine.SetFrp(value); }
        }

        /////////////////////////////////////

        /// <summary>
        /// 手动步进是否使用加速度变化时间
        /// </summary>		
        [ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间}")]
        [Attr("Desc", "${LS:Param.DescIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool UseAccChangeTime
        {
            // Always reports true whatever was set.
            get { return true; }
            set { }
        }

        protected override void Dispose(bool disposing)
        {
            this.Engine?.Dispose();
        }

        /// <summary>
        /// As WorkCoor's: assigning any value reads back (or writes) the step's parameters and its axes'.
        /// </summary>
        public virtual bool Load
        {
            set
            {
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
                for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
                    this[i].Load = true;
            }
        }
        public virtual bool Save
        {
            set
            {
                PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
                for (int i = 0; i < (this.Channel?.Axes.Length ?? 0); i++)
                    this[i].Save = true;
            }
        }

        /// <summary>
        /// 重写以添加Lua方法
        /// </summary>
        /// <param name="cLuaProxy"></param>
        [VersionScopeAttribute(Scope.V1_X_X_X_Last)]
        protected override bool EngineMap(CLua cLuaProxy)
        {
            // Always reports success without registering anything.
            return true;
        }

        /// <summary>
        /// 重写以添Py方法
        /// </summary>
        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        protected override bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }

        protected override bool ChangeMap(string mapString)
        {
            return true;
        }

        /// <summary>
        /// Hands the axes' step settings to the engine as setting text
        /// ("Axes = { [1] = { Distance = 2.5, Velocity = ... }, ... }", 1-based), which its issuer reads.
        /// </summary>
        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        public void UpdateSettingData()
        {
            var text = new System.Text.StringBuilder("Axes = { ");
            lock (this.items)
            {
                foreach (var item in this.items.Values)
                {
                    text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "[{0}] = {{ Distance = {1}, Velocity = {2}, StartupVelocity = {3}, Acceleration = {4}, Deceleration = {5}, Jerk = {6}, AccChangeTime = {7} }}, ",
                        item.Index + 1, item.Distance, item.Velocity, item.StartupVelocity, item.Acceleration, item.Deceleration, item.Jerk, item.AccChangeTime);
                }
            }
            this.Engine.SettingData = text.Append("}").ToString();
        }
    }
}
