/*
 * Element for an FBD input variable whose expression is checked as read-only. Its Variable text
 * comes from VariableFunc when one is set and otherwise from the stored field. Its point-ins are
 * never filled, so it enters the ladder only as a block parameter.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class InVariable : Element
    {
        private string variable;
        public string Variable 
        {
            // While VariableFunc is set, values written through the setter are stored but not
            // returned.
            get { return VariableFunc != null ? VariableFunc() : variable; }
            set { variable = value; }
        }

        public InVariable(Ladder ladder, bodyFBDInVariable inVariable, NetworkLevel level):base(ladder,inVariable)
        {
            Expression = inVariable.expression;
            // The flags allow reading and forbid writing.
            CheckExperssion(Expression, true, false, level);
            DebuggingName = string.Format("{0}_InVariable_{1}", OwnerLadder.OwnerBody.DebuggingName, ID);
        }

        /// <summary>
        /// Leaves PointIns empty, so no power chain starts from this element.
        /// </summary>
        public override void FillPointIn(List<Element> list)
        {
            //被参数调用不需要处理input元件
        }

        public InVariable() { }

        public InVariable(ulong id) : base(id, "")
        {
            Variable = "";
        }

        /// <summary>
        /// index is ignored; the whole value replaces the stored text.
        /// </summary>
        public override void SetVariable(string value,int index = 0)
        {
            Variable = value;
        }
    }
}
