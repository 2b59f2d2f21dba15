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
        /// UsedNames refers to one list shared by all instances, so the rename on duplicate below
        /// sees names added by any accessor variable.
        /// </summary>
        public List<string> UsedNames = SharedUsedNames;
        private static readonly List<string> SharedUsedNames = new List<string>(200);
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
