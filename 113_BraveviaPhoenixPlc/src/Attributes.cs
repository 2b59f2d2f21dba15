/*
 * Declares four marker attributes that carry no data: Instruction for classes, and In, Out and
 * PowerIn for properties. Each may appear once on a target and is not inherited by subclasses;
 * CALL is one class marked as an instruction.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class InstructionAttribute : Attribute
    {
        public InstructionAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class InAttribute : Attribute
    {
        public InAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class OutAttribute : Attribute
    {
        public OutAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class PowerInAttribute : Attribute
    {
        public PowerInAttribute()
        {
        }
    }
}
