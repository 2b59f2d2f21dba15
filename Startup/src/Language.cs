using Bravevia.Phoenix.Localization;

namespace Startup
{
    /// <summary>
    /// G.Localizer (made by the Machine toc's script): the program's language as the parts read it,
    /// Phoenix.G.Localizer.Lang; it is Localizer.Lang, the language of Localizer.LS.
    /// </summary>
    public class Language
    {
        public string Lang
        {
            get { return Localizer.Lang; }
            set { Localizer.Lang = value; }
        }
    }
}
