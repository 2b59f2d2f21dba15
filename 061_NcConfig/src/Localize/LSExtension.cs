/*
 * Localization extension whose static constructor sets the shared default resource path before any
 * instance exists.
 */
using System.Windows.Markup;

namespace NcConfig.Localize
{
    class LSExtension : LocalizeExtension
    {
        static LSExtension()
        {
            DefaultLanguageResxPath = "LabelCutLigature\\LabelCutLigature.zh.resx";
        }

        public LSExtension(string key = "", string value = "") : base(key, value) { }
    } 
}
