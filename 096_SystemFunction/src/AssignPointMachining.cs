/*
 * Lets the user start motion from a point picked in the track control by calling Lua functions as
 * soon as a menu command arrives. SetSomeAboutLocate enables the anchor flags and menu items and
 * attaches TrackControl_ExtCommand. The handler reads the anchor from the control's memory. For
 * one command it only positions at X, Y, Z; for the other it positions and starts machining from
 * the anchor's line, sub-index and offset. No state is kept between events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls.TrackControl;

namespace SystemFunction
{
    /// <summary>
    /// The Obsolete attribute makes the compiler warn callers and point them to FromPointMachining.
    /// </summary>
    [Obsolete("已过时，请使用FromPointMachining")]
    public class AssignPointMachining
    {
        /// <summary>
        /// 锚点结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TrackAnchor
        {
            /// <summary>
            /// Field order and one-byte packing make the pointer cast in the handler line up with
            /// the control's memory; reordering or adding fields shifts every later value.
            /// </summary>
            public bool Flag;      // 该结构数据是否有效标志
            public int FilePos;    // 当前锚点所在位置，文件存储位置，从0开始
            public int LineNO;     // 行号
            public int Sub;        // 锚点的子序号
            public int Offset;
            public float X;        // X轴轴坐标
            public float Y;        // Y轴轴坐标
            public float Z;        // Z轴轴坐标
            public int Source;
        }

        public void SetSomeAboutLocate(TrackControl trackControl)
        {
            // Without a control, nothing is registered and the Lua functions below are never
            // reached.
            if (null == trackControl)
            {
                return;
            }

            try
            {
                // 允许轨迹控件显示灵活定位选项
                trackControl.SetAnchorFlags(0x2000f, true);
                Dictionary<string, TrackControl.MenuStaus> menuFlags = new Dictionary<string, TrackControl.MenuStaus>();
                // 启用扩展定位菜单项
                menuFlags.Add("TC_LOCATING", TrackControl.MenuStaus.TS_ENABLE);
                menuFlags.Add("TC_MOVE_TO_ANCHOR", TrackControl.MenuStaus.TS_ENABLE);
                menuFlags.Add("TC_WORK_FROM_ANCHOR", TrackControl.MenuStaus.TS_ENABLE);
                // 自定义定位菜单项
                trackControl.CustomizeMenus(menuFlags);

                // 扩展命令回调
                trackControl.ExtCommand -= TrackControl_ExtCommand;
                // Detaching first prevents a duplicate subscription when this method runs again
                // for the same control.
                trackControl.ExtCommand += TrackControl_ExtCommand;
            }
            catch (Exception ex)
            {
                Log.Inner(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private unsafe void TrackControl_ExtCommand(object sender, EventArgs e)
        {
            try
            {
                TrackControl.ExtCommandArgs extCommandArgs = e as TrackControl.ExtCommandArgs;
                if (null == extCommandArgs) return;

                switch (extCommandArgs.Command)
                {
                    case "TC_MOVE_TO_ANCHOR":      // 轨迹控件右键选点定位
                        {
                            // The anchor is copied out of unmanaged memory only for the two anchor commands.
                            TrackAnchor anchor = *(TrackAnchor*)extCommandArgs.Param2;
                            // Only the coordinates are passed, in X, Y, Z order, to the Lua locate
                            // function.
                            Runtime.Instance.MainLua.CallFunction("Target.AdvAuto.Locate", new object[] { anchor.X, anchor.Y, anchor.Z });
                        }
                        break;
                    // The machining command passes LineNO, Sub and Offset ahead of X, Y, Z; this
                    // argument order must match the Lua function's parameters.
                    case "TC_WORK_FROM_ANCHOR":    // 轨迹控件右键选点定位
                        {
                            TrackAnchor anchor = *(TrackAnchor*)extCommandArgs.Param2;
                            // 设置定位并加工参数，最后执行加工
                            Runtime.Instance.MainLua.CallFunction("Target.AdvAuto.LocateAndMachine", new object[] { anchor.LineNO, anchor.Sub, anchor.Offset, anchor.X, anchor.Y, anchor.Z });
                        }
                        break;
                    default:
                        {
                            // Unknown commands are only logged; no Lua function is called.
                            Log.Inner($"无法识别轨迹控件的命令：{extCommandArgs.Command}！", nameof(SystemFunction) + "." + nameof(AssignPointMachining) + "." + nameof(TrackControl_ExtCommand));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors, including those raised inside the Lua calls, are logged and not
                // rethrown.
                Log.Inner(ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
