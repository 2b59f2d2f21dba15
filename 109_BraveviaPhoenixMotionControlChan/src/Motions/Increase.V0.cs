/*
 * Runs manual stepping of a channel's axes through an IncreaseEngine. BindIssuer attaches the
 * channel, fills the axes map, swaps in a fresh engine and seeds its state with the step distance
 * and speed level 1. Initialization builds an engine only when none exists yet. Abort, stop and
 * feed-rate requests go straight to the engine, the feed rate only while the engine's channel
 * state is Ready. A map string that the base ChangeMap accepts rebuilds AxesMap.
 */
using System;
using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{       
    public class Increase : ManualBase, ISerializableObject
    {
        [VersionScope(Scope.V0)]
        public override void BindIssuer(int channelId, int numOfAxis)
        {
            // The base call looks the channel up by id, so Channel is valid from here on.
            base.BindIssuer(channelId, numOfAxis);
            // Runs before the engine is replaced and sizes the map by Engine.AxisCount, so an
            // engine must already exist, from Initialization or an earlier bind.
            UpdateAxesMap(MotionConfig.Ins.AxesAutoMovementMapString);
            // The old engine is disposed before a new one takes its place, so only one engine per
            // step module stays live.
            if (Engine != null)
            {
                Engine.Dispose();
            }
            Engine = new IncreaseEngine(channelId, numOfAxis);
            UpdateSettingData();
            // Stores the step distance, rounded to three decimals, in the engine's object state at
            // the slot LuaHelper.LuaIndex derives from numOfAxis. For example, a UserDistance of
            // 2.34567 is stored as 2.346.
            Engine.State.ObjectState[LuaHelper.LuaIndex(numOfAxis)]= Math.Round( Convert.ToDouble(UserDistance),3);
            // Every bind starts again at speed level 1.
            SpeedLevel.Current = 1;
            Log.Debug("Increase.BindIssuer", "Initialization Engine DoneAxisCount = "+numOfAxis);
        }

        public bool Initialization()
        {
            // Creates the engine only once; a later call keeps the existing engine. It takes the
            // id and axis count from Channel, so the channel must be bound first.
            if (Engine == null)
            {
                Engine = new IncreaseEngine(Channel.Id, Channel.EncoderChannel.NumOfAxis);
                UpdateSettingData();
            }
            return true;
        }

        internal IncreaseEngine Engine
        {
            get;
            private set;
        }

        [Param(Bravevia.Phoenix.Framework.ParamTags.Control)]
        [Attr(AttributeKeys.Name, "${LS:Param.NameUserDistance, 步进步长}")]
        [Attr(AttributeKeys.Format , "%f3")]
        [Attr(AttributeKeys.Unit,"mm")]
        [Attr(AttributeKeys.Tag, Tags.Operator + "," + Tags.Manufacturer+","+Tags.Axis)]
        [Attr(AttributeKeys.Check, "{LE =0.001, GE = 9999}")]
        [Attr(AttributeKeys.Desc, "${LS:Param.DescUserDistance, 步进时，每前进一次相应轴移动的距离。}")]
        [Obsolete()]
        public double UserDistance
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new InnerIncreases on every read, handed the axis index and whichever engine is
        /// current at that moment.
        /// </summary>
        public InnerIncreases this[int index]
        {
            get { return new InnerIncreases(index, Engine); }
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
                return SpeedLevel.Current;
            }
            set
            {
                // Feed-rate changes are dropped unless the engine's channel state is Ready.
                if ((ParseEngineState)Engine.State.ChannelState != ParseEngineState.Ready)
                    return;
                // The level is stored only if SpeedLevel accepts it, truncated to an int (2.7
                // becomes 2). Engine.SetFrp still receives the truncated value whether or not it
                // was accepted.
                if (SpeedLevel.InputValid(value))
                    SpeedLevel.Current = (int)value;
                Engine.SetFrp((int)value);
            }
        }

        [Attr(AttributeKeys.Name, "${LS:Param.NameIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间}")]
        [Param(ParamTags.Control)]
        [Attr(AttributeKeys.Desc, "${LS:Param.DescIncreaseUseAccChangeTime, 手动步进是否使用加速度变化时间。是: 使用加速度变化时间；否: 不使用加速度变化时间。}")]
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
        protected override bool EngineMap(int[] map,int axisCount)
        {
            return true;
        }

        protected override bool ChangeMap(string mapString)
        {
            // AxesMap is rebuilt only when the base accepts the string; a rejected string leaves
            // the previous map in place.
            var result = base.ChangeMap(mapString);
            if(result)
                UpdateAxesMap(mapString);
            return result;
        }

        private void UpdateAxesMap(string mapString)
        {
            // Parses the map string into an array sized by the engine's current axis count.
            AxesMap = LuaHelper.StrToMapArray(mapString,Engine.AxisCount); 
        }
        
        public int[] AxesMap
        {
            get;
            private set;
        }

        [VersionScope(Scope.V0)]
        public  void UpdateSettingData()
        {
        }

    }
}
