/*
 * Internal contract for a channel's run statistics. It covers timing (elapsed, process, cutting
 * and remaining time, each with a string form, plus start and end times), progress, and program
 * positions as line, sub and offset values. It also covers path lengths per G00 to G03 move type,
 * and the motion and cutting extents, whose changes are raised as events. Initialize and
 * ProcessCode have the same shapes as ICollector's members. The rest adds a dynamic-object
 * surface, int- and string-keyed entries, and function registration and calls by name.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	internal interface IStatistics
	{
		FileType CurrentFileType { get; }

		bool CanStatistics { get; }

		bool IsCodeTask { get; }

		bool IsInsertCmd { get; }

		TimeSpan ElapsedTime { get; }

		string ElapsedTimeString { get; }

		double ProcessTime { get; }

		string ProcessTimeString { get; }

		double CuttingTime { get; }

		string CuttingTimeString { get; }

		DateTime StartTime { get; }

		DateTime EndTime { get; }

		TimeSpan RemainingTime { get; }

		string RemainingTimeString { get; }

		int Percent { get; }

		int CompletedCount { get; set; }

		double TotalWorkingTime { get; set; }

		/// <summary>
		/// The LineNo, Sub and Offset triple recurs for the machine, current, main-file and pausing
		/// positions, so a change to one triple's type usually touches the others.
		/// </summary>
		uint MachineLineNo { get; set; }

		uint MachineSub { get; set; }

		uint MachineOffset { get; set; }

		uint CurrentLineNo { get; set; }

		uint CurrentSub { get; set; }

		uint CurrentOffset { get; set; }

		uint MainFileLineNo { get; set; }

		uint MainFileSub { get; set; }

		uint MainFileOffset { get; set; }

		uint ResumeOffset { get; set; }

		uint CurrentFilePos { get; set; }

		bool IsInNcCoding { get; set; }

		bool IsRunSub { get; set; }

		bool IsRunSubProgFile { get; set; }

		string TaskInfoSeri { get; set; }

		double CuttingLength { get; }

		double G00Length { get; }

		double G01Length { get; }

		double G02Length { get; }

		double G03Length { get; }

		/// <summary>
		/// Extents come as max and min ArrayData for motion and for cutting, plus double[] scope
		/// arrays. Each of the four ArrayData properties has its own changed event below.
		/// </summary>
		ArrayData<double> MotionMax { get; }

		ArrayData<double> CuttingMax { get; }

		ArrayData<double> MotionMin { get; }

		ArrayData<double> CuttingMin { get; }

		double[] MotionScope { get; }

		double[] CuttingScope { get; }

		bool NeedRecodePos { get; }

		double[] SimulationMachineCoorOffset { get; set; }

		double[] PausingPosition { get; }

		uint PausingMachineLineNo { get; set; }

		uint PausingMachineSub { get; set; }

		uint PausingMachineOffset { get; set; }

		string PausingPositionSeri { get; set; }

		double[] TerminalPoint { get; }

		string Name { get; }

		/// <summary>
		/// CallFunction is write-only; Call returns an object[] for a function name.
		/// </summary>
		string CallFunction { set; }

		Dictionary<int, object>.KeyCollection IndexKeys { get; }

		Dictionary<string, object>.KeyCollection ItemKeys { get; }

		/// <summary>
		/// The indexer takes an object key, and GetObject and SetObject offer the same access as
		/// methods.
		/// </summary>
		object this[object index] { get; set; }

		event EventHandler<MotionMaxChangedEventArgs> MotionMaxChanged;

		event EventHandler<MotionMinChangedEventArgs> MotionMinChanged;

		event EventHandler<CuttingMaxChangedEventArgs> CuttingMaxChanged;

		event EventHandler<CuttingMinChangedEventArgs> CuttingMinChanged;

		void Initialization();

		void Reset();

		/// <summary>
		/// These two members have exactly the signatures of ICollector.Initialize and
		/// ICollector.ProcessCode.
		/// </summary>
		void Initialize(Auto auto, Action<string, IList<KeyValuePair<string, object>>> action);

		void ProcessCode(IntPtr ptr);

		/// <summary>
		/// These binder methods, GetDynamicMemberNames and GetMetaObject match the public members
		/// of System.Dynamic.DynamicObject, so a DynamicObject subclass satisfies them with its own
		/// overrides.
		/// </summary>
		bool TryGetMember(GetMemberBinder binder, out object result);

		bool TrySetMember(SetMemberBinder binder, object value);

		bool TryDeleteMember(DeleteMemberBinder binder);

		bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result);

		bool TryConvert(ConvertBinder binder, out object result);

		bool TryCreateInstance(CreateInstanceBinder binder, object[] args, out object result);

		bool TryInvoke(InvokeBinder binder, object[] args, out object result);

		bool TryBinaryOperation(BinaryOperationBinder binder, object arg, out object result);

		bool TryUnaryOperation(UnaryOperationBinder binder, out object result);

		bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result);

		bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value);

		bool TryDeleteIndex(DeleteIndexBinder binder, object[] indexes);

		IEnumerable<string> GetDynamicMemberNames();

		DynamicMetaObject GetMetaObject(Expression parameter);

		/// <summary>
		/// TryAddIndex takes an int key and TryAddItem a string key, matching the key types of
		/// IndexKeys and ItemKeys.
		/// </summary>
		bool TryAddIndex(int key, object value);

		bool TryAddItem(string key, object value);

		void RegisterFunction(string chunk);

		object[] Call(string functionName);

		object GetObject(object index);

		void SetObject(object index, object value);

		void Dispose();
	}
}
