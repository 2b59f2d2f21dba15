/*
 * Holds one shared collection of BitPort objects read from a Lua table, and drives their periodic
 * refresh and bulk test commands. Setting Source, which is internal, reads the table's InBitPort
 * and OutBitPort sub-tables into BitportCollection, in-ports first; it is ignored once the
 * collection holds any ports. A MajorTimer subscription made in the private constructor calls
 * Update on every port once enough ticks add up to Interval. Set-only boolean properties act as
 * commands on SelectedItems or on all ports, while the sampling properties read and write only the
 * first selected port.
 */
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.MotionControl.Channel;
using System.ComponentModel;
using Bravevia.Phoenix.UI.Controls.Properties;
using System;
using System.Linq;
using System.Windows.Controls.Primitives;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时", false)]
    public class BitportListViewModel : INotifyPropertyChanged
    {
        #region 属性入口

        public ObservableCollection<BitPort> BitportCollection
        {
            get { return bitportCollection; }
            set { bitportCollection = value; }
        }

        /// <summary>
        /// Starts empty; each command property below acts on whatever this list holds at the moment
        /// the property is set.
        /// </summary>
        public List<BitPort> SelectedItems { get; set; }


        /// <summary>
        /// Created lazily on first access; the constructor is private, so instances come from here.
        /// </summary>
        public static BitportListViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BitportListViewModel();
                }
                return instance;
            }
        }


        /// <summary>
        /// 所绑定到的数据源
        /// 警告：这是LUA的路径
        /// </summary>
        public string Source
        {
            get { return source; }
            internal set
            {
                // Once any port is loaded, new paths are ignored, so the first path that yields
                // ports fixes the collection. If a load finds nothing, a later Source can still
                // try again.
                if (BitportCollection.Count > 0)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(value))
                {
                    BitportCollection.Clear();
                    return;
                }
                // source is recorded after loading, even when the path yields no ports.
                GetBitports(value);
                source = value;
            }
        }

        /// <summary>
        /// 全局: 刷新时间间隔
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        #endregion

        #region 字段入口

        private const string inbitportsign = "InBitPort";

        private const string outbitportsign = "OutBitPort";

        private string source = string.Empty;

        /// <summary>
        /// Counts MajorTimer ticks since the last refresh.
        /// </summary>
        private int updateTick = 0;

        /// <summary>
        /// The refresh period, 300 by default; it is compared against the tick count times the
        /// timer's interval.
        /// </summary>
        private int interval = 300;

        private ObservableCollection<BitPort> bitportCollection;

        #endregion

        #region 构造

        private BitportListViewModel()
        {
            BitportCollection = new ObservableCollection<BitPort>();
            SelectedItems = new List<BitPort>();
            // The name registered here is the same one UpdateBitPortReadOnlyProperty puts at the
            // front of its path. An existing registration under that name is left in place.
            if (G.GetObject("BitportViewModel") == null)
            {
                G.AddObject("BitportViewModel", this);
            }
            //控制刷新时间间隔
            if (Runtime.Instance != null && Interval > 0)
            {
                // Interval already holds its initial 300 here, so subscribing depends only on
                // Runtime.Instance being present. Remove-then-add keeps one handler.
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            }
        }

        #endregion

        #region 时钟

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            updateTick++;
            // Refreshes once the tick count times the timer interval exceeds Interval, with the
            // product computed as long. With a timer interval of 100 and Interval 300, the fourth
            // tick gives 400 > 300, so ports update every fourth tick.
            if ((long)Runtime.Instance.Application.MajorTimer.Interval * updateTick > Interval)
            {
                Update();
                updateTick = 0;
            }
        }

        #endregion

        /// <summary>
        /// Finds the first port with the given address and asks DataManager to update the prefixed
        /// path "BitportViewModel.BitportCollection[i].IsReadOnly". The port at index 2, for
        /// example, gives ...[2].IsReadOnly. The index is the port's position in BitportCollection,
        /// so it depends on load order.
        /// </summary>
        internal void UpdateBitPortReadOnlyProperty(string address, BitPort bp)
        {
            for (int i = 0; i < BitportCollection.Count; i++)
            {
                if (BitportCollection[i].Address == address)
                {
                    //取消这个属性时，需要更新Lua中保存的文件
                    string value = string.Format("BitportViewModel.BitportCollection[{0}].IsReadOnly", i);
                    DataManager.Update(Framework.Phoenix.Brief_Prefix_G + value);
                    return;
                }
            }
        }

        protected virtual void GetBitports(string path)
        {
            // Clears first, so every load replaces the collection. A missing path or a non-table
            // value leaves the collection empty.
            BitportCollection.Clear();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            object src = LuaRuntime.MainLua[path];
            if (src == null || !src.IsLuaTable())
            {
                return;
            }
            // In-ports are added before out-ports, which fixes the indexes that
            // UpdateBitPortReadOnlyProperty uses.
            GetInbitPorts(src);
            GetOutbitPorts(src);
        }

        /// <summary>
        /// 获取 LUA InBitport 初始化
        /// </summary>
        ///<param name="table">LuaTable</param>
        protected virtual void GetInbitPorts(object table)
        {
            //===========================================================
            //   把 LUA InBitport 字段填写进 ObservableCollection<BitPort>
            //===========================================================

            //SET {Path = XXXPath, Name=XXXName}
            object inbitportlist = LuaRuntime.MainLua.FindTable(table, inbitportsign);
            if (inbitportlist == null || !inbitportlist.IsLuaTable())
            {
                return;
            }
            Dictionary<object, object> dict = LuaRuntime.MainLua.GetTableItems(inbitportlist);
            if (dict == null)
            {
                return;
            }
            foreach (KeyValuePair<object, object> item in dict)
            {
                // portPath is read before the port is built so the warning can name the port's Path
                // when construction fails. A failed entry is skipped and the rest still load.
                object portPath = null;
                try
                {
                    portPath = LuaRuntime.MainLua.FindTable(item.Value, "Path");
                    // false marks these ports as in-ports; GetOutbitPorts passes true.
                    BitportCollection.Add(new BitPort(false, item.Value));
                }
                catch (Exception e)
                {
                    if (portPath == null)
                    {
                        Log.Warning(e.Message + Localizer.LS("UI.Controls.SBitPortBindingFailed", "，端口绑定失败！"));
                    }
                    else
                    {
                        Log.Warning(string.Format(Localizer.LS("UI.Controls.xxBitPortBindingFailed", "{0} 端口绑定失败！"),  portPath.ToString()) , e.Message);
                    }

                }
            }
        }

        /// <summary>
        /// 获取 LUA outbitport 初始化
        /// </summary>
        /// <param name="table">LuaTable</param>
        protected virtual void GetOutbitPorts(object table)
        {
            //==============================================================
            //  把 LUA outbitport 字段填写进 ObservableCollection<BitPort>
            //==============================================================
            if (table == null || !table.IsLuaTable())
            {
                return;
            }
            // SET {Path = XXXPath, Name=XXXName}
            object outbitportlist = LuaRuntime.MainLua.FindTable(table, outbitportsign);
            if (outbitportlist == null || !outbitportlist.IsLuaTable())
            {
                return;
            }
            Dictionary<object, object> dict = LuaRuntime.MainLua.GetTableItems(outbitportlist);
            if (dict == null)
            {
                return;
            }
            // Each entry is handled as in GetInbitPorts: a port that fails to build is skipped and
            // logged, naming its Path when one was found.
            foreach (KeyValuePair<object, object> item in dict)
            {
                object portPath = null;
                try
                {
                    portPath = LuaRuntime.MainLua.FindTable(item.Value, "Path");
                    BitportCollection.Add(new BitPort(true, item.Value));            //create & add 
                }
                catch (Exception e)
                {
                    if (portPath == null)
                    {
                        Log.Warning(e.Message + Localizer.LS("UI.Controls.SBitPortBindingFailed", "，端口绑定失败！"));
                    }
                    else
                    {
                        Log.Warning(string.Format(Localizer.LS("UI.Controls.xxBitPortBindingFailed", "{0} 端口绑定失败！"), portPath.ToString()), e.Message);
                    }

                }
            }
        }

        #region 刷新

        /// <summary>
        /// 刷新 BitportCollection
        /// </summary>
        internal void Update()
        {
            // Each port refreshes itself; this runs once per MajorTimer refresh period.
            foreach (BitPort bp in BitportCollection)
            {
                bp.Update();
            }
        }

        #endregion

        #region 测试方法

        /// <summary>
        /// Set-only commands: assigning true runs Test on each selected port, passing true for
        /// TestOn, false for TestOff and null for CancelTest. Assigning false does nothing.
        /// </summary>
        public bool TestOn
        {
            set
            {
                if (value)
                {
                    foreach (BitPort bp in SelectedItems)
                    {
                        bp.Test(true);
                    }
                }
            }
        }

        public bool TestOff
        {
            set
            {
                if (value)
                {
                    foreach (BitPort bp in SelectedItems)
                    {
                        bp.Test(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the test commands, both true and false are applied: every selected port's
        /// read-only flag is set to the assigned value.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                foreach (BitPort bp in SelectedItems)
                {
                    bp.SetReadOnly(value);
                }
            }
        }

        public bool CancelTest
        {
            set
            {
                if (value)
                {
                    foreach (BitPort bp in SelectedItems)
                    {
                        bp.Test(null);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on every loaded port, not only the selection.
        /// </summary>
        public bool CancelTestAll
        {
            set
            {
                if (value)
                {
                    foreach (BitPort bp in BitportCollection)
                    {
                        bp.Test(null);
                    }
                }
            }
        }

        public bool SetPolarity
        {
            set
            {
                if (value)
                {
                    foreach (BitPort bp in SelectedItems)
                    {
                        bp.SetPolarity();
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes only the first selected port. With no selection it reads false and
        /// ignores writes.
        /// </summary>
        public bool SelectedItemEnableWaveFilter
        {
            get
            {
                if (SelectedItems.Count <= 0)
                {
                    return false;
                }
                return SelectedItems[0].IsEnableWaveFilter;
            }
            set
            {
                if (SelectedItems.Count <= 0)
                {
                    return;
                }
                SelectedItems[0].IsEnableWaveFilter = value;
            }
        }

        /// <summary>
        /// Follows the same first-selected rule, and reads 0 when nothing is selected.
        /// </summary>
        public ushort SelectedItemSamplingInterval
        {
            get
            {
                if (SelectedItems.Count <= 0)
                {
                    return 0;
                }
                return SelectedItems[0].SamplingInterval;
            }
            set
            {
                if (SelectedItems.Count <= 0)
                {
                    return;
                }
                SelectedItems[0].SamplingInterval = value;
            }
        }

        /// <summary>
        /// 设置IO采样率
        /// </summary>
        public bool SetBitPortSampling
        {
            set
            {
                if (value == false)
                    return;
                // The dialog starts from the first selected port's values. Both values are written
                // back to that port only when ShowDialog returns true; with no selection the
                // writes are ignored.
                var v = new SetBitPortWaveFilterWindow();
                v.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                v.SampleInterval = SelectedItemSamplingInterval;
                v.IsEnableFilter = SelectedItemEnableWaveFilter;
                v.ShowInTaskbar = false;
                if (v.ShowDialog() == true)
                {
                    SelectedItemSamplingInterval = v.SampleInterval;
                    SelectedItemEnableWaveFilter = v.IsEnableFilter;
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion

        /// <summary>
        /// Backing field for Instance; null until first access.
        /// </summary>
        private static BitportListViewModel instance;
    }
}
