/*
 * The view model for the port pad. It fetches the BitPortManager through Phoenix.GetObject, wraps
 * each input and then each output BitPortInfo in a PortEntity, and exposes them through a filtered
 * default collection view. UpdateSelectedItems copies the view's selection into SelectedItems. The
 * write-only bool properties such as TestOn or ValveSwitch act on that selection when assigned,
 * and the value assigned to them is never read. Each command object is built with this view model.
 * Selection-based actions log a warning and do nothing when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    public class PortViewModel : INotifyPropertyChanged
    {
        private const string io_File_Path = "IOFilePath";
        /// <summary>
        /// Obtained through an as-cast, so it is null when the object is missing or of another
        /// type; InititePortCollection then throws NullReferenceException.
        /// </summary>
        private BitPortManager portManager;
        #region 绑定属性

        private List<PortEntity> portCollection;
        public List<PortEntity> PortCollection
        {
            get { return this.portCollection; }
        }

        /// <summary>
        /// Starts true, so ports without mappings are hidden by default; this setter neither raises
        /// PropertyChanged nor refreshes PortViewSource itself.
        /// </summary>
        private bool isFilter = true;
        /// <summary>
        /// 是否进行过滤
        /// </summary>
        public bool IsFilter
        {
            get
            {
                return isFilter;
            }
            set
            {
                isFilter = value;
            }
        }

        #endregion

        #region 构造函数
        public PortViewModel()
        {
            portManager = Phoenix.GetObject("Phoenix.G.BitPortManager") as BitPortManager;
            portCollection = new List<PortEntity>();
            // Created before the commands and before Initialization, so every setter can safely
            // read SelectedItems.Count.
            SelectedItems = new List<PortEntity>();

            // 命令初始化
            TestOnCmd = new TestOnCommand(this);
            TestOffCmd = new TestOffCommand(this);
            CancelTestCmd = new CancelTestCommand(this);
            CancelTestAllCmd = new CancelTestAllCommand(this);
            ExchangePolarityCmd = new ExchangePolarityCommand(this);
            UpdateSampleCmd = new UpdateSampleCommand(this);
            ValveSwitchCmd = new ValveSwitchCommand(this);
            FilterPortCmd = new FilterPortCommand(this);
            //数据源初始化
            Initialization();
        }


        private void Initialization()
        {
            InititePortCollection();
            // GetDefaultView returns the shared default view of this list, and setting Filter
            // makes PredicateFilter decide each item's visibility.
            PortViewSource = CollectionViewSource.GetDefaultView(portCollection);
            PortViewSource.Filter = new Predicate<object>(PredicateFilter);
        }

        private bool PredicateFilter(object item)
        {
            // With filtering off every port passes. Otherwise a port whose LogicMap had no keys,
            // and so has an empty MappingPortString, is hidden, while one mapped to "A/B" is
            // shown.
            if (!isFilter) return true;
            // A direct cast: an item of another type throws here instead of returning null.
            PortEntity info = (PortEntity)item;
            if (info == null)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(info.MappingPortString))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Inputs are added before outputs, so the list holds all input ports first, each group in
        /// its dictionary's Values order.
        /// </summary>
        private void InititePortCollection()
        {
            // 初始化输入端口
            foreach (BitPortInfo info in portManager.InBitPorts.Values)
            {
                PortEntity tmpEntity = new PortEntity(info);
                portCollection.Add(tmpEntity);
            }
            // 初始化输出端口
            foreach (BitPortInfo info in portManager.OutBitPorts.Values)
            {
                PortEntity tmpEntity = new PortEntity(info);
                portCollection.Add(tmpEntity);
            }
        }
        #endregion

        #region 数据绑定
        /// <summary>数据绑定视图</summary>
        public ICollectionView PortViewSource { get; set; }
        /// <summary>选中的数据绑定元素</summary>
        public List<PortEntity> SelectedItems { get; set; }


        /// <summary>
        /// 测试使能
        /// </summary>
        public bool TestOn
        {
            set
            {
                // The same empty-selection guard opens each selection-based setter; a warning is
                // logged and no entity is touched.
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Unselected"));
                    return;
                }

                foreach (PortEntity info in SelectedItems)
                {
                    info.Test = true;
                }
            }
        }


        /// <summary>
        /// 测试屏蔽
        /// </summary>
        public bool TestOff
        {
            set
            {
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Unselected"));
                    return;
                }

                foreach (PortEntity info in SelectedItems)
                {
                    info.Test = false;
                }
            }
        }


        /// <summary>
        /// 取消测试
        /// </summary>
        public bool CancelTest
        {
            set
            {
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Unselected"));
                    return;
                }

                foreach (PortEntity info in SelectedItems)
                {
                    info.Test = null;
                }
            }
        }


        public bool CancelTestAll
        {
            set
            {
                // Ignores the selection and clears the test state of every entity, including those
                // hidden by the filter.
                foreach (PortEntity info in portCollection)
                {
                    info.Test = null;
                }
            }
        }


        /// <summary>
        /// 改变极性
        /// </summary>
        public bool ExchangePolarity
        {
            set
            {
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Unselected"));
                    return;
                }

                foreach (PortEntity info in SelectedItems)
                {
                    // Ports that cannot change polarity are skipped without a warning, and only
                    // the ports that were changed get IsModify.
                    if (info.CansetPolarity)
                    {
                        info.Polarity = true;
                        info.IsModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// 阀开关
        /// </summary>
        public bool ValveSwitch
        {
            set
            {
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Unselected"));
                    return;
                }

                foreach (PortEntity info in SelectedItems)
                {
                    // Only output ports are toggled. The inverse of the current Value is written
                    // to "Phoenix.G." plus Path, restoring the prefix that Path strips: Path "Y3"
                    // with Value false writes true to "Phoenix.G.Y3". The entity's Value binding
                    // is refreshed by the next timer tick, not here.
                    if (info.IsOutBitPort)
                    {
                        Phoenix.SetObject("Phoenix.G." + info.Path, !info.Value);
                        info.IsModify = true;
                    }
                }
            }
        }

        /// <summary>采样率</summary>
        public bool UpdateSampleInfo
        {
            set
            {
                if (this.SelectedItems.Count == 0)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Select"));
                    return;
                }

                // Only the first selected port is edited; if that port is an output, a warning is
                // logged and no dialog opens.
                PortEntity entity = SelectedItems[0];
                if (entity.IsOutBitPort)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Port.Select"));
                    return;
                }
                else
                {
                    SetBitPortWaveFilterWindow win = new SetBitPortWaveFilterWindow();
                    win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    // The dialog starts from the entity's current interval and filter flag.
                    win.SampleInterval = entity.SampleInterval;
                    win.IsEnableFilter = entity.IsFilter;
                    win.ShowInTaskbar = false;
                    bool? result = win.ShowDialog();
                    // The window's button sets DialogResult true, and closing the dialog any other
                    // way leaves the entity unchanged. The filter flag is written before the
                    // interval, and each setter raises its own notifications.
                    if (result == true)
                    {
                        entity.IsFilter = win.IsEnableFilter;
                        entity.SampleInterval = win.SampleInterval;
                    }
                }
            }
        }

        #endregion

        //--------------------事件--------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region 绑定命令
        /// <summary>测试使能命令</summary>
        public ICommand TestOnCmd { get; private set; }
        /// <summary>测试屏蔽命令</summary>
        public ICommand TestOffCmd { get; private set; }
        /// <summary>取消测试操作</summary>
        public ICommand CancelTestCmd { get; private set; }
        /// <summary>取消全部测试操作</summary>
        public ICommand CancelTestAllCmd { get; private set; }
        /// <summary>交换端口极性</summary>
        public ICommand ExchangePolarityCmd { get; private set; }
        /// <summary>采样率设置</summary>
        public ICommand UpdateSampleCmd { get; private set; }
        /// <summary>阀开关</summary>
        public ICommand ValveSwitchCmd { get; private set; }
        /// <summary>端口过滤</summary>
        public ICommand FilterPortCmd { get; private set; }

        /// <summary>将视图中选择的端口存储到this.SelectedItems</summary>
        /// <param name="parameter">更新选中项</param>
        public void UpdateSelectedItems(object parameter)
        {
            // The list is cleared and refilled on each call. A null parameter makes the foreach
            // throw NullReferenceException, and an item that is not a PortEntity is added as null.
            SelectedItems.Clear();
            foreach (object selectedItem in (parameter as System.Collections.IEnumerable))
            {
                SelectedItems.Add(selectedItem as PortEntity);
            }
        }
        #endregion
    }
}
