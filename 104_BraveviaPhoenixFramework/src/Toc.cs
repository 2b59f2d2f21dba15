/*
 * Discovers the tocs listed in the Lua table Tocs and loads each toc's toc.xml into per-type lists
 * of resource file paths. TocsSite.Create reads Tocs, running tocs.lua when the table is missing,
 * and makes one Toc per entry. TocsSite.Load then seeds the runtime environment with empty
 * collections and calls Toc.Load on each toc. Toc.Load runs script file sets in the main Lua
 * state, loads bin file sets and gathers files for the other types. TocsSite answers resource
 * queries by combining all tocs in list order.
 */
extern alias NLuaPkg;
using LuaTable = NLuaPkg::NLua.LuaTable;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using LuaNet;
using Bravevia.Phoenix.Framework.Properties;

namespace Bravevia.Phoenix.Framework
{
    internal class Toc:IToc
    {
        /// <summary>
        /// Keyed by file-set type. Only the keys created in the constructor exist, and Load indexes
        /// this dictionary directly with the type read from toc.xml.
        /// </summary>
        private readonly Dictionary<string,List<string>> fileSets;
        static readonly string PLC_NAME;
        private string versionText;
        private string redirectDir;
        private int versionNumber;

        static Toc()
        {
            PLC_NAME = "plc";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Toc(string name, string dir)
        {
            Name = name;
            Dir = dir;
            // A fileSet whose type is not one of these keys, and is not "script" or "bin", makes
            // Load throw KeyNotFoundException.
            fileSets = new Dictionary<string, List<string>>()
            {
                {"hmi",new List<string>()},
                {"plc",new List<string>()},
                {"ncprog",new List<string>()},
                {"target",new List<string>()},
                {"confdef2",new List<string>()},
                {"ncprogres",new List<string>()},
                {"hmires",new List<string>()},
                {"render",new List<string>()},
                {"i18n",new List<string>()},
                {"plcconf",new List<string>()},
                {"ncconf",new List<string>()},
                {"targetres",new List<string>()},
                {"hmipkg",new List<string>()},
                {"pkg",new List<string>()},
                {"context",new List<string>()},
                {"textModule",new List<string>()},
                {"confext",new List<string>()},

            };
        }

        public String Name { get; private set; }
        public String Dir { get; private set; }
        public int Version { get; private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Create()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Load(NLua mainLua)
        {
            // Uses the first toc.xml found in Dir. When Dir has none, indexing the empty array
            // throws IndexOutOfRangeException.
            var xDoc = XDocument.Load(Directory.GetFiles(Dir, "toc.xml")[0]);
            foreach (var fileSet in xDoc.Root?.Elements("fileSet"))
            {
                var type = fileSet.Attribute("type")?.Value;
                var path = fileSet.Attribute("path")?.Value;
                var maniFile = fileSet.Attribute("manifest")?.Value;
                var tocFile = fileSet.Attribute("script")?.Value;
                var builder = fileSet.Attribute("builder")?.Value;

                // Elements without a type attribute are skipped. "script" runs the file named by
                // the script attribute in mainLua, and "bin" passes the path attribute to
                // ObjectEnv.LoadBin. Any other type needs a path attribute naming an existing
                // directory, or the element is skipped.
                switch (type)
                {
                    case null:
                        continue;
                    case "script":
                        BrowserTocFile(mainLua, Path.Combine(Dir, tocFile));
                        continue;
                    case "bin":
                        Bravevia.Phoenix.ObjectEnv.Instance.LoadBin(Path.Combine(Dir, path));
                        continue;
                    default:
                    {
                        if (path == null)
                            continue;

                        var fdir = Path.GetFullPath(Path.Combine(Dir, path));
                        if (!Directory.Exists(fdir))
                            continue;

                        var oldFiles = fileSets[type];
                        // Collects every .lua file under fdir, including subdirectories; a plc file set
                        // collects the .plc files (the PLC programs the plc engine compiles).
                        var newFiles =
                            Directory.EnumerateFiles(fdir, type == PLC_NAME ? "*.plc" : "*.lua", SearchOption.AllDirectories).ToList();
                        // EnumerateFiles already returns paths rooted at fdir (made full, as Dir may
                        // be relative), so this Combine leaves them as they are. Files are appended,
                        // so several fileSets of the same type build up one list.
                        oldFiles.AddRange(newFiles.Select(f => Path.Combine(fdir, f)));

                        // The manifest file is looked up relative to fdir, but its entries are
                        // checked as written. A relative entry therefore resolves against the
                        // process's current directory. Entries that pass are added after the
                        // enumerated files.
                        if (maniFile != null)
                            BrowserManifest(Path.Combine(fdir, maniFile), oldFiles);
                        else
                            BrowserDirector();

                        continue;
                    }
                }
            }

            // Version becomes versionNumber only when versionText is set, and 0 otherwise. Dir
            // switches to redirectDir only when that is set. Both steps run after all file sets,
            // so every path above was built from the original Dir.
            this.Version = this.versionText != null ? versionNumber : 0;
            this.Dir = this.redirectDir ?? this.Dir;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowserTocFile(NLua lua,string tocFile)
        {
            lua.DoFile(tocFile);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowserManifest(string maniFile, List<string> files)
        {
            var res = XDocument.Load(maniFile);
            // The text of each path element is one candidate file entry.
            foreach (var r in res.Root.Elements("path"))
                AddTocFile(files, r.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowserDirector()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTocFile(List<string> files, string filePath)
        {
            // Only an existing file path not yet in the file set is added to it; other entries
            // are skipped.
            if(File.Exists(filePath) && !files.Contains(filePath))
                files.Add(filePath);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetResourcesCount(String type)
        {
            // An unknown type gives 0, an empty sequence or a new empty list rather than throwing.
            // A known type returns the toc's own list object, not a copy.
            return fileSets.ContainsKey(type) ? fileSets[type].Count : 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<String> GetResources(String type)
        {
            return fileSets.ContainsKey(type) ? fileSets[type] : Enumerable.Empty<String>();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IReadOnlyList<String> GetResourcesList(String type)
        {
            return fileSets.ContainsKey(type) ? fileSets[type] : new List<string>();
        }
    }

    public class TocsSite:ITocsSite
    {
        /// <summary>
        /// Environment settings taken from the main Lua state; Load adds empty named collections to
        /// them.
        /// </summary>
        private readonly Setting runtimeEnv;
        private readonly NLua mainLua;
        private readonly List<Toc> listTocs;
        private readonly List<String> keys;
        private static string TOC_TABLE_NAME = "Tocs";
        private static readonly string _TOCS_LUA;
        private static readonly string _TOCS_BOOT_LUA;

        static TocsSite()
        {
            _TOCS_LUA = "tocs.lua";
            _TOCS_BOOT_LUA = "tocsBoot.lua";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TocsSite(object mainLua)
        {
            this.mainLua = (NLua)mainLua;
            runtimeEnv = this.mainLua.RuntimeEnv;
            listTocs = new List<Toc>();
            keys = new List<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create()
        {
            // If Tocs is not a LuaTable, a warning is logged, tocs.lua is run and the table is
            // read again. If it is still not a table, tocs is null and GetEnumerator throws
            // NullReferenceException.
            var tocs = this.mainLua[TOC_TABLE_NAME] as LuaTable;
            if (tocs==null)
            {
                LecFoxLog.Log.W(MethodBase.GetCurrentMethod().ReflectedType?.FullName, Resources.ResourceManager.GetString("Log_RecoverException"), TOC_TABLE_NAME);
                DoTocsLua(this.mainLua);
                tocs = this.mainLua[TOC_TABLE_NAME] as LuaTable;
            }
            var tocEnum = tocs.GetEnumerator();

            while (tocEnum.MoveNext())
            {
                // Each key must be a string, and each value a table whose dir field is a string;
                // other types throw InvalidCastException. The keys list and listTocs are filled in
                // the same order.
                keys.Add((String)tocEnum.Key);
                var toc = new Toc((string)tocEnum.Key, (string)((LuaTable)tocEnum.Value)["dir"]);
                toc.Create();
                this.listTocs.Add(toc);
                LecFoxLog.Log.I("Frw", $"recongnize a new toc[{tocEnum.Key}]");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load()
        {
            // With no tocs, Load returns before adding anything to runtimeEnv.
            if (!listTocs.Any())
                return;

            // These entries are added before any toc loads, so they already exist while each toc's
            // scripts run in Toc.Load.
            runtimeEnv.Add("ncprog_type",new List<string>());
            runtimeEnv.Add("ncconf_dir",new Dictionary<string,string>());
            runtimeEnv.Add("targetres_dir",new Dictionary<string, string>());
            runtimeEnv.Add("ncprogres_dir", new Dictionary<string, string>());
            runtimeEnv.Add("confdef2_path", new List<string>());
            runtimeEnv.Add("cncsysres_path", new List<string>());
            runtimeEnv.Add("file_set", new FileSet());
            runtimeEnv.Add("i18n_path", new Dictionary<string, object>());
            runtimeEnv.Add("rtconf_path", new Dictionary<string, string>());
            runtimeEnv.Add("hmipkg_path", new List<string>());
            runtimeEnv.Add("context_path", new List<string>());
            runtimeEnv.Add("global_path", new List<string>());
            runtimeEnv.Add("textModule_path", new Dictionary<string, string>());
            runtimeEnv.Add("ncconfext_path",new Dictionary<string,string>());

            // Tocs load in the order Create enumerated them, so an earlier toc's scripts run
            // before a later toc's.
            foreach (var toc in listTocs)
                toc.Load(this.mainLua);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetResourcesCount(string type)
        {
            // Example: if toc A has 3 hmi files and toc B has 2, this returns 5, and
            // GetResources("hmi") yields A's three paths and then B's two.
            return listTocs.Sum(toc => toc.GetResourcesCount(type));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<String> GetResources(String type)
        {
            return listTocs.SelectMany(toc => toc.GetResources(type));
        }

        #region private function

        private void DoTocsLua(NLua lua)
        {
            lua.DoFile(_TOCS_LUA);
        }
        #endregion

        #region interface implement

        public IEnumerable<string> GetTocsName()
        {
            return listTocs.Select(toc => toc.Name);
        }

        public int Count => listTocs.Count;

        IToc IReadOnlyList<IToc>.this[int index] => listTocs[index];

        /// <summary>
        /// The name lookup is case-sensitive and takes the first match; an unknown name makes First
        /// throw InvalidOperationException.
        /// </summary>
        IToc ITocsSite.this[string name] => listTocs.First(toc => String.Equals(toc.Name, name));

        public IToc this[String name] => listTocs.First(toc => String.Equals(toc.Name, name));

        public IToc this[int idx] => listTocs[idx];

        IEnumerator<IToc> IEnumerable<IToc>.GetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<IToc> GetEnumerator()
        {
            // Yields tocs in the order Create added them.
            return listTocs.Cast<IToc>().GetEnumerator();
        }
        #endregion
    }

    public static class PathEnvHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPath(Dictionary<String, String> env, String key)
        {
            // A missing key throws KeyNotFoundException; there is no default value.
            return env[key];
        }
    }
}
