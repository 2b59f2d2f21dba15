/*
 * Describes one mapped path for IOMappingProgram's code generation: the C# names and expressions
 * the generated Mapping uses to read or write it. The constructor resolves the path's accessor
 * object, requires a parent and derives field names from the parent and own paths. AnalysisPath
 * then decides whether the member can be reached through a typed field of its parent (property,
 * array or index) or needs a MemberAccessor.
 */
using System.Collections.Generic;
using System.Reflection;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class MappingItem
    {
        /// <summary>
        /// 地址
        /// </summary>
        public string Path { get; private set; }
        /// <summary>
        /// 父级地址
        /// </summary>
        public string RefPath { get; private set; }
        /// <summary>
        /// 父级类型
        /// </summary>
        public string RefType { get; private set; }

        public string MemberType
        {
            get;
            private set;
        }

        /// <summary>
        /// 强类型字段名
        /// </summary>
        public string StrongName { get; private set; }
        public string CallName { get; private set; }
        public string AccessorName { get; private set; }

        /// <summary>
        /// 是否强类型，如果不是强类型，那么此对象为弱类型
        /// </summary>
        public bool CanStrong { get; private set; }

        public string DicsPath
        {
            get;
            private set;
        }

        /// <summary>
        /// Set by IOMappingProgram when it emits a Port binding for this item.
        /// </summary>
        public bool IsPort { get; set; }

        public string StrongCallString { get; private set; }

        public MappingItem(string path, Dictionary<string, Assembly> refAssemblyDict)
        {
            this.Path = path;
            this.DicsPath = path;

            IAccessorObject accessorObj = AccessorObjectFactory.GetAccessorObject(Path);
            // A path without a parent accessor throws ArgumentNullException with a message naming
            // the path.
            this.RefPath = accessorObj.Parent.ThrowIfNull("", "寻址" + accessorObj.Path + "父对象不存在").Path;
            // Named from the parent path, so every item under the same parent maps to one
            // generated field.
            this.StrongName = "strong_" + CompilerHelper.GenerateName(accessorObj.Parent.Path);
            this.CallName = "strong_" + CompilerHelper.GenerateName(accessorObj.Path);
            this.MemberType = accessorObj.MemberType.ToString();

            AnalysisPath(accessorObj, refAssemblyDict);
        }

        void AnalysisPath(IAccessorObject accessorObj, Dictionary<string, Assembly> refAssemblyDict)
        {
            //此处不考虑{}寻址，因为此类寻址含有参数，无法提取有用信息
            if (accessorObj.IsProperty)
            {
                this.StrongCallString = string.Format("{0}.{1}", this.StrongName, accessorObj.PathItem.KeyString);
                this.CanStrong = true;
            }
            else if (accessorObj.IsArray)
            {
                this.StrongCallString = string.Format("{0}[{1}]", this.StrongName, accessorObj.PathItem.KeyString);
                this.CanStrong = true;
            }
            else if (accessorObj.IsIndex)
            {
                if (accessorObj.IsValueIndex)
                {
                    this.StrongCallString = string.Format("{0}[{1}]", this.StrongName, accessorObj.PathItem.KeyString);
                }
                else
                {
                    // For a non-value index the key is quoted. DicsPath is pasted inside a C#
                    // string literal in the generated ioDics.Add, so its quotes are escaped:
                    // parent path P and key K give the text P[\"K\"], which the generated literal
                    // reads back as P["K"].
                    this.DicsPath = string.Format("{0}[\\\"{1}\\\"]", this.RefPath, accessorObj.PathItem.KeyString);
                    this.StrongCallString = string.Format("{0}[\"{1}\"]", this.StrongName, accessorObj.PathItem.KeyString);
                }

                this.CanStrong = true;
            }

            // Strong items need their parent's type name and assembly for the generated field. Any
            // other accessor kind stays weak and is reached through a MemberAccessor field named
            // from its own path.
            if (this.CanStrong)
            {
                this.RefType = CompilerHelper.GetRefType(accessorObj.Parent.MemberType);
                Compiler.GetReferenceAssembly(accessorObj.Parent.MemberType.Assembly, refAssemblyDict);
            }
            else
            {
                this.AccessorName = "accessor_" + CompilerHelper.GenerateName(this.Path);
            }
        }
    }
}
