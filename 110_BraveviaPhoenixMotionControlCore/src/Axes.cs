/*
 * Keeps the single shared table of motion axes, keyed by integer index, and lets Lua and dynamic
 * callers reach each axis by name. Axes are stored through the indexer first; Initialization then
 * checks the count against the controller limit, initializes each axis, builds the name-to-index
 * map and reads each axis's controller and target slot from the Lua "Adapter" table. It also hooks
 * the runtime's multimedia timer, which drives alarm processing on every axis each tick, and the
 * terminating event, which switches every axis off. SetAxisGroup passes the axes, bucketed by
 * group index, to the controller.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    using LuaNet;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Bravevia.Phoenix.Framework;

    public class Axes : DynamicObject
    {
        private Dictionary<int, Axis> axes;

        private bool initialized;

        private Dictionary<string, int> map;

        /// <summary>
        /// Created on first read of Instance and reused after that, so every caller shares one set
        /// of axes and one name map.
        /// </summary>
        private static Axes instance;

        public static Axes Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Axes();
                }
                return instance;
            }
        }

        private Axes()
        {
            this.axes = new Dictionary<int, Axis>();
            this.map = new Dictionary<string, int>();
            // The "AN" tag resolves to an axis name. It yields null when no index can be taken
            // from the accessor, and an empty string when the index is outside 0 to Count-1.
            StringParser.RegisterStringTagProvider("AN", accessor =>
            {
                int index;
                if (!GetIndex(accessor, out index))
                {
                    return null;
                }
                if ((index >= 0) && (index < this.axes.Count))
                {
                    return this.axes[index].Name;
                }
                return string.Empty;
            });
        }

        [VersionScope(Scope.Reusable)]
        public Axis this[int index]
        {
            get
            {
                return this.axes[index];
            }
            set
            {
                // Dictionary.Add throws if the index is already present, so each index can be
                // stored only once; the getter throws for an index that was never stored.
                this.axes.Add(index, value);
            }
        }

        [VersionScope(Scope.Reusable)]
        public string Name
        {
            get
            {
                return "Axes";
            }
        }

        [VersionScope(Scope.Reusable)]
        public int Length
        {
            get
            {
                return this.axes.Count;
            }
        }

        [VersionScope(Scope.MultiMode)]
        public bool Initialization(CLua lua = null)
        {
            // A second call returns false and changes nothing, so the timer and terminating
            // handlers are attached only once.
            if (this.initialized)
            {
                return false;
            }
            if (this.axes.Count > MotionControlCore.MCC.NumofAxes)
            {
                throw new Exception("轴数量初始化错误！");
            }
            MCC.Instance.SetPLCAxisIndex();
            // Reads keys 0 to Count-1, so axes must be stored under contiguous indices from 0. A
            // repeated axis name throws.
            for (int i = 0; i < this.axes.Count; i++)
            {
                if (this.map.ContainsKey(this.axes[i].Name) || (this.axes[i] == null))
                {
                    throw new Exception("轴初始化名称未成功！");
                }
                this.axes[i].Initialize();
                this.map.Add(this.axes[i].Name, i);
            }
            // A null lua argument reaches SetIndex, which throws ArgumentNullException.
            this.SetIndex(lua);
            Runtime.Instance.MultimediaTimer.Elapsed += MultimediaTimer_Elapsed;
            Runtime.Instance.Terminating += OnTerminating;
            // Set only after every step has succeeded, so an exception leaves it false.
            this.initialized = true;
            return true;
        }

        private bool SetIndex(CLua lua)
        {
            if (lua == null)
            {
                throw new ArgumentNullException("lua");
            }
            if (!lua.Enter("Adapter"))
            {
                return false;
            }
            int controllerCount = 0;
            if (!lua.Read<int>(ref controllerCount, "NumOfController"))
            {
                return false;
            }
            // Each controller entry's "Map" list gives, per position, the axis index it drives, or
            // -1 for none. For example, if controller 1 has Map {3, -1, 0}, axis 3 gets
            // TargetIndex 0 and axis 0 gets TargetIndex 2, both with ControlIndex 1.
            for (int i = 0; i < controllerCount; i++)
            {
                if (!lua.Enter(i))
                {
                    return false;
                }
                if (lua.Enter("Map"))
                {
                    int mapLength = CLuaDLL.LuaRawLen(lua.LuaState, -1);
                    for (int j = 0; j <= (mapLength - 1); j++)
                    {
                        int axisIndex = -1;
                        lua.Read<int>(ref axisIndex, j);
                        if (axisIndex != -1)
                        {
                            this[axisIndex].TargetIndex = j;
                            this[axisIndex].ControlIndex = i;
                        }
                    }
                    lua.Leave();
                }
                lua.Leave();
            }
            lua.Leave();
            return true;
        }

        [VersionScope(Scope.Reusable)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string name = binder.Name;
            result = null;
            int axisIndex = -1;
            // Lookup goes through the map, which is empty until Initialization has run.
            if (string.IsNullOrEmpty(name) || !this.map.TryGetValue(name, out axisIndex))
            {
                return false;
            }
            result = this.axes[axisIndex];
            return true;
        }

        [VersionScope(Scope.Reusable)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (string.IsNullOrEmpty(binder.Name))
            {
                return false;
            }
            if (value == null)
            {
                return false;
            }
            if (value.GetType().FullName == "NLua.LuaTable")
            {
                throw new ArgumentException("不允许添加LuaTable类型的对象(#" + binder.Name + ")");
            }
            int axisIndex = -1;
            if (!this.map.TryGetValue(binder.Name, out axisIndex))
            {
                return false;
            }
            // Only an axis name that already exists can be replaced. A value that is not an Axis
            // throws on the cast. The map is not changed, so the old name keeps pointing at this
            // index.
            if (!this[axisIndex].Equals(value))
            {
                this.axes[axisIndex] = (Axis)value;
            }
            return true;
        }

        [VersionScope(Scope.Reusable)]
        public void SetAxisGroup()
        {
            using (CLua lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, "Mcc = {};");
                CLuaDLL.GetGlobal(lua.LuaState, "Mcc");
                lua.m_bAllWrite = true;
                int maxGroupIndex = 0;
                Dictionary<int, int> groupSizes = new Dictionary<int, int>();
                // Builds Mcc[group] as a list of axis Index values in storage order. For example,
                // axes in groups 0, 1, 0 with Index 5, 6, 7 give Mcc[0] = {5, 7} and Mcc[1] = {6}.
                for (int i = 0; i < this.axes.Count; i++)
                {
                    int groupIndex = this.axes[i].GroupIndex;
                    maxGroupIndex = Math.Max(maxGroupIndex, groupIndex);
                    if (!groupSizes.ContainsKey(groupIndex))
                    {
                        groupSizes.Add(groupIndex, 0);
                    }
                    lua.Enter(groupIndex);
                    lua.Write((double)this.axes[i].Index, groupSizes[groupIndex]);
                    groupSizes[groupIndex]++;
                    lua.Leave();
                }
                // Enters each group index from 0 to the highest one that no axis uses, so the
                // groups passed on cover the whole range.
                for (int j = 0; j <= maxGroupIndex; j++)
                {
                    if (!groupSizes.ContainsKey(j))
                    {
                        lua.Enter(j);
                        lua.Leave();
                    }
                }
                MCC.Instance.SetAxisGroup(lua.LuaState);
            }
        }

        private void MultimediaTimer_Elapsed(object sender, EventArgs e)
        {
            for (int i = 0; i < Instance.Length; i++)
            {
                Instance[i].ProcessAxisAlarmOn();
            }
        }

        private void OnTerminating(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, Axis> pair in this.axes)
            {
                pair.Value.AxisOn = false;
                pair.Value.Enable = false;
            }
            // The timer handler stays attached during this 40 ms wait, so alarm processing keeps
            // running after the axes are switched off.
            Thread.Sleep(40);
            Runtime.Instance.MultimediaTimer.Elapsed -= MultimediaTimer_Elapsed;
        }

        private bool GetIndex(MemberAccessor accessor, out int index)
        {
            ArrayAccessor arrayAccessor = accessor as ArrayAccessor;
            if (arrayAccessor != null)
            {
                index = arrayAccessor.Index;
                return true;
            }
            // An IndexAccessor is used only when its key is an int. Other keys fall through to
            // parsing the path.
            IndexAccessor indexAccessor = accessor as IndexAccessor;
            if ((indexAccessor != null) && (indexAccessor.IndexKey is int))
            {
                index = (int)indexAccessor.IndexKey;
                return true;
            }
            Regex regex = new Regex(@"\[[0-9]+\]", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(accessor.PhoenixPath);
            // Takes the digits inside the last bracket pair in the path. For example,
            // "Axes[2].X[10]" gives 10. A number too large for int fails, and index becomes -1.
            if ((matches.Count > 0) && int.TryParse(matches[matches.Count - 1].Value.Substring(1, matches[matches.Count - 1].Value.Length - 2), out index))
            {
                return true;
            }
            index = -1;
            return false;
        }
    }
}
