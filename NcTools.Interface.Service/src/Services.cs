using System.Collections.Generic;

namespace NcTools.Interface.Service
{
    /// <summary>
    /// The NcConfig tool's configuration: the folders of Bootstrapper.cfg, App.cfg/PackUp.cfg data, the settings
    /// of Setting.lua and the shared Lua state. Registered as an SD service (/SharpDevelop/Services).
    /// </summary>
    public interface INcToolsService
    {
        object this[string key] { get; }
        string AppCfgFilePath { get; }
        string PackUpCfgFilePath { get; }
        string BootDir { get; }
        string InstallDir { get; }
        string DefaultConfigDir { get; }
        string OEMConfigDir { get; }
        string AssetsDir { get; }
        string ActiveConfigDir { get; }
        string AddInsDir { get; }
        string TocsDir { get; }
        string UIDir { get; }
        string MachineDir { get; }
        string DAC { get; }
        string PmtDir { get; }
        string ProcessName { get; }
        string AppName { get; }
        string SetupName { get; }
        string Version { get; }
        string VersionLevel { get; }
        string Vendor { get; }
        Dictionary<string, List<string>> TocsDict { get; }
        string Decrypt(string str);
        void DoFile(string path);
        object[] DoString(string text);
        Dictionary<object, object> GetTableItems(object luaTable);
        Dictionary<object, object> GetTableItemsByPath(string luaTableName);
    }

    /// <summary>A user of the product's authentication (login, password).</summary>
    public interface INcToolsUser
    {
        string Name { get; }
        string Level { get; }
        bool IsLogin { get; }
        string DefaultValue { get; }
        bool IsIgnoreCase { get; set; }
        bool IsSystemValid { get; set; }
        bool ChangePassword(string oldPassword, string newPassword);
        bool CheckPassword(string input);
        bool LogIn(string input);
        bool LogOut();
        bool ResetPasswordToDefault();
    }

    public interface IAuthenticationService
    {
        INcToolsUser GetUser(string name);
        IEnumerable<string> Users { get; }
        bool CheckLevel(string level);
        void Initialize(string configPath);
    }

    /// <summary>Typed values of the product's settings by path.</summary>
    public interface IConfigService
    {
        T GetValue<T>(string path);
        void SetValue<T>(string path, T value);
    }
}
