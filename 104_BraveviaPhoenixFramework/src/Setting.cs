using LuaNet;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using Bravevia.Phoenix.Extensions.Service;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Dynamic object so settings can be read as members; a name with no entry in settingItems
    /// makes TryGetMember return false, which the binder reports as an error.
    /// </summary>
    public class Setting : DynamicObject
    {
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
            // Lazy so the runtime environment is only resolved on first use, after the service
            // container exists; GetRequiredService throws if IRunTimeEnv is not registered.
            lazyEnv = new Lazy<IRunTimeEnv>(() =>
            {
                return ServiceProducer.Instance.Service.GetRequiredService<IRunTimeEnv>();
            });
            // Load order matters: Config.cfg first, then Setting.lua, then the cache, and path
            // variables last.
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
                return null;
            }
        }

        public string DefaultConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string OEMConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [Obsolete("ConfigDir属性已过期，请使用ActiveConfigDir")]
        public string ConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ActiveConfigDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string AddInsDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string TocsDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string UIDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string MachineDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ConfigName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string DAC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PmtDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("请直接使用使用DeviceManager.ControllerType")]
        public void SetControllerType(int type)
        {
        }

        /// <summary>
        /// Always true here; the existing comment ties it to whether control commands take effect.
        /// </summary>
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
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Dynamic member access is looked up by exact binder name in settingItems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            String name = binder.Name;
            // settingItems must be assigned before any dynamic access, or this throws on a null
            // dictionary.
            return settingItems.TryGetValue(name, out result);
        }
        #endregion

        #region Config.cfg
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadConfig()
        {
        }
        #endregion

        #region Setting.lua 缓存全局参数配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSetting()
        {
        }
        #endregion

        #region 缓存全局参数配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCache()
        {
        }
        #endregion

        /// <summary>
        /// Backing store for PathEnv, filled by MakePathEnv at the end of construction.
        /// </summary>
        private Dictionary<String, String> pathVariables;

        public Dictionary<String, String> PathEnv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MakePathEnv()
        {

        }
    }
}
