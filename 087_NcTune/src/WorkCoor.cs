/*
 * Shows and edits the work-coordinate offsets of a motion-control channel in a WPF view.
 * WorkCoorViewModel keeps one WorkCoorDataContext per channel and swaps it in when the current
 * channel changes. Each data context builds three row lists: the common offset, one row per work
 * coordinate system, and one row per tool. Each row maps the channel's activated axis names (Y2
 * excluded) to parameter entities built from parameter paths. Each row holds commands that switch
 * the active coordinate system or set an offset from the live axis position after a yes/no prompt.
 * OffsetValidationRule accepts only numbers from -99999 to 99999.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using NcTune.DialogBox;
using Bravevia.Phoenix;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune
{
    public class WorkCoorViewModel : INotifyPropertyChanged
    {
        #region 成员变量

        /// <summary>
        /// Cache of data contexts keyed by channel, so switching back to a channel reuses its
        /// existing lists instead of rebuilding them.
        /// </summary>
        Dictionary<Channel, WorkCoorDataContext> dataContexts;

        #endregion

        #region 属性

       
        /// <summary>
        /// The setter raises no notification itself; the channel-change handler raises
        /// PropertyChanged for DataContext after assigning it.
        /// </summary>
        public WorkCoorDataContext DataContext { get; set; }

        #endregion

        #region 事件处理

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region 构造函数

        public WorkCoorViewModel()
        {
            dataContexts = new Dictionary<Channel, WorkCoorDataContext>();

            // The handler is subscribed before the first context is built, so later channel
            // switches are picked up for the whole life of the view model.
            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;

            WorkCoorDataContext dataContext = new WorkCoorDataContext(ChannelManager.CurrentChannel);

            // Dictionary keys cannot be null, so a context made for a missing channel is used but
            // not cached; a later switch always builds a fresh one for the real channel.
            if (ChannelManager.CurrentChannel != null)
                dataContexts.Add(ChannelManager.CurrentChannel, dataContext);

            this.DataContext = dataContext;
        }
        #endregion  

        #region 方法
        void ChannelManager_ChannelChangedEventHandler(Object o ,ChannelChangedEventArgs e)
        {
            Channel newChannel = e.NewChannel;

            // An existing context is reused as is; only a channel seen for the first time gets a
            // new context, which is then cached.
            if (dataContexts.ContainsKey(newChannel))
            { 
               DataContext = dataContexts[newChannel];
            }
            else
            {
                WorkCoorDataContext dataContext = new WorkCoorDataContext(newChannel);

                dataContexts.Add(newChannel, dataContext);

                DataContext = dataContext;
            }           

            // Raised once for both branches so the bound view rebinds to the context of the new
            // channel.
            OnPropertyChanged("DataContext");
        }

        #endregion

    }

    /// <summary>
    /// Per-channel state behind the view: it holds the channel's WorkCoor and Tools objects and the
    /// three offset row lists, and relays coordinate-type changes and channel idle state to the
    /// view.
    /// </summary>
    public class WorkCoorDataContext: INotifyPropertyChanged
    {
        /// <summary>
        /// Internal so each OffsetEntity can read the channel from the data context that creates
        /// it.
        /// </summary>
        internal Channel channel;

        WorkCoor coor;
        /// <summary>
        /// Built as "C_" plus the channel index, for example "C_2" for index 2, and set on each
        /// parameter before its edit condition is checked.
        /// </summary>
        string conditionTag;
        Tools tools;

        #region 构造函数      
        public WorkCoorDataContext(Channel channel)
        {
            // With no channel the constructor only logs, leaving coor, tools and all three lists
            // null.
            if (channel == null)
            {
                Log.Warning("当前通道为空！");
                return;
            }

            this.conditionTag = "C_" + channel.Index;
            this.channel = channel;
            this.coor = channel["WorkCoor"] as WorkCoor;

            // Changes to the coordinate type made on the WorkCoor object are re-raised as a
            // WorkCoorType property change.
            coor.WorkCoorTypeChanged += new EventHandler<WorkCoorTypeEventArgs>(coor_WorkCoorTypeChanged);
            tools = (channel["Tools"] as Tools);

            // Channel state has no change event here, so each timer tick re-raises
            // CanChangeWorkCoorType and the view re-reads the idle state.
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;

            // The lists are built once here from the axes that are active at construction; nothing
            // shown rebuilds them.
            PublicOffsetList = CreatePublicOffsetList();
            WorkCoorOffsetList = CreateWorkCoorOffsetList();
            ToolOffsetList = CreateToolOffsetList();

        }
        #endregion
    
        #region 公有属性

        public bool CanChangeWorkCoorType
        {
            // True only while the channel is idle; refreshed by the timer tick.
            get { return (channel.State == ChannelState.Idle); }
        }

        public string WorkCoorType
        { 
            get { return coor.WorkCoorType; }

            set {
                    coor.WorkCoorType = value;
                    OnPropertyChanged("WorkCoorType"); 
                }
        }

        #endregion 

        #region ViewModel属性

        public ObservableCollection<OffsetEntity> PublicOffsetList { get; private set; }

        public ObservableCollection<OffsetEntity> WorkCoorOffsetList { get; private set; }

        public ObservableCollection<OffsetEntity> ToolOffsetList { get; private set; }

        #endregion

        #region 公有事件

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Runs before a grid cell enters edit mode. The column header text is used as the
        /// axis-name key into the row's OffsetDics, so headers must match the axis names.
        /// </summary>
        public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            DataGridCellInfo dataCellInfo = dataGrid.CurrentCell;

            object rowData = dataCellInfo.Item;
            string columnHeader = dataCellInfo.Column.Header.ToString();

            OffsetEntity offsetEnity = rowData as OffsetEntity;
            ParameterEntity parameter =  offsetEnity.OffsetDics[columnHeader];

            string prompt = string.Empty;
            //condition需要用在多通道中，用于遍历所有表格条件
            parameter.ConditionTag = conditionTag; 
            // A failed condition logs its prompt and cancels the edit, leaving the value
            // unchanged.
            if (parameter.CheckCondition(ref prompt) == false)
            {
                Log.Warning(prompt);
                e.Cancel = true;
            }

            // Queued on the dispatcher so it runs after the grid has built the cell's editing
            // content. It then focuses the TextBox named "value" in the cell template and selects
            // its text.
            dataGrid.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                // locate cell
                ContentPresenter contentPresenter = e.Column.GetCellContent(e.Row) as ContentPresenter;
                if (contentPresenter == null)
                    return;
                // get the TextBox
                TextBox textBox = contentPresenter.ContentTemplate.FindName("value", contentPresenter) as TextBox;

                if (textBox == null)
                    return;

                // set focus and select text
                textBox.Focus();
                textBox.SelectAll();

            }));
             

            
        }
        #endregion

        #region 其他事件处理
       
        public void MajorTimer_Tick(object sender, EventArgs e)
        {
            OnPropertyChanged("CanChangeWorkCoorType");
        }

        #endregion

        #region 方法

        //工作坐标系类型改变事件
        void coor_WorkCoorTypeChanged(object sender, WorkCoorTypeEventArgs e)
        {
            OnPropertyChanged("WorkCoorType");
        }

        //创建基准坐标系列表
        ObservableCollection<OffsetEntity> CreatePublicOffsetList()
        {
            var offsetList = new ObservableCollection<OffsetEntity>();
             
            OffsetEntity offsetEnity = new OffsetEntity(this);

            for (int i = 0; i < channel.Axes.Length; i++)
            {
                string axisName = channel.Axes[i].Name;
                AxisType axisType = channel.Axes[i].Type;

                // Y2 is skipped in all three lists, so it never gets a column.
                if (axisName == "Y2") continue;

                // The loop index i stays the position in the channel's axis array even when axes
                // are skipped. For axes X, Y, Y2, Z, the Z column reads index 3.
                if (channel.Axes[i].Activated) 
                {
                    if (axisType == AxisType.Rotary)
                    {
                        // Rotary axes are also recorded by name in RotateAxisList, apart from
                        // their offset entry.
                        offsetEnity.RotateAxisList.Add(axisName);
                    }

                    // The path ends in ".WorkCoor.PublicOffsetEx[i]" after the global prefix and
                    // the channel name.
                    var publicOffsetExString = Phoenix.Prefix_G + "." + channel.Name + ".WorkCoor.PublicOffsetEx[{0}]";
                    var paramPath = string.Format(publicOffsetExString, i);
                    ParameterEntity param = ParameterEntity.Create(paramPath);


                    offsetEnity.OffsetDics.Add(axisName, param);
                }
            }

            // The single common-offset row takes its display name from a string resource.
            offsetEnity.CoorName = ResourceService.GetString("NcTune.WorkCoor.CommonBias");

            offsetList.Add(offsetEnity);

            return offsetList;
        }

        //创建工作坐标系列表
        ObservableCollection<OffsetEntity> CreateWorkCoorOffsetList()
        {
            var offsetList = new ObservableCollection<OffsetEntity>();

            // The first placeholder is the coordinate-system key and the second is the axis index.
            var workCoorOffsetString = Phoenix.Prefix_G + "." + channel.Name + ".WorkCoor.{0}.OffsetEx[{1}]";

            // One row per entry in coor.Coors; the key becomes CoorName, which IsCurrentCoor
            // compares with the active type.
            foreach (var items in coor.Coors)
            {
                OffsetEntity offsetEnity = new OffsetEntity(this);

                offsetEnity.CoorName = items.Key;

                for (int i = 0; i < channel.Axes.Length; i++)
                {
                    string axisName = channel.Axes[i].Name;
                    AxisType axisType = channel.Axes[i].Type;

                    if (axisName == "Y2") continue;

                    if (channel.Axes[i].Activated)
                    {
                        if (axisType == AxisType.Rotary)
                        {
                            offsetEnity.RotateAxisList.Add(axisName);
                        }

                        var paramPath = string.Format(workCoorOffsetString, items.Key, i);
                        ParameterEntity param = ParameterEntity.Create(paramPath);

                        offsetEnity.OffsetDics.Add(axisName, param);
                    }
                }

                offsetList.Add(offsetEnity);
            }

            return offsetList;
        }

        //创建刀具坐标列表
        ObservableCollection<OffsetEntity> CreateToolOffsetList()
        {
            var offsetList = new ObservableCollection<OffsetEntity>();

            var toolOffsetString = Phoenix.Prefix_G + "." + channel.Name + ".Tools[{0}].Offset[{1}]";

            // Counting starts at 1, so tool 0 gets no row. With a Count of 5, rows are built for
            // tools 1 to 4.
            for (int i = 1;i<tools.Count;i++)
            {
                OffsetEntity offsetEnity = new OffsetEntity(this);

                offsetEnity.CoorName = i.ToString();

                for (int j = 0; j < channel.Axes.Length; j++)
                {
                    string axisName = channel.Axes[j].Name;
                    AxisType axisType = channel.Axes[j].Type;

                    if (axisName == "Y2") continue;

                    if (channel.Axes[j].Activated)
                    {
                        if (axisType == AxisType.Rotary)
                        {
                            offsetEnity.RotateAxisList.Add(axisName);
                        }

                        var paramPath = string.Format(toolOffsetString, i, j);
                        ParameterEntity param = ParameterEntity.Create(paramPath);

                        offsetEnity.OffsetDics.Add(axisName, param);
                    }
                }

                offsetList.Add(offsetEnity);
            }

            return offsetList;
        }
        #endregion
    }

    /// <summary>
    /// Makes the coordinate system named by the command parameter the active one through the data
    /// context, so the view is notified.
    /// </summary>
    public class SetWorkCoorCommand : ICommand
    {
        Channel channel;
        WorkCoor coor;
        WorkCoorDataContext vm;

        #region 构造函数

        /// <summary>
        /// Leaves all fields unset; only the two-argument constructor gives the command a channel
        /// and data context.
        /// </summary>
        public SetWorkCoorCommand() { }

        public SetWorkCoorCommand(Channel channel, WorkCoorDataContext vm)
        {
            this.channel = channel;
            coor = channel["WorkCoor"] as WorkCoor;
            this.vm = vm;
        }
        #endregion

        #region 方法
        public bool CanExecute(object parameter)
        {
            if (parameter == null) return false;

            // The command manager re-queries CanExecute often, so this warning is logged on each
            // query while the channel is busy.
            if (channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.WorkCoor.CanNotOperation"));
                return false;
            }
            return true;
        }

        public void Execute(object parameter)
        {
            var selectedCoor = parameter as string;

            // Only a name that matches a key of coor.Coors is assigned; any other name is ignored.
            foreach (var items in coor.Coors)
            {
                if (selectedCoor.Equals(items.Key))
                {
                    vm.WorkCoorType = items.Key;
                    break;
                }
            }
        }
        #endregion

        #region ICommand 成员

        /// <summary>
        /// Forwarded to CommandManager.RequerySuggested, so WPF re-evaluates CanExecute on its own
        /// triggers rather than on an event raised here.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }


        #endregion
    }

    /// <summary>
    /// Sets one axis offset of a row from the live axis position, after a yes/no prompt.
    /// </summary>
    public class WorkCoorClearCommand : ICommand
    {
        Tools tools;
        WorkCoor coor;
        Channel channel;

        OffsetEntity offsetEnity;

        #region 构造函数
        public WorkCoorClearCommand() { }

        public WorkCoorClearCommand(Channel channel, OffsetEntity offsetEnity)
        {
            this.channel = channel;
            coor = channel["WorkCoor"] as WorkCoor;

            tools = channel["Tools"] as Tools;

            this.offsetEnity = offsetEnity;
        }
        #endregion

        #region 方法
        public bool CanExecute(object parameter)
        {
            if (parameter == null) return false;

            if (coor.Channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.WorkCoor.CanNotClear"));
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                // Stays -1 when no axis has the given name. Indexing with -1 then throws, and the
                // catch below logs the error.
                int index = -1;
                var axisName = parameter.ToString();

                foreach (Axis item in channel.Axes)
                {
                    if (item.Name == axisName)
                    {
                        // Uses the axis's own Index, which also selects the common-offset and
                        // tool-offset entries below.
                        index = item.Index;
                        break;
                    }
                }
                //轴
                Axis axis = channel.Axes[index];

                //坐标系偏移
                ParameterEntity param = offsetEnity.OffsetDics[axisName];
                var extraInfo =string.Format(ResourceService.GetString("NcTune.WorkCoor.WhetherSetCoor"),param.Path);
                var option = Input.ShowYesNo(extraInfo, "NcTune", ResourceService.GetString("NcTune.WorkCoor.Yes"), ResourceService.GetString("NcTune.WorkCoor.No"), "Question");
                // Only the answer "No" aborts; any other result goes on to write the offset.
                if (option == "No")
                    return;

                // The offset is the position minus the current tool's offset minus the common
                // offset. Position 120.5, tool offset 20 and common offset 0.5 give 100.0.
                double currentAxisPosition = axis.Position;

                double commonOffsetValue = coor.PublicOffsetEx[index];

                //当前刀号
                int currentIndex = tools.Index;
                //刀补
                double toolOffSetValue = tools[currentIndex].Offset[index];

                //偏置=当前实际位置-刀补-公共偏置；
                double value = currentAxisPosition - toolOffSetValue - commonOffsetValue;

                // The result is written through the parameter entity's DisplayValue.
                param.DisplayValue = value;
            }
            catch(Exception ex)
            {
                // Any exception in the steps above is logged as a warning with its message and not
                // rethrown.
                Log.Warning(ex.Message);
            }
        }
        #endregion

        #region ICommand 成员

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        
        #endregion
    }
    
    /// <summary>
    /// One grid row: a coordinate system, the common offset or a tool, with its per-axis offset
    /// parameters and the commands bound to that row.
    /// </summary>
    public class OffsetEntity : INotifyPropertyChanged
    {
        Channel channel;
        WorkCoor coor;

        public OffsetEntity(WorkCoorDataContext vm)
        {
            channel = vm.channel;

            coor = channel["WorkCoor"] as WorkCoor;
            // IsCurrentCoor is computed, so it is re-announced whenever the channel's coordinate
            // type changes.
            coor.WorkCoorTypeChanged += (s, e) => OnPropertyChanged("IsCurrentCoor");
            WorkCoorClearCommand = new WorkCoorClearCommand(channel, this);
            SetWorkCoorCommand = new SetWorkCoorCommand(channel,vm);

            OffsetDics = new Dictionary<string, ParameterEntity>();
            RotateAxisList = new List<string>();
        }

        public string CoorName { get; set; }

        public bool IsCurrentCoor
        {
            // True when this row's name equals the active work coordinate type.
            get { return coor.WorkCoorType == CoorName; }
        }

        public List<String> RotateAxisList { get; set; }

        public ICommand WorkCoorClearCommand { get; set; }
        public ICommand SetWorkCoorCommand { get; set; }   

        //坐标系中各个轴的偏置
        public Dictionary<string, ParameterEntity> OffsetDics { get; private set; }

        #region 公有事件

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    public class OffsetValidationRule:ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double result = 0;

            // The parse uses the current culture, not the cultureInfo argument, and any
            // non-numeric text fails.
            if (!double.TryParse(value.ToString(), out result))
            {
                return new ValidationResult(false, ResourceService.GetString("NcTune.WorkCoor.WrongType"));
            }

            // Both bounds are inclusive: 99999 passes and 99999.5 fails.
            if (result < -99999 || result > 99999)
            {
                return new ValidationResult(false, string.Format(ResourceService.GetString("NcTune.WorkCoor.DataOverRange"),-99999,99999));    
            }

            return ValidationResult.ValidResult;
        }
    }
}
