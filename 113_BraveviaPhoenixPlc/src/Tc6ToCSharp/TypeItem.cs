/*
 * Describes one access variable: its path, the CLR type it maps to, its read/write access, and its
 * path prefix. The constructor takes one of two routes. PLC-prefixed paths are looked up in the
 * PLC global-variable table; all other paths get an accessor object from AccessorObjectFactory.
 * Unknown types and missing globals are reported through PLC.Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;
namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class TypeItem
    {
        /// <summary>
        /// Keys are lower-case PLC type names, and lookups lower the name first, so "BOOL" and
        /// "bool" both give System.Boolean.
        /// </summary>
        public static Dictionary<string, string> PlcType;

        static TypeItem()
        {
            PlcType = new Dictionary<string, string>();            
            PlcType.Add("bool","System.Boolean");
            PlcType.Add("lreal", "System.Double");
            PlcType.Add("string", "System.String");
            PlcType.Add("wstring", "System.String");
        }

        public TypeItem()
        {
        }

        public TypeItem(varListAccessAccessVariable accVar)
        {

            try
            {
                this.Path = accVar.alias.Trim();
                if (PLC.IsPrefix_PLC(Path))
                {
                    // The global's name is the last dot-separated segment, and the error text uses
                    // the second segment. A global found here is always treated as RW with the PLC
                    // prefix, even when its type is not in PlcType.
                    var items = Path.Split(new char[] { '.' });
                    var globalName = items.Last<string>();
                    if (Compiler.globalDics.ContainsKey(globalName))
                    {
                        string path = Compiler.globalDics[globalName];
                        if (PlcType.ContainsKey(path.ToLower()))
                        {
                            Type = PlcType[path.ToLower()];
                        }
                        else
                        {
                            PLC.Error(string.Format("{0}对应的类型{1}在PLC中未定义", Path, path));
                        }
                        this.IOAttr = PlcIO.RW; //因为是全局变量，当作可读可写的访问变量，这里声明的是可写的类型
                        this.Prefix = Bravevia.Phoenix.Plc.Tc6ToCSharp.Prefix.PLC;
                    }
                    else
                    {
                        PLC.Error(string.Format("PLC: {0}.plc文件没有定义全局变量{1}", items[1],globalName));
                    }
                }
                else
                {
                    IAccessorObject accessor = AccessorObjectFactory.GetAccessorObject(Path);
                    // Type checks run in the order bool, number, enum, string, on the member
                    // type's full name; enums map to Double, like numbers.
                    if (Define.BoolTypes.Contains(accessor.MemberType.ToString()))
                    {
                        Type = "System.Boolean";
                    }
                    else if (Define.NumberTypes.Contains(accessor.MemberType.ToString()))
                    {
                        Type = "System.Double";
                    }
                    else if (accessor.MemberType.IsEnum)
                    {
                        Type = "System.Double";
                    }
                    else if (Define.StringTypes.Contains(accessor.MemberType.ToString()))
                    {
                        Type = "System.String";
                    }
                    else
                    {
                        PLC.Error(string.Format("{0}对应的类型{1}在PLC中未定义", Path, accessor.MemberType));
                    }

                    // Readable and writable gives RW, readable only gives R, and anything not
                    // readable gives W, including a member that is neither readable nor writable.
                    if (accessor.CanRead)
                    {
                        if (accessor.CanWrite)
                        {
                            this.IOAttr = PlcIO.RW;
                        }
                        else
                        {
                            this.IOAttr = PlcIO.R;
                        }
                    }
                    else
                    {
                        this.IOAttr = PlcIO.W;
                    }

                    // Prefix G is tested before UI; paths matching neither are marked InValid.
                    if(PLC.IsPrefix_G(Path))
                    {
                        this.Prefix = Bravevia.Phoenix.Plc.Tc6ToCSharp.Prefix.G;
                    }
                    else if(PLC.IsPrefix_UI(Path))
                    {
                        this.Prefix = Bravevia.Phoenix.Plc.Tc6ToCSharp.Prefix.UI;
                    }
                    else
                    {
                        this.Prefix = Bravevia.Phoenix.Plc.Tc6ToCSharp.Prefix.InValid;
                    }
                }
                    // Every item gets Normal, whichever branch ran and whether or not its type was
                    // found.
                    this.Level = PlcLevel.Normal;
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }

        public string Path
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public PlcIO IOAttr
        {
            get;
            set;
        }

        public Prefix Prefix
        {
            get;
            set;
        }

        public PlcLevel Level
        {
            get;
            set;
        }

        public bool IsEvent
        {
            get;
            set;
        }
    }

}
