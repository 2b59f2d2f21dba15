/*
 * Holds the CNC data the machine page edits and persists. LoadData reads the axis list from the
 * axes manager, ordered by ID. It then overlays "name[index].key = value" lines parsed from the
 * append file in the OEM folder, building Distribute pairs keyed by name. It keeps a copied
 * snapshot of those pairs so later edits can be compared with what was loaded.
 * ModifyCNC_AppendFile rewrites one such assignment, replacing its line or appending a new one,
 * and writes the whole file back in one call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NcConfig;

namespace Machine
{
    /// <summary>Tool magazine kinds of the machine page.</summary>
    public enum MagazineType
    {
        None,
        Liner,
        Disk,
        Servo,
        Cylinder
    }

    /// <summary>
    /// A distribute pair (axis redistribution, part 009): the slave axis follows the master axis.
    /// </summary>
    public class Distribute
    {
        /// <summary>
        /// Starts at -1, as Slave does, until an assignment sets it.
        /// </summary>
        private int master = -1;

        public string Name { get; set; }
        public int Slave { get; set; } = -1;
        public bool IsNotDisplay { get; set; }

        public int Master
        {
            get { return master; }
            set
            {
                // Assigning the current value is a no-op, so ChMasterChange fires only on a real
                // change.
                if (master == value)
                    return;
                master = value;
                ChMasterChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ChMasterChange;

        public Distribute Copy()
        {
            // Sets the field directly, so copying raises no ChMasterChange, and the new object
            // starts with no subscribers.
            return new Distribute { Name = Name, Slave = Slave, IsNotDisplay = IsNotDisplay, master = master };
        }
    }

    /// <summary>
    /// The machine's CNC data the machine page edits: the axes (from the Boot Core.toc, part 001) and the
    /// distribute pairs, with the page's changes kept as Lua assignments in the OEM folder's CNC.toc.append
    /// ("Axes[3].IsAxisEnable = false", "Distribute1.Master = 2"), which the main program runs after CNC.toc.
    /// </summary>
    public class CNC
    {
        public const string APPEND_FILE_NAME = "CNC.toc.append";
        /// <summary>
        /// Example: "Axes[3].IsAxisEnable = false" gives name Axes, index 3, key IsAxisEnable,
        /// value false. "Distribute1.Master = 2" has no index group. Lines of any other shape fail
        /// to match and are skipped.
        /// </summary>
        private static readonly Regex AssignmentRegex = new Regex(@"^\s*(?<name>[A-Za-z_]\w*)(\[(?<index>-?\d+)\])?\.(?<key>\w+)\s*=\s*(?<value>.+?)\s*$");
        private static CNC instance;

        public static CNC Instance => instance ?? (instance = new CNC());

        public List<Axis> AxisList { get; private set; } = new List<Axis>();
        public List<Distribute> Distributes { get; private set; } = new List<Distribute>();
        /// <summary>The pairs as loaded, to see which master changed.</summary>
        public List<Distribute> Distributes_Old { get; private set; } = new List<Distribute>();
        public int AxesCount => AxisList.Count;

        private static string AppendFile => Path.Combine(Phoenix.Instance.OEMConfigDir, APPEND_FILE_NAME);

        /// <summary>
        /// Builds new lists and swaps them in only at the end, so code holding the previous lists
        /// keeps the old data.
        /// </summary>
        public void LoadData(object sender, EventArgs e)
        {
            var axes = new List<Axis>();
            try
            {
                // A null dictionary yields no axes. If reading fails, the error goes to the
                // message view and any axes read so far are kept.
                foreach (var a in NcConfig.AxesManager.AxesManager.Instance.AxisDictionary?.Values.OrderBy(a => a.ID) ?? Enumerable.Empty<NcConfig.AxesManager.Axis>())
                    axes.Add(new Axis { ID = a.ID, Name = a.Name, IsAxisEnable = a.IsEnable });
            }
            catch (Exception ex)
            {
                ICSharpCode.SharpDevelop.TaskService.BuildMessageViewCategory.AppendLine("CNC axes: " + ex.Message);
            }
            var distributes = new Dictionary<string, Distribute>();
            foreach (var m in ReadAssignments())
            {
                var name = m.Groups["name"].Value;
                var key = m.Groups["key"].Value;
                var value = m.Groups["value"].Value;
                if (name == "Axes" && key == "IsAxisEnable" && m.Groups["index"].Success)
                {
                    // Matches the index against the axis ID, not its list position. An ID with no
                    // axis is ignored.
                    var axis = axes.Find(a => a.ID == int.Parse(m.Groups["index"].Value, CultureInfo.InvariantCulture));
                    if (axis != null)
                        axis.IsAxisEnable = value == "true";
                }
                else if (name.StartsWith("Distribute", StringComparison.Ordinal))
                {
                    Distribute d;
                    // A pair is created the first time its name appears, even if that line's value
                    // is unusable. Later lines for the same key overwrite earlier ones.
                    if (!distributes.TryGetValue(name, out d))
                        distributes.Add(name, d = new Distribute { Name = name });
                    int number;
                    // Integer values feed Master and Slave only. IsNotDisplay is read only from
                    // non-integer text, so "Distribute2.IsNotDisplay = 1" is ignored.
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        if (key == "Master")
                            d.Master = number;
                        else if (key == "Slave")
                            d.Slave = number;
                    }
                    else if (key == "IsNotDisplay")
                        d.IsNotDisplay = value == "true";
                }
            }
            AxisList = axes;
            Distributes = distributes.Values.ToList();
            // Deep copies keep this snapshot unchanged when the page edits Distributes.
            Distributes_Old = Distributes.Select(d => d.Copy()).ToList();
        }

        private static IEnumerable<Match> ReadAssignments()
        {
            if (!File.Exists(AppendFile))
                return Enumerable.Empty<Match>();
            // ToList reads and matches the whole file now, so the file is no longer held open once
            // this returns.
            return File.ReadAllLines(AppendFile).Select(l => AssignmentRegex.Match(l)).Where(m => m.Success).ToList();
        }

        /// <summary>Sets "name[index].key = value" (index -1: "name.key = value") in the OEM CNC.toc.append.</summary>
        public static void ModifyCNC_AppendFile(string name, string key, object value, int index)
        {
            // Example: ("Axes", "IsAxisEnable", false, 3) gives "Axes[3].IsAxisEnable".
            // ("Distribute1", "Master", 2, -1) gives "Distribute1.Master".
            string target = index >= 0 ? string.Format(CultureInfo.InvariantCulture, "{0}[{1}].{2}", name, index, key) : name + "." + key;
            // Bools are written in lower case because LoadData compares with "true", and
            // Convert.ToString(true) would give "True".
            string valueText = value is bool b ? (b ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
            var lines = File.Exists(AppendFile) ? File.ReadAllLines(AppendFile).ToList() : new List<string>();
            // Compares the trimmed text before the first '='. Only the first matching line is
            // replaced, and its spacing becomes "target = value".
            int at = lines.FindIndex(l => l.Split('=')[0].Trim() == target);
            string line = target + " = " + valueText;
            if (at >= 0)
                lines[at] = line;
            else
                lines.Add(line);
            Directory.CreateDirectory(Path.GetDirectoryName(AppendFile));
            // Lines are joined with CRLF plus a trailing CRLF and encoded as UTF-8 without a
            // byte-order mark. The file is then rewritten as a whole through the helper.
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(string.Join("\r\n", lines) + "\r\n")))
                NcConfig.ConfigHelper.AtomicFileService.AtomicWriteEx(AppendFile, stream);
        }
    }
}

namespace Axes.Constants
{
    /// <summary>PropertyChanged of an axis name, with the name before and after the change.</summary>
    public class AxisNamePropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs
    {
        /// <summary>
        /// The new value comes before the old one in the argument order. The base class receives
        /// only the property name.
        /// </summary>
        public AxisNamePropertyChangedEventArgs(string propertyName, string newValue, string oldValue) : base(propertyName)
        {
            NewValue = newValue;
            OldValue = oldValue;
        }

        public string NewValue { get; private set; }
        public string OldValue { get; private set; }
    }
}
