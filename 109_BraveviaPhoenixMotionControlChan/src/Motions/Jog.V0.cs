/*
 * Runs continuous manual jogging of a channel's axes through a JogEngine and keeps the shared
 * SpeedLevel in step with it. BindIssuer attaches the channel, disposes any old engine and builds
 * a new one. It then derives AxesMap from the new engine and starts at speed level 1, while
 * Initialization creates an engine only when none exists. Frp, HighFrp, LowFrp and Turbo all work
 * on SpeedLevel and push the resulting rate to the engine, each under its own guard. A map string
 * that the base ChangeMap accepts rebuilds AxesMap.
 */
using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;
using Bravevia.Phoenix.MotionControl.ParseEngine.Coordinate;
using NLS = Bravevia.Phoenix.Localization.LocalizationService;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{       
    public class Jog : ManualBase, ISerializableObject
    {
        [VersionScope(Scope.V0)]
        public override void BindIssuer(int channelId, int numOfAxis)
        {
            // The base call resolves Channel from the id, which Initialization later reads.
            base.BindIssuer(channelId, numOfAxis);
            if (Engine != null)
            {
                // The previous engine is disposed before it is replaced, so one jog module never
                // keeps two engines live.
                Engine.Dispose();
            }
            Engine = new JogEngine(channelId, numOfAxis);
            // Runs after the new engine exists, so the map is sized by the new engine's axis
            // count.
            UpdateAxesMap(MotionConfig.Ins.AxesJogMapString);
            UpdateSettingData();
            SpeedLevel.Current = 1;
            Log.Debug("Jog.BindIssuer", "Initialization Engine DoneAxis = " + numOfAxis);
        }
        public bool Initialization()
        {           
            // Only the first call creates an engine; later calls return true without touching it.
            if (Engine == null)
            {
                Engine = new JogEngine(Channel.Id, Channel.EncoderChannel.NumOfAxis);
                UpdateSettingData();
            }
            return true;
        }

        internal JogEngine Engine
        {
            get;
            private set;
        }

        public InnerJogs this[int index]
        {
            // Builds a new InnerJogs on every read, given the index and the current engine.
            get { return new InnerJogs(index, Engine); }
        }

        public override bool Abort
        {
            // Any assigned value, true or false, aborts the engine.
            set
            {
                Engine.Abort();
            }
        }

        public override bool Stop
        {
            // Any assigned value, true or false, stops the engine.
            set
            {
                Engine.Stop();
            }
        }

        public override double Frp
        {
            get
            {
                // Reports the stored speed level rather than asking the engine.
                return SpeedLevel.Current;
            }
            set
            {
                // A change is ignored unless every axis is servoed and ready and the level is
                // valid. After that, the stored level and the engine get the same value, truncated
                // to an int.
                if (!Engine.AllAxisServoed || !Engine.AllAxisReady || !SpeedLevel.InputValid(value)) return;
                SpeedLevel.Current = (int) value;
                Engine.SetFrp((int) value);
            }
        }

        public double HighFrp
        {
            get
            {
                return SpeedLevel.Top;
            }
            set
            {
                // Top is stored even when the engine isn't Ready. The engine hears of it only when
                // it is Ready and the current level is the top one; for example, Top 80.6 while on
                // the top level sends SetFrp(80).
                SpeedLevel.Top = value;
                if ((ParseEngineState)Engine.State.ChannelState != ParseEngineState.Ready)
                    return;
                if (SpeedLevel.Current == (int)SpeedLevel.speedColum.top)
                    Engine.SetFrp((int)SpeedLevel.Top);
            }
        }
        public double LowFrp
        {
            get
            {
                return SpeedLevel.Low;
            }
            set
            {
                // Works the same way for the low level: it is always stored, and sent to the
                // engine only when the engine is Ready and the current level is the low one.
                SpeedLevel.Low = value;
                if ((ParseEngineState)Engine.State.ChannelState != ParseEngineState.Ready)
                    return;
                if (SpeedLevel.Current == (int)SpeedLevel.speedColum.low)
                    Engine.SetFrp((int)SpeedLevel.Low);
            }
        }

        public bool Turbo
        {
            get
            {
                // True only while the current level equals the turbo column.
                return SpeedLevel.Current==(int)SpeedLevel.speedColum.turbo;
            }
            set
            {
                // Goes through Frp, so the servo, ready and validity checks apply. Switching turbo
                // off lands on the top level, not the low one.
                if (value == true)
                    this.Frp = (int)SpeedLevel.speedColum.turbo;
                else
                    this.Frp = (int)SpeedLevel.speedColum.top;
            }
        }

        [Attr(AttributeKeys.Name, "${LS:Param.NameJogUseTimeControlJerk, 手动连续是否使用加速度变化时间}")]
        [Param(ParamTags.Control)]
        [Attr(AttributeKeys.Desc, "${LS:Param.DescJogUseTimeControlJerk, 手动连续是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
        [Attr(AttributeKeys.Tag, Tags.Manufacturer + "," + Tags.MC)]
        public bool UseAccChangeTime
        {
            get;
            set;
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);  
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

        [VersionScope(Scope.V2)]
        protected override bool EngineMap(CLua cLuaProxy)
        {
            return true;
        }


        [VersionScope(Scope.V0)]
        protected override bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }

        [VersionScope(Scope.V0)]
        public void UpdateSettingData()
        {
        }

        protected override bool ChangeMap(string mapString)
        {
            // AxesMap follows only accepted map strings; a rejected one keeps the old map.
            var result = base.ChangeMap(mapString);
            if (result)
                UpdateAxesMap(mapString);
            return result;
        }

        private void UpdateAxesMap(string mapString)
        {
            // Parses the map string into an array sized by the engine's axis count.
            AxesMap = LuaHelper.StrToMapArray(mapString, Engine.AxisCount);
        }
        public int[] AxesMap
        {
            get;
            private set;
        }
    }
}
