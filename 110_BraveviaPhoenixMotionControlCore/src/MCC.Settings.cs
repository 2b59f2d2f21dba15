using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public partial class MCC
    {
        /// <summary>Whether the straightness compensation (CompensatorStraightnessDatas) is applied as enabled.</summary>
        public bool StraightnessEnable { get; set; }

        /// <summary>Hands compensation data, a Lua chunk filling the Mcc table, to the core as settings.</summary>
        internal bool LoadCompenData(string code)
        {
            return ReadSetting(code);
        }

        /// <summary>Controller and axis counts of the Reg-RT core, from the Mcc table of Core.toc.init.</summary>
        private Bravevia.MotionControl.Device.MCCKInfo GetMcckInfo(LuaNet.NLua lua)
        {
            var mcc = lua.GetTableItemsByPath(MCC_Setting_Name);
            if (mcc == null)
                throw new ArgumentNullException("Can not get node [" + MCC_Setting_Name + "] from the config file " + coreInitConfigFile);
            CheckConfig(mcc.Keys, "NumOfController");
            CheckConfig(mcc.Keys, "NumOfAxis");
            return new Bravevia.MotionControl.Device.MCCKInfo
            {
                NumOfController = Convert.ToInt32(mcc["NumOfController"]),
                NumOfAxis = Convert.ToInt32(mcc["NumOfAxis"])
            };
        }
    }
}
