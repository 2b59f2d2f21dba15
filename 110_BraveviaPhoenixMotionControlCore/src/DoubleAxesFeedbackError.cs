/*
 * Reads pairs of axes from the Lua file Core.toc.init and hands them to the real-time controller
 * as dual-axis groups for feedback error checking. It also exposes the live error of each group
 * through a singleton indexer. Configure skips everything on V5. Otherwise it reads the table
 * Mcc.DoubleAxesErrorGroup, where each numeric key is a group index and each value is an inner
 * table whose keys 0 and 1 name the first and second axis. It sends the collected groups to
 * ConfigureDAE in one call. Any entry of another shape aborts the whole configuration with one
 * exception.
 */
using System;
using System.Collections.Generic;
using NLua;
using Bravevia.MotionControl;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public class DoubleAxesFeedbackError : System.Dynamic.DynamicObject
    {
        /// <summary>
        /// 最大支持配置的组数 (双轴组数量)
        /// </summary>
        private const int GROUP_COUNT_MAX = 8;

        /// <summary>
        /// 配置文件
        /// </summary>
        private const string CONFIG_FILE = "Core.toc.init";

        #region Singleton

        /// <summary>
        /// Created lazily on the first read of Instance, then reused.
        /// </summary>
        private static DoubleAxesFeedbackError instance;
        public static DoubleAxesFeedbackError Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DoubleAxesFeedbackError();
                }
                return instance;
            }
        }

        public double this[int index]
        {
            get
            {
                // Each access asks MCC for the group's current feedback error, so nothing is
                // cached here.
                return MCC.Instance.GetDoubleAxesFeedbackError(index);
            }
        }

        #endregion

        /// <summary>
        /// 配置双轴反馈误差参数
        /// </summary>
        internal void Configure()
        {
            // On V5 the method returns before the Lua file is opened, so no groups are sent.
            if (VersionInfo.IsV5)
            {
                return;
            }

            using (LuaNet.NLua lua = new LuaNet.NLua())
            {
                lua.DoFile(CONFIG_FILE);

                List<DoubleAxesGroup>  listGroup = new List<DoubleAxesGroup>();                

                try
                {
                    var groupTable = lua.GetTableItemsByPath("Mcc.DoubleAxesErrorGroup");
                    // A missing table ends the method here without calling ConfigureDAE.
                    if (groupTable == null) return;

                    foreach (var groupPair in groupTable)
                    {
                        DoubleAxesGroup group = new DoubleAxesGroup();
                        double groupIndex;
                        var key = groupPair.Key;
                        // Lua numbers arrive as double: key 1 becomes 1.0, whose ToString gives
                        // "1", which parses to GroupIndex 1.
                        if (key is double)
                        {                           
                            groupIndex = (double)key;
                            group.GroupIndex = int.Parse(groupIndex.ToString());
                        }
                        else
                            throw new Exception("双轴误差检测: 无效配置");

                        if (groupPair.Value is LuaTable)
                        {
                            var indexAxes = lua.GetTableItems(groupPair.Value);
                            foreach (var pair in indexAxes)
                            {
                                // For example, {[0]=2, [1]=3} sets First to 2 and Second to 3, and
                                // any other key throws.
                                if (int.Parse(pair.Key.ToString()) == 0)
                                {
                                    group.First = int.Parse(pair.Value.ToString());
                                }
                                else if (int.Parse(pair.Key.ToString()) == 1)
                                {
                                    group.Second = int.Parse(pair.Value.ToString());
                                }
                                else
                                    throw new Exception("双轴误差检测: 无效配置");
                            }
                        }
                        else
                        {
                            throw new Exception("双轴误差检测: 无效配置");
                        }
                        listGroup.Add(group);                        
                    }
                }
                catch
                {
                    // Every failure inside the try, whether a parse error or one of the throws
                    // above, surfaces as this same exception.
                    throw new Exception("双轴误差检测: 无效配置");
                }

                //配置双轴组 
                Device.Instance.RTCNC.RTMCC.ConfigureDAE(listGroup);
            }
        }
    }
}
