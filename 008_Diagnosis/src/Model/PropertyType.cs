/*
 * Category codes for how a cached property is accessed, with Unknown as -1.
 */
using System;
using System.Reflection.Emit;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.Model
{
    public enum PropertyType
    {
        Unknown = -1,
        Top = 1,
        Property = 2,
        Index = 3,
        Dynamic = 4,
        Expando = 5,
        Array = 6
    }


}
