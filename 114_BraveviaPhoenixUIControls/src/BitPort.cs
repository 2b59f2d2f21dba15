/*
 * Wraps a single digital bit port that is described by a Lua table, and exposes it to bindings
 * through INotifyPropertyChanged. The table's Path gives the address of the live value. Accessors
 * are then resolved at that address plus the suffixes "_Polarity" and "_Emulated", and, for input
 * ports only, "_EnableFilter" and "_Interval". The constructor validates the table and calls
 * Configure, which resolves the accessors, applies the optional Polarity and IsReadOnly settings,
 * and sets IsOutBitPort last, because that setter reads the filter and interval accessors it
 * creates. After that, every property reads or writes straight through its accessor, and Update
 * only raises a Value change so bound views re-read it.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using NLua;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时")]
    public class BitPort : INotifyPropertyChanged
    {
        #region Field

        /// <summary>
        /// Each accessor reads and writes one addressed member. The value, polarity and test
        /// accessors are checked in Configure and must resolve or construction throws; the two
        /// filter accessors exist only for input ports.
        /// </summary>
        private MemberAccessor valueAccessor;
        private MemberAccessor polarityAccessor;
        private MemberAccessor testAccessor;
        private MemberAccessor samplingIntervalAccessor;
        private MemberAccessor isEnableWaveFilterAccessor;

        private bool isOutBitPort;

        private bool isReadOnly;

        /// <summary>
        /// Cached display text such as "F:20ms S:5ms", rebuilt whenever the filter flag or sampling
        /// interval is written through this class.
        /// </summary>
        private string inputsamplingstring = string.Empty;

        #endregion

        #region Construct

        public BitPort(bool isOutBitPort, object itemTable)
        {
            itemTable.ThrowIfNull();
            // The table must be a Lua table or construction stops here; the message names
            // BitPortListView so the failing control can be identified.
            itemTable.ThrowRequires(LuaNet.NLua.IsLuaTable(itemTable), string.Format("{0}(BitPortListView)",Localizer.LS("UI.Controls.InvalidLuaTable","无效的Lua表格式")));
            this.Configure(isOutBitPort, itemTable);
        }
        private void Configure(bool isOutBitPort, object itemTable)
        {
            var pathObj = LuaRuntime.MainLua.FindTable(itemTable, "Path");
            pathObj.ThrowIfNull();
            var path = pathObj.ToString();
            // Only paths under the "Phoenix." root are accepted; anything else, including a Path
            // that is present but empty, throws the localized invalid-path error.
            if(!path.StartsWith("Phoenix."))
            {
                throw new Exception(Localizer.LS("UI.Controls.InvaildBitportPathS", "无效的端口路径：") + path);
            }
            this.Path = path;
            this.Address = path;
            this.valueAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(Address);
            this.PolarityAddress = Address + "_Polarity";
            this.polarityAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(PolarityAddress);
            this.TestAddress = Address + "_Emulated";
            this.testAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(TestAddress);
            // All three companion members must exist at the derived addresses; for example, Path
            // "Phoenix.A" requires "Phoenix.A", "Phoenix.A_Polarity" and "Phoenix.A_Emulated".
            if (valueAccessor == null  || testAccessor == null || polarityAccessor == null )
            {
                throw new Exception(Localizer.LS("UI.Controls.InvaildBitportPathS", "无效的端口路径：") + path);
            }
            var nameObj = LuaRuntime.MainLua.FindTable(itemTable, "Name");
            this.Name = nameObj == null ? string.Empty : nameObj.ToString();
            var descObj = LuaRuntime.MainLua.FindTable(itemTable, "Desc");
            this.Desc = descObj == null ? string.Empty : descObj.ToString();
            // Polarity is optional. When it is present, only the exact texts "NO" and "NC" are
            // accepted, "NC" being stored as true and "NO" as false; any other text throws.
            var polaritySetting = LuaRuntime.MainLua.FindTable(itemTable, "Polarity");
            if(polaritySetting!=null)
            {
                var polarityText = polaritySetting.ToString();
                if (polarityText != "NO" && polarityText != "NC")
                {
                    throw new Exception(string.Format("bitport{0} polarity config error", this.Name));
                }
                var isNCPolarity = polarityText == "NO" ? false : true;
                this.polarityAccessor.SetMemberValue(isNCPolarity);
            }
            var readOnlySetting = LuaRuntime.MainLua.FindTable(itemTable, "IsReadOnly");
            if(readOnlySetting!=null)
            {
                var isreadonly = false;
                // An IsReadOnly value that bool.TryParse cannot read is ignored, so the port keeps
                // its default writable state.
                if(bool.TryParse(readOnlySetting.ToString(),out isreadonly))
                {
                    this.SetReadOnly(isreadonly);
                }
            }
            // Must come last: the setter reads Address and Path, and for inputs it reads
            // SamplingInterval and IsEnableWaveFilter, which rely on this port's accessors being
            // in place.
            this.IsOutBitPort = isOutBitPort;
        }
        #endregion
        #region Public Property

        public string NodeString { get; private set; }

        public string Name { get; private set; }

        public string Path { get; private set; }
        /// <summary>
        /// Address for current value
        /// </summary>
        public string Address { get; private set; }
        /// <summary>
        /// Test Bit Port Address
        /// </summary>
        public string TestAddress { get; private set; }
        /// <summary>
        /// Polarity Address
        /// </summary>
        public string PolarityAddress { get; private set; }

        public string Desc { get; private set; }

        /// <summary>
        /// Current BitPort Value
        /// </summary>
        public bool Value
        {
            get
            {
                object value = null;
                // A failed read is treated as an error and throws rather than returning a default.
                // A stored value that is not a bool fails at the cast.
                if (valueAccessor.GetMemberValue(out value))
                {
                    return (bool)value;
                }
                throw new Exception(Localizer.LS("UI.Controls.BitportUpdateException","端口更新出现异常！"));
            }
            set
            {
                object oldvalue = null;
                // The write is skipped when the current value already equals the new one. If the
                // current value cannot be read, the write happens anyway.
                if(valueAccessor.GetMemberValue(out oldvalue)&&value==(bool)oldvalue)
                {
                    return ;
                }
                valueAccessor.SetMemberValue(value);
            }
        }

        public bool IsTested
        {
            get
            {
                if(testAccessor==null)
                {
                    return false;
                }
                object value = null;
                if(testAccessor.GetMemberValue(out value))
                {
                    // Reports true whenever the emulated member holds a bool, whether true or
                    // false; a null or non-bool value counts as not under test.
                    return (value as bool?).HasValue;
                }
                return false;
            }
        }

        /// <summary>
        /// BitPort Test
        /// </summary>
        /// <param name="value">Value:true: On Test;false:set Off Test;null:Cancel Test</param>
        public void Test( bool? value)
        {
            if(this.IsReadOnly)
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.BitportIsReadOnly","当前端口为只读端口,不能执行此操作！"));
                return;
            }
            if(testAccessor==null)
            {
                return;
            }
            // The nullable is written as is, so null clears the emulated value as described in the
            // summary above.
            testAccessor.SetMemberValue(value);
            this.OnPropertyChanged("IsTested");
        }
        /// <summary>
        /// bool? IsNC
        /// </summary>
        [Obsolete("此属性已过期，请使用HasPolarity")]
        public bool? Polarity { get { return HasPolarity; } }

        /// <summary>
        /// Polarity:
        /// true:Nc(Normal close)
        /// false:No(Normal open)
        /// null:No Polarity information
        /// </summary>
        public bool? HasPolarity
        {
            get
            {
                if(polarityAccessor==null)
                {
                    return null;
                }
                object value = null;
                // Any read failure is reported as "no polarity information" rather than thrown,
                // unlike Value.
                if (polarityAccessor.GetMemberValue(out value))
                {
                    return (bool)value;
                }
                return null;
            }
        }

        public string PolarityString
        {
            get
            {
                var value = this.HasPolarity;
                if(value==null)
                {
                    return null;
                }
                if(value==false)
                {
                    return "NO";
                }
                else
                {
                    return "NC";
                }
            }
        }

        /// <summary>
        /// Toggles the stored polarity between NC and NO, pushes the change through
        /// DataManager.Update for the polarity address, and notifies bindings. It does nothing when
        /// the port is read-only (a warning is logged) or when the current polarity cannot be read.
        /// </summary>
        public void SetPolarity()
        {
            if(this.IsReadOnly)
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.BitportIsReadOnly", "当前端口为只读端口,不能执行此操作！"));
                return;
            }
            if(polarityAccessor==null)
            {
                return ;
            }
            var value = this.HasPolarity;
            if(value == null)
            {
                return;
            }
            polarityAccessor.SetMemberValue(!value.Value);
            DataManager.Update(PolarityAddress);
            this.OnPropertyChanged("Polarity");
            this.OnPropertyChanged("PolarityString");
        }

        /// <summary>
        /// Is out bitport
        /// </summary>
        public bool IsOutBitPort
        {
            get { return isOutBitPort; }
            private set
            {
                // The backing field is assigned before the input-only setup below, because
                // SamplingInterval and IsEnableWaveFilter check IsOutBitPort before touching their
                // accessors.
                isOutBitPort = value;
                NodeString = value ? Localizer.LS("UI.Controls.OutputPort", "输出端口") : Localizer.LS("UI.Controls.InputPort", "输入端口");
                if (!value)
                {
                    this.IsWaveFilterAddress = this.Address + "_EnableFilter";
                    this.isEnableWaveFilterAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(IsWaveFilterAddress);
                    this.SamplingIntervalAddress = this.Address + "_Interval";
                    this.samplingIntervalAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(SamplingIntervalAddress);
                    if (isEnableWaveFilterAccessor == null || samplingIntervalAccessor == null)
                    {
                        throw new Exception(Localizer.LS("UI.Controls.InvaildBitportPathS", "无效的端口路径：") + Path);
                    }
                    // The interval is a ushort, so multiplying by 4 is done in int and cannot
                    // overflow: an interval of 5 gives "F:20ms S:5ms" with filtering enabled, or
                    // "S:5ms" without.
                    var separatestring1 = "F:" + this.SamplingInterval * 4 + "ms S:" + this.SamplingInterval + "ms";
                    var separatestring2 = "S:" + this.SamplingInterval + "ms";
                    this.InputSamplingString = this.IsEnableWaveFilter ? separatestring1 : separatestring2;
                }
            }
        }

        /// <summary>
        /// ReadOnly
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                // A change notification is raised only when the flag actually changes.
                if(this.isReadOnly==value)
                {
                    return;
                }
                this.isReadOnly = value;
                this.OnPropertyChanged("IsReadOnly");
            }
        }
        /// <summary>
        /// Besides setting the flag, registers this port's new read-only state with
        /// BitportListViewModel.Instance under its Address.
        /// </summary>
        internal void SetReadOnly(bool isReadOnly=false)
        {
            this.IsReadOnly = isReadOnly;
            BitportListViewModel.Instance.UpdateBitPortReadOnlyProperty(this.Address, this);
        }
        internal string IsWaveFilterAddress { get; set; }
        internal string SamplingIntervalAddress { get; set; }

        public bool IsEnableWaveFilter
        {
            get
            {
                // Output ports have no filter, so they always report false instead of touching the
                // accessor, which is only resolved for inputs.
                if (this.IsOutBitPort)
                {
                    return false;
                }
                object value = null;
                if (this.isEnableWaveFilterAccessor.GetMemberValue(out value))
                {
                    return (bool)value;
                }
                throw new Exception(Localizer.LS("UI.Controls.BitportFilterEnableException" , "端口滤波使能出现异常！"));
            }
            set
            {
                if (this.IsOutBitPort)
                {
                    LogService.Log.Warning(Localizer.LS("UI.Controls.OutPutBitportNotFilter" , "输出端口没有滤波功能。"));
                    return;
                }
                // After the write, the display text is rebuilt by reading both values back from
                // the accessors, not from the argument.
                this.isEnableWaveFilterAccessor.SetMemberValue(value);
                var separatestring1 = "F:" + this.SamplingInterval * 4 + "ms S:" + this.SamplingInterval + "ms";
                var separatestring2 = "S:" + this.SamplingInterval + "ms";
                this.InputSamplingString = this.IsEnableWaveFilter ? separatestring1 : separatestring2;
            }
        }

        public string InputSamplingString {
            get
            {
                return inputsamplingstring;
            }
            set
            {
                // PropertyChanged is raised on every assignment, even when the text is unchanged.
                inputsamplingstring = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("InputSamplingString"));
                }
            }
        }

        /// <summary>
        /// SampleInterval
        /// </summary>
        public ushort SamplingInterval
        {
            get
            {
                // Output ports report 0, because they never resolve an interval accessor.
                if (IsOutBitPort)
                {
                    return 0;
                }
                object value = null;
                if (samplingIntervalAccessor.GetMemberValue(out value))
                {
                    // Unboxing with (ushort) requires the stored value to be exactly a ushort; a
                    // boxed int would fail here.
                    return (ushort)value;
                }
                throw new Exception(Localizer.LS("UI.Controls.SampliingTimeException",  "端口采样周期出现异常！"));
            }
            set
            {
                if (this.IsOutBitPort)
                {
                    return;
                }
                // Ignored for output ports without a warning, unlike the IsEnableWaveFilter
                // setter.
                this.samplingIntervalAccessor.SetMemberValue(value);
                var separatestring1 = "F:" + this.SamplingInterval * 4 + "ms S:" + this.SamplingInterval + "ms";
                var separatestring2 = "S:" + this.SamplingInterval + "ms";
                this.InputSamplingString = this.IsEnableWaveFilter ? separatestring1 : separatestring2;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Meant to be called periodically; it only raises a change for Value, so bindings re-read
        /// the live value through the getter.
        /// </summary>
        public void Update()
        {
            this.OnPropertyChanged("Value");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion
    }
}
