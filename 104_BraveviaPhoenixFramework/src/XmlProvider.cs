using System;
using System.IO;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Saves an object to an XML file and reads it back, through XmlSerializer (public fields and
    /// properties of the given type).
    /// </summary>
    public static class XmlProvider
    {
        public static void SaveToXml(string path, object obj, Type type)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(type).Serialize(stream, obj);
                AtomicFileService.AtomicWriteEx(path, stream);
            }
        }

        public static object LoadFromXml(string path, Type type)
        {
            using (var stream = File.OpenRead(path))
                return new XmlSerializer(type).Deserialize(stream);
        }
    }
}
