/*
 * Points the shared localization extension at the encryption resource file.
 */
namespace NcConfig.Localize
{
    internal class LSExtension:LocalizeExtension
    {
        static LSExtension()
        {
            // Static, so this setting affects every LocalizeExtension user.
            LocalizeExtension.DefaultLanguageResxPath = "Encryption\\Encryption.zh.resx";
        }
        public LSExtension(string key = "", string value = "") : base(key, value)
        {
        }
    }
}
