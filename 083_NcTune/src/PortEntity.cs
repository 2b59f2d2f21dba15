/*
 * Wraps one BitPortInfo so WPF can bind to it. Read-only properties pass straight through to the
 * wrapped info, and each setter writes to the info and raises PropertyChanged for every displayed
 * property it affects. The constructor copies the keys of the info's LogicMap into a list, and the
 * Path and MappingPortString getters build their text once and cache it. UpdateChanged lets an
 * outside caller re-announce the live Value, PolarityString and SampleString, because this class
 * reports changes only when they go through its own setters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// 端口
    /// </summary>
    public enum PortType { InPort = 0, OutPort = 1 }
    /// <summary>
    /// 端口实体，数据绑定用
    /// </summary>
    public class PortEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// Placed between mapped port names in MappingPortString.
        /// </summary>
        private const string Split_String = "/";    // 端口映射间隔符
        private BitPortInfo portInfo;               // 端口信息对象
        private List<string> mappingPorts;          // 映射端口列表

        private string path = string.Empty;
        public string Path {
            get {
                // Computed on first read and cached. Replace strips every occurrence of
                // "Phoenix.G.", not only a leading one, so "Phoenix.G.X1" becomes "X1".
                // ValveSwitch in the view model adds the prefix back.
                if (string.IsNullOrWhiteSpace(path)) {
                    path = portInfo.Path.Replace("Phoenix.G.", "");
                }
                return path;
            }
        }    // 端口路径
        public string Desc { get { return portInfo.Desc; } }                                    // 描述
        public bool Value { get { return portInfo.Value; } }                                    // 当前值
        public string PolarityString { get { return portInfo.PolarityString; } }                // 极性

        public bool Polarity {
            set {
                // Any assignment, true or false, requests an exchange by setting ExchangePolarity
                // on the info; Value and PolarityString are then re-notified so bound cells read
                // them again from the info.
                portInfo.ExchangePolarity = true;
                NotifyPropertyChanged("Polarity");
                NotifyPropertyChanged("PolarityString");
                NotifyPropertyChanged("Value");
            }
        }         // 改变极性

        public bool? Test {
            get {
                // Nullable: the view model's TestOn, TestOff and CancelTest setters write true,
                // false and null here.
                return portInfo.Test;
            }
            set {
                portInfo.Test = value;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("Test");
            }
        }  // 测试值

        public string SampleString { get { return portInfo.SampleString; } }                    // 采样率
        public bool CansetPolarity { get { return portInfo.CanSetPolarity; } }                  // 是否可以改变极性
        public bool IsOutBitPort { get { return portInfo.IsOutBitPort; } }                      // 是否输出端口

        public bool IsFilter {
            get { return portInfo.IsFilter; }
            set {
                // Both this setter and SampleInterval's feed SampleString, so each of them
                // notifies it as well.
                portInfo.IsFilter = value;
                NotifyPropertyChanged("IsFilter");
                NotifyPropertyChanged("SampleString");
            }
        }   // 是否过滤

        public ushort SampleInterval {
            get { return portInfo.SampleInterval; }
            set {
                portInfo.SampleInterval = value;
                NotifyPropertyChanged("SampleInterval");
                NotifyPropertyChanged("SampleString");
            }
        }      // 采样间隔

        /// <summary>端口类型</summary>
        public PortType IOString {
            get {
                // Returns the PortType enum value derived from IsOutBitPort.
                if (IsOutBitPort)
                    return PortType.OutPort;
                else
                    return PortType.InPort;
            }
        }

        private bool isModify;
        public bool IsModify {
            get { return isModify; }
            set {
                // The view model sets this to true after a polarity exchange or a valve switch;
                // nothing in this class resets it.
                isModify = value;
                NotifyPropertyChanged("IsModify");
            }
        }

        private string mappingPortString = string.Empty;
        private StringBuilder sb = new StringBuilder();
        /// <summary>端口映射情况</summary>
        public string MappingPortString
        {
            get
            {
                // An empty result is treated as not yet built, so an entity with no mapped ports
                // re-runs the join on every read; a non-empty result is never rebuilt.
                if (string.IsNullOrEmpty(mappingPortString))
                {
                    // The StringBuilder is a reused field, so it is cleared before each build.
                    sb.Clear();
                    int count = mappingPorts.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // The separator follows every name except the last: ["A","B","C"] gives
                        // "A/B/C".
                        if (i == count - 1)
                        {
                            sb.Append(mappingPorts[i]);
                        }
                        else
                        {
                            sb.Append(mappingPorts[i] + Split_String);
                        }
                    }
                    mappingPortString = sb.ToString();
                }
                return mappingPortString;
            }
        }

        /// <summary>映射端口列表</summary>
        public List<string> MappingPorts
        {
            get
            {
                // Returns the list itself rather than a copy.
                return mappingPorts;
            }
        }

        //---------------------构造函数--------------------------------
        /// <summary>构造函数</summary>
        public PortEntity(BitPortInfo info)
        {
            this.portInfo = info;
            this.mappingPorts = new List<string>();
            // Only the keys of LogicMap are kept, in the dictionary's enumeration order; info must
            // be non-null because it is read right away.
            foreach (KeyValuePair<string, string> kv in portInfo.LogicMap)
            {
                mappingPorts.Add(kv.Key);
            }
        }

        //--------------------事件--------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // Avoids invoking the event when there are no subscribers.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        //----------------------内部方法 -----------------------
        /// <summary>更新状态显示</summary>
        internal void UpdateChanged()
        {
            // PortView calls this on each timer tick for every entity; only these three properties
            // are read live from the info.
            this.NotifyPropertyChanged("Value");
            this.NotifyPropertyChanged("PolarityString");
            this.NotifyPropertyChanged("SampleString");
        }
    }
}
