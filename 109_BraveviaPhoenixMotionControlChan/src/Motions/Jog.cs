using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.NcCore;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	/// <summary>
	/// 手动连续
	/// </summary>
	public class Jog : ManualBase, ISerializableObject
	{
        /// <summary>
        /// 数据绑定参数发行者
        /// </summary>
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
            // Needs Channel and a Jog entry in its parse-engine settings; otherwise this throws.
            ParseEngineSettingItem settings = this.Channel.ParseEngineSettings[MotionType.Jog];
			// If the created engine is not a JogEngine, Engine is null and the subscription below
			// throws.
			this.Engine = settings.CreateEngine() as JogEngine;
            // Links the engine's state to ManualBase.State; repeating Initialization adds another
            // engine and another handler.
            this.Engine.StateChanged += new System.EventHandler<EngineStateChangedEventArg>(this.OnStateChanged);
			// Named after the channel's component, e.g. "Ch0.Jog": its parameter files Jog_Ch0.Jog.xml, InnerJogs_Ch0.Jog[0].xml.
			this.Name = this.Channel.Name + "." + this.Site.Name;
			this.Load = true;

			return true;
		}

		internal JogEngine Engine { get; private set; }

		/// <summary>
		/// 获取jog内部方法
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public InnerJogs this[int index]
		{
			// One per axis, kept with its settings (initialized when made).
			get
			{
				InnerJogs item;
				lock (this.items)
				{
					if (!this.items.TryGetValue(index, out item))
						this.items.Add(index, item = new InnerJogs(this, index, Name + "[" + index + "]"));
				}
				item.Initialization();
				return item;
			}
		}

		private readonly System.Collections.Generic.Dictionary<int, InnerJogs> items = new System.Collections.Generic.Dictionary<int, InnerJogs>();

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
		{ set { if (value) this.Engine.Run(0, Protocol.MotionDirection.None); } }

		/////////////////////////////////////
		/// <summary>
		/// 进给倍率
		/// </summary>
		public override double Frp
		{
			get { return this.Engine.GetFrp(); }
			set { this.Engine.SetFrp(value); }
		}
        ///////////////////////////////////////
        /// <summary>
        /// 轴速度高档配置
        /// </summary>
        public double HighFrp
        {
            get { return this.highFrp; }
            set { this.highFrp = value; }
        }

        /// <summary>
        /// 轴速度低档配置
        /// </summary>
        public double LowFrp
        {
            get { return this.lowFrp; }
            set { this.lowFrp = value; }
        }

        /// <summary>
        /// 轴速度档配置
        /// </summary>
        public bool Turbo
        {
            // On: the axes jog at their high speed (InnerJogs.Velocity), off: at their low speed.
            get { return this.turbo; }
            set { this.turbo = value; }
        }

        private double highFrp;
        private double lowFrp;
        private bool turbo;
        private bool useAccChangeTime;

		/// <summary>
		/// 手动连续是否使用加速度变化时间
		/// </summary>
		[ParamAttribute("Control")]
        [Attr("Name", "${LS:Param.NameJogUseTimeControlJerk, 手动连续是否使用加速度变化时间}")]
        [Attr("Desc", "${LS:Param.DescJogUseTimeControlJerk, 手动连续是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool UseAccChangeTime
		{
			get { return this.useAccChangeTime; }
			set { this.useAccChangeTime = value; }
		}

		protected override void Dispose(bool disposing)
		{
			this.Engine?.Dispose();
		}

		/// <summary>
		/// As WorkCoor's: assigning any value reads back (or writes) the jog's parameters and its axes'.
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
			// Reports success without mapping anything.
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

        /// <summary>
        /// Hands the axes' jog settings to the engine as setting text
        /// ("Axes = { [1] = { Velocity = ..., StartupVelocity = ... }, ... }", 1-based), which its issuer reads.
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
                        "[{0}] = {{ Velocity = {1}, StartupVelocity = {2}, Acceleration = {3}, Deceleration = {4}, Jerk = {5}, AccChangeTime = {6} }}, ",
                        item.Index + 1, item.Velocity, item.StartupVelocity, item.Acceleration, item.Deceleration, item.Jerk, item.AccChangeTime);
                }
            }
            this.Engine.SettingData = text.Append("}").ToString();
        }

		protected override bool ChangeMap(string mapString)
		{
			return true;
		}
	}
}
