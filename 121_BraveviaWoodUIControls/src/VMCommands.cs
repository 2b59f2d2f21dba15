/*
 * Maps command names used in XAML to ICommand objects. On first use, the static constructor runs
 * ScriptCommands.zua and caches a ScriptCommandAdapter for each key of its ScriptCommands table.
 * It then runs StubCommands.zua from the default, OEM and active config folders, in that order.
 * ProvidValue follows an optional StubCommandsBinding alias to a cached command.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Wood.UI.Controls
{
    public static class VMCommands
    {
        private static Dictionary<string, ICommand> cache = new Dictionary<string, ICommand>();

        public static bool IsStubCommand(string name)
        {
            return Scripts.Lua["StubCommandsBinding." + name] != null;
        }

        internal static ICommand ProvidValue(string name)
        {
            string binding = name;
            if (IsStubCommand(name))
            {
                // An alias found under StubCommandsBinding replaces the name. Because the stub
                // files run in order, a later file's entry for the same name replaces an earlier
                // one.
                binding = (string)Scripts.Lua["StubCommandsBinding." + name];
            }

            // A name that is not in the cache gets a new, uncached UICommand, whose CanExecute
            // always returns false.
            if (cache.ContainsKey(binding))
            {
                return cache[binding];
            }
            else
            {
                //非ScriptCommands字典中的按钮
                return new UICommand();
            }
        }

        static VMCommands()
        {
            //动态注册定义在ScriptCommands.zua中ScriptCommands字典中的按钮
            var commandsFile = Runtime.Instance.Setting.UIDir + @"ScriptCommands.zua";
            if (File.Exists(commandsFile))
            {
                var lua = Scripts.Lua;
                lua.DoFile(commandsFile);

                var commands = lua.GetTableItemsByPath("ScriptCommands");
                foreach (var key in commands.Keys)
                {
                    var binding = (string)key;
                    // Removing the key first keeps Dictionary.Add from throwing on a repeated key.
                    if (cache.ContainsKey(binding))
                    {
                        cache.Remove(binding);
                    }
                    cache.Add(binding, new ScriptCommandAdapter(binding));
                }
            }

            //开发工装OEM客户 通过替换Configs目录达到替换效果
            commandsFile = Runtime.Instance.Setting.DefaultConfigDir + @"StubCommands.zua";
            if (File.Exists(commandsFile))
            {
                Scripts.Lua.DoFile(commandsFile);
            }

            commandsFile = Runtime.Instance.Setting.OEMConfigDir + @"StubCommands.zua";
            if (File.Exists(commandsFile))
            {
                Scripts.Lua.DoFile(commandsFile);
            }

            //最后在Active目录下找一遍
            var configCommandsFile = Runtime.Instance.Setting.ActiveConfigDir + @"StubCommands.zua";
            if (File.Exists(configCommandsFile))
            {
                Scripts.Lua.DoFile(configCommandsFile);
            }
        }
    }
}
