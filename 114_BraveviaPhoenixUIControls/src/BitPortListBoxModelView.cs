/*
 * Builds the list of BitPort objects named by an XML file, for BitPortListBox. Setting Source
 * loads the XML and makes sure the shared BitportListViewModel has read its ports from the given
 * Lua path. It then adds to DataList each port whose Path matches an Item's Path attribute, in XML
 * order. Errors during loading are logged as warnings, and anything added before the error stays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// BitPortListBoxModelView
    /// </summary>
    [System.Obsolete("已过时")]
    public class BitPortListBoxModelView : INotifyPropertyChanged
    {
        #region UI

        ObservableCollection<BitPort> dataList = new ObservableCollection<BitPort>();

        public ObservableCollection<BitPort> DataList
        {
            get { return dataList; }
            set { dataList = value; }
        }

        string source = string.Empty;
        public string Source
        {
            get { return source; }
            set
            {
                // Blank values are ignored and keep the previous path. A non-blank value triggers
                // an immediate load that appends to DataList rather than replacing it.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                source = value;
                GetBitPortItem(value, bitPortListSource);
            }
        }
        #endregion

        string bitPortListSource = string.Empty;
        /// <summary>
        /// bitPortListSource must be stored before Source is set, because the Source setter passes
        /// that field straight to GetBitPortItem.
        /// </summary>
        public BitPortListBoxModelView(string sourcePath, string source)
        {
            bitPortListSource = source;
            this.Source = sourcePath;
        }

        #region 从XMl获取BitportCollection里面的数据信息

        private void GetBitPortItem(string sourcePath, string source)
        {
            try
            {
                if (sourcePath == null || source == null)
                {
                    return;
                }
                // Relative paths resolve against UIFrames.UIDir. A missing file returns quietly
                // and leaves DataList unchanged.
                if (!Path.IsPathRooted(sourcePath))
                {
                    sourcePath = Path.Combine(UIFrames.UIDir, sourcePath);
                }
                if (!File.Exists(sourcePath))
                {
                    return;
                }
                XElement xele = XElement.Load(sourcePath);                               //加载xmlElement在BitPortList.xml中
                if (xele == null)
                {
                    return;
                }
                // Only the first caller to find the singleton's Source empty decides which Lua
                // table is read. Later views reuse that collection, whatever Lua path they were
                // given.
                if (string.IsNullOrWhiteSpace(BitportListViewModel.Instance.Source))
                {
                    BitportListViewModel.Instance.Source = source;                       //读LUA里面所有的IO数据 
                }
                IEnumerable<XElement> item = xele.Elements("Item");                    //循环遍历BitPortList.XML中的IO数据给DataList
                foreach (XElement xe in item)
                {
                    XAttribute xa = xe.Attribute("Path");
                    if (xa != null)
                    {
                        // An Item whose Path is already in DataList has its attribute blanked in
                        // memory and is skipped. So if two Items both name X, X is added once. The
                        // file on disk is not changed.
                        foreach (BitPort t in DataList)
                        {
                            if (xa.Value != null && t.Path == xa.Value.ToString())      //相等则设置为String.Empty
                            {
                                xa.Value = string.Empty;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(xa.Value.ToString()))
                        {
                            // Every port in the shared collection with a matching Path is added,
                            // so one Item can add more than one port. An unmatched path adds
                            // nothing.
                            foreach (BitPort t in BitportListViewModel.Instance.BitportCollection)
                            {
                                if (t.Path == xa.Value.ToString())                      //输出设置在哪个路径下面的BitPort
                                {
                                    DataList.Add(t);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
               Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "BitPortListBoxModelView", e.Message));
            }
        }
        #endregion

        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
