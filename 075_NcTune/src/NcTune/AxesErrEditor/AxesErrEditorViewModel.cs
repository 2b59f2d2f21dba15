/*
 * Keeps one table of measurement rows per configured axis in a dictionary keyed by axis name. It
 * shows the selected axis's table and two point collections of its errors for plotting, and
 * exposes commands that edit, sort, import, export, restore and save those tables. Initialize must
 * run first: it builds the dictionaries and axis list, selects the first axis and, when the
 * configured file exists, loads it and keeps a copy as the baseline that Restore compares against.
 * Imports go through ImportFile, which sorts each imported axis by nominal position and then
 * replaces, merges into or skips the live table. CheckList and CheckDics validate duplicates,
 * ordering and error range and record failing axes in a shared set. The isFileImporting flag is
 * set around each ImportFile call so the Axis setter skips validation while an import switches
 * axes.
 */
namespace NcTune.AxesErrEditor
{
	using GalaSoft.MvvmLight.CommandWpf;
	using ICSharpCode.Core;
	using NcTune.DialogBox;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Xml;
	using Bravevia.Phoenix.Framework;
	using LogService = Bravevia.Phoenix.LogService;
	
	public partial class AxesErrEditorViewModel : INotifyPropertyChanged
	{
		#region Property
		/// <summary>
		/// Set only by Initialize; SaveCommand's can-execute reads it, so saving is allowed only
		/// when every channel is Idle.
		/// </summary>
		private Channels channels;
		
		// 行程误差图的误差量程
		private const double ERR_MODULUS = 1;
		/// <summary>
		/// True only while ImportFile runs from Initialize, ImportCommand or RestoreCommand; the
		/// Axis setter skips CheckList while it is set, so switching axes mid-import logs no
		/// warnings for half-loaded tables.
		/// </summary>
		private bool isFileImporting = false;
		
		// 复制原始数据
		private Dictionary<string, ObservableCollection<MeasureMent>> initialDics;
		
		// 单元格编辑存在错误
		public bool hasError;
		
		/// <summary>
		/// Holds one point per row of the shown table, X = Nominal, Y = PositiveErr, added in table
		/// order so DeleteCommand can remove a row's point by the same position.
		/// </summary>
		public PointCollection PositiveErrPoints { get; set; }
		
		public PointCollection NegativeErrPoints{ get; set; }
		#endregion
		
		
		#region 自动适应
		/// <summary>
		/// Forced back to true on every axis switch and at the start of every ImportFile call.
		/// </summary>
		private bool isAutoFitEnabled = true;
		public bool IsAutoFitEnabled
		{
			get{
				return isAutoFitEnabled;
			}
			set{
				isAutoFitEnabled = value;
				OnPropertyChanged("IsAutoFitEnabled");
			}
		}
		#endregion
		
		#region 误差字典
		/// <summary>
		/// Keys are the axis names given to Initialize; imports never add keys, since unknown names
		/// are remapped through ChoiceAxisView or skipped. Indexing with a name that is not a key
		/// throws.
		/// </summary>
		private Dictionary<string, ObservableCollection<MeasureMent>> dics { get; set; }
		
		private ObservableCollection<MeasureMent> showList;
		
		/// <summary>
		/// Assigned the same collection instance as dics[Axis], so grid edits and command changes
		/// on ShowList land directly in the dictionary.
		/// </summary>
		public ObservableCollection<MeasureMent> ShowList 
		{
		     get{
		     	return showList;
		     }
		     set{
		     	showList = value;
		     	OnPropertyChanged("ShowList");
		     }
		}
		
		// 存储工动轴名称的错误数据
		private HashSet<string> wrongDataAxes = new HashSet<string>();
		#endregion
		
		#region 单例
		/// <summary>
		/// Created lazily on first use of Instance; the constructor only creates the point
		/// collections, so Initialize must be called before any member that reads dics or AxesList.
		/// </summary>
		private static AxesErrEditorViewModel instance = null;
		public static AxesErrEditorViewModel Instance
		{
			get{
				if (instance == null) {
					instance = new AxesErrEditorViewModel();
				}
				return instance;
			}
		}
		#endregion
		
		#region 丝杠误差文件的路径
		/// <summary>
		/// Read once from the setting when the singleton is built; a non-blank path is made
		/// absolute against the process's current directory at that moment, and a blank one is kept
		/// unchanged.
		/// </summary>
		private string axesErrFilePath = ResolveAxesErrFilePath(
			PhoenixDelegate.Get<string>("#Setting.AxesErrFilePath", string.Empty));
		private static string ResolveAxesErrFilePath(string path)
		{
			return string.IsNullOrWhiteSpace(path) ? path : Path.GetFullPath(path);
		}
		/// <summary>
		/// Bound for both errors: a row fails when PositiveErr or NegativeErr lies outside
		/// [-Err_Modulus, Err_Modulus]; with 1, an error of 1.0 passes and 1.2 fails.
		/// </summary>
		public double Err_Modulus { get; internal set; } = 1;
		#endregion
		
		private AxesErrEditorViewModel() 
		{
			PositiveErrPoints = new PointCollection();
			NegativeErrPoints = new PointCollection();
		}
		
		#region 初始化
		/// <summary>
		/// 初始化误差数据以及channels，axes
		/// </summary>
		/// <returns>
		/// 是否初始化成功
		/// </returns>
		#endregion
		public bool Initialize(Channels channels, Axes axes)
		{
			// Rejects bad input before any state changes, so earlier tables stay as they were.
			if (channels == null || axes == null || axes.Length <= 0) {
				LogService.Log.Error("Channels或Axes配置错误");
				return false;
			}
			this.channels = channels;
			// New dictionaries on each call, so calling Initialize again discards current edits
			// and the baseline.
			dics = new Dictionary<string, ObservableCollection<MeasureMent>>();
			initialDics = new Dictionary<string, ObservableCollection<MeasureMent>>();
			AxesList = new List<string>();
			for (int i = 0; i < axes.Length; i++) {
				dics.Add(axes[i].Name, new ObservableCollection<MeasureMent>());
				AxesList.Add(axes[i].Name);
			}
			// Runs the Axis setter: binds ShowList to the still-empty first table, clears the
			// points and validates the empty table, which passes.
			this.Axis = axes[0].Name;
			if (File.Exists(axesErrFilePath)) {
				string _ = "";
				
				// 正在导入文件
				isFileImporting = true;
				// Loads in the own XML format and not as a restore; the tables are empty here, so
				// no overwrite prompt appears, but an axis name in the file that is not configured
				// still opens the axis-choice dialog.
				var result = ImportFile(axesErrFilePath, false, true, out _);
				isFileImporting = false;
				
				if (result) {
					FilePath = axesErrFilePath;
					// Validation runs after isFileImporting is reset; failing axis names are
					// joined with no separator into one warning.
					if (!CheckDics()) {
						string axes_ = "";
						foreach (var item in wrongDataAxes) {
							axes_ += item;
						}
						LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongData"), axes_));
					}
					// 复制原始的误差数据
					CopyDics(dics, initialDics);
				}
				else {
					// Logs the failure text that ImportFile returned through its out parameter.
					LogService.Log.Warning(_);
				}
			}
			// Returns true even when the file is missing or fails to import; only bad arguments
			// return false.
			return true;
		}
		
		public List<string> AxesList { get; private set; }

		#region AxesList状态改变，触发对应的数据状态改变
		private string axis = null;

		public string Axis
		{
			get{
				return axis;
			}
			set{
				// Order matters: ShowList is rebound first, the points are rebuilt from the new
				// table, Index resets, validation runs unless importing, and BackLash and
				// AverageBackLash are notified because both depend on the axis.
				axis = value;
				// Throws for a name that is not a key of dics.
				ShowList = dics[value];
				IsAutoFitEnabled = true;

				// clear PositiveErrPoints, NegativeErrPoints
				ClearErrPoints();

				// refresh the PositiveErrPoints and NegativeErrPoints
				foreach (var item in dics[value]) {
					
					AddErrPoints(item);
				}
				Index = 0;
				if (!isFileImporting) {
					CheckList(axis);
				}
				OnPropertyChanged("Axis");
				OnPropertyChanged("BackLash");
				OnPropertyChanged("AverageBackLash");
			}
		}
		#endregion
		
		#region 误差补偿每段位置是否超过误差值范围
		/// <summary>
		/// index is the 1-based row Index, so row 1 is ShowList[0]. An out-of-range value only logs
		/// a warning; it does not set hasError.
		/// </summary>
		internal void CheckData(int index)
		{
			var _measureMent = ShowList[index - 1];
			if (_measureMent.PositiveErr > Err_Modulus ||
			    _measureMent.PositiveErr < -Err_Modulus ||
			    _measureMent.NegativeErr > Err_Modulus ||
			    _measureMent.NegativeErr < -Err_Modulus) {
				LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.OverRange"),
				                                     this.Axis, _measureMent.Index, Err_Modulus, Err_Modulus));
			}
			//清空$.PositiveErrPoints$和$.NegativeErrPoints$的误差点
			ClearErrPoints();
			//重新赋值$.PositiveErrPoints$和$.NegativeErrPoints$
			for (int i = 0; i < ShowList.Count; i++) {
				// Rebuilds every point rather than one, because the edited row's plotted values
				// changed.
				AddErrPoints(ShowList[i]);
			}
		}
		
		#endregion
		
		#region 反向间隙
		public string BackLash {
			get{
				// Uses the axis's position in AxesList; e.g. the third axis gives Prefix_G
				// followed by "Axes[2].BackLash". An axis not in the list falls back to position
				// 0.
				int pos = AxesList.IndexOf(this.Axis);
				if (pos < 0) {
					pos = 0;
				}
				return string.Format("{0}{1}.BackLash",
				                     Phoenix.Prefix_G,
				                     "Axes[" + pos + "]");
			}
		}
		#endregion
		
		#region 列表平均反向间隙
		public string AverageBackLash {
			get{
				ObservableCollection<MeasureMent> target = ShowList;
				// An empty table returns "0.000000" instead of dividing by a zero count.
				if(target.Count == 0) {
					return string.Format("{0:F6}", 0);
				}
				double reserve = 0;
				foreach(var item in target) {
					
					reserve += item.ReverseGap;
				}
				// Sums ReverseGap over all rows, converts the sum from mm with
				// UnitService.MetricToSLU, then averages; e.g. gaps 0.002 and 0.004 sum to 0.006,
				// which is converted and divided by 2, then printed with 6 decimals.
				return string.Format("{0:F6}", UnitService.MetricToSLU(reserve, "mm") / target.Count);
			}
		}
		#endregion

		#region Sort
		/// <summary>
		/// Sorts by Nominal, renumbers rows 1..n, and refills the same collection instance so the
		/// ShowList binding stays valid; the plot points are not rebuilt here.
		/// </summary>
		private void Sort(string axes)
		{
			// 用林达表达式进行排序
			ObservableCollection<MeasureMent> list = dics[axes];
			List<MeasureMent> targeList = 
				list.OrderBy(o => o.Nominal).ToList();
			list.Clear();
			for (int i = 0; i < targeList.Count; i++) {
				targeList[i].Index = i + 1;
				list.Add(targeList[i]);
			}
		}
		#endregion
		
		#region ImportBraveViaFile
		/// <summary>
		/// 把noting的xml文件数据转化为字典
		/// </summary>
		/// <param name="filename">
		/// noting的xml文件路径
		/// </param>
		/// <returns>
		/// 返回字典
		/// </returns>
		#endregion
		private Dictionary<string, ObservableCollection<MeasureMent>> ImportBraveViaFile(string filename)
		{
			// Any exception, such as an unreadable file, a missing attribute or an unparsable
			// number, makes this return null, which ImportFile reports as no data.
			try {
				var target = new Dictionary<string, ObservableCollection<MeasureMent>>();
				int indexII = 0;
				using (var Writer = XmlReader.Create(filename)) {
					while (Writer.Read()) {
						if (Writer.NodeType == XmlNodeType.Element) {
							if (Writer.Name == "Compensation") {
								// The file's Count must equal the number of configured axes as
								// text; e.g. Count="3" with four axes configured returns null
								// before any axis is read.
								if (!Writer.GetAttribute("Count").Equals(dics.Count.ToString())) {
									return null;
								}
							}
							if (Writer.Name == "Axis") {
								var nameString = Writer.GetAttribute("Name");
								// A repeated Axis name throws on Add, and the catch turns that
								// into null.
								target.Add(nameString, new ObservableCollection<MeasureMent>());
								indexII = 0;
							}
							else if (Writer.Name == "CheckPoint") {
								var nominalString = Writer.GetAttribute("Nominal");
								var positiveString = Writer.GetAttribute("PositivePhysical");
								var negativeString = Writer.GetAttribute("NegativePhysical");
								// Row numbering restarts at 0 for each axis; ImportFile renumbers
								// the rows after sorting.
								var measureMent = new MeasureMent(indexII, 1);
								// double.Parse uses the current culture, as do the ToString calls
								// in ExportFile, so the numbers round-trip on the same machine
								// settings.
								measureMent.nominal = double.Parse(nominalString);
								measureMent.positive = double.Parse(positiveString);
								measureMent.negative = double.Parse(negativeString);
								// A CheckPoint that comes before any Axis element makes Last()
								// throw on the empty dictionary, which the catch turns into null.
								target.Last().Value.Add(measureMent);
								indexII ++;
							}
						}
					}
				}
				return target;	
			} catch  {
				return null;
			}
		}
		
		#region ExportFile
		/// <summary>
		/// 导出数据为noting的格式
		/// </summary>
		/// <param name="filename">
		/// 导出的文件名
		/// </param>
		/// <returns>
		/// 是否导出成功
		/// </returns>
		#endregion
		private bool ExportFile(string filename)
		{
			try {
				// Writes the element and attribute names that ImportBraveViaFile reads, so an
				// exported file loads back as long as the axis count still matches. Positive and
				// Negative are rounded to 6 decimals; Nominal is written as is.
				XmlWriterSettings setting = new XmlWriterSettings(){Indent = true};

				using (var Writer = XmlWriter.Create(filename, setting)) {
					
					// 开始
					Writer.WriteStartElement("Compensation");
					// Written as the number of configured axes, which ImportBraveViaFile requires
					// on reading.
					Writer.WriteAttributeString("Count", dics.Count.ToString());
					foreach (var pair in dics) {
						Writer.WriteStartElement("Axis");
						Writer.WriteAttributeString("Name", pair.Key);
						foreach (var item in pair.Value) {
							Writer.WriteStartElement("CheckPoint");
							Writer.WriteAttributeString("Nominal", item.Nominal.ToString());
							Writer.WriteAttributeString("PositivePhysical", Math.Round(item.Positive, 6).ToString());
							Writer.WriteAttributeString("NegativePhysical", Math.Round(item.Negative, 6).ToString());
							Writer.WriteEndElement();
						}
						// 一个轴结束
						Writer.WriteEndElement();
					}
					// 结束
					Writer.WriteEndElement();
					Writer.Flush();
				}
				// Any write failure, such as an unwritable path, returns false instead of
				// throwing.
				return true;
			} catch  {
				return false;
			}
		}
		
		#region ImportFile
		/// <summary>
		/// 导入误差值文件
		/// </summary>
		/// <param name="filename">
		/// 导入文件的名称
		/// </param>
		/// <param name="isRestore">
		/// 是否为还原数据
		/// </param>
		/// <param name="isMult">
		/// 是否为导入noting的目前使用文件
		/// </param>
		/// <param name="message">
		/// 文件导入状态信息
		/// </param>
		/// <returns>
		/// 是否导入正确返回true
		/// </returns>
		#endregion
		private bool ImportFile(string filename, bool isRestore, bool isMult, out string message)
		{
			// 防止导入文件时$.PositiveErrPoints$和$.NegativeErrPoints$的数据未更新，修正为数据长度对于，设置为自动化适应状态
			IsAutoFitEnabled = true;
			#region 变量定义
			// message is always assigned, so every return path gives callers text to log.
			message = "";
			try {
				var dicsExcel = new Dictionary<string, ObservableCollection<MeasureMent>>();
				
				// 是否导入自有格式的文件
				if (isMult) {
					// isMult picks the own XML reader; otherwise ImportForgeinFile parses the
					// file.
					dicsExcel = ImportBraveViaFile(filename);
				}else {
					dicsExcel = ImportForgeinFile(filename);
				}
				// null covers both a parse failure and a Count mismatch; the text differs only
				// between restore and import.
				if(dicsExcel == null){
					if(isRestore){
						
						// 文件内容为空，若$isRestore$为真，还原文件失败
						message = ResourceService.GetString("NcTune.AxesErrEditor.NoData");
					}else{
						
						// $.ImportCommand.Command$，导入文件失败
						message = ResourceService.GetString("NcTune.AxesErrEditor.ImportNoData");
					}
					
					return false;
				}
				// Starts as the number of axes in the file and drops by one for each axis the user
				// skips; if every axis is skipped, the result is still true with the ImportCancel
				// message.
				int axisCount = dicsExcel.Count;
				if(axisCount == 0){
					if(isRestore){
						message = ResourceService.GetString("NcTune.AxesErrEditor.RestoreWrongData");
					}else{
						message = ResourceService.GetString("NcTune.AxesErrEditor.ImportWrongData");
					}
					return false;
				}
				//遍历dicsExcel的每个Key-Value对
				foreach (var item in dicsExcel.Keys) {
					// A file axis with no configured match lets the user pick a target axis; Yes
					// switches the view to it through the setter, and any other answer skips that
					// axis.
					if(!dics.ContainsKey(item)){
						ChoiceAxisView choiceView = new ChoiceAxisView(AxesList);
						if(Input.ShowSingleDialog(ResourceService.GetString("NcTune.AxesErrEditor.AxesErr"), choiceView).Equals("Yes")){
							this.Axis = choiceView.Axes.SelectedItem.ToString();
							axis = this.Axis;
						}else{
							LogService.Log.Information(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.CancelAxis"), item));
							axisCount = axisCount - 1;
							continue;
						}
					}else{
						// Switching through the setter rebuilds the points from the axis's current
						// table before the import changes it.
						this.Axis = item;
					}
					ObservableCollection<MeasureMent> importList = dicsExcel[item];
						
					// Sorts the imported rows by Nominal and renumbers them 1..n in place, so the
					// merge below can pair rows by position.
					List<MeasureMent> fileList = importList.OrderBy(o => o.Nominal).ToList();
					importList.Clear();
					for (int j = 0; j < fileList.Count; j++) {
						fileList[j].Index = j + 1;
						importList.Add(fileList[j]);
					}
					// This local is the live table in dics, the same instance as ShowList after
					// the Axis switch above.
					ObservableCollection<MeasureMent> showList = dics[this.Axis];
					int nominalCount = showList.Count;
					// A restore replaces the table without asking and does not rebuild points
					// here; RestoreCommand's later switch to the first axis rebuilds them.
					if(isRestore){
						showList.Clear();
						foreach (var item_ in importList) {
							showList.Add(item_);
						}
					}else{
						if(nominalCount > 0){
							// Only reached when the axis already has rows: "Yes" replaces them,
							// "No" merges into them, and any other answer skips the axis.
							string choice = Input.ShowYesNoCancel(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.HasData"), this.Axis),
							                                      ResourceService.GetString("NcTune.AxesErrEditor.AxesErr"),
							                                      ResourceService.GetString("NcTune.AxesErrEditor.Cover"),
							                                      ResourceService.GetString("NcTune.AxesErrEditor.Over"),
							                                      ResourceService.GetString("NcTune.AxesErrEditor.Cancel"),
							                                      "");
							if(choice.Equals("Yes")){
								
								// 清空线框的点集
								ClearErrPoints();
								showList.Clear();
								foreach (var item_ in importList) {
									showList.Add(item_);
									
									// 重新添加点集
									AddErrPoints(item_);
								}
							}else if (choice.Equals("No")){
								// Merging needs the same row count and, after sorting, equal
								// Nominal at every position; otherwise the whole import stops with
								// false, and axes handled earlier in the loop keep their changes.
								if(importList.Count != nominalCount){
									LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.NoMtching"), this.Axis));
									message = ResourceService.GetString("NcTune.AxesErrEditor.ImportFail");
									return false;
								}
								bool verify = true;
								for (int j = 0; j < nominalCount; j++) {
									if(showList[j].Nominal != importList[j].Nominal){
										verify = false;
										break;
									}
								}
								if (!verify) {
									LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.NoMtching"), this.Axis));
									message = ResourceService.GetString("NcTune.AxesErrEditor.ImportFail");
									return false;
								}
								for (int j = 0; j < nominalCount; j++) {
									// Adds the imported reading's offset from nominal to the
									// current value; e.g. nominal 100, current 100.002, imported
									// 100.001 gives 100.002 + 100.001 - 100 = 100.003.
									showList[j].Positive = showList[j].Positive + importList[j].Positive - showList[j].Nominal;
									showList[j].Negative = showList[j].Negative + importList[j].Negative - showList[j].Nominal;
								}
								// Rebuilds the points so they match the merged values.
								ClearErrPoints();
								for (int j = 0; j < nominalCount; j++) {
									AddErrPoints(showList[j]);
								}
							}else{
								LogService.Log.Information(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.CancelAxis"), item));
								axisCount = axisCount - 1;
							}
							
						}else{
							
							// 清空点集
							ClearErrPoints();
							foreach (var _ in importList) {
								
								List<MeasureMent> listEach = importList.OrderBy(o => o.Nominal).ToList();
								
								// Fills the empty live table with the sorted imported rows
								// numbered 1..n.
								showList.Clear();
								for (int j = 0; j < listEach.Count; j++) {
									listEach[j].Index = j + 1;
									showList.Add(listEach[j]);
									
								}
							}
							
							//重新添加点集到No1,Nominal,pos_err,neg_err:
							for (int j = 0; j < showList.Count; j++) {

								AddErrPoints(showList[j]);
							}
							
						}
						
						
					}
					
				}
				
				// A restore always reports RestoreSuccess; an import reports success if at least
				// one axis was taken and ImportCancel otherwise, and both return true.
				if (isRestore) {
					message = ResourceService.GetString("NcTune.AxesErrEditor.RestoreSuccess");
				}else if (axisCount > 0) {
					message = ResourceService.GetString("NcTune.AxesErrEditor.ImportSuccess");
				}else{
					message = ResourceService.GetString("NcTune.AxesErrEditor.ImportCancel");
				}
				return true;
			} catch {
				if (isRestore) {
					message = ResourceService.GetString("NcTune.AxesErrEditor.RestoreFail");
				}else{
					message = ResourceService.GetString("NcTune.AxesErrEditor.ImportFail");
				}
				return false;
			}
		}
		#endregion
		
		#region ClearErrPoints
		// 清空误差绘图的数据
		private void ClearErrPoints()
		{
			// Both collections are cleared together so they keep the same length as each other.
			PositiveErrPoints.Clear();
			NegativeErrPoints.Clear();
		}
		#endregion
		#region AddErrPoints
		// 误差添加点集
		private void AddErrPoints(MeasureMent t)
		{
			// Callers add rows in table order, so point i belongs to row i, which DeleteCommand
			// relies on.
			PositiveErrPoints.Add(new Point(t.Nominal, t.PositiveErr));
			NegativeErrPoints.Add(new Point(t.Nominal, t.NegativeErr));
		}
		#endregion
		
		#region Index
		/// <summary>
		/// Set by the setter to 0 and by DeleteCommand to the row before the deleted one.
		/// </summary>
		private int index = 0;
		/// <summary>
		/// 当前选中行所在的序列号
		/// </summary>
		public int Index {
			get{
				return index;
			}
			set{
				index = value;
				OnPropertyChanged("Index");
			}
		}
		#endregion
		
		#region FilePath
		/// <summary>
		/// 导入文件的文件路径
		/// </summary>
		public string FilePath { get; set; }
		#endregion
		#region OnBeginningEdit
		/// <summary>
		/// 开始编辑单元格的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			(sender as DataGrid).Dispatcher.BeginInvoke((Action)(() => {
				                                                     // BeginInvoke defers this until the cell's editing
				                                                     // template exists; the template's TextBox named
				                                                     // "value" then gets focus with all text selected,
				                                                     // and a missing presenter or TextBox is silently
				                                                     // ignored.
				                                                     var element = e.Column.GetCellContent(e.Row) as ContentPresenter;
				                                                     if (element == null) {
				                                                     	return;
				                                                     }
				                                                     var textBox = element.ContentTemplate.FindName("value", element) as TextBox;
				                                                     if (textBox == null) {
				                                                     	return;
				                                                     }
				                                                     textBox.Focus();
				                                                     textBox.SelectAll();
				                                                     
			                                                     }));
		}
		#endregion
		#region OnCellEditEnding
		/// <summary>
		/// 单元格结束编辑的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			// Clears the flag at the end of every cell edit.
			hasError = false;
		}
		#endregion
		
		#region CommamdBinding
		// 界面按钮对应的方法集合
		private ICommand addCommand;
		public ICommand AddCommand
		{
			get{
				return addCommand ?? (addCommand = new RelayCommand(
					() => {
						
						// Appends an empty row to the current axis and validates it; no point is
						// added here, so DeleteCommand checks collection lengths before it removes
						// points.
						ObservableCollection<MeasureMent> t = dics[this.Axis];
						
						t.Add(new MeasureMent(t.Count, 1));
						
						OnPropertyChanged("AverageBackLash");
						
						CheckList(this.Axis);
						
					}));
			} 
		}
		
		// 插入一行
		private ICommand insertCommand;
		public ICommand InsertCommand
		{
			get{
				// o is the clicked row and o.Index is 1-based; a new row goes in before it and the
				// following rows are renumbered. e.g. with rows 1..3 and o.Index = 2, the new row
				// sits at position 1 and t[2] and t[3] become 3 and 4. A null row appends at the
				// end.
				return insertCommand ?? (insertCommand = new RelayCommand<MeasureMent>(
					o =>{
						int rowIndex;
						if(o == null){
							 rowIndex = 0;
						}else{
							 rowIndex = o.Index;
						}
						int index = rowIndex;
						ObservableCollection<MeasureMent> t = dics[this.Axis];
						if (index > 0) {
							t.Insert(index - 1, new MeasureMent(index - 1, 1));
							for (int i = index; i < t.Count; i++) {
								t[i].Index = i + 1;
							}
						}else{
							if (t.Count >= 0) {
								t.Add(new MeasureMent(t.Count, 1));
							}
						}
						CheckList(this.Axis);
						OnPropertyChanged("AverageBackLash");
					}, false));
			}
		}
		
		//删除一行
		private ICommand deleteCommand;
		public ICommand DeleteCommand 
		{
			get{
				return deleteCommand ?? (deleteCommand = new RelayCommand<MeasureMent>(
					o =>{
						
						int rowIndex;
						if(o == null){
							 rowIndex = 0;
						}else{
							 rowIndex = o.Index;
						}
						int index = rowIndex;
						ObservableCollection<MeasureMent> t = dics[this.Axis];
						// Removes the row at position Index-1. Its points are removed only when
						// both point lists match the table length; later rows are renumbered, and
						// Index moves to index-2, e.g. deleting row 3 sets 1 and deleting row 1
						// sets 0. Disabled while the shown table is empty.
						if (index - 1 >= 0) {
							if (t.Count != 0 &&
							    PositiveErrPoints.Count == t.Count &&
							    NegativeErrPoints.Count == t.Count) {
								PositiveErrPoints.RemoveAt(index - 1);
								NegativeErrPoints.RemoveAt(index - 1);
							}
							t.RemoveAt(index - 1);
							for (int i = index - 1; i < t.Count; i++) {
								t[i].Index = i + 1;
							}
							Index = index > 1 ? index - 2 : 0;
						}
						OnPropertyChanged("AverageBackLash");
					}, o=>{
						if (ShowList.Count <= 0) {
							return false;
						}
						return true;
					}));
			}
		}
		
		//删除全部
		private ICommand deleteAllCommand;
		public ICommand DeleteAllCommand 
		{
			get{
				return deleteAllCommand ?? (deleteAllCommand = new RelayCommand(
					() => {
						// Clears only the current axis's table and its points.
						ClearErrPoints();
						dics[this.Axis].Clear();
						Index = 0;
						OnPropertyChanged("AverageBackLash");
					}, () =>{
						if (ShowList.Count <= 0) {
							return false;
						}
						return true;
					}));
			}
		}
		
		//重排序
		private ICommand sortCommand;
		public ICommand SortCommand 
		{
			get{
				return sortCommand ?? (sortCommand = new RelayCommand(
					() => {
						// Disabled while the shown table is empty.
						Sort(this.Axis);
					}, () =>{
						if (ShowList.Count <= 0) {
							return false;
						}
						return true;
					}));
			}
		}
		
		//导入文件
		private ICommand importCommand;
		public ICommand ImportCommand
		{
			get{
				return importCommand ?? (importCommand = new RelayCommand(
					() => {
						try {
							//实例化OpenFileDialog类
							System.Windows.Forms.OpenFileDialog OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
							OpenFileDialog.AddExtension = true;
							OpenFileDialog.Filter = ResourceService.GetString("NcTune.AxesErrEditor.AllFile") +
								"(*.*) | *.*;|" +
								ResourceService.GetString("NcTune.AxesErrEditor.SupportFormat") +
								"(*.lin;*.rtl;*.REN;*.pos;*.cmp;*.dat;*.xml)|*.lin;*.rtl;*.REN;*.pos;*.cmp;*.dat;*.xml;|LIN" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") +
								"(*.lin)|*.lin|RTL" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") +
								"(*.rtl)|*.rtl|REN" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") +
								"(*.REN)|*.REN|POS" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") + 
								"(*.pos)|*.pos|CMP" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") + 
								"(*.cmp)|*.cmp|DAT" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") +
								"(*.dat)|*.dat|XML" +
								ResourceService.GetString("NcTune.AxesErrEditor.File") + 
								"(*.xml)|*.xml";
							// Index 2 preselects the supported-formats filter.
							OpenFileDialog.FilterIndex = 2 ;
							OpenFileDialog.RestoreDirectory = true ;
							if (OpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
								
								//获取用户选择文件的路径和文件名
								string fileName = OpenFileDialog.FileName;
								//检查文件是否存在
								if(!File.Exists(fileName)){
									LogService.Log.Warning(ResourceService.GetString("NcTune.AxesErrEditor.ImportFailMiss"));
									return ;
								}
								string _ = "";
								
								//获得文件的扩展名，用于以xml格式解析*.xml和*.dat
								string sExtension = Path.GetExtension(fileName).ToLower();
								// .xml and .dat files go to the own XML reader, and every other
								// extension goes to ImportForgeinFile.
								var xmlFormat = sExtension.Equals(".xml") || sExtension.Equals(".dat");
								
								//正在导入
								isFileImporting = true;
								var result = ImportFile(fileName, false, xmlFormat, out _);
								isFileImporting = false;
								
								if (!result) {
									LogService.Log.Warning(_);
									return ;
								}
								
								LogService.Log.Information(_);
								
								// Validates every axis after a successful import and logs the
								// failing axis names.
								if (!CheckDics()) {
									string axes = "";
									foreach (var item in wrongDataAxes) {
										axes += item;
									}
									LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongData"), axes));
								}
								
								//refresh the backlash
								OnPropertyChanged("AverageBackLash");
							}
						} catch (Exception ex) {
							LogService.Log.Error(ex.Message);
						}
					}
				));
			}
		}
		
		//导出文件
		private ICommand exportCommand;
		public ICommand ExportCommand
		{
			get{
				return exportCommand ?? (exportCommand = new RelayCommand(
					() => {
						try {
							
							//启用错误
							if (hasError) {
								LogService.Log.Warning("存在错误数据，请检查！");
								return ;
							}
							
							//检查数据错误
							if (!CheckDics()) {
								string axes = "";
								foreach (var item in wrongDataAxes) {
									axes += item;
								}
								LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongData"), axes));
								return ;
							}
							
							//实例化SaveFileDialog类
							System.Windows.Forms.SaveFileDialog SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
							
							SaveFileDialog.AddExtension = true;
							SaveFileDialog.Filter = "丝杠误差文件|*.xml";
							SaveFileDialog.FilterIndex = 1;
							SaveFileDialog.FileName = "axeserr.xml";
							SaveFileDialog.RestoreDirectory = true;
							
							if (SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
								//导出
								if (!ExportFile(SaveFileDialog.FileName)) {
									LogService.Log.Warning(ResourceService.GetString("NcTune.AxesErrEditor.ExportFail"));
									return ;
								}
								LogService.Log.Information(ResourceService.GetString("NcTune.AxesErrEditor.ExportSuccess"));
								
							}
						} catch (Exception ex) {
							
							// 记录日志
							LogService.Log.Error(ex.Message);
						}
						
					})
				);
			}
		}
		
		//还原数据
		private ICommand restoreCommand;
		public ICommand RestoreCommand
		{
			get{
				return restoreCommand ?? (restoreCommand = new RelayCommand(
					() => {
						try {
							// Reloads the configured file as a restore, which replaces tables
							// without prompts, then shows the first axis and flags every row that
							// differs from the baseline taken in Initialize.
							if (!File.Exists(axesErrFilePath)) {
								LogService.Log.Warning(ResourceService.GetString("NcTune.AxesErrEditor.RestoreFailMiss"));
								return ;
							}
							string _ = "";
							
							//正在导入
							isFileImporting = true;
							var result = ImportFile(axesErrFilePath, true, true, out _);
							isFileImporting = false;
							
							if (!result) {
								LogService.Log.Warning(_);
								return ;
							}
							LogService.Log.Information(_);
							
							//跳转到第一个轴
							this.Axis = AxesList[0];
							
							//比较数据
							CompareDics(initialDics, dics);
						} catch (Exception ex) {
							
							// 记录日志
							LogService.Log.Error(ex.Message);
						}
					})
				);
			}
		}
		
		//保存文件
		private ICommand saveCommand;
		public ICommand SaveCommand
		{
			get{
				return saveCommand ?? (saveCommand = new RelayCommand(
					() => {
						try {
							//启用错误
							if (hasError) {
								LogService.Log.Warning("存在错误数据，请检查！");
								return ;
							}
							
							//检查数据错误
							if (!CheckDics()) {
								string axes = "";
								foreach (var item in wrongDataAxes) {
									axes += item;
								}
								LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongData"), axes));
								return ;
							}
							
							// Writes to the configured path rather than asking for one, then
							// passes that path to PhoenixDelegate.Set under the ImportALECFile key
							// only after the write succeeds.
							if (!ExportFile(axesErrFilePath)) {
								LogService.Log.Warning(ResourceService.GetString("NcTune.AxesErrEditor.ApplicationFail"));
								return ;
							}
							PhoenixDelegate.Set("#Mcc.CompensatorALECDatas.ImportALECFile",
							                    axesErrFilePath);
						} catch (Exception ex) {
							// 记录日志
							LogService.Log.Error(ex.Message);
						}
						
					}, () =>{
						// Saving is enabled only while every channel is Idle; with no channels it
						// is enabled.
						for (int i = 0; i < channels.Count; i++) {
							if (channels[i].State != ChannelState.Idle) {
								return false;
							}
						}
						return true;
					})
				);
			}
		}
		#endregion
		
		#region Rule of checking data
		
		#region CopyDics
		/// <summary>
		/// 复制字典中的数据
		/// </summary>
		/// <param name="oldDics">
		/// 原始的字典
		/// </param>
		/// <param name="newDics">
		/// 目标字典
		/// </param>
		#endregion
		private void CopyDics(Dictionary<string, ObservableCollection<MeasureMent>> oldDics,
		                      Dictionary<string, ObservableCollection<MeasureMent>> newDics)
		{
			// Copies Nominal, Positive and Negative into new objects, passing Index-1 to the
			// constructor; Add throws if a key already exists in newDics, so the target must start
			// empty, as the fresh one from Initialize does.
			foreach (var key in oldDics.Keys) {
				var list = oldDics[key];
				newDics.Add(key, new ObservableCollection<MeasureMent>());
				foreach (var item in list) {
					var measureMent = new MeasureMent(item.Index - 1, 1);
					measureMent.nominal = item.Nominal;
					measureMent.positive = item.Positive;
					measureMent.negative = item.Negative;
					newDics[key].Add(measureMent);
				}
			}
		}
		
		#region CompareDics
		/// <summary>
		/// 比较字典中的数据，标记修改过的数据
		/// </summary>
		/// <param name="oldDics">
		/// 原始字典
		/// </param>
		/// <param name="newDics">
		/// 目标字典
		/// </param>
		#endregion
		private void CompareDics(Dictionary<string, ObservableCollection<MeasureMent>> oldDics,
		                         Dictionary<string, ObservableCollection<MeasureMent>> newDics)
		{
			// Iterates the baseline's keys, so newDics must hold each of them. Rows are paired by
			// position up to the shorter table, and rows beyond the baseline's length get every
			// flag; e.g. 5 baseline rows against 7 current rows compares 0..4 and fully flags 5
			// and 6.
			foreach (var key in oldDics.Keys) {
				var oldDicsList = oldDics[key];
				var newDicsList = newDics[key];
				int oldListCount = oldDicsList.Count;
				int newListCount = newDicsList.Count;
				int count = oldListCount > newListCount ? newListCount : oldListCount;
				//遍历list中的value
				for (int j = 0; j < count; j++) {
					var value_ = oldDicsList[j];
					var value__ = newDicsList[j];
					// A changed Nominal flags the nominal and both error cells; a changed Positive
					// or Negative flags that value, its error and the reverse gap.
					if (value_.Nominal != value__.Nominal) {
						value__.IsNominalModify = true;
						value__.IsPositiveErrModify = true;
						value__.IsNegativeErrModify = true;
					}
					if (value_.Positive != value__.Positive) {
						value__.IsPositiveModify = true;
						value__.IsPositiveErrModify = true;
						value__.IsReverseGapModify = true;
					}
					if (value_.Negative != value__.Negative) {
						value__.IsNegativeModify = true;
						value__.IsNegativeErrModify = true;
						value__.IsReverseGapModify = true;
					}
				}
				if (newListCount > oldListCount) {
					for (int j = oldListCount; j < newListCount; j++) {
						var value__ = newDicsList[j];
						value__.IsNominalModify = true;
						value__.IsPositiveErrModify = true;
						value__.IsNegativeErrModify = true;
						value__.IsPositiveModify = true;
						value__.IsReverseGapModify = true;
						value__.IsNegativeModify = true;
						value__.IsReverseGapModify = true;
					}
				}
			}
		}
		
		#region CheckSorting
		/// <summary>
		/// 检查错误数据
		/// </summary>
		/// <returns>
		/// 是否正确
		/// </returns>
		#endregion
		#region Specification of data
		#region CheckDics
		// 检查整个地字典
		private bool CheckDics()
		{
			// Checks every axis even after the first failure, so each failing axis is logged and
			// recorded.
			bool result = true;
			foreach (var key in this.dics.Keys) {
				bool checkProperly = CheckList(key);
				if (!checkProperly) {
					wrongDataAxes.Add(key);
				}
				//只要有一个轴数据不正确则为不正确
				result &= checkProperly;
			}
			return result;
		}
		#endregion
		
		#region CheckList
		// 检查字典中指定轴数据状态
		private bool CheckList(string axes)
		{
			#region 变量声明
			ObservableCollection<MeasureMent> target = dics[axes];
			bool result = true;
			#endregion
			//Coment: 校验名义位置有没有重复，
			//如果有则报错（这里仅仅打印了错误，并没有其他的处理）
			if (target.GroupBy(l => l.Nominal).
			    Where(g => g.Count() > 1).Count() > 0) {
				result = false;
				LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongPosition"), axes));
			}
			//Coment: 校验误差是否超出范围，名义位置是否按顺序排列
			double frontValue = double.MinValue;
			foreach (var item in target) {
				if (item.PositiveErr > Err_Modulus ||
				    item.PositiveErr < -Err_Modulus ||
				    item.NegativeErr > Err_Modulus ||
				    item.NegativeErr < -Err_Modulus) {
					result = false;
					LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.OverRange"),
					                                     axes, item.Index, Err_Modulus, Err_Modulus));
				}
				if (item.Nominal < frontValue) {
					result = false;
					LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.AxesErrEditor.WrongSort"),
					                                     axes, item.Index));
				}
				frontValue = item.Nominal;
			}
			// Keeps wrongDataAxes in step with the latest check, so an axis that now passes is
			// removed.
			if (result) {
				wrongDataAxes.Remove(axes);
			}else{
				wrongDataAxes.Add(axes);
			}
			return result;
			
		}
		#endregion
		#endregion
		#endregion
		
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event with the given name string, so renaming a bound property also needs its
		/// string updated at every call.
		/// </summary>
		public void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
