/*
 * Reads and writes configuration values by path through a setting unit that is fetched lazily. The
 * constructor first initializes the Phoenix config service with the boot, default, OEM and active
 * directories, in that order. All access is serialized on one static lock that every instance
 * shares.
 */
using System;
using ICSharpCode.SharpDevelop;
using NcTools.Interface.Service;
using Bravevia.Phoenix.ConfigService;

namespace NcConfig.ConfigHelper.Services
{
  class ConfigService : IConfigService
  {
    private static readonly object lockobj = new object();
    private ISettingUnit _unit;

    public ConfigService()
    {
      var nctools = SD.GetService<INcToolsService>();
      Bravevia.Phoenix.ConfigService.ConfigService.Initialize(new[]
      {
        nctools.BootDir, nctools.DefaultConfigDir, nctools.OEMConfigDir, nctools.ActiveConfigDir
      });
    }

    public T GetValue<T>(string path)
    {
      lock (lockobj)
      {
        // Convert.ChangeType turns a stored "5" into 5 for GetValue<int>; a stored value it cannot
        // convert throws.
        return (T)Convert.ChangeType(Unit[path], typeof(T));
      }
    }

    public void SetValue<T>(string path, T value)
    {
      lock (lockobj)
      {
        Unit[path] = value;
      }
    }

    internal ISettingUnit Unit
    {
      get
      {
        if (_unit != null)
        {
          return _unit;
        }

        // GetValue and SetValue already hold this lock when they reach this point, and Monitor
        // locks are reentrant, so taking it again here does not deadlock.
        lock (lockobj)
        {
          if (_unit == null)
          {
            _unit = Bravevia.Phoenix.ConfigService.ConfigService.GetProvider().GetUnit(-1);
          }
        }
        return _unit;
      }
    }
  }
}
