/*
 * Shows the drill-tap debug view as a workbench pad, with a menu command that brings that pad to
 * the front. Both work only when the motion controller type is BusMII and otherwise log a
 * localized warning. The pad builds its TappingDebugView on first request and returns that same
 * instance afterwards.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Bravevia.Phoenix;

namespace NcTune.DrillTap
{

    public class DrillTapPad : AbstractPadContent
    {
        TappingDebugView view;
        public override object Control
        {
            get
            {
                // The controller type is checked on every access, so with another controller the
                // pad returns null and logs the warning again each time.
                if (MCC.Instance.ControllerType == Bravevia.Phoenix.MotionControl.Core.ControllerType.BusMII)
                {
                    if (view == null)
                    {
                        view = new TappingDebugView();
                    }
                    return view;
                }
                else
                {
                    LogService.Log.Warning(ResourceService.GetString("NcTune.DrillTap.NeedBusConfig"), null);
                }
                return null;
            }
        }
    }


    public class DrillTapMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            if (MCC.Instance.ControllerType == Bravevia.Phoenix.MotionControl.Core.ControllerType.BusMII)
            {
                foreach (PadDescriptor pad in ICSharpCode.SharpDevelop.SD.Workbench.PadContentCollection)
                {
                    // Pads are matched by their class name string, so renaming or moving
                    // DrillTapPad means this lookup finds nothing; every matching pad is brought
                    // forward.
                    if (pad.Class == "NcTune.DrillTap.DrillTapPad")
                    {
                        pad.BringPadToFront();
                    }
                }
            }
            else
            {
                LogService.Log.Warning(ResourceService.GetString("NcTune.DrillTap.NeedBusConfig"), null);
            }
        }
    }
}
