/*
 * Defines the contracts for a tree of mod entries. Entry nodes (IModModel) expose a type, an
 * optional data type, a name and a value, each checked for validity with a message, plus edit
 * commands and an edit status. Branch nodes hold child entries and an expanded flag, and a mod
 * view model lists the top-level branches. The enums classify the nodes and data types, and three
 * flag enums carry a Description attribute text on each value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;
using GalaSoft.MvvmLight.CommandWpf;

namespace MCodeConfig
{
	public interface IModModel
	{
		IModBranchNode Parent { get; }
		ModType ModType { get; }
		DataType? DataType { get; }
		string Value { get; }
		bool ValueIsValid { get; }
		string ValueInvalidMessage { get; }
		string Name { get; }
		bool NameIsValid { get; }
		string NameInvalidMessage { get; }
		/// <summary>
		/// The message is passed by ref, so an implementation returns validity and can also hand
		/// back its explanation.
		/// </summary>
		bool CheckValueIsValid(string value, ref string message);
		bool CheckNameIsValid(string name, ref string message);
		ICommand OnEditBeginCommand { get; }
		ICommand OnEditorEndCommand { get; }
		object MainViewModel { get; set; }
		ObjStatus Status { get; set; }
	}

	/// <summary>The view model of a mod file (MCodeConfig's and ModEditor's): its top-level mods.</summary>
	public interface IModViewModel
	{
		ObservableCollection<IModBranchNode> Mods { get; }
	}

	public interface IModBranchNode
	{
		ObservableCollection<IModModel> Children { get; }
		bool HasItems { get; }

		bool IsExpanded { get; set; }
		/// <summary>
		/// This is public so code outside the node can raise a change notification by property
		/// name.
		/// </summary>
		void OnPropertyChanged(string name);
	}

	public enum ModType
	{
		Mod = 0,
		Member = 1,
		Items = 2,
		Properties = 3
	}

	public enum DataType
	{
		Double = 0,
		Int = 1,
		Boolean = 2,
		Bool = 3,
		String = 4,
		Item = 5,
		Index = 6
	}

	/// <summary>Edit state of a node or attribute (ModEditor): unchanged, added, modified or deleted.</summary>
	public enum ObjStatus
	{
		Normal = 0,
		Add = 1,
		Modify = 2,
		Delete = 3
	}

	public enum ClassifyFlag
	{
		[System.ComponentModel.Description("输入端口")]
		In = 0,
		[System.ComponentModel.Description("输出端口")]
		Out = 1,
		[System.ComponentModel.Description("参数")]
		Control = 2
	}

	/// <summary>
	/// The numbers here differ from DataType for the same names: Double is 2 here but 0 in
	/// DataType, so the two enums cannot be cast into each other by value.
	/// </summary>
	public enum DataTypeFlag
	{
		[System.ComponentModel.Description("布尔")]
		Boolean = 0,
		[System.ComponentModel.Description("整型")]
		Int = 1,
		[System.ComponentModel.Description("浮点型")]
		Double = 2,
		[System.ComponentModel.Description("字符串")]
		String = 3
	}

	public enum PermissionsFlag
	{
		[System.ComponentModel.Description("操作员")]
		Operater = 0,
		[System.ComponentModel.Description("制造商")]
		Manufacturer = 1,
	}
}
