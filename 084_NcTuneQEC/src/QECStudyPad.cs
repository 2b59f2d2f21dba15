/*
 * Supplies the workbench pad content, creating the study view on first access and reusing it
 * afterwards.
 */
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix;

namespace NcTune.QEC
{
    public class QECStudyPad : AbstractPadContent
    {
        private NcTuneQECStudy view;

        public override object Control
        {
            get
            {
                try
                {
                    if (view == null)
                    {
                        view = new NcTuneQECStudy();
                    }

                    return view;
                }
                catch (System.Exception e)
                {
                    // On failure the pad shows nothing, and view stays null, so the next access
                    // tries again.
                    LogService.Log.Warning("循圆学习界面构建失败！" + e.Message, null);
                    return null;
                }
            }
        }
    }
}
