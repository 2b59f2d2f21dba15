/*
 * Reuses the list-view-from-XML mechanism of LoadFileHistoryListView for task statistics: it
 * overrides ListChanged and SerializedString so the same ListSerializedString property is parsed
 * into its own list of TaskListStatistics, leaving the base record list untouched. The parsed list
 * is bound directly as ItemsSource, without a collection view, and an empty or unparsable string
 * clears the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 当前加载文件历史纪录
    /// </summary>
    [System.Obsolete("已过时")]
    public class MachineStatListView : LoadFileHistoryListView
    {
        /// <summary>
        /// Holds the last parsed statistics; replaced on success and cleared when parsing or the
        /// cast fails.
        /// </summary>
        private List<TaskListStatistics> list = new List<TaskListStatistics>();

        public MachineStatListView()
            : base()
        {
        }

        protected override void ListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MachineStatListView listview = d as MachineStatListView;
            listview.SerializedString(Convert.ToString(e.NewValue));
            if (listview.list.Count == 0)
            {
                listview.ItemsSource = null;
            }
            else
                listview.ItemsSource = listview.list;
        }

        protected override void SerializedString(string value)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(value);
                System.Xml.XmlNodeReader r = new System.Xml.XmlNodeReader(doc.DocumentElement);
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(list.GetType());
                // The direct cast throws if the result has another type, and that exception is
                // caught below and handled like a parse error.
                list = (List<TaskListStatistics>)s.Deserialize(r);
            }
            catch
            {
                list.Clear();
            }
        }
    }

    /// <summary>
    /// 任务列表的统计
    /// </summary>
    [Serializable]
    public class TaskListStatistics
    {
        private string filePath = string.Empty;
        /// <summary>
        /// An entry whose StartTime element is absent keeps DateTime.MinValue after
        /// deserialization.
        /// </summary>
        private DateTime startTime = DateTime.MinValue;
        private double totalMachineTime;
        private double totalMachineLength;
        private int finishedTime;

        /// <summary>
        /// Index has no backing field and stays 0 when its element is missing.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Index")]
        public int Index
        {
            set;
            get;
        }

        [System.Xml.Serialization.XmlElement("FilePath")]
        public string FilePath
        {
            set { filePath = value; }
            get { return filePath; }
        }

        [System.Xml.Serialization.XmlElement("StartTime")]
        public DateTime StartTime
        {
            set { startTime = value; }
            get { return startTime; }
        }

        [System.Xml.Serialization.XmlElement("TotalMachineTime")]
        public double TotalMachineTime
        {
            set { totalMachineTime = value; }
            get { return totalMachineTime; }
        }

        [System.Xml.Serialization.XmlElement("TotalMachineLength")]
        public double TotalMachineLength
        {
            set { totalMachineLength = value; }
            get { return totalMachineLength; }
        }

        [System.Xml.Serialization.XmlElement("FinishedTime")]
        public int FinishedTime
        {
            set { finishedTime = value; }
            get { return finishedTime; }
        }

        /// <summary>
        /// XmlElement on an array writes each value as its own repeated TotalBorderUpper element
        /// with no wrapping element; these two arrays are public fields, not properties.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TotalBorderUpper")]
        public double[] TotalBorderUpper;

        [System.Xml.Serialization.XmlElement("TotalBorderLower")]
        public double[] TotalBorderLower;
    }
}
