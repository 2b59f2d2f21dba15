
/*
 * Plain record of one output of a function block instance. It holds the output's name, the owning
 * block's name, and the variable and type connected to that output; nothing here checks or links
 * the values.
 */
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class FunctionBlockOVar
    {
        public FunctionBlockOVar(string FunctionBlockOVarName, string FunctionBlockName, string ConnectVar, string ConnectVarType)
        {
            this.FunctionBlockOVarName = FunctionBlockOVarName;
            this.FunctionBlockName = FunctionBlockName;
            this.ConnectVar = ConnectVar;
            this.ConnectVarType = ConnectVarType;
        }

        public string FunctionBlockOVarName
        {
            get;
            set;
        }

        public string FunctionBlockName
        {
            get;
            set;
        }

        public string ConnectVar
        {
            get;
            set;
        }

        public string ConnectVarType
        {
            get;
            set;
        }
    }
}
