/*
 * Reads the main application's language from Lang.cfg in the active config directory and sets the
 * resource service language from it. A culture whose two-letter code matches that of zh-CN selects
 * "zh", and every other recognised culture selects "en". An empty, missing or unrecognised name
 * leaves the language as it was. The services and the culture list are resolved lazily, on first
 * use.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.Core;
using NcTools.Interface.Service;

namespace Localizer.Command
{
    public class SyncMainAppLangCommand : AbstractCommand
    {
        #region members

        private const string ZH = "zh-CN";
        private const string LangFile = "Lang.cfg";
        private readonly CultureInfo defaultCulture = new CultureInfo(ZH);

        private Lazy<IResourceService> ResourceServiceLazy =
            new Lazy<IResourceService>(() => ServiceSingleton.GetRequiredService<IResourceService>());

        private Lazy<INcToolsService> NcToolsServiceLazy =
            new Lazy<INcToolsService>(() => ServiceSingleton.GetRequiredService<INcToolsService>());

        private Lazy<CultureInfo[]> AllCulturesLazy =
            new Lazy<CultureInfo[]>(() => CultureInfo.GetCultures(CultureTypes.AllCultures));

        #endregion

        public override void Run()
        {
            string mainAppLang = GetMainAppLang();
            if (string.IsNullOrWhiteSpace(mainAppLang))
                return;
            // This is a case-insensitive check against every culture .NET knows. A name such as
            // "fr-FR" passes and sets "en". An unknown tag is ignored before IsDefaultCulture can
            // build a CultureInfo from it.
            if (AllCulturesLazy.Value.Any(cul => string.Equals(cul.Name, mainAppLang, StringComparison.OrdinalIgnoreCase)))
            {
                if (IsDefaultCulture(mainAppLang))
                {
                    ResourceServiceLazy.Value.Language = "zh";
                    return;
                }
                ResourceServiceLazy.Value.Language = "en";
            }
        }

        /// <summary>
        /// Compares only language codes, so "zh-TW" also counts as the default, for example.
        /// </summary>
        private bool IsDefaultCulture(string lang) =>
            new CultureInfo(lang).TwoLetterISOLanguageName.Equals(defaultCulture.TwoLetterISOLanguageName,
                StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// ActiveConfigDir内的Lang.cfg
        /// </summary>
        private string GetMainAppLang()
        {
            var filepath = Path.Combine(NcToolsServiceLazy.Value.ActiveConfigDir, LangFile);
            if (File.Exists(filepath))
            {
                var xmlDoc = new XmlDocument();
                // With a null resolver, external DTDs or entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filepath);
                // Returns the text of the first Lang element anywhere in the document, or null
                // when there is none, which Run treats like empty.
                return xmlDoc.SelectSingleNode("//Lang/text()")?.Value;
            }
            return string.Empty;
        }
    }
}
