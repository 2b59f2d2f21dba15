using System;

namespace ModEditor.AddIn
{
    public class MemberType
    {
        public MemberType(MemberTypeEnum member) 
        {
            this.Type = member;
        }
        public MemberTypeEnum Type { get; private set; }

        /// <summary>
        /// Looked up by the enum member's name on every read.
        /// </summary>
        public string TypeDesc { get { return MCodeConfig.ModHelper.Instance.GetModTypeDesc(this.Type.ToString()); } }

        /// <summary>
        /// List controls display ToString, so items show their description, not the enum name.
        /// </summary>
        public override string ToString()
        {
            return this.TypeDesc;
        }

        /// <summary>Two member types are the same kind when their types are equal (a list's item selects its kind).</summary>
        public override bool Equals(object obj)
        {
            return obj is MemberType other && other.Type == this.Type;
        }

        public override int GetHashCode()
        {
            return this.Type.GetHashCode();
        }
    }
}
