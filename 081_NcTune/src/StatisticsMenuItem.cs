/*
 * A menu command that brings the statistics pad to the front. It calls BringPadToFront on every
 * workbench pad whose Class is "NcTune.StatisticsPad".
 */
using ICSharpCode.Core;

namespace NcTune
{
    public class StatisticsMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            for (int i = 0; i < ICSharpCode.SharpDevelop.SD.Workbench.PadContentCollection.Count; i++)
            {
                if (ICSharpCode.SharpDevelop.SD.Workbench.PadContentCollection[i].Class == "NcTune.StatisticsPad")
                {
                    ICSharpCode.SharpDevelop.SD.Workbench.PadContentCollection[i].BringPadToFront();
                }
            }
        }
    }
}
