/*
 * Two exceptions that carry, along with the message, the attribute or mod model whose build
 * failed, so a catcher can report the offending item.
 */
using System;

namespace MCodeConfig
{
    class ModAttrBuildException : Exception
    {  
        public AttrObj Attr { get; private set; }

        public ModAttrBuildException(string message, AttrObj attrObj)
            : base(message)
        {
            this.Attr = attrObj;
        }
    }

    class ModBuildException : Exception
    {
        public IModModel Mod { get; private set; }
        public ModBuildException(string message, IModModel mod)
            : base(message)
        {
            Mod = mod;
        }
    }
}
