/*
 * Backs a modal dialog that edits the device list of the shared DeviceManager through the static
 * ModBusView.DeviceM, so a ModBusView must exist before this window opens or the data context is
 * null. Picking a name in the device combo after its selection was cleared creates a fresh
 * CurrentSettingDevice. The add button validates the form, appends that device to UsedDevices,
 * renumbers every entry into Devices, attaches files from DeviceConfigs and calls Init. The OK
 * button persists through SaveDeviceSetting, and loading and closing the window toggle
 * DeviceManager.Instance.IsEditing.
 */
using System;
using System.Windows;
using Microsoft.CSharp.RuntimeBinder;
using Bravevia.Phoenix.Framework;
using LogService = Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ModBus
{
	public partial class ModBusSetting : Window
	{
		public ModBusSetting()
		{
			this.InitializeComponent();
			DataContext = ModBusView.DeviceM;
		}

		private void btnTestConnect_Click(object sender, RoutedEventArgs e)
		{
			// Cleared first so an old result does not linger; with no current device or client the
			// text stays empty.
			tbConnectState.Text = "";
			if (ModBusView.DeviceM.CurrentSettingDevice != null &&
				ModBusView.DeviceM.CurrentSettingDevice.ModbusClient != null)
			{
				// Only reports the client's existing Connected flag; no connection attempt is made
				// here.
				if (ModBusView.DeviceM.CurrentSettingDevice.ModbusClient.Connected)
				{
					tbConnectState.Text = Localizer.LS ("ModBus.UI.ConnectStateOK", "正常");
				}
				else
				{
					tbConnectState.Text = Localizer.LS ("ModBus.UI.ConnectStateFail", "失败");
				}
			}
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			// Within this class, only the OK button calls SaveDeviceSetting; closing the window
			// any other way does not save from here.
			ModBusView.DeviceM.SaveDeviceSetting();
			Close();
		}

		private void btAddDevice_Click(object sender, RoutedEventArgs e)
		{
			// Each check logs a warning, focuses the offending control and returns, so the first
			// empty field stops the add before any list changes.
			if (string.IsNullOrEmpty(cbDeviceName.Text))
			{
				LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelectDevice", ("请先选择设备!")));
				cbDeviceName.Focus();
				return;
			}

			if (cbCommMode.SelectedIndex == -1)
			{
				LogService.Log.Warning (Localizer.LS ("ModBus.UI.cbCommMode", ("请选择通讯方式!")));
				cbCommMode.Focus();
				return;
			}
			else
			{
				// Index 1 is serial mode and needs all the serial fields; any other selected index
				// is treated as TCP and needs only address and port.
				if (cbCommMode.SelectedIndex == 1) //通讯方式为串口
				{
					if (string.IsNullOrEmpty(cbCommMode.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.cbCommMode", ("请选择通讯方式!")));
						cbCommMode.Focus();
						return;
					}
					if (string.IsNullOrEmpty(cbPortName.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelectPort", "请选择端口!"));
						cbPortName.Focus();
						return;
					}
					if (string.IsNullOrEmpty(cbBaudRate.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelectBaudRate", "请选择波特率!"));
						cbBaudRate.Focus();
						return;
					}
					if (string.IsNullOrEmpty(cbDataBits.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelectDataBits", "请选择数据位!"));
						cbDataBits.Focus();
						return;
					}
					if (string.IsNullOrEmpty(cbParity.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelecParity", "请选择校验位!"));
						cbParity.Focus();
						return;
					}
					if (string.IsNullOrEmpty(cbStopBits.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelecStopBits", "请选择停止位!"));
						cbStopBits.Focus();
						return;
					}
				}
				else
				{
					if (string.IsNullOrEmpty(tbIpAddress.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.IpAddress", "请选择IP地址!"));
						tbIpAddress.Focus();
						return;
					}

					if (string.IsNullOrEmpty(tbPort.Text))
					{
						LogService.Log.Warning (Localizer.LS ("ModBus.UI.Port", "请选择端口!"));
						tbPort.Focus();
						return;
					}
				}

			}

			if (string.IsNullOrEmpty(tbSlaveAddress.Text))
			{
				LogService.Log.Warning (Localizer.LS ("ModBus.UI.SelecSlaveAddress", "请选择从站地址!"));
				tbSlaveAddress.Focus();
				return;
			}

			// Rejects the add when the list is full: with MaxDeviceCount 8 and 8 used devices, 8 >
			// 7 blocks it, while 7 devices pass.
			if (ModBusView.DeviceM.UsedDevices.Count > (ModBusView.DeviceM.MaxDeviceCount - 1))
			{
				LogService.Log.Warning (Localizer.LS ("ModBus.UI.MaxDeviceCount", "不能超过最大设备数!"));
				return;
			}

			string strDeviceName = cbDeviceName.Text.Trim();
			// Only the name comes from the combo; the device object itself was created in
			// CbDeviceName_SelectionChanged.
			ModBusView.DeviceM.CurrentSettingDevice.Settings.Name = strDeviceName;
			ModBusView.DeviceM.UsedDevices.Add(ModBusView.DeviceM.CurrentSettingDevice);

			// Makes DeviceNo equal to list position and mirrors each device into Devices at that
			// index; a third device gets DeviceNo 2 and goes to Devices[2].
			for (int i = 0; i < ModBusView.DeviceM.UsedDevices.Count; i++)
			{
				ModBusView.DeviceM.UsedDevices[i].Settings.DeviceNo = i;
				ModBusView.DeviceM.Devices[i] = ModBusView.DeviceM.UsedDevices[i];
			}
			dgDevices.SelectedIndex = ModBusView.DeviceM.UsedDevices.Count - 1;

			DeviceViewModel ds = ModBusView.DeviceM.CurrentSettingDevice;

			string lang = Phoenix.G.Localizer.Lang;
			// Only zh-CN uses the base ParamFile and AlarmFile; every other language, en-US
			// included, takes the _Eng variants. A name missing from DeviceConfigs leaves them
			// unset.
			switch (lang)
			{
			case "zh-CN":
				if (ModBusView.DeviceM.DeviceConfigs.Count <= 0 || !ModBusView.DeviceM.DeviceConfigs.ContainsKey (strDeviceName))
					break;
				ds.ParamFile = ModBusView.DeviceM.DeviceConfigs[strDeviceName].ParamFile;
				ds.AlarmFile = ModBusView.DeviceM.DeviceConfigs[strDeviceName].AlarmFile;
				break;
			case "en-US":
			default:
				if (ModBusView.DeviceM.DeviceConfigs.Count <= 0 || !ModBusView.DeviceM.DeviceConfigs.ContainsKey (strDeviceName))
					break;
				ds.ParamFile = ModBusView.DeviceM.DeviceConfigs[strDeviceName].ParamFile_Eng;
				ds.AlarmFile = ModBusView.DeviceM.DeviceConfigs[strDeviceName].AlarmFile_Eng;
				break;
			}

			if (ModBusView.DeviceM.DeviceConfigs.Count > 0 && ModBusView.DeviceM.DeviceConfigs.ContainsKey (strDeviceName)) {
				ds.ControlFile = ModBusView.DeviceM.DeviceConfigs [strDeviceName].ControlFile;
			}
			// Init runs even when no config matched the name.
			ds.Init();
		}

		private void btDeleteDevice_Click(object sender, RoutedEventArgs e)
		{
			if (dgDevices.SelectedIndex >= 0 &&
				ModBusView.DeviceM.UsedDevices.Count > 0 &&
				dgDevices.SelectedIndex < ModBusView.DeviceM.UsedDevices.Count)
			{
				ModBusView.DeviceM.UsedDevices.RemoveAt(dgDevices.SelectedIndex);

				// Renumbers the remaining devices to their new positions; deleting index 1 of
				// three turns the former index 2 into 1.
				for (int i = ModBusView.DeviceM.UsedDevices.Count - 1; i >= 0; i--)
				{
					ModBusView.DeviceM.UsedDevices[i].Settings.DeviceNo = i;
					ModBusView.DeviceM.Devices[i] = ModBusView.DeviceM.UsedDevices[i];
				}

				// Setting ItemsSource to null and back forces the grid to rebuild its rows with
				// the new numbers.
				dgDevices.ItemsSource = null;
				dgDevices.ItemsSource = ModBusView.DeviceM.UsedDevices;
			}
		}

		private void btnDisConnect_Click(object sender, RoutedEventArgs e)
		{
			if (ModBusView.DeviceM.CurrentSettingDevice != null &&
				ModBusView.DeviceM.CurrentSettingDevice.ModbusClient != null)
			{
				EasyModbus.CLogHelper.InsTance.Inner("btnDisConnect_Click");
				ModBusView.DeviceM.CurrentSettingDevice.ModbusClient.Disconnect();
			}
		}

		private void dgDevices_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (dgDevices.SelectedIndex >= 0 &&
				ModBusView.DeviceM.UsedDevices.Count > 0 &&
				dgDevices.SelectedIndex < ModBusView.DeviceM.UsedDevices.Count)
			{
				// Clearing the combo means the next name picked there has no removed items, which
				// makes CbDeviceName_SelectionChanged create a new device.
				cbDeviceName.SelectedIndex = -1;
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			DeviceManager.Instance.IsEditing = true;
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			DeviceManager.Instance.IsEditing = false;
		}

		private void CbCommMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Index 0 shows the TCP fields; every other index, including -1 with nothing selected,
			// shows the serial fields.
			if (cbCommMode.SelectedIndex == 0) //TCP模式
			{
				TCPGroupBox.Visibility = Visibility.Visible;
				COMGroupBox.Visibility = Visibility.Collapsed;
			}
			else
			{
				TCPGroupBox.Visibility = Visibility.Collapsed;
				COMGroupBox.Visibility = Visibility.Visible;
			}
		}

		private void CbDeviceName_SelectionChanged(object sender,
		                                           System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Only a selection made from an empty combo creates a device; switching between names
			// keeps the current one. The new device takes the next position (the UsedDevices
			// count) and starts enabled.
			if(e.RemovedItems.Count==0)
			{
				ModBusView.DeviceM.CurrentSettingDevice = new DeviceViewModel(new DeviceSettings());
				ModBusView.DeviceM.CurrentSettingDevice.Settings.DeviceNo = ModBusView.DeviceM.UsedDevices.Count;
				ModBusView.DeviceM.CurrentSettingDevice.Settings.Enabled = true;
			}
		}
	}
}
