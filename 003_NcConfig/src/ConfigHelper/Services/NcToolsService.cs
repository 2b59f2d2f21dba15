/*
 * Adapts the Phoenix singleton to INcToolsService by passing through its directory paths, identity
 * strings, TOC map and script calls. When this class is the registered INcToolsService,
 * ConfigService reads its BootDir, DefaultConfigDir, OEMConfigDir and ActiveConfigDir at
 * construction, and AuthenticationService reads its ActiveConfigDir. The singleton therefore has
 * to supply these values before either service is built.
 */
using System.Collections.Generic;
using NcTools.Interface.Service;

namespace NcConfig.ConfigHelper.Services
{
  /// <summary>
  /// Thin facade: every member forwards to the NcConfig.Phoenix singleton, with no caching, so
  /// each read reflects that instance's current state.
  /// </summary>
  class NcToolsService : INcToolsService
  {
    /// <summary>
    /// Returns whatever the singleton maps the key to, typed as object; callers cast it themselves.
    /// </summary>
    public object this[string key] { get { return Phoenix.Instance[key]; } }

    public string AppCfgFilePath { get { return Phoenix.Instance.AppCfgFilePath; } }

    public string PackUpCfgFilePath { get { return Phoenix.Instance.PackUpCfgFilePath; } }

    public string BootDir { get { return Phoenix.Instance.BootDir; } }

    public string InstallDir { get { return Phoenix.Instance.InstallDir; } }

    public string DefaultConfigDir { get { return Phoenix.Instance.DefaultConfigDir; } }

    public string OEMConfigDir { get { return Phoenix.Instance.OEMConfigDir; } }

    public string AssetsDir { get { return Phoenix.Instance.AssetsDir; } }

    public string ActiveConfigDir { get { return Phoenix.Instance.ActiveConfigDir; } }

    public string AddInsDir { get { return Phoenix.Instance.AddInsDir; } }

    public string TocsDir { get { return Phoenix.Instance.TocsDir; } }
    public string UIDir { get { return Phoenix.Instance.UIDir; } }
    public string MachineDir { get { return Phoenix.Instance.MachineDir; } }
    public string DAC { get { return Phoenix.Instance.DAC; } }
    public string PmtDir { get { return Phoenix.Instance.PmtDir; } }
    public string ProcessName { get { return Phoenix.Instance.ProcessName; } }

    public string AppName { get { return Phoenix.Instance.AppName; } }

    public string SetupName { get { return Phoenix.Instance.SetupName; } }
    public string Version { get { return Phoenix.Instance.Version; } }
    public string VersionLevel { get { return Phoenix.Instance.VersionLevel; } }
    public string Vendor { get { return Phoenix.Instance.Vendor; } }
    public Dictionary<string, List<string>> TocsDict { get { return Phoenix.Instance.TocsDict; } }
    /// <summary>
    /// Decrypt is a static member called on the Phoenix type itself, not through Instance.
    /// </summary>
    public string Decrypt(string str)
    {
      return Phoenix.Decrypt(str);
    }

    public void DoFile(string path)
    {
      Phoenix.Instance.DoFile(path);
    }

    /// <summary>
    /// Returns the singleton's result array as it is, while DoFile returns nothing to inspect.
    /// </summary>
    public object[] DoString(string text)
    {
      return Phoenix.Instance.DoString(text);
    }

    /// <summary>
    /// Takes a table object the caller already holds, whereas GetTableItemsByPath looks the table
    /// up by its name.
    /// </summary>
    public Dictionary<object, object> GetTableItems(object luaTable)
    {
      return Phoenix.Instance.GetTableItems(luaTable);
    }

    public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
    {
      return Phoenix.Instance.GetTableItemsByPath(luaTableName);
    }
  }
}
