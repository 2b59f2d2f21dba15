/*
 * Base node of the ladder and FBD graph built from parsed body objects. Constructors read the id
 * and vertical position through dynamic access to the XML object's localId and position.y.
 * FillPointIn then links nodes in both directions by each connection's refLocalId, and derived
 * elements generate code in dependency order, guarded by IsCodeGenerated. GetVariableType resolves
 * operand text to a Variable, registering refer variables and network levels on the current
 * program as a side effect; CheckExperssion adds read and write rules on top of it.
 */
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
	using Microsoft.CSharp.RuntimeBinder;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Xml.Serialization;

	public class Element : IComparable
	{
		[XmlAttribute]
		public ulong LocalId;

		public string Error;

		[XmlIgnore]
		public readonly object Obj;

		[XmlIgnore]
		public readonly ulong ID;

		[XmlIgnore]
		public readonly decimal Y;

		private string expression;

		[XmlIgnore]
		public Func<string> VariableFunc;

		/// <summary>
		/// 调试环境初始赋值
		/// </summary>
		private string debugInit = string.Empty;

		public Element()
		{
		}

		/// <summary>
		/// Sets only LocalId and Error and leaves ID, OwnerLadder and the point lists unset;
		/// RET(ulong id) uses this form.
		/// </summary>
		public Element(ulong id, string error = "")
		{
			this.LocalId = id;
			this.Error = error;
		}

		public Element(Ladder ownerLadder, ulong id, decimal y = 0)
		{
			this.OwnerLadder = ownerLadder;
			this.ID = id;
			this.Y = y;
			this.PointIns = new List<Element>();
			this.PointOuts = new List<Element>();
		}

		/// <summary>
		/// obj must expose localId and position.y; if a member is missing at run time, the dynamic
		/// binder throws a RuntimeBinderException.
		/// </summary>
		public Element(Ladder ownerLadder, object obj)
		{
			this.OwnerLadder = ownerLadder;
			this.Obj = obj;
			this.ID = ((dynamic)obj).localId;
			this.Y = ((dynamic)obj).position.y;
			this.PointIns = new List<Element>();
			this.PointOuts = new List<Element>();
		}

		[XmlIgnore]
		public Ladder OwnerLadder { get; private set; }

		[XmlIgnore]
		public bool IsCodeGenerated { get; set; }

		[XmlIgnore]
		public bool IsDebuggingCodeGenerated { get; set; }

		[XmlIgnore]
		public string DebuggingName { get; set; }

		/// <summary>
		/// Stored trimmed; assigning null is ignored, and the previous value stays.
		/// </summary>
		public string Expression
		{
			get { return expression; }
			set
			{
				if (value != null)
				{
					expression = value.Trim();
				}
			}
		}

		[XmlIgnore]
		public string FormalParameter { get; set; }

		[XmlIgnore]
		public Variable Variate { get; set; }

		[XmlIgnore]
		public List<Element> PointIns { get; set; }

		[XmlIgnore]
		public List<Element> PointOuts { get; set; }

		[XmlIgnore]
		public bool IsNOT
		{
			get { return (this is Contact) && string.IsNullOrEmpty(Expression); }
		}

		[XmlIgnore]
		/// <summary>
		/// 调试环境初始赋值
		/// </summary>
		public string DebugInit
		{
			get { return debugInit; }
			// The assignment is ignored while the expression names an object path whose IOAttr is
			// Default, so such elements keep their earlier initial value.
			set
			{
				if (IsExpressionOnlyWrite)
					return;
				debugInit = value;
			}
		}

		/// <summary>
		/// Expression为对象路径并且IOAttr属性为Default
		/// </summary>
		[XmlIgnore]
		internal bool IsExpressionOnlyWrite
		{
			// False when the path does not resolve to a type item, or when its IOAttr is anything
			// other than Default.
			get
			{
				var ti = Compiler.GetObjectTypeItem(expression);
				if (ti == null || ti.IOAttr != PlcIO.Default)
					return false;
				return true;
			}
		}

		public override string ToString()
		{
			return ID.ToString();
		}

		/// <summary>
		/// Each connection whose refLocalId matches an element in list is added once to PointIns,
		/// and that source is told to list this element as an output. Unmatched ids and
		/// non-connection items are skipped. FormalParameter is overwritten on every new link, so
		/// with several connections it holds the last link's value.
		/// </summary>
		public virtual void FillPointIn(List<Element> list)
		{
			dynamic dynamicObj = Obj;
			if (dynamicObj == null || dynamicObj.connectionPointIn == null || dynamicObj.connectionPointIn.Items == null)
				return;

			dynamic conns = dynamicObj.connectionPointIn.Items;
			foreach (var c in conns)
			{
				connection conn = c as connection;
				if (conn != null)
				{
					Element element = list.FirstOrDefault(e => e.ID == conn.refLocalId);
					if (element != null && !PointIns.Contains(element))
					{
						FormalParameter = conn.formalParameter;

						PointIns.Add(element);
						element.FillPointOut(this);
					}
				}
			}
		}

		/// <summary>
		/// Puts an element made by merging in place of the ones it stands for: it takes their inputs and outputs,
		/// and they list it as well.
		/// </summary>
		protected void Wire(IEnumerable<Element> pointIns, IEnumerable<Element> pointOuts)
		{
			// Iterates over copies, so the caller may pass this element's own lists, or lists that
			// grow as links are added.
			foreach (var e in pointIns.ToList())
			{
				if (!PointIns.Contains(e)) PointIns.Add(e);
				if (!e.PointOuts.Contains(this)) e.PointOuts.Add(this);
			}
			foreach (var e in pointOuts.ToList())
			{
				if (!PointOuts.Contains(e)) PointOuts.Add(e);
				if (!e.PointIns.Contains(this)) e.PointIns.Add(this);
			}
		}

		public virtual void FillPointOut(Element element)
		{
			if (!PointOuts.Contains(element))
			{
				PointOuts.Add(element);
			}
		}

		public virtual void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debugingline, List<ulong> debuginglineId,
			NetworkLevel level)
		{
		}

		internal virtual void GenerateDebuggingCode(List<string> lines, List<ulong> lineId)
		{
		}

		/// <summary>
		/// Resolution failure is an Error. A refer variable records whether it is read. Reading one
		/// whose IOAttr is Default is rejected; otherwise its path is queued through
		/// AddPreReadLine. Writing one marked R is rejected. Constants and expressions may be read
		/// but never written, and all other variable kinds pass without further checks.
		/// </summary>
		public void CheckExperssion(string expression, bool read, bool write, NetworkLevel level)
		{
			//检查能否确定expression是变量，常量或者表达式！然后添加到局部变量列表，否则参数校验异常！
			if (GetVariableType(expression, level))
			{
				if (Variate is ReferVar)
				{
					ReferVar var = Variate as ReferVar;
					var.HasRead = read;
					if (read)
					{
						if (var.TypeInfo.IOAttr == PlcIO.Default)
						{
							throw new ElementException(OwnerLadder.OwnerBody, string.Format("{0}不能作为输入", expression), ID,
								CompileFlag.Error);
						}
						else
						{
							Program.curProgram.AddPreReadLine(var.Path);
						}
					}

					//校验引用的变量是否为 only read
					if (write && var.TypeInfo.IOAttr == PlcIO.R)
					{
						throw new ElementException(OwnerLadder.OwnerBody, string.Format("{0}不能作为输出", expression), ID,
							CompileFlag.Error);
					}
				}
				else if (Variate is ConstVar || Variate is ExpressionVar)
				{
					if (write)
					{
						throw new ElementException(OwnerLadder.OwnerBody, string.Format("{0}常量或表达式不能作为输出", expression), ID,
							CompileFlag.Error);
					}
				}
			}
			else
			{
				throw new ElementException(OwnerLadder.OwnerBody, string.Format("{0}变量类型解析失败", expression), ID, CompileFlag.Error);
			}
		}

		/// <summary>
		/// Tries each interpretation in a fixed order and stops at the first hit: local variables,
		/// FB inputs and outputs, refer variables by name, globals, boolean literals, null, quoted
		/// strings, numbers, object paths, plus-only expressions, then other arithmetic. On success
		/// the match is left in Variate.
		/// </summary>
		public bool GetVariableType(string path, NetworkLevel level)
		{
			//先判断local variable是否存在
			if (OwnerLadder.OwnerBody.OwnerPou.LocalVars.ContainsKey(path))
			{
				Variate = OwnerLadder.OwnerBody.OwnerPou.LocalVars[path];
				// Function block and localized string locals are skipped. Every other local is
				// cast to LocalVar and records each network level that uses it.
				if (!(Variate is FunctionBlockVar) && !(Variate is LocalizedStringVar))
				{
					((LocalVar)Variate).AssociatedNetworkLevels.Add(level);
				}
				return true;
			}

			if (OwnerLadder.OwnerBody.OwnerPou is FunctionBlock)
			{
				FunctionBlock fb = OwnerLadder.OwnerBody.OwnerPou as FunctionBlock;
				if (fb.IVars.ContainsKey(path))
				{
					Variate = fb.IVars[path];
					return true;
				}
				if (fb.OVars.ContainsKey(path))
				{
					Variate = fb.OVars[path];
					return true;
				}
			}

			//判断是否在refer变量里
			ReferVar rv = Program.curProgram.GetReferVarByName(path);
			if (rv != null)
			{
				Variate = rv;
				return true;
			}

			if (Program.curProgram.GlobalVars.ContainsKey(path))
			{
				GlobalVar gVar = Program.curProgram.GetGlobalVarByName(path);
				// TargetNetworkLevel accumulates every level that touches the global, while
				// CurrentNetworkLevel holds the latest one. GlobalVar.CallName reads
				// CurrentNetworkLevel to choose the level container, so the call name must be
				// taken after this lookup.
				gVar.TargetNetworkLevel = level | gVar.TargetNetworkLevel;
				gVar.CurrentNetworkLevel = level;
				Variate = gVar;
				return true;
			}

			if (path == "true" || path == "false" || path == "True" || path == "False")
			{
				Variate = new ConstVar(path.ToLower(), "System.Boolean");
				return true;
			}

			if (path.ToLower() == "null")
			{
				Variate = new ConstVar(path.ToLower(), "System.String");
				return true;
			}

			if (path.StartsWith("\"") && path.EndsWith("\""))
			{
				Variate = OwnerLadder.OwnerBody.OwnerPou.AddLocalizedStringVar(path);
				return true;
			}

			double dValue = 0;
			// Anything double.TryParse accepts, such as "-5", becomes a Double constant kept in
			// its original spelling.
			if (double.TryParse(path, out dValue))
			{
				Variate = new ConstVar(path, "System.Double");
				return true;
			}

			//判断是否为路径
			var tItem = Compiler.GetObjectTypeItem(path);
			// An unknown object path gets one refer variable, named by CompilerHelper.GenerateName
			// and registered on the program. Later lookups of the same path reuse it, and its
			// levels are updated the same way as a global's.
			if (tItem != null)
			{
				var rvPath = Program.curProgram.GetReferVarByPath(tItem.Path);
				if (rvPath == null)
				{
					string name = CompilerHelper.GenerateName(tItem.Path);
					rvPath = new ReferVar(name, tItem.Path);
					rvPath.Init();
					Program.curProgram.AddReferVar(name, rvPath);
				}

				Variate = rvPath;
				rvPath.TargetNetworkLevel = level | rvPath.TargetNetworkLevel;
				rvPath.CurrentNetworkLevel = level;
				return true;
			}

			//判断是否为expression，把expression里子项替换掉
			if (path.Contains('+') && path.IndexOfAny(new char[] { '-', '*', '/' }) <= -1)
			{
				string type = "System.Double";
				string[] paths = path.Split(new[] { '(', '+', ')' });
				for (int i = 0; i < paths.Length; i++)
				{
					string curPath = paths[i].Trim();
					if (curPath.Length == 0)
						continue;
					if (GetVariableType(curPath, level))
					{
						if (Define.StringTypes.Contains(Variate.Type))
						{
							type = "System.String";
						}
						curPath = Variate.CallName;
						// The operand text is matched literally and only its first match is
						// replaced, so each operand is rewritten once, in order, with its call
						// name.
						Regex reg = new Regex(Regex.Escape(paths[i]));
						path = reg.Replace(path, curPath, 1);
					}
					else
					{
						return false;
					}
				}
				Variate = new ExpressionVar(path, type);
				return true;
			}

			// Operands are split on parentheses and the four operators. Each must resolve to a
			// number type, and the result is always a Double expression.
			if (path.IndexOfAny(new char[] { '+', '-', '*', '/' }) > -1)
			{
				string[] paths = path.Split(new[] { '(', '+', '-', '*', '/', ')' });
				for (int i = 0; i < paths.Length; i++)
				{
					var curPath = paths[i].Trim();
					if (curPath.Length == 0)
						continue;
					if (GetVariableType(curPath, level))
					{
						if (!Define.NumberTypes.Contains(Variate.Type))
							return false;
						curPath = Variate.CallName;
						Regex reg = new Regex(Regex.Escape(paths[i]));
						path = reg.Replace(path, curPath, 1);
					}
					else
					{
						return false;
					}
				}
				Variate = new ExpressionVar(path, "System.Double");
				return true;
			}

			Variate = null;

			return false;
		}

		/// <summary>
		/// Maps the XML object's unqualified type name to an element class; any other kind returns
		/// null.
		/// </summary>
		public static Element GetElement(Ladder ladder, object o, NetworkLevel level)
		{
			switch (o.GetType().Name)
			{
				case "bodyLDContact":
					return new Contact(ladder, o as bodyLDContact, level);

				case "bodyLDCoil":
					return new Coil(ladder, o as bodyLDCoil, level);

				case "bodyFBDBlock":
					return new Block(ladder, o as bodyFBDBlock, level);

				case "bodyLDLeftPowerRail":
					return new LeftPowerRail(ladder, o as bodyLDLeftPowerRail, level);

				case "bodyFBDInVariable":
					return new InVariable(ladder, o as bodyFBDInVariable, level);

				case "bodyFBDOutVariable":
					return new OutVariable(ladder, o as bodyFBDOutVariable, level);

				case "bodyFBDInOutVariable":
					return new InOutVariable(ladder, o as bodyFBDInOutVariable, level);

				case "bodyFBDReturn":
					return new RET(ladder, o as bodyFBDReturn, level);

				default:
					return null;
			}
		}

		public int CompareTo(object obj)
		{
			// A null or non-Element argument leaves e null, and the resulting
			// NullReferenceException is rethrown unchanged.
			try
			{
				var e = obj as Element;
				// This orders by Y only. Equal Y values compare as 0.
				return this.Y.CompareTo(e.Y);
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		#region For Debugging

		public virtual void SetPointIn(bool value, int index = 0) { }
		public virtual void SetPointOut(bool value) { }
		public virtual void SetState(bool value) { }
		public virtual void SetVariable(string value, int index = 0) { }

		/// <summary>
		/// Only the first function supplied is kept; later calls do nothing.
		/// </summary>
		public virtual void SetVariableFunc(Expression<Func<string>> setFunc)
		{
			if (this.VariableFunc == null)
			{
				this.VariableFunc = this.FormatSetVariableFunc(setFunc);
			}
		}

		/// <summary>
		/// 转换为调试环境传递函数
		/// </summary>
		/// <param name="setFunc"></param>
		/// <returns></returns>
		protected Func<string> FormatSetVariableFunc(Expression<Func<string>> setFunc)
		{
			// Handles lambdas whose body calls a method on a field or property of a constant
			// object, which is how captured variables appear in expression trees. That member is
			// matched against runtime PLC variables by DeclaringType.FullName + "." + member name.
			// The first unused match is linked to the member and marked used, so no other element
			// binds it, and a getter of its value replaces the lambda. Every other shape is simply
			// compiled.
			if (setFunc.Body is MethodCallExpression)
			{
				MethodCallExpression mcexp = setFunc.Body as MethodCallExpression;
				if (mcexp != null && mcexp.Object is MemberExpression)
				{
					MemberExpression mexp = mcexp.Object as MemberExpression;
					var nameSpace = mexp.Member.DeclaringType.FullName + '.' + mexp.Member.Name;
					foreach (var rt in Program.RTPLCData.Vars)
					{
						if (!rt.IsUsedInDebug && rt.CompiledName == nameSpace)
						{
							if (mexp.Expression is ConstantExpression)
							{
								//绑定成员至plc变量
								ConstantExpression c = mexp.Expression as ConstantExpression;
								MemberInfo m = mexp.Member;

								if (m.MemberType == MemberTypes.Property)
								{
									rt.LinkToPLCVar(c.Value.GetType().GetProperty(m.Name));
								}
								else if (m.MemberType == MemberTypes.Field)
								{
									rt.LinkToPLCVar(c.Value.GetType().GetField(m.Name));
								}
								else continue;

								rt.IsUsedInDebug = true;
								var externVar = rt;

								return () => externVar.GetValue();
							}
						}
					}
				}
			}

			return setFunc.Compile();
		}
		#endregion
	}
}
