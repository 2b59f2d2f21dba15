using System.IO;
using Newtonsoft.Json;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Objects kept as JSON files.
    /// </summary>
    public static class JsonSerialization
    {
        /// <summary>
        /// The object in the file; default (null) when the file is missing or does not parse.
        /// </summary>
        public static T ReadFromJsonFile<T>(string filePath)
        {
            try
            {
                return File.Exists(filePath) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath)) : default(T);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Writes the object as JSON; append adds it to the end of the file instead of replacing it.
        /// </summary>
        public static void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            using (var writer = new StreamWriter(filePath, append))
            {
                writer.Write(JsonConvert.SerializeObject(objectToWrite, Formatting.Indented));
            }
        }
    }
}
