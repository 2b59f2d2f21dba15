/*
 * A workbench pad for statistics. The Control getter lazily creates one StatisticsPadView and
 * returns that same instance on every later read.
 */
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.Core;

namespace NcTune
{
    public class StatisticsPad : AbstractPadContent
    {
        private StatisticsPadView view;

        public override object Control
        {
            get
            {
                if (view == null)
                {
                    view = new StatisticsPadView();
                }
                return view;
            }
        }

    }
}
