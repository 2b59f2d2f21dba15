/*
 * Hosts the parameter grid for the current Modbus device and the commands its buttons bind to. The
 * constructor publishes the DeviceManager singleton in the static DeviceM field that the commands
 * and the settings dialog read, so those depend on a ModBusView having been built. Cell editing is
 * split across two handlers sharing oldValue: BeginningEdit records the write column's value and
 * CellEditEnding compares against it before writing. Every command hooks CanExecuteChanged to
 * CommandManager.RequerySuggested, and most act on DeviceM.CurDevice rather than on the parameter
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using LogService = Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Windows.Input;

namespace ModBus
{
	public partial class ModBusView : UserControl
	{
		/// <summary>
		/// Set by the constructor; null until the first ModBusView is created.
		/// </summary>
		public static DeviceManager DeviceM;

		public ModBusView()
		{
			this.InitializeComponent();

			DeviceM = DeviceManager.Instance;
			DataContext = DeviceM;

			if (DeviceM.UsedDevices.Count > 0)
			{
				this.cmbDeviceNames.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Filled by dgParams_BeginningEdit and read by dgParams_CellEditEnding to detect a change
		/// and restore the text, so the two must run in that order.
		/// </summary>
		string oldValue = string.Empty;
		object oldEditObjValue = new object();
		object newEditObjValue = new object();

		private void dgParams_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			int iRowIndex = e.Row.GetIndex();
			int iColumnIndex = e.Column.DisplayIndex;

			newEditObjValue = e.EditingElement;

			// A cancelled edit changes nothing.
			if (e.EditAction == DataGridEditAction.Cancel)
			{
				return;
			}

			//写参数
			if (iColumnIndex == 8)
			{
				// Display index 8 is the write column; only a TextBox editor is handled, other
				// editing elements are ignored.
				if (newEditObjValue is TextBox)
				{
					string curValue = (newEditObjValue as TextBox).Text;

					try
					{
						// The parameter comes from the selected row; with none selected the next
						// line throws and the catch restores the old text.
						DeviceM.CurDevice.CurParam = dgParams.SelectedItem as ParamInfo;

						// Attri other than "0" marks the parameter read-only: a changed value is
						// put back and a warning names the device number and name.
						if (DeviceM.CurDevice.CurParam.Attri != ("0") && string.Compare(curValue, oldValue) != 0)
						{
							(newEditObjValue as TextBox).Text = oldValue;
							LogService.Log.Warning (String.Format(Localizer.LS("ModBus.UI.ReadOnly", "[{0}]{1}:只读."),
							                                       DeviceM.CurDevice.Settings.DeviceNo,
							                                       DeviceM.CurDevice.Settings.Name));
							return;
						}

						// Only a changed value on a writable parameter is assigned to Write; an
						// unchanged value does nothing.
						if ((string.Compare(curValue, oldValue) != 0) && (DeviceM.CurDevice.CurParam.Attri == ("0")))
						{
							DeviceM.CurDevice.CurParam.Write = curValue;
						}
					}
					catch
					{
						(newEditObjValue as TextBox).Text = oldValue;
					}
				}
			}
		}

		private void dgParams_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			int iRowIndex = e.Row.GetIndex(); //行
			int iColumnIndex = e.Column.DisplayIndex; //列

			// The old value is taken from a ComboBox selection or from the TextBlock text of the
			// write cell.
			oldEditObjValue = e.Column.GetCellContent(dgParams.Items[iRowIndex]);

			//记录写参数旧值
			if (iColumnIndex == 8 && oldEditObjValue is ComboBox && (oldEditObjValue as ComboBox).SelectedValue != null)
			{
				// oldValue is updated only for column 8 with a ComboBox holding a selection or a
				// TextBlock; otherwise the value from an earlier edit stays.
				oldValue = (oldEditObjValue as ComboBox).SelectedValue.ToString();
			}
			else if (iColumnIndex == 8 && oldEditObjValue is TextBlock)
			{
				oldValue = (oldEditObjValue as TextBlock).Text;
			}
		}

		private void cmbDeviceNames_DropDownClosed(object sender, EventArgs e)
		{
			// Reads parameters only for a valid selection and when CurDevice reports a connection.
			if (DeviceM.UsedDevices.Count > 0 &&
				cmbDeviceNames.SelectedIndex > -1 &&
				cmbDeviceNames.SelectedIndex < DeviceM.UsedDevices.Count && DeviceM.CurDevice.IsConnected)
			{
				DeviceM.CurDevice.ReadParamInfo(DeviceM.CurDevice);
			}
		}

		private void dgParams_LoadingRow(object sender, DataGridRowEventArgs e)
		{
			// Row headers show the zero-based row index.
			e.Row.Header = e.Row.GetIndex();
		}
	}

	/// <summary>
	/// 读命令实现类
	/// </summary>
	public class RefreshCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Hooking RequerySuggested lets WPF re-query CanExecute after its own input events
				// instead of the command raising the event.
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			// Enabled only for a DeviceViewModel whose settings are enabled; null or any other
			// type disables it.
			if ((parameter == null) || !(parameter is DeviceViewModel))
			{
				return false;
			}
			return (parameter as DeviceViewModel).Settings.Enabled ;
		}

		public void Execute(Object parameter)
		{
			// The parameter only gates the call; the read always targets CurDevice and is skipped
			// when it has no Modbus client.
			if (parameter == null || ModBusView.DeviceM.CurDevice.ModbusClient == null)
			{
				return;
			}
			ModBusView.DeviceM.CurDevice.ReadParamInfo(ModBusView.DeviceM.CurDevice);
		}
	}

	/// <summary>
	/// 导入命令实现类
	/// </summary>
	public class ImportCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			if ((parameter == null) || !(parameter is DeviceViewModel))
			{
				return false;
			}
			return (parameter as DeviceViewModel).Settings.Enabled ;
		}

		public void Execute(Object parameter)
		{
			if (parameter == null)
			{
				return;
			}
			var dialog = new OpenFileDialog
			{
				Title = (Localizer.LS("ModBus.UI.Import","导入")),
				Filter = "*.json|*.json"
			};

			var result = dialog.ShowDialog();
			if (result == true)
			{
				var file = dialog.FileName;
				if (!File.Exists(file))
				{
					return;
				}
				try
				{
					// Read with the system default encoding and parsed as a list of ParamInfo.
					using (var sr = new StreamReader(file, Encoding.Default, false))
					{
						var content = sr.ReadToEnd();
						var users = JsonConvert.DeserializeObject<ObservableCollection<ParamInfo>>(content);
						// Merges rather than replaces: entries with an empty Address or one
						// already in CurDevice.ParamInfos are skipped, so importing addresses 1
						// and 2 into a list holding 2 adds only 1.
						foreach (var user in users)
						{
							if (!string.IsNullOrEmpty(user.Address))
							{
								if (!ModBusView.DeviceM.CurDevice.ParamInfos.Any(a => a.Address == user.Address))
								{
									ModBusView.DeviceM.CurDevice.ParamInfos.Add(user);
								}
							}
						}
						LogService.Log.Information(String.Format(Localizer.LS("ModBus.UI.ImportOk", "[{0}]{1}:导入成功."),
						                                          ModBusView.DeviceM.CurDevice.Settings.DeviceNo,
						                                          ModBusView.DeviceM.CurDevice.Settings.Name));
					}
				}
				catch (Exception ex)
				{
					// Any read or parse failure is logged; entries added before it stay in the
					// list.
					LogService.Log.Error(ex.ToString());
				}
			}
		}
	}

	/// <summary>
	/// 导出命令实现类
	/// </summary>
	public class ExportCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			if ((parameter == null) || !(parameter is DeviceViewModel))
			{
				return false;
			}
			return (parameter as DeviceViewModel).Settings.Enabled ;
		}

		public void Execute(Object parameter)
		{
			if (parameter == null)
			{
				return;
			}
			// The parameter's ParamFile only supplies the suggested file name; the saved data
			// comes from CurDevice.
			var paramFile = (parameter as DeviceViewModel).ParamFile;
			var dialog = new SaveFileDialog
			{
				Title = (Localizer.LS("ModBus.UI.Export","导出")),
				FileName = Path.GetFileName(paramFile),
				Filter = "*.json|*.json"
			};

			var result = dialog.ShowDialog();
			if (result == true)
			{
				// SaveParam's boolean result picks the success or failure message.
				if (DeviceManager.Instance.CurDevice.SaveParam(dialog.FileName))
				{
					LogService.Log.Information(String.Format(Localizer.LS("ModBus.UI.ExportOk", "[{0}]{1}:导出成功."),
					                                          DeviceManager.Instance.CurDevice.Settings.DeviceNo,
					                                          DeviceManager.Instance.CurDevice.Settings.Name));
				}
				else
				{
					LogService.Log.Warning(String.Format(Localizer.LS("ModBus.UI.ExportFail","[{0}]{1}:导出失败！"),
					                                    ModBusView.DeviceM.CurDevice.Settings.DeviceNo,
					                                    ModBusView.DeviceM.CurDevice.Settings.Name));
				}
			}
		}
	}

	/// <summary>
	/// 设置命令实现类
	/// </summary>
	public class SettingCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			// Always enabled, whatever the parameter.
			return true;
		}

		public void Execute(Object parameter)
		{
			var bms = new ModBusSetting()
			{
				WindowStartupLocation = WindowStartupLocation.CenterScreen,
				ShowInTaskbar = false
			};
			// ShowDialog blocks until the settings window closes.
			bms.ShowDialog();
		}
	}

	/// <summary>
	/// 增加命令实现类
	/// </summary>
	public class AddCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			if ((parameter == null) || !(parameter is DeviceViewModel))
			{
				return false;
			}
			return (parameter as DeviceViewModel).Settings.Enabled;
		}

		public void Execute(Object parameter)
		{
			if (parameter == null)
			{
				return;
			}
			var p = new ParamInfo();
			ModBusView.DeviceM.CurDevice.ParamInfos.Add(p);
		}
	}

	/// <summary>
	/// 删除命令实现类
	/// </summary>
	public class DeleteCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add
			{
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(Object parameter)
		{
			// Enabled for any non-null parameter; unlike the other commands it does not check a
			// device's Enabled flag.
			if (parameter == null)
			{
				return false;
			}
			return true;
		}

		public void Execute(Object parameter)
		{
			if (parameter == null)
			{
				return;
			}
			// The parameter must be a ParamInfo or the cast throws; one not in the list leaves it
			// unchanged.
			ModBusView.DeviceM.CurDevice.ParamInfos.Remove((ParamInfo)parameter);
		}
	}
}
