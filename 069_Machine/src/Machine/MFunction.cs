/*
 * Describes a machine function, which is an action, a port open, a port close or none, identified
 * by its type and path. Instances come only from the static New methods, which cache one shared
 * instance per type and path, so a flag such as ShowAsPort set on one is seen by every caller
 * asking for the same pair. Format renders the function as script text. Description looks up
 * localized text in a descriptions XML file in the default configuration folder, loaded lazily per
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Lang = ICSharpCode.Core.ResourceService;

namespace Machine
{
    public class MFunction
    {
        public static MFunction New()
        {
            return NewImplement(FType.Nil, null);
        }

        public static MFunction New(FType type, string path, string defaultMCode = "")
        {
            return NewImplement(type, path);
        }

        private static MFunction NewImplement(FType type, string path)
        {
            // The key joins the enum name with the path, so New() and New(FType.Nil, null) both
            // map to the key Nil and share one instance.
            string key = type + path;
            if (!InnerDictionary.ContainsKey(key))
                InnerDictionary[key] = new MFunction(type, path);
            return InnerDictionary[key];
        }

        static readonly Dictionary<string, MFunction> InnerDictionary = new Dictionary<string, MFunction>();

        private MFunction(FType type, string path)
        {
            Type = type;
            Path = path;
        }

        private Dictionary<string, string> _dicPathToDesc;

        private FType Type
        { 
            get; 
            set; 
        }

        public bool IsAction
        {
            // An action marked ShowAsPort counts as a port, not an action, so at most one of
            // IsAction and IsPort is true for any instance.
            get { return (Type == FType.Action) && !ShowAsPort; }
        }

        public bool IsPort
        {
            get { return (Type == FType.PortOpen || Type == FType.PortClose || (Type == FType.Action && ShowAsPort)); }
        }

        internal bool ShowAsPort
        {
            get;
            set;
        }

        public String Path
        { 
            get; 
            private set; 
        }

        public string Description
        {
            get
            {
                if (Type == FType.Nil)
                    return "";
                string des = "";
                // A path with no entry falls back to the raw path as its description.
                if (!DicPathToDesc.ContainsKey(Path))
                    return Path;
                // Takes the text after a colon up to the next comma as a resource key; for the
                // entry "a:Key.Name,b" the key is Key.Name. Without such a span the description is
                // empty.
                Match mathc = Regex.Match(DicPathToDesc[Path], "(?<=:).*?(?=,)", RegexOptions.None);
                if (mathc.Success)
                    des = DicPathToDesc.ContainsKey(Path) ? Lang.GetString(mathc.Value) : Path;
                return des;
            }
        }

        public string Format
        {
            get
            {
                string format = "";
                switch (Type)
                {
                    case FType.PortOpen:
                        // For path P this yields PortOpen("P"); the path is inserted as is,
                        // without escaping.
                        format = "PortOpen(\"" + Path + "\")";
                        break;
                    case FType.PortClose:
                        format = "PortClose(\"" + Path + "\")";
                        break;
                    case FType.Action:
                        format = "Action(\"" + Path + "\")";
                        break;
                    case FType.Nil:
                        format = "nil";
                        break;
                }
                return format;
            }
        }

        public int? DefaultMCode { get; set; }

        private Dictionary<string, string> DicPathToDesc
        {
            get {
                if (this._dicPathToDesc == null)
                {
                    this._dicPathToDesc = new Dictionary<string, string>();
                    var descPath = System.IO.Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "MFunctionDescriptions.xml");
                    // If the file is missing or fails to load, the empty dictionary stays cached
                    // and is not retried for this instance, so descriptions fall back to their
                    // paths.
                    if (File.Exists(descPath))
                    {
                        try
                        {
                            XmlDocument xml = new XmlDocument();
                            xml.Load(descPath);
                            foreach (XmlNode node in xml["Functions"].ChildNodes)
                            {
                                // Only Action and Port elements with both Path and Desc are used;
                                // a repeated Path keeps the last Desc.
                                if (node.Name != "Action" && node.Name != "Port")
                                    continue;
                                var path = node.Attributes["Path"]?.Value;
                                var desc = node.Attributes["Desc"]?.Value;
                                if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(desc))
                                    this._dicPathToDesc[path] = desc;
                            }
                        }
                        catch (XmlException)
                        {
                            // Malformed XML shows a warning; other errors, such as a missing
                            // Functions root, only go to the build message view.
                            System.Windows.MessageBox.Show(string.Format(Lang.GetString("NcConfigAddins.Machine.FileLoadFailed"), descPath),
                                "NcConfig", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                        }
                        catch (Exception ex)
                        {
                            TaskService.BuildMessageViewCategory.AppendLine("Filed to get MFunctionDescriptions in " + descPath + ":" + ex.Message);
                        }
                    }
                }
                return this._dicPathToDesc;
            }
        }
        public enum FType
        {
            Nil,
            Action,
            PortOpen,
            PortClose
        }
    }
}
