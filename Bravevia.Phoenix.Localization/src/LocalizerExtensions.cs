namespace Bravevia.Phoenix.Localization
{
    public static class LocalizerExtensions
    {
        /// <summary>
        /// "Key".LS("default"): the same as Localizer.LS(key, defaultText).
        /// </summary>
        public static string LS(this string key, string defaultText)
        {
            return Localizer.LS(key, defaultText);
        }
    }
}
