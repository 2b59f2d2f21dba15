/*
 * Gives key-based read and write access to the framework's global Phoenix object store. Start
 * keeps the supplied device, which is used only for key-existence checks. Reads and writes first
 * check the address with Phoenix.IsGPath and then call Phoenix.GetObject or SetObject directly.
 * Arrays of bool, int or double are compared with the stored array, and only the elements that
 * differ are written.
 */
using System;
using System.Linq;

using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class PhoenixAccessImp : ICncInCmt, IAccessByKey
    {
        #region 属性与方法
        private IAccessByKey _cmtDevice;
        public string Name
        {
            get
            {
                return "PhoenixAccess";
            }
        }

        /// <summary>
        /// Delegates to the device given to Start, so before Start or after Stop the field is null
        /// and this throws NullReferenceException.
        /// </summary>
        public bool IsKeyExists(string accessKey)
        {
            return _cmtDevice.IsKeyExists(accessKey);
        }

        public bool Start(IAccessByKey cmtDevice, string attachInfo)
        {
            _cmtDevice = cmtDevice;
            Console.WriteLine(String.Format("PhoenixAccessImp.Start({0})",attachInfo));
            return true;
        }

        public bool Stop()
        {
            _cmtDevice = null;
            return true;
        }

        public T ReadByKey<T>(string cncAddress)
        {
            if (!Bravevia.Phoenix.Framework.Phoenix.IsGPath(cncAddress))
                throw new CdmAccessCncException("Address <" + cncAddress + "> is not Exists", "CNC_ADDRESS_NOT_EXISTS");

            // The stored object is cast to T, so the wrong T raises InvalidCastException, not
            // CdmAccessCncException.
            return (T)Bravevia.Phoenix.Framework.Phoenix.GetObject(cncAddress);
        }

        public bool WriteByKey<T>(string cncAddress, T value)
        {
            if (!Bravevia.Phoenix.Framework.Phoenix.IsGPath(cncAddress))
                throw new CdmAccessCncException("Address <" + cncAddress + "> is not Exists", "CNC_ADDRESS_NOT_EXISTS");

            // Only these three array types take the element-wise path. Every other value,
            // including other array types, is written whole by SetObject below.
            if (value is bool[])
                return WriteArrayByKey(cncAddress, value as bool[]);
            else if (value is int[])
                return WriteArrayByKey(cncAddress, value as int[]);
            else if (value is double[])
                return WriteArrayByKey(cncAddress, value as double[]);

            Bravevia.Phoenix.Framework.Phoenix.SetObject(cncAddress, value);
            return true;
        }

        private bool WriteArrayByKey<T>(string cncAddress, T[] value) where T : IComparable
        {
            Object objVal = Bravevia.Phoenix.Framework.Phoenix.GetObject(cncAddress);
            var prevArr = objVal as T[];
            if (prevArr == null)
                throw new CdmAccessCncException(String.Format("向CNC写入时发现类型不匹配,原类型<{0}>写入类型<{1}>", objVal.GetType(), value.GetType()), "WRITE_CNC_TYPE_NOT_MATCH");
            if (prevArr.Length != value.Length)
                throw new CdmOutofRangeException(String.Format("向CNC写入时长度不匹配,原长度<{0}>写入长度<{1}>", prevArr.Length, value.Length), "WRITE_CNC_LENGTH_NOT_MATCH");

            // Collects the indices whose elements differ. For stored {1,2,3} and new {1,5,3} this
            // gives [1], so only "addr[1]" is written. Equal arrays write nothing but still return
            // true.
            var idxDiff = Enumerable.Range(0, value.Length).Where(idx => prevArr[idx].CompareTo(value[idx]) != 0).ToList();
            idxDiff.ForEach(idx => Bravevia.Phoenix.Framework.Phoenix.SetObject(String.Format("{0}[{1}]", cncAddress, idx), value[idx]));
            return true;
        }
        #endregion
    }
}
