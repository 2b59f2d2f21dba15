using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Bravevia.Phoenix.Localization
{
    /// <summary>
    /// Texts of the current language. They come from the language files the Localizer editor
    /// writes, Resources/StringResources.&lt;Lang&gt;.resx under the program folder; a key the
    /// file lacks, or a missing file, gives the caller's default text (the zh-CN original).
    /// </summary>
    public static class Localizer
    {
        /// <summary>The language of the texts written in the code.</summary>
        const string DEFAULT_LANG = "zh-CN";
        const string RESOURCE_FOLDER = "Resources";
        const string RESOURCE_FILE = "StringResources";

        static readonly object locker = new object();
        static readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        static string lang = DEFAULT_LANG;

        /// <summary>
        /// The current language tag, e.g. "zh-CN" or "en". Setting it makes later LS calls read
        /// that language's file.
        /// </summary>
        public static string Lang
        {
            get { return lang; }
            set { lang = string.IsNullOrWhiteSpace(value) ? DEFAULT_LANG : value.Trim(); }
        }

        /// <summary>
        /// The current language's text for key, else defaultText.
        /// </summary>
        public static string LS(string key, string defaultText)
        {
            return Find(Lang, key, defaultText);
        }

        /// <summary>
        /// The text of the code's own language (zh-CN) for key, whatever the current language,
        /// else defaultText.
        /// </summary>
        public static string LS_ANSI(string key, string defaultText)
        {
            return Find(DEFAULT_LANG, key, defaultText);
        }

        /// <summary>
        /// Makes LS(key, default) and LS_ANSI(key, default) callable from the scripts of a
        /// LuaNet.NLua state (any object with RegisterFunction(string, object, MethodBase)).
        /// </summary>
        public static void SetLuaLibrary(object lua)
        {
            MethodInfo register = lua.GetType().GetMethod("RegisterFunction", new[] { typeof(string), typeof(object), typeof(MethodBase) });
            register.Invoke(lua, new object[] { "LS", null, typeof(Localizer).GetMethod("LS") });
            register.Invoke(lua, new object[] { "LS_ANSI", null, typeof(Localizer).GetMethod("LS_ANSI") });
        }

        static string Find(string language, string key, string defaultText)
        {
            string text;
            if (key != null && Texts(language).TryGetValue(key, out text) && text != null)
                return text;
            return defaultText;
        }

        /// <summary>
        /// The language's file, read once; a missing or unreadable file gives no texts.
        /// </summary>
        static Dictionary<string, string> Texts(string language)
        {
            lock (locker)
            {
                Dictionary<string, string> result;
                if (texts.TryGetValue(language, out result))
                    return result;
                result = new Dictionary<string, string>();
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RESOURCE_FOLDER, RESOURCE_FILE + "." + language + ".resx");
                try
                {
                    if (File.Exists(file))
                    {
                        using (var reader = new ResXResourceReader(file))
                        {
                            foreach (DictionaryEntry entry in reader)
                                result[(string)entry.Key] = entry.Value as string;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Localizer: {0}: {1}", file, e.Message));
                }
                texts[language] = result;
                return result;
            }
        }
    }
}
