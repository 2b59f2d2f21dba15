/*
 * Gathers the program's directories and global settings. Directories come from an IRunTimeEnv
 * resolved from the service provider on first use. The constructor then reads the configuration
 * name from Config.cfg, runs each Setting.lua it finds in one Lua table, flattens that table into
 * a key/value store, and records the non-null directories in PathEnv. Settings are read through
 * the indexer, GetString, GetInt or dynamic member access. Runtime values join them through the
 * indexer or Add.
 */
using LuaNet;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using Bravevia.Phoenix.Extensions.Service;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    public class Setting : DynamicObject
    {
        /// <summary>
        /// Lazy, so the service is looked up on the first directory read, which happens in
        /// LoadConfig. GetRequiredService throws if no IRunTimeEnv is registered.
        /// </summary>
        readonly Lazy<IRunTimeEnv> lazyEnv;
        public const String CONFIG_FILE_NAME = "Config.cfg";
        public const String SETTING_FILE_NAME = "Setting.lua";
        public const String PRE_SETTING = "__Setting.";
        public const String NAME_SETTING = "__Setting";
        Config config;
        ConcurrentDictionary<string, object> settingItems;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Setting()
        {
            lazyEnv = new Lazy<IRunTimeEnv>(() =>
            {
                return ServiceProducer.Instance.Service.GetRequiredService<IRunTimeEnv>();
            });
            // Order matters: MakePathEnv reads MachineDir, DAC and PmtDir, which create their
            // folders. Constructing a Setting therefore creates them under the active
            // configuration when the environment supplies none.
            LoadConfig();
            LoadSetting();
            LoadCache();
            MakePathEnv();
        }

        #region 交换系统设定
        public string BootDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.BootDir;
            }
        }

        public string DefaultConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.DefaultConfigDir;
            }
        }

        public string OEMConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.OEMConfigDir;
            }
        }

        [Obsolete("ConfigDir属性已过期，请使用ActiveConfigDir")]
        public string ConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ActiveConfigDir;
            }
        }

        public string ActiveConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.ActiveConfigDir;
            }
        }

        public string AddInsDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.AddInsDir;
            }
        }

        public string TocsDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.TocsDir;
            }
        }

        public string UIDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lazyEnv.Value.UIDir;
            }
        }

        public string MachineDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read of this property, DAC or PmtDir checks the folder and creates it if it
                // is missing.
                return SubDir(lazyEnv.Value.MachineDir, "Machine");
            }
        }

        public string ConfigName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null when Config.cfg is missing or has no Name element.
                return config?.Name;
            }
        }

        public string DAC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SubDir(lazyEnv.Value.DAC, "_DAC");
            }
        }

        public string PmtDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SubDir(null, "Pmts");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("请直接使用使用DeviceManager.ControllerType")]
        public void SetControllerType(int type)
        {
        }

        public bool IsSystemShell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;//控制指令是否有效
            }
        }
        #endregion

        #region 设定项，缓存功能
        public object this[string key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object value;
                // A missing key gives null rather than throwing. The setter adds a new key or
                // overwrites an existing one.
                settingItems.TryGetValue(key, out value);
                return value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                settingItems[key] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            String name = binder.Name;
            // Lets dynamic callers write setting.Key for a top-level key. Returning false for a
            // missing key makes the dynamic binder throw. Nested keys contain ':' and are
            // reachable only through the indexer.
            return settingItems.TryGetValue(name, out result);
        }
        #endregion

        #region Config.cfg
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadConfig()
        {
            // Config.cfg of the active configuration: <Config><Name>...</Name></Config>.
            var file = ActiveConfigDir == null ? null : Path.Combine(ActiveConfigDir, CONFIG_FILE_NAME);
            // A Config is always created, so ConfigName gives null rather than throwing when no
            // file is read.
            config = new Config();
            if (file != null && File.Exists(file))
                config.Name = XElement.Load(file).Element("Name")?.Value;
        }
        #endregion

        #region Setting.lua 缓存全局参数配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSetting()
        {
            // Setting.lua of the boot, default, OEM and active directories run in this order in
            // one Lua state, so a later file overrides what an earlier one set in __Setting.
            settingItems = new ConcurrentDictionary<string, object>();
            using (var lua = new NLua())
            {
                // The table must exist before any file runs, so each file can add fields to it.
                lua.DoString(NAME_SETTING + "={}");
                foreach (var dir in new[] { BootDir, DefaultConfigDir, OEMConfigDir, ActiveConfigDir })
                {
                    // Null directories and missing files are skipped. A directory listed twice,
                    // such as a default equal to the active one, runs its file twice.
                    var file = dir == null ? null : Path.Combine(dir, SETTING_FILE_NAME);
                    if (file != null && File.Exists(file))
                        lua.DoFile(file);
                }
                Flatten(lua, string.Empty, lua.GetTableItemsByPath(NAME_SETTING));
            }
        }

        /// <summary>
        /// Stores each value of a settings table; a nested table's values are stored under
        /// "outer:inner" keys, e.g. selfTest = { reportPath = ... } gives "selfTest:reportPath".
        /// </summary>
        private void Flatten(NLua lua, string prefix, Dictionary<object, object> items)
        {
            // A null table is treated as empty.
            foreach (var item in items ?? new Dictionary<object, object>())
            {
                var key = prefix + item.Key;
                // Nested tables recurse with the extended prefix, so { a = { b = { c = 1 } } }
                // gives the key "a:b:c". Nil values are skipped.
                if (NLua.IsLuaTable(item.Value))
                    Flatten(lua, key + ":", lua.GetTableItems(item.Value));
                else if (item.Value != null)
                    settingItems[key] = item.Value;
            }
        }
        #endregion

        #region 缓存全局参数配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCache()
        {
        }
        #endregion

        private Dictionary<String, String> pathVariables;

        public Dictionary<String, String> PathEnv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pathVariables;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                pathVariables = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MakePathEnv()
        {
            var dirs = new Dictionary<String, String>
            {
                { nameof(BootDir), BootDir }, { nameof(DefaultConfigDir), DefaultConfigDir },
                { nameof(OEMConfigDir), OEMConfigDir }, { nameof(ActiveConfigDir), ActiveConfigDir },
                { nameof(AddInsDir), AddInsDir }, { nameof(TocsDir), TocsDir }, { nameof(UIDir), UIDir },
                { nameof(MachineDir), MachineDir }, { nameof(DAC), DAC }, { nameof(PmtDir), PmtDir },
            };
            // Null directories are left out, so PathEnv holds only real paths keyed by property
            // name, e.g. "MachineDir".
            PathEnv = dirs.Where(d => d.Value != null).ToDictionary(d => d.Key, d => d.Value);
        }

        /// <summary>
        /// Run with -selftest: the self-test report is made and no main form is required.
        /// </summary>
        public bool SelfTest => Environment.GetCommandLineArgs().Any(a => string.Equals(a, "-selftest", StringComparison.OrdinalIgnoreCase));

        public string GetString(string key)
        {
            // A missing key gives null; any other value uses its own ToString.
            return this[key]?.ToString();
        }

        public int GetInt(string key)
        {
            // Convert.ToInt32 gives 0 for a missing key and rounds doubles to the even neighbour
            // on ties, so 2.5 gives 2. It throws for text that is not a number.
            return Convert.ToInt32(this[key]);
        }

        /// <summary>
        /// Adds a runtime value (e.g. the toc resource tables); a key that exists already throws.
        /// </summary>
        public void Add(string key, object value)
        {
            // Unlike the indexer, which overwrites, an existing key throws here.
            if (!settingItems.TryAdd(key, value))
                throw new ArgumentException("setting already exists: " + key, nameof(key));
        }

        /// <summary>
        /// dir when given, else name under the active configuration; created when missing.
        /// </summary>
        private string SubDir(string dir, string name)
        {
            // Example: with ActiveConfigDir "D:\Cfg\A" and no machine directory from the
            // environment, MachineDir gives "D:\Cfg\A\Machine". With neither, the result is null
            // and nothing is created.
            var path = dir ?? (ActiveConfigDir == null ? null : Path.Combine(ActiveConfigDir, name));
            if (path != null && !Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }
    }
}
