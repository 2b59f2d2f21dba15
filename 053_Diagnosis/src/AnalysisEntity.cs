/*
 * Holds the results of one health-check category and the node tree shown for them. An
 * AnalysisEntity is built from a name and a list of scan items. StartAnalyze runs each item's
 * DoScan, turns every result into a Node that carries that result's detail items, and adds the
 * detail counts into TotalCount. Clear resets the counters and nodes before a run, and Update
 * raises change notifications for the values StartAnalyze sets without announcing them. Node is a
 * plain title and result record with its detail items, and HistoryEntity describes one saved
 * report file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.ComponentModel;
using System.Windows;
using System.Windows.Media;


using ICSharpCode.Core;

namespace Diagnosis
{
    /*
     *  1.数据层，为系统体检提供数据支持
     *  2.自定义控件，绑定菜单状态值
     */
    public class AnalysisEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled in place by StartAnalyze and emptied by Clear. The list raises no change events
        /// itself, so Update announces it again.
        /// </summary>
        public List<Node> NodeData { get; set; } = new List<Node>();
        public AnalysisEntity(string name, List<IScanItem> list)
        {
            Name = name;
            scanItemList = list;
        }

        private AnalysisStatus status;

        private List<IScanItem> scanItemList { get; set; }

        public string Name { get; internal set; }
        public AnalysisStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Set only at the end of StartAnalyze: green when no detail item was found in any result,
        /// orange-red otherwise. Bindings learn of the change only through Update.
        /// </summary>
        public Brush ResultColor
        {
            get;
            private set;
        }

        /// <summary>
        /// Computed from TotalCount on every read, so bindings show the new count only after Update
        /// tells them to read it again.
        /// </summary>
        public string ResultDescription
        {
            get
            {
                return string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.ItemsWasFound"), TotalCount);
            }
        }

        /// <summary>
        /// Is 0 after Clear and 100 once StartAnalyze finishes. A scan that throws leaves it at 0.
        /// </summary>
        internal int Progress { get; private set; }
        internal int TotalCount;

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        internal void StartAnalyze()
        {
            foreach (var item in scanItemList)
            {
                foreach (var result in item.DoScan())
                {
                    // Example: a result with 2 detail items gives a node whose text is the
                    // localized found-count filled with 2, and HasData is true. A result with 0
                    // items still adds a node, with HasData false.
                    var node = new Node(result.TitleLabel(), string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.ItemsWasFound"), result.GetDetails().Count), result.GetDetails().Count > 0);
                    node.DetailItems.AddRange(result.GetDetails());
                    NodeData.Add(node);
                    TotalCount += result.GetDetails().Count;
                }
            }

            // Example: if two results report 0 and 3 items, TotalCount is 3, so the colour is
            // orange-red.
            ResultColor = TotalCount == 0 ? Brushes.Green : Brushes.OrangeRed;
            Progress = 100;
        }

        internal void Clear()
        {
            Progress = 0;
            TotalCount = 0;
            NodeData.Clear();
        }

        internal void Update()
        {
            OnPropertyChanged("ResultColor");
            OnPropertyChanged("ResultDescription");
            OnPropertyChanged("NodeData");

        }
    }
    public class Node
    {
        public string Title { get; set; }
        public string Result { get; set; }
        public bool HasData { get; set; }
        public List<Node> Children { get; set; }
        public List<AnalyzeItem> DetailItems { get; set; }

        public Node(string title, string result, bool hasData = false)
        {
            Children = new List<Node>();
            DetailItems = new List<AnalyzeItem>();
            Title = title;
            Result = result;
            HasData = hasData;
        }
    }

    public class HistoryEntity
    {
        public string State { get; set; }
        public string Time { get; set; }
        public string Result { get; set; }

        public string DetailPath { get; set; }
        public string Export { get; set; }

        public HistoryEntity()
        {

        }
    }
}
