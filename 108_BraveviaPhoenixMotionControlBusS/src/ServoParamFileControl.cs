/*
 * Saves a list of per-axis servo parameter sets to a file and reads it back. Load first tries XML
 * deserialization. If that throws, it retries the same file with a BinaryFormatter whose binder
 * resolves only a fixed set of parameter types. Either successful path replaces Items and returns
 * it; a failure returns null and leaves Items as it was. Save always writes XML and overwrites the
 * file, so a file that only loaded through the binary path is XML after the next Save. FileName
 * must be set first: a blank name makes Load return null and Save do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public class ServoParamFileControl
    {
        [XmlIgnore]
        public string FileName { get; set; }
        /// <summary>
        /// Shared state of the two methods: Save writes this list, and Load replaces it only after
        /// a deserialization completes.
        /// </summary>
        public ParamItemCollection Items = new ParamItemCollection();

        internal ParamItemCollection Load()
        {
            // A blank name and a missing file both return null with Items untouched, so the return
            // value alone does not tell these apart from an unreadable file.
            if (string.IsNullOrWhiteSpace(FileName))
                return null;
            if (!File.Exists(FileName))
                return null;
            // Any exception here, including a file that is not XML at all, falls through to the
            // binary attempt below.
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ParamItemCollection));
                using (FileStream fs = new FileStream(FileName, FileMode.Open))
                {
                    Items = (ParamItemCollection)xs.Deserialize(fs);
                }
                return Items;
            }
            catch (System.Exception)
            {
                try
                {
                    var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Every type name in the stream must pass ParamFileBinder, or deserialization
                    // throws and the outer catch returns null.
                    bf.Binder = new ParamFileBinder();
                    using (var fs = new FileStream(FileName, FileMode.Open))
                    {
                        this.Items = (ParamItemCollection)bf.Deserialize(fs);
                    }
                    return Items;
                }
                catch (System.Exception e)
                {
                    // Only the message is traced; callers see just the null result.
                    System.Diagnostics.Trace.WriteLine(e.Message);
                    return null;
                }
            }
        }
        internal void Save()
        {
            if (string.IsNullOrWhiteSpace(FileName))
                return;
            XmlSerializer xs = new XmlSerializer(typeof(ParamItemCollection));
            // FileMode.Create truncates an existing file or creates a new one, so the previous
            // content is lost once this opens.
            using (FileStream fs = new FileStream(FileName, FileMode.Create))
            {
                xs.Serialize(fs, this.Items);
                // Flush(true) asks the OS to write through to disk before the stream is closed.
                fs.Flush(true);
            }
        }

        private sealed class ParamFileBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes =
            {
                typeof(ParamItemCollection),
                typeof(AxisParams),
                typeof(AxisParams[]),
                typeof(ParamIdValue),
                typeof(ParamIdValue[]),
                typeof(ServoType),
                typeof(List<AxisParams>)
            };

            /// <summary>
            /// Matches by exact ordinal full type name and ignores the assembly name. A null or
            /// unlisted name throws SerializationException, which ends Deserialize and sends Load
            /// to its null result.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName != null)
                {
                    foreach (var allowed in AllowedTypes)
                    {
                        if (string.Equals(allowed.FullName, typeName, StringComparison.Ordinal))
                            return allowed;
                    }
                    if (IsAxisParamsList(typeName))
                        return typeof(List<AxisParams>);
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }

            /// <summary>
            /// Accepts the assembly-qualified generic form
            /// "System.Collections.Generic.List`1[[&lt;AxisParams full name&gt;, AsmName]]". It
            /// strips the prefix and the trailing "]]", and the remainder must contain no bracket,
            /// so nested generic arguments are rejected.
            /// </summary>
            private static bool IsAxisParamsList(string typeName)
            {
                string prefix = "System.Collections.Generic.List`1[[" + typeof(AxisParams).FullName + ",";
                if (!typeName.StartsWith(prefix, StringComparison.Ordinal) || !typeName.EndsWith("]]", StringComparison.Ordinal))
                    return false;
                string rest = typeName.Substring(prefix.Length, typeName.Length - prefix.Length - 2);
                return rest.IndexOfAny(new[] { '[', ']' }) < 0;
            }
        }
    }

    /// <summary>
    /// Marked Serializable so the binary path can rebuild it; each entry is one axis's parameter
    /// set.
    /// </summary>
    [System.Serializable]
    public class ParamItemCollection : System.Collections.Generic.List<AxisParams>
    {

    }

    [System.Serializable]
    public class AxisParams
    {
        public AxisParams()
        {
        }

        /// <summary>
        /// Buffer gets one entry per Info, in the same order, holding Id and Val; Order stays 0
        /// until set elsewhere.
        /// </summary>
        public AxisParams(ServoType type, IReadOnlyList<Info> info)
        {
            Type = type;
            Buffer = new ParamIdValue[info.Count];
            for (int i = 0; i < info.Count; i++)
            {
                Buffer[i].nID = info[i].Id;
                Buffer[i].nValue = info[i].Val;
            }
        }

        public ServoType Type { get; set; }
        public int Order { get; set; }
        public ParamIdValue[] Buffer { get; set; }
    }

    public class Info
    {
        public int Id { get; set; }
        public int Val { get; set; }

        public Info()
        {
        }

        public Info(int id, int val)
        {
            Id = id;
            Val = val;
        }
    }
}
