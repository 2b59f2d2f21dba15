/*
 * Represents a ladder contact: either a plain boolean operand or a two-operand comparison. At
 * construction, Analyze splits the variable text on the comparison operator, resolves each part
 * into ActualVariables and checks the operand types. GenerateCode then emits bool b{ID} =
 * expression, wrapped in a DIF edge detector and a negation when the contact has them.
 * GenerateDebuggingCode adds SetState, SetPointIn and SetPointOut calls, plus SetVariableFunc
 * initialisers in DebugInit. The id-based constructor, Variable, VariableFunc and the setters hold
 * the debugging copy's state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class Contact : Element
    {
        private bool negated;

		private string[] splitArray;

		[XmlIgnore]
		public List<string> ActualVariables {
			get;
			set;
		}

        [XmlIgnore]
        public edgeModifierType edge;

        private string oper;

        /// <summary>
        /// Number of operand slots. Analyze sets it from the split count and the id-based
        /// constructor from varCount. It bounds the refresh loop in Variable and the index accepted
        /// by SetVariableFunc.
        /// </summary>
        private int pinNum;

        public bool State;

        public bool PointIn;

        public bool PointOut;

        private string[] variable;

        [XmlIgnore]
        public Func<string>[] VariableFunc;

        [XmlElement("Variable")]
        public string[] Variable {
			get {
                // Each read first overwrites every slot that has a VariableFunc with that
                // function's result, so the returned array shows the functions' current results.
                for (int i = 0; i < pinNum; i++)
                {
                    if (VariableFunc[i] != null)
                        variable[i] = VariableFunc[i]();
                }
				return variable;
			}
			set {
				variable = value;
			}
		}

		public Contact(Ladder ladder, ulong id)
			: base(ladder, id, 0) {
		}
		public Contact(Ladder ladder, bodyLDContact contact, NetworkLevel level)
			: base(ladder, contact) {
			edge = contact.edge;
			oper = CompilerHelper.GetContactOperation(contact, ladder.OwnerBody);
			negated = contact.negated;
			// Spaces are removed before Analyze splits the text, so "a >= b" splits the same way
			// as "a>=b".
			Expression = contact.variable.Replace(" ", "");
			this.ActualVariables = new List<string>();
			Analyze(level);
            this.DebuggingName = string.Format("{0}_Contact_{1}", this.OwnerLadder.OwnerBody.DebuggingName, this.ID);
		}
        public Contact()
        {
        }
        public Contact(ulong id, int varCount = 1)
            : base(id, "")
        {
            this.Variable = new string[varCount];
            this.VariableFunc = new Func<string>[varCount];
            this.pinNum = varCount;
        }
		public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level) {
			if (this.IsCodeGenerated)
				return;
			this.IsCodeGenerated = true;

            string expression = "";
            // oper none is a plain contact and uses only the first operand. Any comparison needs
            // two operands, e.g. gt with a and b gives a > b.
            if (oper == "none")
            {
                if (this.ActualVariables.Count == 0)
                {
                    throw new ElementException(this.OwnerLadder.OwnerBody, "触点需要一个操作数", this.ID, CompileFlag.Error);
                }
                expression = this.ActualVariables[0];
            }
            else
            {
                if (ActualVariables.Count < 2)
                {
                    throw new ElementException(this.OwnerLadder.OwnerBody, "比较运算需要2个操作数", this.ID, CompileFlag.Error);
                }
                switch (oper)
                {
                    case "eq":
                    case "seq":
                        expression = ActualVariables[0] + " == " + ActualVariables[1];
                        break;
                    case "neq":
                    case "sneq":
                        expression = ActualVariables[0] + " != " + ActualVariables[1];
                        break;
                    case "gt":
                        expression = ActualVariables[0] + " > " + ActualVariables[1];
                        break;
                    case "lt":
                        expression = ActualVariables[0] + " < " + ActualVariables[1];
                        break;
                    case "ge":
                        expression = ActualVariables[0] + " >= " + ActualVariables[1];
                        break;
                    case "le":
                        expression = ActualVariables[0] + " <= " + ActualVariables[1];
                        break;
                }
            }

			if (edge != edgeModifierType.none) {
				// Each edge contact gets its own DIF local, e.g. Function_1_Dif_9, and the
				// expression is wrapped in its DifP or DifN call.
				var difExpression = string.Format("{0}_Dif_{1}", this.OwnerLadder.OwnerBody.Func, this.ID);
				var dif = this.OwnerLadder.OwnerBody.OwnerPou.AddLocalVar(difExpression, "DIF", "new DIF()");
				switch (edge) {
					case edgeModifierType.falling:
						expression = dif.DeclareName + ".DifN(" + expression + ")";
						break;
					case edgeModifierType.rising:
						expression = dif.DeclareName + ".DifP(" + expression + ")";
						break;
				}
			}

			// Negation is applied after the edge wrapper, so a negated rising contact becomes
			// !Function_1_Dif_9.DifP(x).
			if (negated) {
				expression = "!" + expression;
			}
            // Both code streams get the same line, and each is paired with this contact's ID in
            // its matching ID list.
            lines.Add(string.Format("bool b{0} = {1};", this.ID, expression));
            lineId.Add(this.ID);

            debuginglines.Add(string.Format("bool b{0} = {1};", this.ID, expression));
            debuginglineId.Add(this.ID);
            this.GenerateDebuggingCode(debuginglines, debuginglineId);
		}

        internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId)
        {
            if (this.IsDebuggingCodeGenerated) return;
            this.IsDebuggingCodeGenerated = true;
            
            debuginglines.Add(string.Format("{0}.SetState(b{1});", this.DebuggingName, this.ID));
            lineId.Add(this.ID);

            // One initialiser per operand, joined by CRLF, lets the debugging copy read each
            // operand as text through SetVariableFunc at that operand's index.
            for (int id = 0; id < ActualVariables.Count; id++)
            {
                DebugInit += string.Format("{0}.SetVariableFunc(() => ({1}).ToString(), {2});", this.DebuggingName, this.ActualVariables[id], id);
                if (id < ActualVariables.Count - 1) DebugInit += "\r\n";
            }

            var tempPointIn = new System.Text.StringBuilder(100);
            // Incoming power is the OR of the PointOut of every predecessor that belongs to this
            // ladder; predecessors outside the ladder are left out.
            this.PointIns.ForEach(pin =>
                {
                    if (this.OwnerLadder.List.Contains(pin))
                    {
                        if (tempPointIn.Length == 0)
                            tempPointIn.AppendFormat("{0}.PointOut", pin.DebuggingName);
                        else
                            tempPointIn.AppendFormat(" || {0}.PointOut", pin.DebuggingName);
                    }                  
                });

            debuginglines.Add(string.Format("{0}.SetPointIn({1});", this.DebuggingName, tempPointIn.ToString()));
            lineId.Add(this.ID);

            // PointOut is the same incoming expression ANDed with the contact's own result.
            debuginglines.Add(string.Format("{0}.SetPointOut({1} && b{2});", this.DebuggingName, tempPointIn.ToString(), this.ID));
            lineId.Add(this.ID);            
        }

        private void Analyze(NetworkLevel level)
        {
            // The default separator ',' splits a plain contact's text on commas. A comparison
            // splits on its operator, e.g. ge turns a>=b into a and b.
            string s = ",";
            switch (oper)
            {
                case "eq":
                case "seq":
                    s = "=";
                    break;
                case "neq":
                case "sneq":
                    s = "!=";
                    break;
                case "gt":
                    s = ">";
                    break;
                case "lt":
                    s = "<";
                    break;
                case "ge":
                    s = ">=";
                    break;
                case "le":
                    s = "<=";
                    break;
            }

			splitArray = this.Expression.Split(new string[] { s }, StringSplitOptions.RemoveEmptyEntries);
            this.pinNum = splitArray.Length;
			var types = new List<string>();
			foreach (var item in splitArray) {
				// CheckExperssion leaves the resolved operand in Variate, which is read right
				// after each call, so the order of these two lines matters.
				CheckExperssion(item, true, false, level);
				ActualVariables.Add(this.Variate.CallName);
                if (s != ",")
                    types.Add(this.Variate.Type);
			}
            // Types are compared only when a comparison has exactly two operands: the types must
            // match, and neither may be System.Boolean.
            if (types.Count == 2)
            {
                var msg = string.Empty;
                if (!(types[0] == types[1]))
                {
                    msg = string.Format("|{0}|指令的操作数类型不匹配: {1}({2}), {3}({4})", s,
                        splitArray[0], types[0], splitArray[1], types[1]);
                }
                else if (s != "," && (types[0] == "System.Boolean" || types[1] == "System.Boolean"))
                {
                    msg = string.Format("|{0}|不允许指令的操作数类型为bool: {1}({2}), {3}({4})", s,
                        splitArray[0], types[0], splitArray[1], types[1]);
                }
                else
                    msg = string.Empty;

                if (!string.IsNullOrEmpty(msg))
                    throw new ElementException(this.OwnerLadder.OwnerBody, msg, this.ID, CompileFlag.Error);
            }
		}
        public override void SetState(bool value)
        {
            this.State = value;
        }

        public override void SetPointIn(bool value, int index = 0)
        {
            this.PointIn = value;
        }

        public override void SetPointOut(bool value)
        {
            this.PointOut = value;
        }

        public override void SetVariable(string value, int index = 0)
        {
            this.Variable[index] = value;
        }

        public void SetVariableFunc(Expression<Func<string>> setFunc, int num = 0)
        {
            // Only the first function set for a slot is kept, and a num at or above pinNum is
            // ignored.
            if (this.pinNum > num && this.VariableFunc[num] == null)
            {
                VariableFunc[num] = FormatSetVariableFunc(setFunc);
            }
        }
	}
}
