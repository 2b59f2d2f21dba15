/*
 * Lists the simple-typed entries of the framework's global object cache, classified by accessor
 * type, and counts them per type for display. Initialization reads the private static objectCache
 * field of G by reflection, rebuilds PropertiesDatas and raises change notifications for the count
 * strings. Refresh, hooked to the shared timer through AddTimerTick, only updates each entry's
 * value, so the counts stay the same until Initialization runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.UI.Interactions;

using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Diagnosis.Model;
using Bravevia.Phoenix.Framework;
using System.Reflection;

namespace Diagnosis.ViewModel
{
    public class PropertiesTypeViewModel : BaseViewModel
    {
        public FilterPropertyDataCriteria PropertyDataCriteria { get; private set; }

        private ObservableCollection<PropertyData> propertiesDatas;
        public ObservableCollection<PropertyData> PropertiesDatas
        {
            get { return propertiesDatas; }
        }

        public string ProperttyContent
        {
            // Each count string is recomputed with a LINQ scan on every read; the names raised in
            // UpdateContent must match these property names, including ProperttyContent as it is
            // spelled.
            get { return "PropertyAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Property).Count(); }
        }

        public string TopContent
        {
            get { return "TopAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Top).Count(); }
        }

        public string IndexContent
        {
            get { return "IndexAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Index).Count(); }
        }

        public string DynamicContent
        {
            get { return "DynamicAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Dynamic).Count(); }
        }

        public string ExpandoContent
        {
            get { return "ExpandoAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Expando).Count(); }
        }

        public string UnknownContent
        {
            get { return "UnknownAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Unknown).Count(); }
        }

        public string ArrayContent
        {
            get { return "ArrayAccessor: " + this.propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Array).Count(); }
        }

        public PropertiesTypeViewModel()
        {
            this.PropertyDataCriteria = new FilterPropertyDataCriteria() { All = true };
            this.propertiesDatas = new ObservableCollection<PropertyData>();
        }

        public void Initialization()
        {
            // Clearing first makes repeated calls rebuild the list instead of appending
            // duplicates.
            this.propertiesDatas.Clear();
            // 获取对象缓存数据
            foreach (KeyValuePair<string, MemberAccessor> accessor in (IEnumerable<KeyValuePair<string, MemberAccessor>>)typeof(G).GetField("objectCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
            {
                // Only simple-typed accessors are listed, and any key containing Spruce is
                // skipped. The field lookup above throws if objectCache is missing or is not a
                // sequence of string and MemberAccessor pairs.
                if(accessor.Value.IsSimpleType && accessor.Key.Contains("Spruce") == false)
                {
                    // The type tests run in this order and the first match wins, so if one
                    // accessor class derives from another, the earlier test decides; anything
                    // matching none of them is recorded as Unknown.
                    if (accessor.Value is TopAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Top));
                    }
                    else if (accessor.Value is DynamicObjectAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Dynamic));
                    }
                    else if (accessor.Value is ExpandoObjectAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Expando));
                    }
                    else if (accessor.Value is IndexAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Index));
                    }
                    else if (accessor.Value is PropertyAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Property));
                    }
                    else if (accessor.Value is ArrayAccessor)
                    {
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Array));
                    }
                    else
                    {
                        // 未知
                        this.propertiesDatas.Add(new PropertyData(accessor.Key, PropertyType.Unknown));
                    }
                
                }
               
            }

            // The counts are published once per rebuild.
            this.UpdateContent();
        }

        private void UpdateContent()
        {
            this.NotifyPropertyChanged("TopContent");

            this.NotifyPropertyChanged("ProperttyContent");

            this.NotifyPropertyChanged("ArrayContent");

            this.NotifyPropertyChanged("IndexContent");

            this.NotifyPropertyChanged("DynamicContent");

            this.NotifyPropertyChanged("ExpandoContent");

            this.NotifyPropertyChanged("UnknownContent");
        }

        /// <summary>
        /// Runs on every tick; only the entry values change, not the list or the counts.
        /// </summary>
        public void Refresh(object s, EventArgs e)
        {
            foreach (PropertyData pData in this.propertiesDatas)
            {
                pData.Update();
            }
        }

        public void AddTimerTick()
        {
            // Each call adds a subscription, so pair it with DeleteTimerTick.
            Util.GeneralTimer.Instance.Tick += Refresh;
        }

        public void DeleteTimerTick()
        {
            Util.GeneralTimer.Instance.Tick -= Refresh;
        }
    }
}
