using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// An access key split at its first dot: "D1.3" is the dictionary key "D1" with target index 3
    /// (a bit of a value or an element of an array); "D1" has no index.
    /// </summary>
    public class AccessKeyInfo
    {
        public string Key { get; }
        public string DictKey { get; }
        public bool HasTargetIndex { get; }
        public int TargetIndex { get; }

        public AccessKeyInfo(string accessKey)
        {
            Key = accessKey;
            var parts = accessKey.Split(new[] { '.' }, 2);
            DictKey = parts[0];
            if (parts.Length > 1)
            {
                int index;
                if (!int.TryParse(parts[1], out index) || index < 0)
                    throw new CdmKeyException($"AccessKey<{accessKey}> has no valid index after '.'");
                HasTargetIndex = true;
                TargetIndex = index;
            }
        }

        public override string ToString()
        {
            return Key;
        }
    }

    /// <summary>What a dictionary data type text means: element type, array or not, element count.</summary>
    public class DictItemDataTypeInfo
    {
        public TypeCode ElementType { get; set; }
        public bool IsArray { get; set; }
        public ushort Capacity { get; set; }
    }

    public static class DictItemDataTypeInfoHelper
    {
        private static readonly Dictionary<string, TypeCode> Aliases = new Dictionary<string, TypeCode>(StringComparer.OrdinalIgnoreCase)
        {
            { "bool", TypeCode.Boolean }, { "short", TypeCode.Int16 }, { "ushort", TypeCode.UInt16 },
            { "int", TypeCode.Int32 }, { "uint", TypeCode.UInt32 }, { "float", TypeCode.Single },
        };

        /// <summary>
        /// Parses "Type" or "Type[N]", where Type is a TypeCode name (Boolean, Byte, Int16, UInt16,
        /// Int32, UInt32, Single, Double) or its C# alias; a plain type has capacity 1.
        /// </summary>
        public static DictItemDataTypeInfo GetDataTypeInfo(IDictConfigItem item)
        {
            string dataType = (item.DataType ?? string.Empty).Replace(" ", "");
            var info = new DictItemDataTypeInfo { Capacity = 1 };
            int bracket = dataType.IndexOf('[');
            string name = dataType;
            if (bracket >= 0)
            {
                ushort capacity;
                if (!dataType.EndsWith("]") || !ushort.TryParse(dataType.Substring(bracket + 1, dataType.Length - bracket - 2), out capacity) || capacity == 0)
                    throw new CdmDictConfigFault($"Key<{item.Key}> DataType<{item.DataType}> has no valid array length");
                name = dataType.Substring(0, bracket);
                info.IsArray = true;
                info.Capacity = capacity;
            }
            TypeCode code;
            if (!Aliases.TryGetValue(name, out code) && !Enum.TryParse(name, true, out code))
                throw new CdmDictConfigFault($"Key<{item.Key}> DataType<{item.DataType}> is not a known type");
            info.ElementType = code;
            return info;
        }
    }
}
