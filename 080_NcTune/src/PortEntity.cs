/*
 * Wraps a BitPortInfo as a bindable port model. Most properties read straight through to the
 * wrapped info. Setters write back to it and then raise PropertyChanged for the property and for
 * any display values that depend on it. The constructor copies the LogicMap keys into MappingPorts
 * and re-raises Desc whenever the UI language changes. Path and MappingPortString are built on
 * first read and cached. UpdateChanged lets outside code refresh the live values after the
 * underlying port state changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.DeviceManager;

namespace NcTune
{
    public class PortEntity : INotifyPropertyChanged
    {
        private BitPortInfo portInfo;
        public PortEntity(BitPortInfo info)
        {
            portInfo = info;
            this.MappingPorts = new List<string>();
            foreach (var item in portInfo.LogicMap)
            {
                this.MappingPorts.Add(item.Key);
            }
            // Desc is re-raised so bindings read the description again after a language switch.
            SD.ResourceService.LanguageChanged += (s, e) =>
            {
                NotifyPropertyChanged("Desc");
            };
        }

        private const string Split_String = "/";
        private bool isModify;
        public bool IsModify
        {
            get => isModify;
            set
            {
                isModify = value;
                NotifyPropertyChanged("IsModify");
            }
        }

        private string path = string.Empty;
        public string Path
        {
            get
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    // Removes every "Phoenix.G." occurrence, so "Phoenix.G.X1" becomes "X1". The
                    // result is kept unless it is blank, in which case it is rebuilt on the next
                    // read.
                    path = portInfo.Path.Replace("Phoenix.G.", "");
                }
                return path;
            }
        }

        public string Desc => portInfo.Desc;

        public bool Value => portInfo.Value;

        public string PolarityString => portInfo.PolarityString;

        /// <summary>
        /// The assigned value is not used. Any assignment sets ExchangePolarity, and Value and
        /// PolarityString are notified because they depend on polarity.
        /// </summary>
        public bool Polarity
        {
            set
            {
                portInfo.ExchangePolarity = true;
                NotifyPropertyChanged("Polarity");
                NotifyPropertyChanged("PolarityString");
                NotifyPropertyChanged("Value");
            }
        }
        public bool? Test
        {
            get => portInfo.Test;
            set
            {
                portInfo.Test = value;
                // Setting Test can change the reported Value, so both are notified.
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("Test");
            }
        }

        public string SampleString => portInfo.SampleString;

        public bool CansetPolarity => portInfo.CanSetPolarity;

        public bool IsOutBitPort => portInfo.IsOutBitPort;

        public bool IsFilter
        {
            get => portInfo.IsFilter;
            set
            {
                portInfo.IsFilter = value;
                NotifyPropertyChanged("IsFilter");
                // SampleString reflects the filter setting, so it is refreshed along with
                // IsFilter.
                NotifyPropertyChanged("SampleString");
            }
        }

        public ushort SampleInterval
        {
            get => portInfo.SampleInterval;
            set
            {
                portInfo.SampleInterval = value;
                NotifyPropertyChanged("SampleInterval");
                NotifyPropertyChanged("SampleString");
            }
        }

        /// <summary>
        /// Maps IsOutBitPort to PortType: true gives OutPort and false gives InPort.
        /// </summary>
        public PortType IOString => IsOutBitPort ? PortType.OutPort : PortType.InPort;

        private string ioString = string.Empty;
        private string mappingPortString = string.Empty;
        /// <summary>
        /// A single buffer is reused by MappingPortString and cleared before each build.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        public string MappingPortString
        {
            get
            {
                // Joins the ports with "/", so A, B, C becomes "A/B/C". Once built, later edits to
                // MappingPorts are not reflected. An empty list yields an empty string, so the
                // string is rebuilt on every read.
                if (string.IsNullOrEmpty(mappingPortString))
                {
                    sb.Clear();
                    var Count = this.MappingPorts.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        if (i == Count-1)
                        {
                            sb.Append(this.MappingPorts[i]);
                        }
                        else
                        {
                            sb.Append(this.MappingPorts[i] + Split_String);
                        }
                    }
                    mappingPortString = sb.ToString();
                }
                return mappingPortString;
            }
        }

        public List<string> MappingPorts { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises change events for the values that the wrapped port can change on its own.
        /// </summary>
        internal void UpdateChanged()
        {
            NotifyPropertyChanged("Value");
            NotifyPropertyChanged("PolarityString");
            NotifyPropertyChanged("SampleString");
        }
    }

    public enum PortType
    {
        InPort, OutPort
    }
}
