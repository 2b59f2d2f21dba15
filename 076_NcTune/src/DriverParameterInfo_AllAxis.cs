/*
 * Builds a grid-ready view of servo drive parameters for every bus-enabled axis, grouped first by
 * a "type-model" key, then by parameter ID, then by axis. It also exposes commands that pass
 * refresh, import, export and factory-reset requests to ServoManager. The constructor fills the
 * groups and picks the first key as the current selection. Only then does it create the commands
 * and publish itself in the static Instance. Import, export and factory reset refuse to act unless
 * every bus axis's channel is Idle, and the validation rule checks edits through
 * Instance.SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Bravevia.Phoenix;
using Bravevia.Phoenix.MotionControl;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.MotionControl.Channel;
using NcTune.BusAdjust;

namespace NcTune
{
    /// <summary>
    /// One grid row: the same parameter ID on each loaded axis, keyed by that axis entity's Value;
    /// LoadSevoParam adds at most one entry per Value.
    /// </summary>
    public class ItemEntity
    {
        public Dictionary<string, BusAdjust.DriverParameterInfo> DPInfos { get; set; } = new Dictionary<string, BusAdjust.DriverParameterInfo>();
    }
    /// <summary>
    /// All state lives in AllSource; Source, ServoTypes and CurrentServoType are views onto it, and
    /// nothing in this class removes entries once the constructor has filled it.
    /// </summary>
    public class DriverParameterViewMode_AllAxis:ViewModelBase
    {
        Channels channels = null;
        ServoManager servos = null;
        /// <summary>
        /// Raised after every CurrentServoType assignment, including the one in the constructor,
        /// where no handler can yet be attached.
        /// </summary>
        internal event Action SourceChanged;
        private void RaiseSourceChanged()
        {
            if (this.SourceChanged != null)
            {
                this.SourceChanged();
            }
        }
        /// <summary>
        /// 参数列表
        /// </summary>
        public Dictionary<string, ItemEntity> Source
        {
            get
            {
                // A missing key yields a new empty dictionary that is not stored, so the grid
                // shows no rows and anything added to it is lost.
                if (!AllSource.ContainsKey(CurrentServoType))
                {
                    return new Dictionary<string, ItemEntity>();
                }
                return AllSource[CurrentServoType];
            }
        }
        public List<string> ServoTypes
        {
            get
            {
                // Rebuilt from AllSource on each read, so bindings pick up a new list only after a
                // PropertyChanged for ServoTypes, as raised in the constructor.
                return AllSource.Keys.ToList();
            }
        }
        /// <summary>
        /// Starts as the INVALID name; every key built by LoadSevoParam contains a '-', so until
        /// the constructor assigns a real key, Source reads as empty.
        /// </summary>
        private string currentServoType = Bravevia.Phoenix.MotionControl.BusServo.ServoType.INVALID.ToString();
        public string CurrentServoType
        {
            
            get
            {
                
                return currentServoType;
            }
            set
            {
                // No check against AllSource: an unknown key is accepted and Source then returns
                // an empty dictionary.
                currentServoType = value;
                this.RaisePropertyChanged("CurrentServoType");
                this.RaisePropertyChanged("Source");
                this.RaiseSourceChanged();
            }
        }
        /// <summary>
        /// 所有总线的驱动器类型和驱动器参数
        /// </summary>
        Dictionary<string, Dictionary<string, ItemEntity>> AllSource { get; set; } = new Dictionary<string, Dictionary<string, ItemEntity>>();
        /// <summary>
        /// 实际轴列表
        /// </summary>
        public List<BusAxisEntity> BusAxes { get; private set; }
        /// <summary>
        /// 刷新命令
        /// </summary>
         public ICommand Refresh { get; private set; }
        /// <summary>
        /// 导入命令
        /// </summary>
         public ICommand Import { get; private set; }
        /// <summary>
        /// 导出命令
        /// </summary>
         public ICommand Export { get; private set; }
        /// <summary>
        /// 恢复出厂命令
        /// </summary>
         public ICommand FactoryReset { get; private set; }


        /// <summary>
        /// Read by DriverParameterValidationRule_AllAxis through Instance; while it is null, every
        /// edit passes validation.
        /// </summary>
        DriverParameterInfo selectedItem = null;
        /// <summary>
        /// 当前选中的参数
        /// </summary>
        public DriverParameterInfo SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                this.selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="servos"></param>
        internal DriverParameterViewMode_AllAxis(ServoManager servos,Channels channels)
        {
            this.channels = channels;
            this.servos = servos;
            // Nothing in this class unsubscribes, so every value change reported by ServoManager
            // reaches OnParamChanged.
            this.servos.ParamValueChanged += this.OnParamChanged;
            this.BusAxes = new List<BusAxisEntity>();
            //获取所有总线轴
            foreach (object temp in servos)
            {
                // Only ServoServices entries that report an enabled bus axis become columns; other
                // entries are skipped, and once any axis loads, LoadSevoParam switches their
                // updates off.
                if (temp is ServoServices servo && servo.Comm.IsBusAxisEnabled())
                {
                    BusAxisEntity busAxis = new BusAxisEntity(servo.Axis.Index, servo.Axis.Name);
                    this.BusAxes.Add(busAxis);
                    // Loading each axis right after adding it means BusAxes holds only the axes
                    // seen so far while that load runs.
                    this.LoadSevoParam(busAxis);
                }
            }
            // With no bus axes, an empty INVALID entry keeps AllSource non-empty, so the selection
            // below always finds a key.
            if (AllSource.Count == 0)
            {
                AllSource.Add(Bravevia.Phoenix.MotionControl.BusServo.ServoType.INVALID.ToString(), new Dictionary<string, ItemEntity>());
            }
            // AllSource always has a key here, so the first key in its enumeration becomes
            // current; the setter also notifies the Source bindings.
            this.CurrentServoType = AllSource.Keys.Count > 0 ? AllSource.Keys.ToList()[0] : Bravevia.Phoenix.MotionControl.BusServo.ServoType.INVALID.ToString();
            this.RaisePropertyChanged("ServoTypes");
            //命令
            this.Refresh = new RefreshCommand(this, this.servos);
            this.Import = new ImportCommand(this, this.servos, this.channels);
            this.Export = new ExporttCommand(this, this.servos, this.channels);
            this.FactoryReset = new FactoryResetCommand(this, this.servos, this.channels);
            //把自己传递给验证规则
            DriverParameterViewMode_AllAxis.Instance = this;
        }
        /// <summary>
        /// 自己的静态实例
        /// </summary>
        public static DriverParameterViewMode_AllAxis Instance { get; set; }
        #region 自己的方法
        void LoadSevoParam(BusAxisEntity bEntity)
        {
            // Updates are switched off on every servo not listed in BusAxes while this axis loads,
            // and this axis is switched on afterwards, so every listed axis keeps updating.
            foreach (object temp in servos)
            {
                // During the constructor loop, BusAxes still lacks the bus axes not yet reached,
                // so they are switched off too until their own load reaches the switch-on below;
                // servos that are not bus axes stay off.
                if (temp is ServoServices servo && !this.BusAxes.Exists(b => b.Index == servo.Axis.Index))
                {
                    servo.Param.Update = false;
                }
            }
            int servoIndex = bEntity.Index;
            // May be null when no channel lists this axis; the null is then passed into every
            // DriverParameterInfo created for it.
            Channel channel = this.GetChannel(servos[servoIndex], this.channels);
            // Axes whose type and model print the same share one inner dictionary, so each
            // parameter-ID row collects a DriverParameterInfo from each of them; for example, two
            // such axes give rows with two DPInfos entries.
            if(!this.AllSource.ContainsKey($"{this.servos[servoIndex].ServoType}-{this.servos[servoIndex].ServoModel}"))
            {
                AllSource.Add($"{this.servos[servoIndex].ServoType}-{this.servos[servoIndex].ServoModel}", new Dictionary<string, ItemEntity>());
            }
            LogService.Log.Inner($"{servoIndex}轴驱动器类型：{this.servos[servoIndex].ServoType}-{this.servos[servoIndex].ServoModel}");
            Dictionary<string, ItemEntity> ParamEntitys = AllSource[$"{this.servos[servoIndex].ServoType}-{this.servos[servoIndex].ServoModel}"];
            foreach (ServoParamInfo param in this.servos[servoIndex].Param.Params)
            {
                // The first axis with this ID creates the row; later axes add their entry, and a
                // repeated axis Value keeps the first entry.
                if(!ParamEntitys.ContainsKey(param.IDStr))
                {
                    ItemEntity entitys = new ItemEntity();
                    entitys.DPInfos.Add(bEntity.Value, new DriverParameterInfo(param, this.servos[servoIndex].Param, channel, servoIndex));
                    ParamEntitys.Add(param.IDStr, entitys);
                }
                else
                {
                    var v = ParamEntitys[param.IDStr].DPInfos;
                    if(!ParamEntitys[param.IDStr].DPInfos.ContainsKey(bEntity.Value))
                    {
                        ParamEntitys[param.IDStr].DPInfos.Add(bEntity.Value, new DriverParameterInfo(param, this.servos[servoIndex].Param, channel, servoIndex));
                    }
                    
                }
            }
            // Switched on only after all of this axis's parameters are registered.
            this.servos[servoIndex].Param.Update = true;
            // In the constructor, CurrentServoType still holds the initial INVALID name, which
            // matches no key built above, so this pass notifies nothing.
            this.UpdateParamValue();
        }

        /// <summary>
        /// 获取轴对应的通道
        /// </summary>
        /// <param name="servo"></param>
        /// <param name="channels"></param>
        /// <returns></returns>
        internal Channel GetChannel(ServoServices servo, Channels channels)
        {
            // Scans the channels in order and returns the first whose Axes holds an axis with the
            // same Index, or null when none does.
            Bravevia.Phoenix.MotionControl.Core.Axis axis = servo.Axis;
            for (int i = 0; i < channels.Count; i++)
            {
                foreach (Bravevia.Phoenix.MotionControl.Core.Axis a in channels[i].Axes)
                {
                    if (a.Index == axis.Index)
                    {
                        return channels[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Has the signature of a DataGrid BeginningEdit handler: as soon as any channel, not only
        /// those of bus axes, is not Idle, it logs one warning and cancels the edit.
        /// </summary>
        public void CheckState(object o,DataGridBeginningEditEventArgs e)
        {
            for (int i = 0; i < this.channels.Count; i++)
            {
                if (this.channels[i].State != ChannelState.Idle)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperation"));
                    e.Cancel = true;
                    return;
                }
            }

        }
        private void OnParamChanged(object sender, EventArgs e)
        {
            this.UpdateParamValue();
        }
        /// <summary>
        /// 通知数值被改变，刷新界面超差颜色
        /// </summary>
        private void UpdateParamValue()
        {
            // Walks only the rows of the current type-model group, so parameters in other groups
            // get no notification.
            foreach (var temp1 in this.Source)
            {
                foreach (var temp2 in temp1.Value.DPInfos)
                {
                    // Raising ValStr makes bound cells re-read the value through
                    // DriverParameterInfo.
                    temp2.Value.OnPropertyChanged("ValStr");
                }
            }
        }
        /// <summary>
        /// True only while an import, export or factory-reset request is being assigned to
        /// ServoManager; each command resets it in finally, even when that assignment throws.
        /// </summary>
        internal bool Tag { get; set; } = false;
        #endregion
    }
    /// <summary>
    /// 刷新命令
    /// </summary>
    public class RefreshCommand : ICommand
    {
        private DriverParameterViewMode_AllAxis owner;
        private ServoManager servos;
        /// <summary>
        /// None of these command classes raises CanExecuteChanged, so callers see only what
        /// CanExecute returns when they ask.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        public RefreshCommand(DriverParameterViewMode_AllAxis owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // Only sets a flag on ServoManager; no value is read here.
            this.servos.RefrashAll = true;
        }
    }
    /// <summary>
    /// 导入功能
    /// </summary>
    public class ImportCommand : ICommand
    {
        private DriverParameterViewMode_AllAxis owner;
        private ServoManager servos;
        private Bravevia.Phoenix.MotionControl.Channel.Channels channels;
        public event EventHandler CanExecuteChanged;
        public ImportCommand(DriverParameterViewMode_AllAxis owner, ServoManager servos,Bravevia.Phoenix.MotionControl.Channel.Channels channels)
        {
            this.owner = owner;
            this.servos = servos;
            this.channels = channels;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                // These checks run before the dialog opens; the first bus axis whose channel is
                // not Idle logs one warning and ends the command without Tag being set.
                foreach (BusAxisEntity item in owner.BusAxes)
                {
                    Bravevia.Phoenix.MotionControl.Channel.Channel channel = this.owner.GetChannel(this.servos[item.Index], this.channels);
                    if (channel.State != ChannelState.Idle)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                        return;
                    }
                }
                OpenFileDialog openFileDialog = new OpenFileDialog(){ Title = "参数导入", RestoreDirectory = true };
                openFileDialog.Filter = "*.dat | *.dat";
                // ShowDialog returns a nullable bool, so a cancelled or closed dialog (false or
                // null) imports nothing.
                if (openFileDialog.ShowDialog() == true)
                {
                    this.owner.Tag = true;
                    // Assigning the path is the whole import request; Tag is true only while this
                    // setter runs.
                    this.servos.ImportAll = openFileDialog.FileName;
                }
            }
            finally
            {
                this.owner.Tag = false;
            }
        }
    }
    /// <summary>
    /// 导出功能
    /// </summary>
    public class ExporttCommand : ICommand
    {
        private DriverParameterViewMode_AllAxis owner;
        private ServoManager servos;
        private Bravevia.Phoenix.MotionControl.Channel.Channels channels;
        public event EventHandler CanExecuteChanged;

        public ExporttCommand(DriverParameterViewMode_AllAxis owner, ServoManager servos, Bravevia.Phoenix.MotionControl.Channel.Channels channels)
        {
            this.owner = owner;
            this.servos = servos;
            this.channels = channels;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                foreach (BusAxisEntity item in owner.BusAxes)
                {
                    Bravevia.Phoenix.MotionControl.Channel.Channel channel = this.owner.GetChannel(this.servos[item.Index], this.channels);
                    if (channel.State != ChannelState.Idle)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                        return;
                    }
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog() { RestoreDirectory = true,Title= "参数导出" };
                // The default name holds the current date in the current culture's long date
                // format, so its text varies by locale.
                saveFileDialog.FileName = string.Format("ServoParams_{0}.dat", DateTime.Now.ToLongDateString());
                saveFileDialog.Filter = "*.dat | *.dat";
                // Same object as saveFileDialog, used through its FileDialog base type.
                FileDialog fileDialog = saveFileDialog;
                if (fileDialog.ShowDialog() == true)
                {
                    this.owner.Tag = true;
                    this.servos.ExportAll = fileDialog.FileName;
                }
            }
            finally
            {
                this.owner.Tag = false;
            }
        }
    }
    /// <summary>
    /// 恢复出厂
    /// </summary>
    public class FactoryResetCommand : ICommand
    {
        private DriverParameterViewMode_AllAxis owner;
        private ServoManager servos;
        private Bravevia.Phoenix.MotionControl.Channel.Channels channels;
        public event EventHandler CanExecuteChanged;
        public FactoryResetCommand(DriverParameterViewMode_AllAxis owner, ServoManager servos, Bravevia.Phoenix.MotionControl.Channel.Channels channels)
        {
            this.owner = owner;
            this.servos = servos;
            this.channels = channels;
        }
        public bool CanExecute(object parameter)
        {
            // Disabled while any bus axis reports its parameters busy; with no bus axes it returns
            // true.
            foreach (BusAxisEntity item in owner.BusAxes)
            {
                if (this.servos[item.Index].Param.IsBusy)
                {
                    return false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            // Only an explicit OK continues; Cancel or closing the box ends the command before any
            // channel check.
            if (System.Windows.MessageBox.Show(ResourceService.GetString("NcTune.BusAdjust.FactoryResetConfirm"), "NcTune", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.OK)
            {
                return;
            }
            try
            {
                // Same Idle check as import and export, but done after the confirmation, so a
                // confirmed reset can still be refused.
                foreach (BusAxisEntity item in owner.BusAxes)
                {
                    Bravevia.Phoenix.MotionControl.Channel.Channel channel = this.owner.GetChannel(this.servos[item.Index], this.channels);
                    if (channel.State != ChannelState.Idle)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                        return;
                    }
                }
                this.owner.Tag = true;
                this.servos.FactoryResetAll = true;
            }
            finally
            {
                this.owner.Tag = false;
            }
        }
    }
    public class DriverParameterValidationRule_AllAxis : System.Windows.Controls.ValidationRule
    {
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            
            // The value is checked against the SelectedItem of the view model last stored in
            // Instance, not against the edited binding's own source.
            DriverParameterInfo info = DriverParameterViewMode_AllAxis.Instance.SelectedItem;
            string returnMsg = null;
            // A null selection fails the 'is' test, so the value passes; otherwise ApplyCheck
            // decides and fills returnMsg with the error text.
            if (info is DriverParameterInfo && !info.ApplyCheck(value, ref returnMsg))
            {
                return new System.Windows.Controls.ValidationResult(false, returnMsg);
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
