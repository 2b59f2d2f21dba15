/*
 * Reads a bindings file into key/value pairs and reuses the inherited upgrade that merges the
 * user's edits into the new defaults. Only lines starting with "NC" are read.
 */
namespace NcConfig
{
    #region using

    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using NcConfig;

    #endregion

    internal class MCodeBindingsUpgrade : StubUpgrade
    {
        public MCodeBindingsUpgrade(string oldPath, string newPath) : base(oldPath, newPath)
        {
        }

        protected override Dictionary<string, string> GetDictionary(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            var dicDefault = new Dictionary<string, string>();

            foreach (var line in File.ReadLines(path).Where(p => p.StartsWith("NC")))
            {
                var values = line.Split('=');
                if (values.Length >= 2)
                {
                    // All spaces are stripped, and text after a second '=' is dropped, so "NC 12 =
                    // G 1" gives "NC12" = "G1". A repeated key makes Add throw.
                    dicDefault.Add(values[0].Replace(" ",string.Empty), values[1].Replace(" ", string.Empty));
                }
            }

            return dicDefault;
        }
    }
}
