/*
 * Local variable that is a function block instance. It carries the block definition, the body that
 * declares it, and a list of connected outputs that starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class FunctionBlockVar : LocalVar
    {
        internal FunctionBlock FBObj;

        internal Body OwnerBody;

        public List<FunctionBlockOVar> ListOVar;

        public FunctionBlockVar(string name, string type, string value, Body body, FunctionBlock fb)
            : base(name, type, value)
        {
            OwnerBody = body;
            FBObj = fb;
            ListOVar = new List<FunctionBlockOVar>();
        }
    }
}
