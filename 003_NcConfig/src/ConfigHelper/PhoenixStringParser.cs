/*
 * Expands ${...} placeholders using environment variables, a few built-in values and lookups in a
 * localization cache. ParseString finds each "${", takes the text up to the next "}" and passes it
 * to GetValue, which handles "PREFIX:" forms or bare names and may fall through to GetFuncValue
 * for AN/CN/CAN/PARSE calls. The cache is read once per process from ParseCache_{Lang}.xml in
 * Phoenix.Instance.DAC. Placeholders that resolve to blank text stay in the output unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace NcConfig.ConfigHelper
{
    static class PhoenixStringParser
    {
        const string DEFAULT_LANG = "zh-CN";

        const string LANG_FILE_NAME = "Lang.cfg";

        /// <summary>
        /// The language is cached once it is non-blank, so later changes to Lang.cfg are not seen.
        /// </summary>
        static string lang = string.Empty;
        static string Lang
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lang))
                {
                    return lang;
                }
                try
                {
                    var path = Path.Combine(Phoenix.Instance.ActiveConfigDir, LANG_FILE_NAME);
                    if (File.Exists(path))
                    {
                        var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                        using (var reader = XmlReader.Create(path, settings))
                        {
                            // Takes the root element's combined text, trimmed, so <Lang> en-US
                            // </Lang> gives en-US; a missing file or any read error falls back to
                            // zh-CN.
                            lang = System.Xml.Linq.XElement.Load(reader)?.Value?.Trim() ?? DEFAULT_LANG;
                        }
                    }
                    else
                    {
                        lang = DEFAULT_LANG;
                    }
                }
                catch (Exception)
                {
                    lang = DEFAULT_LANG;
                }
                return lang;
            }
        }

        /// <summary>
        /// Lazy builds the cache once, on first access, and shares it across threads. A missing
        /// cache file gives an empty document and so an empty cache. Lang is read here, so the
        /// language stays fixed for the cache's lifetime.
        /// </summary>
        static Lazy<LocalizerCacheItems> lazyCache = new Lazy<LocalizerCacheItems>(() =>
        {
            var cachePath = Path.Combine(Phoenix.Instance.DAC, $"ParseCache_{Lang}.xml");
            var document = new XmlDocument();
            document.XmlResolver = null;
            if (File.Exists(cachePath))
            {
                document.Load(cachePath);
            }
            return StringParserCacheHelper.FromXmlDocument(document);
        });


        /// <summary>
        /// StringParse string format,eg. ${(PROP:PMF_ASC:Parameter)Name}
        /// </summary>
        /// <param name="phoenixPath"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ParseString(string phoenixPath, string input)
        {
            if (input == null)
                return null;
            phoenixPath = PhoenixPathHelper.RemoveGPathPrefix(phoenixPath);
            int pos = 0;
            // buf stays null until the first "${" is found, so input with no placeholder is
            // returned as the same instance, without copying.
            StringBuilder buf = null;
            do
            {
                // p marks the end of the text already handled; everything from p up to the next
                // "${" is copied literally.
                int p = pos;
                pos = input.IndexOf("${", pos, StringComparison.Ordinal);
                if (pos < 0)
                {
                    if (buf == null)
                        return input;
                    if (p < input.Length)
                    {
                        buf.Append(input, p, input.Length - p);
                    }

                    return buf.ToString();
                }

                if (buf == null)
                {
                    if (pos == 0)
                        buf = new StringBuilder();
                    else
                        buf = new StringBuilder(input, 0, pos, pos + 16);
                }
                else if (pos > p)
                {
                    buf.Append(input, p, pos - p);
                }
                // Trace for "a${X}b${" where X resolves to 1: a is copied, X is replaced, b is
                // copied, then the unclosed "${" at index 6 is copied literally and pos reaches
                // the end, giving a1b${.
                int b = input.IndexOf('}', pos + 1);
                if (b < 0)
                {
                    buf.Append("${");
                    pos += 2;
                }
                else
                {
                    string propertyName = input.Substring(pos + 2, b - pos - 2);
                    var value = GetValue(propertyName, phoenixPath);
                    // A blank or null result keeps the original placeholder text, so unresolved
                    // names stay visible in the output.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        buf.Append("${");
                        buf.Append(propertyName);
                        buf.Append('}');
                    }
                    else
                    {
                        buf.Append(value);
                    }
                    pos = b + 1;
                }
            } while (pos < input.Length);
            return buf.ToString();
        }

        private static string GetValue(string propertyName, string phoenixPath)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName");
            // ${$} yields a literal dollar sign.
            if (propertyName == "$")
                return "$";
            int idx = propertyName.IndexOf(':');
            // idx > 0 requires a non-empty prefix, so a leading colon is treated as part of a bare
            // name. The prefix is matched ignoring case, and an unknown prefix returns null, which
            // keeps the placeholder.
            if (idx > 0)
            {
                string uc = propertyName.Substring(0, idx).Trim();

                propertyName = propertyName.Substring(idx + 1).Trim();


                switch (uc.ToUpperInvariant())
                {
                    case "ENV":
                        return Environment.GetEnvironmentVariable(propertyName);
                    case "LS":
                        //support two parameters   eg.  ${LS:pd_auto_run_recycle_process_name,Normal }
                        string defaultV = string.Empty;
                        string key = propertyName;
                        // Only the first comma separates key from default, so "pd_x, Normal" looks
                        // up pd_x and returns Normal when the cached text is blank.
                        int index = propertyName.IndexOf(",");
                        if (index >= 0)
                        {
                            key = propertyName.Substring(0, index).Trim();
                            defaultV = propertyName.Substring(index + 1).Trim();
                        }
                        string localBuf = lazyCache.Value.GetLSCache(key);
                        if(string.IsNullOrWhiteSpace(localBuf))
                        {
                            localBuf = defaultV;
                        }
                        return localBuf;
                    case "PROP":
                        return lazyCache.Value.GetFuncCache(phoenixPath, uc.ToUpperInvariant(), propertyName, string.Empty);
                    default:
                        break;
                }
            }
            else
            {
                // DATE and TIME use the current culture's short formats. GUID produces a fresh
                // upper-case value on every call, so repeated ${GUID} placeholders differ.
                if (propertyName.Equals("DATE", StringComparison.OrdinalIgnoreCase))
                {
                    var dt = DateTime.Today;
                    return dt.ToShortDateString();
                }
                else if (propertyName.Equals("TIME", StringComparison.OrdinalIgnoreCase))
                {
                    var dt = DateTime.Now;
                    return dt.ToShortTimeString();
                }
                else if (propertyName.Equals("GUID", StringComparison.OrdinalIgnoreCase))
                {
                    var guid = Guid.NewGuid();
                    return guid.ToString().ToUpperInvariant();
                }
                else if (propertyName.Equals("USER", StringComparison.OrdinalIgnoreCase))
                {
                    return Environment.UserName;
                }
                var output = lazyCache.Value.GetTagCache(phoenixPath, propertyName);
                if(!string.IsNullOrWhiteSpace(output))
                {
                    return output;
                }
                return GetFuncValue(propertyName, phoenixPath);
            }
            return null;
        }

        /// <summary>
        /// Expects name(args) with '(' after at least one character; any other text is looked up
        /// directly as a tag. Each argument is first resolved through the tag cache, and the result
        /// becomes the key or parameter of the function-cache lookup.
        /// </summary>
        private static string GetFuncValue(string propertyName, string phoenixPath)
        {
            var index0 = propertyName.IndexOf('(');
            if (index0 > 0)
            {
                // LastIndexOf keeps nested parentheses in the argument text, which PARSE needs:
                // PARSE(AN(x)) resolves AN(x) first and uses its result as the PARSE key.
                var index1 = propertyName.LastIndexOf(')');
                if (index1 > 0)
                {
                    var func = propertyName.Substring(0, index0);
                    var para = propertyName.Substring(index0 + 1, index1 - index0 - 1);
                    // Arguments are split on every comma and not trimmed, so CAN(a, b) passes " b"
                    // with its leading space.
                    var paras = para.Split(new char[] { ',' });
                    switch (func)
                    {
                        case "AN":
                        case "CN":
                            if (paras.Length == 1)
                            {
                                var key = GetKeyValue(paras[0], phoenixPath);
                                return lazyCache.Value.GetFuncCache(phoenixPath, func, key, string.Empty);
                            }
                            break;
                        case "CAN":
                            if (paras.Length == 2)
                            {
                                var key = GetKeyValue(paras[0], phoenixPath);
                                var para0 = GetKeyValue(paras[1], phoenixPath);
                                return lazyCache.Value.GetFuncCache(phoenixPath, func, key, para0);
                            }
                            break;
                        case "PARSE":
                            var subFunc = GetFuncValue(para, phoenixPath);
                            return lazyCache.Value.GetFuncCache(phoenixPath, func, subFunc, string.Empty);
                        default:
                            break;
                    }
                }
            }
            else
            {
                return GetKeyValue(propertyName, phoenixPath);
            }
            return null;
        }

        private static string GetKeyValue(string propertyName, string phoenixPath)
        {
            return lazyCache.Value.GetTagCache(phoenixPath, propertyName);
        }
    }
}
