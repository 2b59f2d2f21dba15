/*
 * Holds one Modbus point's configuration (address, data type, function code, bit range,
 * multiplier, Phoenix address) together with its live value, and raises PropertyChanged from the
 * Address, DataType, ParamType, FunctionCode, CurValue and PhoenixAddress setters. Reading goes
 * through the Read getter, which has DeviceManager's current device fill this object via ReadData.
 * Writing goes through the Write setter, which puts the target into CurValue, calls WriteData, and
 * on failure re-reads the device to see whether the value landed anyway, inside an outer loop
 * bounded by RepeatTimes. Runtime values are marked JsonIgnore, so mainly configuration is
 * serialized.
 */
using System;
using System.Threading;
using Newtonsoft.Json;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace ModBus
{
    /// <summary>
    /// 通信地址参数信息
    /// </summary>
    public class ParamInfo : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 地址
        /// </summary>
        private string address;

        /// <summary>
        /// 设备通信地址【XMl设备配置工具，下拉选】
        /// </summary>
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        /// <summary>
        /// 数据类型【int】【float】【Bool】
        /// </summary>
        private DataTypeFlag dataType;

        /// <summary>
        /// 数据类型【int】【float】【Bool】
        /// </summary>
        public DataTypeFlag DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                OnPropertyChanged("DataType");
            }
        }

        /// <summary>
        /// 站点编号
        /// </summary>
        public string ParamNo { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        private ParamTypeFlag paramType;

        /// <summary>
        /// 参数类型【遥控参数，遥信参数，遥测参数】
        /// </summary>
        public ParamTypeFlag ParamType
        {
            get { return paramType; }
            set
            {
                paramType = value;
                OnPropertyChanged("ParamType");
            }
        }

        /// <summary>
        /// 功能码
        /// </summary>
        private FunctionCodeFlag functionCode = FunctionCodeFlag.HoldingRegisters;
        /// <summary>
        /// 功能码之 保持寄存器
        /// 读取Modbus数据的时候用功能码来处理，而不同的功能码就是不同的寻址空间
        /// </summary>
        public FunctionCodeFlag FunctionCode
        {
            get { return functionCode; }
            set { functionCode = value; OnPropertyChanged("FunctionCode"); }
        }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        private string curValue = string.Empty;

        /// <summary>
        /// 当前值
        /// </summary>
        [JsonIgnore]
        public string CurValue
        {
            get { return curValue; }
            set
            {
                // Only a real change shifts the old value into PreValue and notifies listeners, so
                // assigning the same string twice is silent. Example: "" then "12" then "15"
                // leaves PreValue "12" and CurValue "15".
                if (curValue != value)
                {
                    PreValue = curValue;
                    curValue = value;
                    OnPropertyChanged("CurValue");
                }
            }
        }

        /// <summary>
        /// 上一次发生变化时候的值
        /// </summary>
        [JsonIgnore]
        public string PreValue { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        [JsonIgnore]
        public string DefaultV { get; set; }

        /// <summary>
        /// 最小取值
        /// </summary>
        [JsonIgnore]
        public string MinV { get; set; }

        /// <summary>
        /// 最大取值
        /// </summary>
        [JsonIgnore]
        public string MaxV { get; set; }

        /// <summary>
        /// 倍数
        /// </summary>
        public float Multiple { get; set; } = 1;

        /// <summary>
        /// 单位
        /// </summary>
        [JsonIgnore]
        public string Unit { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [JsonIgnore]
        public string Desc { get; set; }

        /// <summary>
        /// 属性
        /// </summary>
        public string Attri { get; set; } = "0";

        /// <summary>
        /// 数据起始位
        /// </summary>
        public int BeginBit { get; set; }

        /// <summary>
        /// 数据终止位
        /// </summary>
        public int EndBit { get; set; } = 15;

        /// <summary>
        /// Phoenix数据寻址
        /// </summary>
        private string phoenixAddress;

        /// <summary>
        /// Phoenix数据寻址
        /// </summary>
        public string PhoenixAddress
        {
            get { return phoenixAddress; }
            set
            {
                phoenixAddress = value;
                OnPropertyChanged("PhoenixAddress");
            }
        }

        /// <summary>
        /// 上次Phoenix数据的值
        /// </summary>
        [JsonIgnore]
        public string PrePhoenixValue { get; set; } = string.Empty;

        #region 扩展属性

        /// <summary>
        /// 读取当前值
        /// </summary>
        [JsonIgnore]
        public string Read
        {
            get
            {
                if (this == null)
                {
                    return string.Empty;
                }

                // The device is passed both as the target and as the first argument, with this
                // object as the point to read. On success the getter returns whatever CurValue
                // holds after the read. On failure it returns an empty string rather than the last
                // known value.
                bool result = DeviceManager.Instance.CurDevice.ReadData(DeviceManager.Instance.CurDevice, this.FunctionCode, this);
                if (result)
                {
                    return CurValue;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// 写数据
        /// </summary>
        /// 假设电机的转速地址是1，现在想修改转速，就设置属性  设备参数地址对象.Write = speed;  后台线程会循环读取电机的转速的
        public string Write
        {
            set
            {
                if (this == null)
                {
                    return;
                }
                // Null or empty input is ignored, so this setter cannot be used to clear a value
                // on the device.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                try
                {
                    bool isSuccess = false;
                    int totalRetriedTimes = 0;
                    // With RepeatTimes = 3 there are at most 3 outer attempts. Each failed write
                    // can add up to 3 verification reads 100 ms apart, for a worst case of 3
                    // writes and 9 reads. If RepeatTimes is 0 or less, the loop never runs and the
                    // write is logged as failed.
                    while (totalRetriedTimes < DeviceManager.Instance.RepeatTimes && !isSuccess)
                    {
                        // A disconnected pass uses up an attempt with no delay. If the device
                        // stays offline, every attempt is spent at once and the setter falls
                        // through to the failure branch.
                        if (!DeviceManager.Instance.CurDevice.IsConnected)
                        {
                            totalRetriedTimes += 1;
                            continue;
                        }
                        //设置当前值，由通信对象将其写入设备
                        CurValue = value;
                        // WriteData takes the value from this object, so CurValue must already
                        // hold the target. That assignment also moves the old value into PreValue
                        // and notifies listeners before the device has confirmed anything.
                        isSuccess = DeviceManager.Instance.CurDevice.WriteData(DeviceManager.Instance.CurDevice, this.FunctionCode, this);
                        if (!isSuccess)
                        {
                            Log.Warning(string.Format(Localizer.LS("ModBus.UI.WriteErrorTime", "[{0}]{1},{2}={3}:向设备写数据失败，正在重新尝试"), DeviceManager.Instance.CurDevice.Settings.DeviceNo, DeviceManager.Instance.CurDevice.Settings.Name, this.Address, value));
                            for (int i = 0; i < DeviceManager.Instance.RepeatTimes; i++)
                            {
                                Thread.Sleep(100);
                                //清空当前值后重新读取设备中的值
                                CurValue = string.Empty;
                                // Because CurValue was just cleared, the equality check below can
                                // only pass if this read stored the target value again. A stale
                                // copy of the target cannot be mistaken for a confirmed write.
                                if (DeviceManager.Instance.CurDevice.ReadData(DeviceManager.Instance.CurDevice, this.FunctionCode, this))
                                {
                                    if (CurValue == value)
                                    {
                                        //设备中的值已是目标值，视为写入成功
                                        CurValue = value;
                                        isSuccess = true;
                                        // This leaves only the verification loop. The outer loop
                                        // then ends because isSuccess is now true.
                                        break; //跳出循环
                                    }
                                }
                            }
                        }
                        // The counter advances once per outer pass, whether the write failed
                        // outright or was checked by re-reading.
                        totalRetriedTimes += 1;
                    }
                    if (!isSuccess)
                    {
                        // This point is reached when every attempt failed, including when the
                        // device was never connected.
                        Log.Warning(string.Format(Localizer.LS("ModBus.UI.WriteError", "[{0}]{1},{2}={3}:向设备写数据失败！"), DeviceManager.Instance.CurDevice.Settings.DeviceNo, DeviceManager.Instance.CurDevice.Settings.Name, this.Address, value));
                        //写入失败，清空当前值
                        CurValue = string.Empty;
                    }
                }
                catch (Exception e)
                {
                    // The exception message is used as both localization key and default text.
                    // Errors are logged and swallowed, so the setter never throws to the caller,
                    // and CurValue stays at whatever the last step set.
                    Log.Error(Localizer.LS(e.Message, e.Message));
                }
            }
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知UI改变，写这个方法是为了提供外面调用。
        /// </summary>
        /// <param name="propertyName"></param>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            // PhoenixAddress is validated after listeners have been notified, and only when it is
            // non-empty. An address that Phoenix.TryGetObject cannot resolve is logged but still
            // kept.
            if (propertyName == "PhoenixAddress" && !string.IsNullOrEmpty(PhoenixAddress))
            {
                object temp;
                if (!Phoenix.TryGetObject(PhoenixAddress, out temp))
                {
                    Log.Warning(string.Format(Localizer.LS("ModBus.UI.PhoenixAddressError", "寻址[{0}]无效！"), PhoenixAddress));
                }
            }
        }
    }
}
