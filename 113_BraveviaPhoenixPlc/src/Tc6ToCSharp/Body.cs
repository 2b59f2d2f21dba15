/*
 * Wraps one worksheet body of a POU for code generation, keeping the source body, its Ladder and
 * its owning Pou. It turns the Ladder's generated lines into the text of a C# method, opened by
 * early-return guards taken from the Pou's RET tables. Network and SubRoutine set the method
 * names. The LD list, with its indexer, Add and Sort, is the XML-serialised element list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp {
	[XmlType("Body")]
	public class Body {
		[XmlElement(typeof(Block))]
		[XmlElement(typeof(Coil))]
		[XmlElement(typeof(RET))]
		[XmlElement(typeof(Contact))]
		[XmlElement(typeof(InOutVariable))]
		[XmlElement(typeof(InVariable))]
		[XmlElement(typeof(LeftPowerRail))]
		[XmlElement(typeof(OutVariable))]
		public List<Element> LD;
		private readonly body OriginalBody;

		public Body(body body, Pou ownerPou, string bodyType) {
			this.OriginalBody = body;
			this.BodyName = body.WorksheetName;
			Ladder = new Ladder(this);
			OwnerPou = ownerPou;
			BodyType = bodyType;
		}

		[XmlIgnore]
		internal string BodyName {
			get;
			set;
		}

		[XmlIgnore]
		internal string BodyType {
			get;
			set;
		}

		[XmlIgnore]
		internal string Func {
			get;
			set;
		}
		/// <summary>
		/// 梯形图调试名
		/// </summary>
		[XmlIgnore]
		public string DebuggingName {
			get;
			set;
		}

		[XmlIgnore]
		public string DebuggingFunc {
			get;
			set;
		}

		[XmlIgnore]
		public Ladder Ladder {
			get;
			set;
		}

		[XmlIgnore]
		public Pou OwnerPou {
			get;
			set;
		}


		/// <summary>
		/// Func must read Function_ followed by an integer, as Network sets it, or int.Parse
		/// throws. The number N is the threshold: each RetDict entry whose value is below N becomes
		/// a guard. For example, Function_3 with RetDict {b5: 1} emits if (b5) return; before the
		/// ladder lines.
		/// </summary>
		public string GetFunctionString() {
			var result = new StringBuilder();
			var condition = int.Parse(Func.Replace("Function_", ""));
			result.AppendLine(string.Format("public void {0}()", Func));
			result.AppendLine("{");
			foreach (var kv in OwnerPou.RetDict) {
				if (kv.Value < condition) {
					result.AppendLine(string.Format("if ({0}) return;", kv.Key));
				}
			}
			foreach (var line in Ladder.Lines) {
				result.AppendLine(line);
			}
			result.AppendLine("}");
			return result.ToString();
		}

		/// <summary>
		/// Same shape for the debugging method, but each guard tests the .Value of a RetDebugDict
		/// key, and the body comes from Ladder.DebuggingLines.
		/// </summary>
		public string GetDebuggingString() {
			var result = new StringBuilder();
			var condition = int.Parse(DebuggingFunc.Replace("Debugging_", ""));
			result.AppendLine(string.Format("public void {0}()", DebuggingFunc));
			result.AppendLine("{");
			foreach (var kv in OwnerPou.RetDebugDict) {
				if (kv.Value < condition) {
					result.AppendLine(string.Format("if ({0}.Value) return;", kv.Key));
				}
			}
			foreach (var line in Ladder.DebuggingLines) {
				result.AppendLine(line);
			}
			result.AppendLine("}");
			return result.ToString();
		}

		public Body() {
		}

		public Body(string name) {
			Name = name;
			LD = new List<Element>(512);
		}

		[XmlAttribute]
		public string Name {
			get;
			set;
		}

		/// <summary>
		/// A linear scan that returns the first element with a matching LocalId, or null when none
		/// matches.
		/// </summary>
		public Element this[ulong id] {
			get {
				return LD.Find(e => e.LocalId == id);
			}
		}

		public void Add(Element element) {
			if (!LD.Contains(element))
				LD.Add(element);
		}

		public void Sort() {
			LD.Sort();
		}
	}

	public class Network : Body {
		public Network(body body, Pou ownerPou)
			: base(body, ownerPou, "Network") {
			// The count of OwnerPou.Networks at this moment is the index shared by all three
			// names; with two networks already listed, they all end in _2.
			this.Level = CompilerHelper.GetbodyNetworkLevel(body, ownerPou);
			this.Func = string.Format("Function_{0}", OwnerPou.Networks.Count);
			this.DebuggingFunc = string.Format("Debugging_{0}", OwnerPou.Networks.Count);
			this.DebuggingName = string.Format("Body_{0}", OwnerPou.Networks.Count);
		}

		public NetworkLevel Level {
			get;
			set;
		}
	}

	public class SubRoutine : Body {
		public SubRoutine(body body, Pou ownerPou) 
			:base (body, ownerPou, "SubRoutine") {
			this.Func = string.Format("Subroutine_{0}", BodyName);
			this.Events = new List<KeyValuePair<string, string>>();
		}

		internal List<KeyValuePair<string, string>> Events {
			get;
			set;
		}
	}
}
