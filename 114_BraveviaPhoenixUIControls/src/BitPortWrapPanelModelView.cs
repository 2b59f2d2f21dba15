/*
 * Keeps the editable list of BitPortWrapPannelData entries that feeds BitPortWrapPanel, and loads
 * and saves it as XML. The constructor sets SourcePath, which loads the file's spacing and Item
 * entries. AddItem and RemoveItem edit the list by path, ItemWidth and ItemHeight resize every
 * entry, and assigning Save writes the list back to the same file. The entries raise no change
 * notifications of their own, so size changes are published by replacing DataList with a fresh
 * collection through Update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.IO;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Plain data for one panel item: its size, the path its toggle reads and writes, and its
    /// caption. It raises no change notifications.
    /// </summary>
    [Obsolete("已过时")]
    public class BitPortWrapPannelData
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public string Path { get; set; }

        public string Content { get; set; }
    }

    /// <summary>
    /// BitPortWrapPanelModelView
    /// </summary>
    public class BitPortWrapPanelModelView : INotifyPropertyChanged
    {
        #region 指定外界访问窗口

        ObservableCollection<BitPortWrapPannelData> dataList = new ObservableCollection<BitPortWrapPannelData>();

        /// <summary>
        /// DataList
        /// </summary>
        public ObservableCollection<BitPortWrapPannelData> DataList
        {
            get { return dataList; }
            set { dataList = value; }
        }

        private double itemWidth = 60;

        #region 刷新DataList

        /// <summary>
        /// 刷新
        /// </summary>
        public void Update()
        {
            // Copies the same entry objects into a new collection, so a bound BitPortWrapPanel
            // gets a new Source and rebuilds its items with the current sizes. Only the ItemWidth
            // and ItemHeight setters follow this with a DataList notification.
            ObservableCollection<BitPortWrapPannelData> observableList = new ObservableCollection<BitPortWrapPannelData>();

            foreach (BitPortWrapPannelData t in dataList)
            {
                observableList.Add(t);
            }
            DataList = observableList;
        }

        #endregion

        /// <summary>
        /// 按钮Item显示模式：显示宽度
        /// </summary>
        public double ItemWidth
        {
            get { return itemWidth; }
            set
            {
                // An equal value returns early with no rebuild. Otherwise every existing entry is
                // resized; setting 80, for example, makes all items 80 wide. New entries from
                // AddItem also take this width.
                if (itemWidth == value)
                {
                    return;
                }
                itemWidth = value;
                foreach (var item in DataList)                //数据模板set
                {
                    item.Width = value;
                }
                Update();        //重新设置编辑窗口按钮的高宽
                OnPropertyChanged("DataList");

            }
        }

        private double itemHeight = 60;

        /// <summary>
        /// 按钮Item显示模式：显示高度
        /// </summary>
        public double ItemHeight
        {
            get { return itemHeight; }
            set
            {
                // Follows the same flow as ItemWidth, for heights.
                if (itemHeight == value)
                {
                    return;
                }
                itemHeight = value;
                foreach (var item in DataList)                //数据模板set
                {
                    item.Height = value;
                }
                Update();        //重新设置编辑窗口按钮的高宽
                OnPropertyChanged("DataList");
            }
        }

        /// <summary>
        /// 按钮所读取的值的路径
        /// </summary>
        public string LuaPath { get; set; }

        /// <summary>
        /// The caption given to entries created by AddItem; entries read from XML keep their own
        /// Content.
        /// </summary>
        private string content = "button";
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private double lineHeight = 5;                    //button垂直间距
        public double LineHeight
        {
            get { return lineHeight; }
            set
            {
                // Saved as the LineHeight attribute of the XML root. The setter notifies
                // LineHeight, but the collection that Update replaces is not announced under
                // DataList here.
                lineHeight = value;
                OnPropertyChanged("LineHeight");
                Update();
            }
        }

        private double columnWidth = 5;                     //按钮记得列间距
        public double ColumnWidth
        {
            get { return columnWidth; }
            set
            {
                // Saved as the ColumnWidth attribute of the XML root. It is notified in the same
                // way as LineHeight.
                columnWidth = value;
                OnPropertyChanged("ColumnWidth");
                Update();
            }
        }

        string sourcepath = string.Empty;
        /// <summary>
        /// 获取数据源：遍历Item中的数据
        /// </summary>
        public string SourcePath
        {
            get { return sourcepath; }
            set
            {
                // Blank paths are ignored. Any other value loads that file at once and appends its
                // entries to those already in DataList.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                sourcepath = value;
                GetItems(value);
            }
        }

        /// <summary>
        /// A set-only trigger: assigning either true or false saves.
        /// </summary>
        public bool Save                               //ViewModel中数据导出
        {
            set
            {
                SaveBitPortWrapPannelData();            //保存到我们添加的按钮集
            }
        }

        #endregion

        public BitPortWrapPanelModelView(string sourcepath)              //这个属性来自于我们上面xml添加的url
        {
            this.SourcePath = sourcepath;
        }

        #region 添加按钮到xml格式中

        private void SaveBitPortWrapPannelData()
        {
            if (string.IsNullOrWhiteSpace(SourcePath))
            {
                return;
            }
            // Clearing attributes such as read-only lets the existing file be overwritten.
            if (File.Exists(SourcePath))
            {
                File.SetAttributes(SourcePath, FileAttributes.Normal);         //设置File的属性为正常
            }
            try
            {
                // Doubles written through XAttribute use invariant formatting, which matches the
                // InvariantCulture parsing in GetItems, so a saved file reads back the same
                // values.
                XElement xEles = new XElement("Items",                         //<Items>
                   new XAttribute("LineHeight", LineHeight),                   //<Items LineHeight="" 
                   new XAttribute("ColumnWidth", ColumnWidth));                //<Items LineHeight="" ColumnWidth=""
                foreach (var d in this.DataList)
                {
                    // XAttribute rejects a null value, so an entry with a null Path or Content
                    // throws here. The catch logs the error and the file is not written.
                    XElement data = new XElement("Item",                       //<Item Path="" Width="" Height="" Content=""/>
                                                 new XAttribute("Path", d.Path),
                                                 new XAttribute("Width", d.Width),
                                                 new XAttribute("Height", d.Height),
                                                 new XAttribute("Content", d.Content)
                                                 );

                    xEles.Add(data);
                }
                xEles.Save(SourcePath);//写进XML文件
            }
            catch (Exception e)
            {
                Log.Warning(e.Message);
            }
        }

        #endregion

        #region 获取数据源
        public void GetItems(string t)
        {
            try
            {
                // Unlike BitPortListBoxModelView, this does not resolve a relative path against
                // the UI directory. A missing file returns and leaves DataList unchanged.
                if (!File.Exists(t))                        //不存在有写权限的xml文件
                {
                    return;
                }
                XElement xe = XElement.Load(t);              //加载BitPortWrapPanel.xml
                if (xe == null)
                {
                    return;
                }
                XAttribute xaLineHeight = xe.Attribute("LineHeight");
                XAttribute xaColumnWidth = xe.Attribute("ColumnWidth");

                //拖曳缩放<Items>中的数据
                if (xaLineHeight != null && xaColumnWidth != null)
                {
                    this.LineHeight = double.Parse(xaLineHeight.Value, CultureInfo.InvariantCulture);
                    this.ColumnWidth = double.Parse(xaColumnWidth.Value, CultureInfo.InvariantCulture);
                }
                IEnumerable<XElement> item = xe.Elements("Item");          //Item集合
                foreach (XElement i in item)
                {
                    XAttribute xaPath = i.Attribute("Path");
                    XAttribute xawidth = i.Attribute("Width");
                    XAttribute xaHeight = i.Attribute("Height");
                    XAttribute xaContent = i.Attribute("Content");
                    if (xaPath != null)
                    {
                        // As in BitPortListBoxModelView, an Item whose Path is already in DataList
                        // is blanked in memory and skipped, so each duplicate path loads once.
                        foreach (BitPortWrapPannelData t1 in DataList)
                        {
                            if (xaPath.Value != null && t1.Path == xaPath.Value.ToString())
                            {
                                xaPath.Value = string.Empty;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(xaPath.Value.ToString()))
                        {
                            BitPortWrapPannelData bpwpd = new BitPortWrapPannelData();
                            bpwpd.Path = xaPath.Value.ToString();
                            // A missing Width, Height or Content attribute, or a non-numeric size,
                            // throws. The catch logs it; entries added before it stay, and later
                            // Items are not read.
                            bpwpd.Width = double.Parse(xawidth.Value, CultureInfo.InvariantCulture);
                            bpwpd.Height = double.Parse(xaHeight.Value, CultureInfo.InvariantCulture);
                            bpwpd.Content = xaContent.Value.ToString();
                            DataList.Add(bpwpd);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "BitPortWrapPanelModelView", e.Message));
            }
        }
        #endregion

        #region 添加按钮到Collection中并保存
        public string AddItem
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                // A path that is already present is rejected with a warning, which keeps paths in
                // DataList unique; adding X twice leaves one entry.
                foreach (var t in DataList)
                {
                    if (t.Path == value)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.BitPortWrapPanelModelView_AddError", "该数据已存在，不能重复添加"));
                        return;
                    }
                }
                BitPortWrapPannelData bpwpd = new BitPortWrapPannelData
                {
                    Path = value,
                    Height = this.itemHeight,
                    Width = this.itemWidth,
                    Content = this.content
                };
                DataList.Add(bpwpd);                   //DataList添加按钮的属性
            }
        }

        /// <summary>
        /// 移除itme
        /// </summary>
        public string RemoveItem
        {
            set
            {
                // Only the first entry with the path is removed. Returning right after Remove
                // means the loop does not go on enumerating a collection that has just changed,
                // which would throw.
                foreach (var t in DataList)
                {
                    if (t.Path == value)
                    {
                        DataList.Remove(t);
                        return;
                    }
                }
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
