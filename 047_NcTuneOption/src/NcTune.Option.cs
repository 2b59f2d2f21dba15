/*
 * Menu commands for the about box and for switching the UI language. The about item reads
 * "RegInfo" from the add-in's data context and shows it in an AboutView. The Chinese and English
 * items show as checked when their language code is active; choosing the active one only logs a
 * warning.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTune.DialogBox;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.LogService;


namespace NcTune.Option
{
    public class AboutMenuItem : AbstractCheckableMenuCommand
    {
        public override bool IsChecked
        {
            get { return false; }
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Run()
        {
            // The registration text comes from the add-in definition under the key "RegInfo" and
            // is passed on to build the register command.
            string regInfo = base.Codon.AddIn.DataContext["RegInfo"];
            Input.ShowSingleDialog("NcTune", new AboutView(regInfo));
        }
    }

    public class ChineseMenuItem : AbstractCheckableMenuCommand
    {
        public override bool IsChecked
        {
            get
            {
                // Checked only when the language code is exactly "zh".
                if (SD.ResourceService.Language == "zh")
                    return true;
                else
                    return false;
            }
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Run()
        {
            // Picking the language that is already active logs a warning and leaves the setting
            // unchanged.
            if (SD.ResourceService.Language == "zh")
            {
                Log.Warning(ResourceService.GetString("NcTune.Option.Chinese"));
                return;
            }
            SD.ResourceService.Language = "zh";
        }
    }


    public class EnglishMenuItem : AbstractCheckableMenuCommand
    {
        public override bool IsChecked
        {
            get
            {
                if (SD.ResourceService.Language == "en")
                    return true;
                else
                    return false;
            }
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        public override void Run()
        {
            // As with Chinese: if "en" is already set, a warning is logged and nothing changes.
            if (SD.ResourceService.Language == "en")
            {
                Log.Warning(ResourceService.GetString("NcTune.Option.English"));
                return;
            }
            SD.ResourceService.Language = "en";
        }
    }
}
