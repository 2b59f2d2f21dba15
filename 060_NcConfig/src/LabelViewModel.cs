/*
 * Keeps a single view model for the label feature. Its enabled state follows the machine
 * components' IsLabelEnabled flag. Port mapping changes after IsLoaded is set mark it modified.
 * Saving writes the label state types to show, runs the base save and then clears the modified
 * flag, and views follow that flag through IsModifiedChanged.
 */
using System;
using System.IO;
using System.Linq;

using Machine;
using NcConfig.Controls;
using System.ComponentModel;

namespace NcConfig
{
	/// <summary>
	/// Description of LabelViewModel.
	/// </summary>
	public partial class LabelViewModel : BasicAddin
	{
		#region 常量
		/// <summary>
		/// Written on save while enabled; when disabled only "1,5" is written.
		/// </summary>
		public const string LABELTYPEENUMNUM = "1,10,13,16,5";
		#endregion

		#region 字段
		public bool IsLoaded = false;
		
		/// <summary>
		/// 实例字段
		/// </summary>
		private static LabelViewModel instance;
		private bool isModified;
		#endregion
		
		#region 事件
		internal EventHandler IsModifiedChanged;
		#endregion
		
		#region 属性
		/// <summary>
		/// 获取该ViewModel的实例
		/// </summary>
		public static LabelViewModel Instance
		{
			get {
				if (instance == null) {
					instance = new LabelViewModel("Label");
					return instance;
				} else {
					return instance;
				}
			}
		}

		public override void OnLoadData()
		{
			IsEnabled = MachineComponentsViewModel.Instance.IsLabelEnabled;
			// An empty group name skips the reset; otherwise every addin with this group name has
			// its modified flag cleared.
			if (GroupName != "")
			{
				foreach (var addin in MachineComponentsViewModel.Instance.Addins.Where(it=>it.GroupName == GroupName).ToList())
				{
					addin.IsModified = false;
				}
			}
		}

		public override bool IsModified
		{
			get
			{
				return isModified;
			}
			set
			{
				// Raises IsModifiedChanged only on a real change, such as false to true, not when
				// the same value is written again.
				if (value == isModified)
					return;
				else
				{
					isModified = value;
					if (IsModifiedChanged != null)
						IsModifiedChanged(this, null);
				}
			}
		}
		protected override string AssemblyLocation
		{
			get
			{
				return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			}
		}
		#endregion
		#region 重载方法
		public override bool Save()
		{
			MachineComponentsViewModel.Instance.WriteParam("MultiTaskManageLabelViewModel", "StateTypeShowKey", IsEnabled?LABELTYPEENUMNUM:"1,5");
			var result = base.Save();
			IsModified = false;
			return result;
		}
		
		public override void Repeal()
		{
		}
		protected override void MappingPortChagngedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Mapping changes count as edits only once IsLoaded is true.
			if (IsLoaded)
				IsModified = true;
		}
		protected override void MachinePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			if ("IsLabelEnabled" == e.PropertyName)
				IsEnabled = MachineComponentsViewModel.Instance.IsLabelEnabled;
		}
		#endregion
	}
}
