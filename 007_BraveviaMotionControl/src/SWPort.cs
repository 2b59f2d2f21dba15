/*
 * Exposes a value of a primitive type at a raw unmanaged address as a typed port. The constructor
 * rejects types outside SWPortHelper's list and keeps the pointer. It derives a decimal Address by
 * adding 600000 to the pointer, then records that address with the concrete port class in a shared
 * map. Reads and writes go through Marshal, with Boolean handled as one byte; InSWPort ignores
 * writes, while OutSWPort passes them on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public abstract class SWPort<T> : IPort<T> where T : struct
    {
        private readonly IntPtr addressPtr;

        public string Address { get; private set; }

        protected unsafe SWPort(void* addressPointer)
        {
            if (!SWPortHelper.Instance.SupportedGenericTypes.Contains(typeof(T)))
            {
                throw new NotSupportedException("SWPort 泛型类型只支持 " + SWPortHelper.Instance.SupportedGenericTypeDetails + " 其中的一种");
            }

            addressPtr = (IntPtr)addressPointer;

            // Address is the pointer's numeric value plus 600000 in decimal, so a pointer of
            // 0x1000 (4096) yields "604096"; a second port at the same address overwrites the map
            // entry.
            UInt64 virtualAddress = (UInt64)addressPointer;
            virtualAddress += 600000;
            Address = virtualAddress.ToString();
            SWPortHelper.Instance.AddressTypeMaps.AddOrUpdate(virtualAddress, GetType(), (a, t) => { return GetType(); });
        }

        public abstract T Value { get; set; }

        protected T GetValue()
        {
            // Boolean is read as a single byte, where any nonzero byte gives true; other types are
            // copied from the address by Marshal.
            if (typeof(T) == typeof(Boolean))
            {
                return (T)Convert.ChangeType(Marshal.ReadByte(addressPtr, 0), typeof(Boolean));
            }

            return (T)Marshal.PtrToStructure(addressPtr, typeof(T));
        }

        protected void SetValue(T val)
        {
            // A Boolean is written as one byte, 1 or 0; other values are copied with fDeleteOld
            // false.
            if (typeof(T) == typeof(Boolean))
            {
                Marshal.WriteByte(addressPtr, (Byte)Convert.ChangeType(val, typeof(Byte)));
                return;
            }

            Marshal.StructureToPtr(val, addressPtr, false);
        }
    }

    public class InSWPort<T> : SWPort<T> where T : struct
    {
        public unsafe InSWPort(void* addressPointer) : base(addressPointer)
        {
        }

        public override T Value
        {
            get
            {
                return GetValue();
            }
            // Writes to an input port are silently ignored.
            set
            {
            }
        }
    }

    public class OutSWPort<T> : SWPort<T> where T : struct
    {
        public unsafe OutSWPort(void* addressPointer) : base(addressPointer)
        {
        }

        public override T Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }
    }

    internal class SWPortHelper
    {
        /// <summary>
        /// A single shared instance, so the supported list and the address map are common to all
        /// ports of every generic type.
        /// </summary>
        public static SWPortHelper Instance { get; } = new SWPortHelper();

        public ConcurrentDictionary<UInt64, Type> AddressTypeMaps { get; } = new ConcurrentDictionary<ulong, Type>();

        public List<Type> SupportedGenericTypes { get; } = new List<Type>();

        public string SupportedGenericTypeDetails => $"{String.Join("、", SupportedGenericTypes.Select(t => t.FullName))}";

        /// <summary>
        /// Thirteen types are accepted: the eight integer widths, IntPtr and UIntPtr, Single,
        /// Double and Boolean.
        /// </summary>
        private SWPortHelper()
        {
            SupportedGenericTypes.Add(Type.GetType("System.Byte"));
            SupportedGenericTypes.Add(Type.GetType("System.SByte"));
            SupportedGenericTypes.Add(Type.GetType("System.Int16"));
            SupportedGenericTypes.Add(Type.GetType("System.UInt16"));
            SupportedGenericTypes.Add(Type.GetType("System.Int32"));
            SupportedGenericTypes.Add(Type.GetType("System.UInt32"));
            SupportedGenericTypes.Add(Type.GetType("System.Int64"));
            SupportedGenericTypes.Add(Type.GetType("System.UInt64"));
            SupportedGenericTypes.Add(Type.GetType("System.IntPtr"));
            SupportedGenericTypes.Add(Type.GetType("System.UIntPtr"));
            SupportedGenericTypes.Add(Type.GetType("System.Single"));
            SupportedGenericTypes.Add(Type.GetType("System.Double"));
            SupportedGenericTypes.Add(Type.GetType("System.Boolean"));
        }
    }
}
