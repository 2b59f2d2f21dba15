/*
 * Saves and opens Phoenix parameter items as ".para" files and announces each operation on the
 * Phoenix message bus. SaveObject and LoadObject choose the file location from the item's shape,
 * then hand off to SaveDataToFile or LoadDataFromFile, which run under one shared lock. Saving
 * writes the Lua text from PhoenixObjectConvert before publishing a "save" message. Opening does
 * not read the file here; it publishes an "open" message carrying the path and the item's text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Emit;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using LuaNet;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.Model;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.ConfigService;
using Bravevia.Phoenix.ConfigService.Extensions;
using Bravevia.Phoenix.ConfigService.Model;
using Bravevia.Phoenix.ConfigService.PhoenixObj.Model;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;
using Microsoft.Extensions.DependencyInjection;
using Bravevia.Phoenix.Extensions.Abstractions;

namespace Bravevia.Phoenix.Framework
{
    public static class SerializableZ
    {
        private static readonly object LockObj = new object();
        /// <summary>
        /// Localized tag used as the log category for save errors.
        /// </summary>
        private static readonly string errorTag = Localizer.LS("Framework.SerializationContext", "参数");
        private static readonly NLua lua = new NLua();

        /// <summary>
        /// countDict only ever holds 0 or 1, because the loop stops at the first child that is an
        /// object or container. An item with such a child goes under the procedure parameter path,
        /// and a flat item goes under the project file path. Either way ".para" is appended to the
        /// chosen path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveObject(IPhoenixItem obj, string name)
        {
            Dictionary<string, int> countDict = new Dictionary<string, int>();
            countDict[obj.GetType().Name] = 0;
            for (int i = 0; i < obj.Count; ++i)
            {
                var child = obj[i];
                if (child is IPhoenixObject || child is IPhoenixContainer)
                {
                    countDict[obj.GetType().Name]++;
                    break;
                }
            }
            string filePath;
            if (countDict[obj.GetType().Name] > 0)
            {
                filePath = FileConvert.GetProcedureParameterPath(name) + ".para";
            }
            else
            {
                filePath = FileConvert.GetProjectFilePath(name) + ".para";
            }
            SaveDataToFile(obj, name, filePath, "para");
        }
        /// <summary>
        /// Uses the same path rule as SaveObject, so an item is looked for where it would have been
        /// saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadObject(IPhoenixItem obj, string name)
        {
            string filePath;
            Dictionary<string, int> countDict = new Dictionary<string, int>();
            countDict[obj.GetType().Name] = 0;
            for (int i = 0; i < obj.Count; ++i)
            {
                var child = obj[i];
                if (child is IPhoenixObject || child is IPhoenixContainer)
                {

                    countDict[obj.GetType().Name]++;
                    break;
                }
            }
            if (countDict[obj.GetType().Name] > 0)
            {
                filePath = FileConvert.GetProcedureParameterPath(name) + ".para";
            }
            else
            {
                filePath = FileConvert.GetProjectFilePath(name) + ".para";
            }
            LoadDataFromFile(obj, name, filePath, "para");
        }

        /// <summary>
        /// Stores a copy under the name with "_template" appended, always in the project folder. It
        /// uses the "template" mode, which PhoenixObjectConvert handles through its non-"para"
        /// branches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveTemplate(IPhoenixItem obj, string name)
        {
            string filePath = FileConvert.GetProjectFilePath(name + "_template") + ".para";
            SaveDataToFile(obj, name + "_template", filePath, "template");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveDataToFile(IPhoenixItem obj, string name, string path, string paraType)
        {
            // The lock keeps concurrent saves and opens from interleaving their file writes and
            // messages.
            lock (LockObj)
            {
                try
                {
                    FileConvert.WriteAllText(path, PhoenixObjectConvert.Instance.PhoenixItemToLua(obj, paraType).ToString());
                    // The message carries the bare name with any directory and extension removed,
                    // so oldName and name get the same value.
                    name = Path.GetFileNameWithoutExtension(name);
                    PhoenixMessageService messageService = null;
                    // Without a configured service provider, a new one is built on each call just
                    // to obtain the message service.
                    if (PhoenixContext.Instance.ServiceProvider == null)
                    {
                        var sc = new ServiceCollection();
                        sc.AddPhoenixMessage();
                        messageService = sc.BuildServiceProvider().GetRequiredService<PhoenixMessageService>();
                    }
                    else
                    {
                        messageService = PhoenixContext.Instance.ServiceProvider.GetRequiredService<PhoenixMessageService>();
                    }
                    var ms = messageService.CreateMessage("Bravevia.Phoenix.Framework", "ConfigMessage");
                    ms.SetContentValue("oldName",name);
                    ms.SetContentValue("oper", "save");
                    ms.SetContentValue("filePath", path);
                    ms.SetContentValue("name", name);
                    ms.SetContentValue("Content.Lua", obj.ToString());
                    messageService.Produce(ms);
                }
                catch (Exception e)
                {
                    // Any failure, in writing or in messaging, is logged and not rethrown, so
                    // callers get no error signal.
                    errorTag.Error(e.Message);
                }
            }

        }
        /// <summary>
        /// Unlike the save path, failures here are not caught, so they reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadDataFromFile(IPhoenixItem obj, string name, string filePath, string paraType)
        {
            lock (LockObj)
            {
                name = Path.GetFileNameWithoutExtension(name);
                PhoenixMessageService messageService = null;
                if (PhoenixContext.Instance.ServiceProvider == null)
                {
                    var sc = new ServiceCollection();
                    sc.AddPhoenixMessage();
                    messageService = sc.BuildServiceProvider().GetRequiredService<PhoenixMessageService>();
                }
                else
                {
                    messageService = PhoenixContext.Instance.ServiceProvider.GetRequiredService<PhoenixMessageService>();
                }
                var ms = messageService.CreateMessage("Bravevia.Phoenix.Framework", "ConfigMessage");
                ms.SetContentValue("oper", "open");
                ms.SetContentValue("name", name);
                ms.SetContentValue("filePath", filePath);
                // The message contains the item's current text, not the file contents.
                ms.SetContentValue("Content.Lua", obj.ToString());
                messageService.Produce(ms);
            }
        }

    }
}
