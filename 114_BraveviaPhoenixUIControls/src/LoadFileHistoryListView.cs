/*
 * Shows a list of recently loaded files that arrives as one XML string: assigning
 * ListSerializedString runs the change callback, which calls the virtual ListChanged, which in
 * turn calls the virtual SerializedString to deserialize the string into recordlist and then binds
 * that list, or nothing, as ItemsSource. Both steps are virtual so a subclass can substitute its
 * own record type and list. A string that fails to parse yields an empty list and so an empty
 * view.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Data;

namespace Bravevia.Phoenix.UI.Controls
{
    public class LoadFileHistoryListView : ListView
    {        
        public LoadFileHistoryListView()
        {            
        }
        /// <summary>
        /// 加工列表信息序列化字符串
        /// </summary>
        public string ListSerializedString
        {
            get { return (string)GetValue(ListSerializedStringProperty); }
            set { SetValue(ListSerializedStringProperty, value); }
        }
        /// <summary>
        /// Replaced wholesale on each successful parse and cleared on failure; it is the only
        /// source that ListChanged binds.
        /// </summary>
        private List<LoadedFileRecord> recordlist = new List<LoadedFileRecord>();
        // 列表字符串有新值进入
        private static void OnListSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as LoadFileHistoryListView).ListChanged(d, e);
        }
        protected virtual void ListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LoadFileHistoryListView control = d as LoadFileHistoryListView;
            // Convert.ToString turns a null new value into an empty string, which LoadXml rejects,
            // so clearing the property also empties the view.
            control.SerializedString(Convert.ToString(e.NewValue));            
            // 给列表赋值
            if (control.recordlist.Count == 0)
            {
                // 如果列表为空，清空列表
                control.ItemsSource = null;
                return;
            }// end if

            // 加入新对象
            control.ItemsSource = CollectionViewSource.GetDefaultView(control.recordlist);
        }
        // 序列化字符串，对象表达，序列化对象装入数组控件
        protected virtual void SerializedString(string value)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                // A null resolver stops the document from fetching external entities or DTDs while
                // loading.
                xml.XmlResolver = null;
                xml.LoadXml(value);
                XmlNodeReader xnr = new XmlNodeReader(xml.DocumentElement);
                // The root element must be the one XmlSerializer uses by default for a list of
                // LoadedFileRecord, with each record carrying Path, LoadTime and FileLength child
                // elements.
                XmlSerializer xs = new XmlSerializer(recordlist.GetType());
                recordlist = xs.Deserialize(xnr) as List<LoadedFileRecord>;
            }
            catch
            {
                recordlist.Clear();
                return;
            }// end try
        }
        // 列表字符唯一依赖属性
        public static readonly DependencyProperty ListSerializedStringProperty =
            DependencyProperty.Register("ListSerializedString", typeof(string), typeof(LoadFileHistoryListView),
            new PropertyMetadata(null, OnListSourceChanged));
    }

    /// <summary>
    /// 最近加载文件记录
    /// </summary>
    [Serializable]
    public class LoadedFileRecord
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        [XmlElement("Path")]
        public string Path { get; set; }
        /// <summary>
        /// 加载时间
        /// </summary>
        [XmlElement("LoadTime")]
        public string LoadTime { get; set; }
        /// <summary>
        /// 文件长度
        /// </summary>
        [XmlElement("FileLength")]
        public string FileLength { get; set; }
    }
}
