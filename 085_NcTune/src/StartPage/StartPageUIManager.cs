/*
 * Keeps the start-page font size, 12 by default, and lets a codon's add-in data context override
 * it through a StartPageFontSize entry.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.Windows;

namespace NcTune.StartPage
{
    class StartPageUIManager
    {
        /// <summary>
        /// the size of the function to add the startpage directory item menuitem
        /// </summary>
        public static void GetStartPageFontSizeByCodon(Codon codon)
        { 
            // The 16.0 start value is never stored: TryParse overwrites size, and
            // startPageFontSize is assigned only when parsing succeeds.
            double size = 16.0;
            try
            {
                if (codon != null && codon.AddIn != null)
                {
                    var dataContext = codon.AddIn.DataContext;
                    // A missing key or unparsable text keeps the previous value; "14" sets 14,
                    // while "large" leaves it at 12.
                    if (dataContext != null && dataContext.ContainsKey("StartPageFontSize") && double.TryParse(dataContext["StartPageFontSize"], out size)) startPageFontSize = size;
                }
            }
            catch(System.Exception){}
        }

        public static double startPageFontSize { get; set; }=12;
    }  
}
