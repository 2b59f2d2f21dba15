/*
 * Element for an FBD output variable whose expression is checked as write-only. Its Variable text
 * comes from VariableFunc when set and otherwise from the stored field. SetVariable replaces the
 * text and ignores index.
 */
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class OutVariable : Element
    {
        private string variable;
        public string Variable 
        {
            // While VariableFunc is set, values written through the setter are stored but not
            // returned.
            get { return VariableFunc != null ? VariableFunc() : variable; }
            set { variable = value; }
        }

        public OutVariable(Ladder ladder, bodyFBDOutVariable outVariable, NetworkLevel level):base(ladder,outVariable)
        {
            Expression = outVariable.expression;
            // The flags forbid reading and allow writing.
            CheckExperssion(Expression, false, true, level);
            DebuggingName = string.Format("{0}_OutVariable_{1}", OwnerLadder.OwnerBody.DebuggingName, ID);
        }

        public OutVariable() { }

        public OutVariable(ulong id) : base(id, "")
        {
            Variable = "";
        }

        public override void SetVariable(string value, int index = 0)
        {
            Variable = value;
        }
    }
}
