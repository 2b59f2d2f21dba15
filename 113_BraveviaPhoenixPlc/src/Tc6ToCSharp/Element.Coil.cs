/*
 * Represents a ladder output coil. The compile-time constructor reads the storage modifier and
 * operand expression from the source coil and checks the expression. The id-based constructor and
 * the setters hold debugging state.
 */
using System.Xml.Serialization;
using System.Linq.Expressions;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class Coil : Element
    {

        [XmlIgnore]
        public storageModifierType storage;

        public bool State;

        public bool PointIn;

        private string variable;
        /// <summary>
        /// 线圈操作数
        /// </summary>
        public string Variable
        {
            get
            {
                // When a VariableFunc is set, each read re-evaluates it instead of returning the
                // stored text.
                if (VariableFunc != null)
                    return VariableFunc();
                return variable;
            }
            set
            {
                variable = value;
            }
        }

        public Coil(Ladder ladder, bodyLDCoil coil, NetworkLevel level)
            : base(ladder, coil)
        {
            storage = coil.storage;
            Expression = coil.variable;
            this.CheckExperssion(Expression, false, true, level);
            // For example, coil 4 in a body whose DebuggingName is Body_0 is named Body_0_Coil_4.
            this.DebuggingName = string.Format("{0}_Coil_{1}", this.OwnerLadder.OwnerBody.DebuggingName, this.ID);
        }
        public Coil()
        { 
        }
        public Coil(ulong id)
            : base(id, "")
        {
            this.Variable = "";
        }

        public override void SetState(bool value)
        {
            this.State = value;
        }

        public override void SetPointIn(bool value, int index = 0)
        {
            this.PointIn = value;
        }

        public override void SetVariable(string value, int index = 0)
        {
            this.Variable = value;
        }
    }
}
