/*
 * Presents one bit port from a BitPortInfo to list bindings, or acts as a text-only header row
 * when built from a string, which sets IsNode. Almost every property forwards to the wrapped
 * BitPortInfo, and setters write through and then raise change notifications for every property
 * whose shown text depends on the change. Path, MappingPortString and NodeString are computed once
 * and cached. UpdateChanged raises notifications for the live values so that a periodic caller can
 * refresh bound rows without replacing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.DeviceManager;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BitPortEntity:ObservableObject
    {
        private BitPortInfo bitPortInfo;
        /// <summary>
        /// Header-row constructor: no BitPortInfo or MappingPorts are set, so only NodeString and
        /// IsNode carry data for such an entity.
        /// </summary>
        internal BitPortEntity(string text)
        {
            this.nodeString = text;
            IsNode = true;
        }

        public BitPortEntity(BitPortInfo info)
        {
            this.bitPortInfo = info;
            this.MappingPorts = new List<string>();
            // Copies the LogicMap keys in enumeration order; MappingPortString later indexes this
            // list by position.
            foreach(var item in bitPortInfo.LogicMap)
            {
                MappingPorts.Add(item.Key);
            }
        }

        public bool IsNode
        {
            get;
            set;
        }

        private string path = string.Empty;
        public string Path
        {
            get
            {
                // Computed on first read and cached. Every "Phoenix.G." occurrence is removed, so
                // "Phoenix.G.In1" becomes "In1". A result that is empty or whitespace is
                // recomputed on each read.
                if(string.IsNullOrWhiteSpace(path))
                {
                    path = bitPortInfo.Path.Replace("Phoenix.G.", "");
                }
                return path;
            }
        }

        public string Desc
        {
            get
            {
                return bitPortInfo.Desc;
            }
        }

        public bool Value
        {
            get
            {
                return bitPortInfo.Value;
            }
        }

        public List<string> MappingPorts { get; private set; }

        private const string Split_String = "/";
        private string mappingPortString = string.Empty;
        private StringBuilder sb = new StringBuilder();
        public string MappingPortString
        {
            get
            {
                // Joins the mapping ports with "/" without a trailing separator; keys A, B and C
                // give "A/B/C". The loop count comes from LogicMap but the items come from
                // MappingPorts, so both must hold the same number of keys. An empty map yields an
                // empty string, which is rebuilt on every read.
                if (string.IsNullOrEmpty(mappingPortString))
                {
                    sb.Clear();
                    int length = bitPortInfo.LogicMap.Keys.Count;
                    for (int i = 0; i < length; i++)
                    {
                        if (i == (length - 1))
                        {
                            sb.Append(MappingPorts[i]);
                        }
                        else
                        {
                            sb.Append(MappingPorts[i] + Split_String);
                        }
                    }
                    mappingPortString = sb.ToString();
                }
                return mappingPortString;
            }
        }

        public bool Polarity
        {
            get
            {
                return bitPortInfo.Polarity;
            }
        }

        /// <summary>
        /// Write-only trigger: false does nothing. True asks the BitPortInfo to swap polarity, then
        /// notifies both polarity displays.
        /// </summary>
        public bool ExchangePolarity
        {
            set
            {
                if (!value)
                {
                    return;
                }
                bitPortInfo.ExchangePolarity = true;
                this.OnPropertyChanged("Polarity");
                this.OnPropertyChanged("PolarityString");
            }
        }
        public string PolarityString
        {
            get
            {
                return bitPortInfo.PolarityString;
            }
        }

        public bool? Test
        {
            get
            {
                return bitPortInfo.Test;
            }
            set
            {
                bitPortInfo.Test = value;
                // Value is notified along with Test, so the row's value cell re-reads after the
                // test state changes.
                this.OnPropertyChanged("Value");
                this.OnPropertyChanged("Test");
            }
        }

        public bool IsFilter
        {
            get
            {
                return bitPortInfo.IsFilter;
            }
            set
            {
                bitPortInfo.IsFilter = value;
                this.OnPropertyChanged("IsFilter");
            }
        }

        public ushort SampleInterval
        {
            get
            {
                return bitPortInfo.SampleInterval;
            }
            set
            {
                bitPortInfo.SampleInterval = value;
                this.OnPropertyChanged("SampleInterval");
                // SampleString is derived by the BitPortInfo from the interval, so it is notified
                // as well.
                this.OnPropertyChanged("SampleString");
            }
        }

        public string SampleString
        {
            get
            {
                return this.bitPortInfo.SampleString;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.bitPortInfo.IsReadOnly;
            }
            set
            {
                this.bitPortInfo.IsReadOnly = value;
                this.OnPropertyChanged("IsReadOnly");
            }
        }

        public bool IsOutBitPort
        {
            get
            {
                return this.bitPortInfo.IsOutBitPort;
            }
        }

        public bool IsOnline
        {
            get
            {
                return this.bitPortInfo.IsOnline;
            }
        }

        public bool IsVisible
        {
            get
            {
                return this.bitPortInfo.IsVisible;
            }
        }

        private string nodeString = string.Empty;
        public string NodeString
        {
            get
            {
                // A header row returns the text it was built with. Otherwise the localized input
                // or output label is chosen from IsOutBitPort and cached.
                if(!string.IsNullOrWhiteSpace(nodeString))
                {
                    return nodeString;
                }
                nodeString = IsOutBitPort ? Localization.Localizer.LS("UI.Controls.OutputPort", "输出端口") : Localization.Localizer.LS("UI.Controls.InputPort", "输入端口");
                return nodeString;
            }
        }

        /// <summary>
        /// Raises notifications for the values that can change outside this entity, so a periodic
        /// caller can refresh the row in place.
        /// </summary>
        internal void UpdateChanged()
        {
            this.OnPropertyChanged("Value");
            this.OnPropertyChanged("IsReadOnly");
            this.OnPropertyChanged("IsReadOnly");
            this.OnPropertyChanged("PolarityString");
            this.OnPropertyChanged("IsFilter");
            this.OnPropertyChanged("SampleInterval");
            this.OnPropertyChanged("SampleString");
            this.OnPropertyChanged("IsOnline");
        }

    }
}
