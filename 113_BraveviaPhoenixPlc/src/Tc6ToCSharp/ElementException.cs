/*
 * Carries a compile diagnostic for one element: its message, element id, severity flag and the
 * names of the body and its owning POU. ToString folds these into one location line that starts
 * with the current program file name.
 */
using System;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    [Serializable]
    internal class ElementException : ApplicationException
    {
        public ElementException(Body body, string message, ulong id, CompileFlag flag = CompileFlag.Error)
            : base(message)
        {
            ID = id;
            Flag = flag;
            // With no body, both names become empty strings and nothing else is read.
            if (body == null)
            {
                BodyName = "";
                PouName = "";
                return;
            }
            BodyName = body.BodyName;
            if (body.OwnerPou == null)
                PouName = "";
            else
                PouName = body.OwnerPou.PouName;
        }

        public ulong ID { get; set; }

        public string BodyName { get; set; }

        public string PouName { get; set; }

        public CompileFlag Flag { get; set; }

        public override string ToString()
        {
            return string.Format("FileName: {0}.plc, Module: {1}, Network: {2}, {3}:{4}, LocalId:{5}",
                Program.FileName, PouName, BodyName, Flag.ToString(), Message, ID);
        }
    }
}
