using System;
using System.Windows.Input;

namespace ModBus
{
	/// <summary>
	/// 保存命令实现类: saves the device list to DeviceSetting.ini and the current device's parameter list to its parameter file.
	/// </summary>
	public class SaveParameterCommand : ICommand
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
			return true;
		}

		public void Execute(Object parameter)
		{
			var manager = DeviceManager.Instance;
			if (manager.SaveDeviceSetting() && manager.CurDeviceIndex >= 0 && !string.IsNullOrEmpty(manager.CurDevice.ParamFile))
			{
				manager.CurDevice.SaveParam(manager.CurDevice.ParamFile);
			}
		}
	}
}
