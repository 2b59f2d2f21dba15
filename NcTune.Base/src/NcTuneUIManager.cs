using System.Linq;
using ICSharpCode.Core;

namespace NcTune.PropertyNcTuneUI
{
    /// <summary>UI settings the NcTune add-ins share, read from the add-in manifests' DataContext.</summary>
    public static class NcTuneUIManager
    {
        /// <summary>"SettingFontSize" of the first manifest that sets it; 12 otherwise.</summary>
        public static double GetSettingFontSize()
        {
            double size;
            string setting = AddInTree.AddIns.Select(a => { string v; a.DataContext.TryGetValue("SettingFontSize", out v); return v; })
                .FirstOrDefault(v => v != null);
            return double.TryParse(setting, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size) ? size : 12;
        }
    }
}
