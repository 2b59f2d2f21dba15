using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// A variable that holds a MemberAccessor looked up by path at runtime.
    /// </summary>
    public class AccessorVar : Variable
    {
        /// <summary>
        /// UsedNames belongs to each instance and starts empty, so the rename on duplicate below
        /// can only see names added within this same object.
        /// </summary>
        public List<string> UsedNames = new List<string>(200);
        public AccessorVar(string name, TypeItem info)
            : base(name, "accessor")
        {
            if (UsedNames.Contains(this.Name))
            {
                this.Name = string.Format("{0}_{1}", this.Name, UsedNames.Count);
            }
            UsedNames.Add(this.Name);
            
            Info = info;
            Type = "Bravevia.Phoenix.Framework.MemberAccessor";
            Value = string.Format("PLC.GetPhoenixMemberAccessor(\"{0}\")", Info.Path);
        }

        public TypeItem Info
        {
            get;
            private set;
        }
    }

}
