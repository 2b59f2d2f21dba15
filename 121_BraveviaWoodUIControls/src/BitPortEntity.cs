/*
 * Wraps a BitPortInfo as a bindable row for the input/output port list: getters read straight
 * through to the wrapped info, and setters write to it and then raise change notifications so
 * bound views re-read it. A text-only constructor makes header rows, which carry just NodeString
 * and no port info. The Path, MappingPortString and NodeString values are built once, cached in
 * private fields and reused. External code calls UpdateChanged after the underlying port changes
 * so the live view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls {
	/// <summary>
	/// 输入输出端口列表数据源
	/// </summary>
	public class BitPortEntity : ObservableObject {

		/// <summary>
		/// Stays null for header rows built with the text constructor, so only NodeString and
		/// IsOnline are meant for those rows.
		/// </summary>
		BitPortInfo bitPortInfo;

		public string ID { get; set; } = null;
		/// <summary>
		/// 备注
		/// </summary>
		public string Tag { get; set; } = string.Empty;
		string path = string.Empty;
		string mappingPortString = string.Empty;
		const string Split_String = "/";
		/// <summary>
		/// Shared buffer reused by every MappingPortString build; it is cleared before each use.
		/// </summary>
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string nodeString = string.Empty;

		/// <summary>
		/// 表头，仅用于导出
		/// </summary>
		public bool IsOutTitle { get; set; } = false;
		/// <summary>
		/// 表头构造函数
		/// </summary>
		/// <param name="text"></param>
		internal BitPortEntity(string text) {
			nodeString = text;
			IsNode = true;
		}
		/// <summary>
		/// 构造，实时数据块
		/// </summary>
		/// <param name="info"></param>
		public BitPortEntity(BitPortInfo info) {
			bitPortInfo = info;
			MappingPorts = new List<string>();
			// Copies the LogicMap keys in their enumeration order; this order is the order they
			// are later joined in.
			foreach (var o in bitPortInfo.LogicMap) {
				MappingPorts.Add(o.Key);
			}
		}
		/// <summary>
		/// 构造，有ID的版块
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ID"></param>
		/// <param name="tag"></param>
		public BitPortEntity(BitPortInfo info, string ID, string tag) {
			bitPortInfo = info;
			this.ID = ID;
			this.Tag = tag;
			MappingPorts = new List<string>();
			foreach (var o in bitPortInfo.LogicMap) {
				MappingPorts.Add(o.Key);
			}
			// Appended after the map keys. MappingPortString joins only as many entries as
			// LogicMap has keys, so "ID" is left out of the joined text.
			MappingPorts.Add("ID");
		}

		public bool IsNode { get; set; }

		/// <summary>
		/// 端口路径
		/// </summary>
		public string Path {
			get {
				// Removes every "Phoenix.G." occurrence and caches the result, e.g.
				// "Phoenix.G.IO.X1" becomes "IO.X1".
				if (string.IsNullOrWhiteSpace(path)) path = bitPortInfo.Path.Replace("Phoenix.G.", "");
				return path;
			}
		}

		/// <summary>
		/// 端口功能名
		/// </summary>
		public string Desc { get { return bitPortInfo.Desc; } }
		/// <summary>
		/// 端口值
		/// </summary>
		public bool Value { get { return bitPortInfo.Value; } }
		/// <summary>
		/// 端口映射的命令，对实时状态窗无意义，主要用于数据导出
		/// </summary>
		public List<string> MappingPorts { get; private set; }
		/// <summary>
		/// 端口映射的命令，对实时状态窗无意义，主要用于数据导出
		/// </summary>
		public string MappingPortString {
			get {
				if (string.IsNullOrEmpty(mappingPortString)) {
					sb.Clear();
					// With keys A and B the loop gives "A/B". An empty map gives "", which is not
					// cached, so the string is rebuilt on every read.
					int count = bitPortInfo.LogicMap.Keys.Count;
					for (int i = 0; i < count; i++) {
						if (i == count - 1) sb.Append(MappingPorts[i]);
						else sb.Append(MappingPorts[i] + Split_String);
					}
					mappingPortString = sb.ToString();
				}
				return mappingPortString;
			}
		}

		/// <summary>
		/// 端口极性
		/// </summary>
		public bool Polarity { get { return bitPortInfo.Polarity; } }
		/// <summary>
		/// 设置改变端口极性
		/// </summary>
		public bool ExchangePolarity {
			set {
				// Only true has an effect; false is ignored.
				if (!value) return;
				bitPortInfo.ExchangePolarity = true;
				// The info object flips the polarity itself, so these notifications make bindings
				// re-read both values.
				OnPropertyChanged("Polarity");
				OnPropertyChanged("PolarityString");
			}
		}
		/// <summary>
		/// 端口极性描述
		/// </summary>
		public string PolarityString { get { return bitPortInfo.PolarityString; } }

		/// <summary>
		/// 触发测试时的端口值
		/// </summary>
		public bool? Test {
			get {
				return bitPortInfo.Test;
			}
			set {
				bitPortInfo.Test = value;
				// Value is raised as well as Test, so views showing the port value re-read it
				// after a test state is set.
				OnPropertyChanged("Value");
				OnPropertyChanged("Test");
			}
		}

		/// <summary>
		/// 是否滤波
		/// </summary>
		public bool IsFilter {
			get {
				return bitPortInfo.IsFilter;
			}
			set {
				bitPortInfo.IsFilter = value;
				OnPropertyChanged("IsFilter");
			}
		}
		/// <summary>
		/// 滤波间隔
		/// </summary>
		public ushort SampleInterval {
			get { return bitPortInfo.SampleInterval; }
			set {
				bitPortInfo.SampleInterval = value;
				OnPropertyChanged("SampleInterval");
				OnPropertyChanged("SampleString");
			}
		}
		/// <summary>
		/// 滤波间隔描述
		/// </summary>
		public string SampleString { get { return bitPortInfo.SampleString; } }

		/// <summary>
		/// 端口是否只读
		/// </summary>
		public bool IsReadOnly {
			get { return bitPortInfo.IsReadOnly; }
			set {
				bitPortInfo.IsReadOnly = value;
				OnPropertyChanged("IsReadOnly");
			}
		}
		/// <summary>
		/// 端口类型 true - 输出端口
		/// </summary>
		public bool IsOutBitPort { get { return bitPortInfo.IsOutBitPort; } }


		/// <summary>
		/// 端口对映的设备是否在线
		/// </summary>
		public bool IsOnline => bitPortInfo != null && bitPortInfo.IsOnline;
		/// <summary>
		/// 实时端口是否可视
		/// </summary>
		public bool IsVisible { get => bitPortInfo.IsVisible; }

		/// <summary>
		/// 代码复用时候，指定端口名
		/// </summary>
		public string NodeString {
			get {
				// Header rows return their constructor text. Port rows fall through and cache a
				// localized input or output label chosen by IsOutBitPort.
				if (!string.IsNullOrWhiteSpace(nodeString)) return nodeString;
				else {
					nodeString = IsOutBitPort ? Localizer.LS("UI.Controls.OutputPort", "输出端口") : Localizer.LS("UI.Controls.InputPort", "输入端口");
					return nodeString;
				}
			}
		}
		/// <summary>
		/// 暴露，支持外部界面事件更新
		/// </summary>
		internal void UpdateChanged() {
			// Only re-announces properties whose data lives in bitPortInfo; nothing is copied or
			// recomputed here.
			OnPropertyChanged("Value");
			OnPropertyChanged("IsReadOnly");
			OnPropertyChanged("IsReadOnly");
			OnPropertyChanged("PolarityString");
			OnPropertyChanged("IsFilter");
			OnPropertyChanged("SampleInterval");
			OnPropertyChanged("SampleString");
			OnPropertyChanged("IsOnline");
		}
	}
}
