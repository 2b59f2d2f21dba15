/*
 * Small holders that tag a file or directory with a fixed type name. AppData and ConfigData hide
 * the base Name with new, so the name returned depends on the static type of the reference, not on
 * the object.
 */
using System.IO;
using System.Xml.Serialization;

namespace PackUp
{
    internal class TransformData
    {
        internal string Name
        {
            get { return "TransformData"; }
        }

        internal string File { get; set; }
    }

    internal class AppData : TransformData
    {
        internal new string Name
        {
            get { return "AppData"; }
        }
    }

    internal class ConfigData : TransformData
    {
        internal new string Name
        {
            get { return "ConfigData"; }
        }
    }

    internal class MachineData
    {
        internal string Name
        {
            get { return "MachineData"; }
        }

        internal string Dir { get; set; }
    }
}
