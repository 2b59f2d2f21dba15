/*
 * Exposes one reflected field of an object as a variable that can be read and written. At
 * construction it searches Program.RTPLCData.Vars for a runtime variable whose linked member is
 * the same FieldInfo. When one is found, reads and writes go through that variable; otherwise they
 * go through reflection on Obj.
 */
using System;
using System.Reflection;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class FieldVariableData:VariableData
    {
        readonly RTPLCVar linkedRTPLCVar;
        public FieldVariableData(string name, FieldInfo fi, object obj)
            : base(name, obj)
        {
            Name = name;
            FI = fi;
            Obj = obj;

            // Only the first match is kept; the constructor returns as soon as one is found.
            foreach (RTPLCVar var in Program.RTPLCData.Vars)
            {
                FieldInfo mi = var.GetLinkedPLCVarMemberInfo() as FieldInfo;
                if (mi != null)
                {
                    if (mi == fi)
                    {
                        this.linkedRTPLCVar = var;
                        return;
                    }
                }
            }
        }
        public FieldInfo FI
        { get; set; }
        public override bool TryGetValue(out object v)
        {
            v = null;
            if (FI == null)
                return false;
            if (linkedRTPLCVar != null)
                v = linkedRTPLCVar.GetValue();
            else
                v = FI.GetValue(Obj);
            return true;
        }

        public override bool TrySetValue(string value)
        {
            if (FI == null)
                return false;
            try
            {
                if (linkedRTPLCVar != null)
                {
                    linkedRTPLCVar.SetValue(value);
                }
                else
                {
                    // Convert.ChangeType parses the text into the field's type, e.g. "12" on an
                    // int field gives 12; unparsable text throws and the method returns false.
                    object v = Convert.ChangeType(value, FI.FieldType);
                    FI.SetValue(Obj, v);
                }

                return true;
            }
            catch
            { return false; }
        }
    }
}
