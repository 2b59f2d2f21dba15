/*
 * Element for an FBD in-out variable: its expression is checked as both readable and writable, its
 * debugging name is built from the body's debugging name and ID, and SetVariable stores the text
 * while ignoring index.
 */
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class InOutVariable : Element
    {
        public string Variable;
        public InOutVariable(Ladder ladder, bodyFBDInOutVariable inoutVariable, NetworkLevel level):base(ladder,inoutVariable)
        {
            Expression = inoutVariable.expression;
            // The two true flags let the expression be both read and written.
            CheckExperssion(Expression, true, true, level);
            DebuggingName = string.Format("{0}_InOutVariable_{1}", OwnerLadder.OwnerBody.DebuggingName, ID);
        }

        public InOutVariable() { }

        /// <summary>
        /// An element created only from an id starts with an empty Variable.
        /// </summary>
        public InOutVariable(ulong id) : base(id, "")
        {
            Variable = "";
        }

        public override void SetVariable(string value, int index = 0)
        {
            Variable = value;
        }
    }
}
