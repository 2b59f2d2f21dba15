/*
 * Groups per-axis wave monitor items under one name and data length, and passes Classification and
 * Factor edits down to every item it holds. The config-based constructor builds one
 * WaveMonitorItem per axis and then sets Classification, which copies it onto each item. The
 * calculator-based constructor wraps existing items and leaves Classification null. Each property
 * setter stores the value locally first and then copies it to the items through SetPropertyValue.
 */
using Bravevia.IMotion.Servo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public class NormalGridItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        Dictionary<byte, BaseWaveMonitorItem> _waveMonitorItems;

        public Dictionary<byte, BaseWaveMonitorItem> WaveMonitorItems
        {
            get
            {
                return _waveMonitorItems;
            }
            set
            {
                _waveMonitorItems = value;
            }
        }

        public string Name { get; set; }

        public int DataLength { get; set; }

        string _classification = null;
        public string Classification
        {
            get
            {
                return _classification;
            }
            set
            {
                _classification = value;
                this.SetPropertyValue(p => p.Classification = value);
            }
        }

        decimal _factor = decimal.One;
        public virtual decimal Factor
        {
            get
            {
                return _factor;
            }
            set
            {
                _factor = value;
                // Factor is written to each item's PickFactor.
                this.SetPropertyValue(p => p.PickFactor = value);
            }
        }

        /// <summary>
        /// Runs the action once per item, in dictionary order. It does nothing while the dictionary
        /// is null, which is the state after the parameterless constructor.
        /// </summary>
        public void SetPropertyValue(Action<BaseWaveMonitorItem> action)
        {
            if (_waveMonitorItems != null)
            {
                foreach(var waveMonitorItem in _waveMonitorItems.Values)
                {
                    action(waveMonitorItem);
                }
            }
        }

        public NormalGridItem()
        {
        }

        public NormalGridItem(string name, int dataLength, string classification, IEnumerable<WaveConfigItem> items)
        {
            Name = name;
            DataLength = dataLength;
            WaveMonitorItems = new Dictionary<byte, BaseWaveMonitorItem>();
            foreach (var item in items)
            {
                // Items are keyed by axis, so a later config item with the same axis replaces the
                // earlier one.
                WaveMonitorItems[item.Axis] = new WaveMonitorItem(item);
            }
            // Set after the dictionary is filled, so the classification reaches every new item.
            Classification = classification;
        }

        public NormalGridItem(string name, int dataLength, Dictionary<byte, CalculatorWaveMonitorItem> items)
        {
            Name = name;
            DataLength = dataLength;
            WaveMonitorItems = items.ToDictionary(p => p.Key, p => (BaseWaveMonitorItem)p.Value);
        }

        public override string ToString() => Name;
    }
}
