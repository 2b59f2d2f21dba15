/*
 * Captures the anchor point a user picks from the track control's context menu and keeps it for
 * other code to read. SetSomeAboutLocate prepares the control and hooks TrackControl_ExtCommand.
 * When the control raises its extension command, the handler copies the anchor out of the
 * control's memory into Anchor, records the chosen menu command in Command and sets IsAnchorVaild.
 * Nothing here acts on the anchor; callers read IsAnchorVaild and the two properties after the
 * user has picked a point.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls.TrackControl;
using AnchorCommand = SystemFunction.AnchorMachining.AnchorCommand;

// 锚点定位加工功能类
namespace SystemFunction
{
    public class AnchorMachining
    {
        /// <summary>
        /// 命令类型
        /// </summary>
        public enum AnchorCommand
        {
            /// <summary>
            /// Member names must match the control's command strings exactly, because the handler
            /// converts the string to this enum with Enum.Parse.
            /// </summary>
            TC_MOVE_TO_ANCHOR,
            TC_WORK_FROM_ANCHOR
        }

        /// <summary>
        /// 锚点结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)] // 字节对齐
        public struct TrackAnchor
        {
            // 以下成员顺序较重要，因为轨迹控件那块使用非托管方式获取数据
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
            // With a null control nothing is registered, so no anchor can ever arrive.
            if (null == trackControl)
                return;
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
                // Removing the handler before adding it keeps one subscription even when this
                // method runs again for the same control, so one menu click is not handled twice.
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
                    // Both commands carry the same payload: Param2 is read as a pointer to a
                    // TrackAnchor in the control's memory, so the struct's field order and
                    // one-byte packing must match what the control writes.
                    case "TC_MOVE_TO_ANCHOR":
                    case "TC_WORK_FROM_ANCHOR":
                        // 轨迹控件右键选点定位
                        Anchor = *(TrackAnchor*)extCommandArgs.Param2;
                        // Anchor is assigned before this flag is raised. Only this handler sets
                        // the flag to true, and outside code can clear it through the public
                        // setter.
                        IsAnchorVaild = true;
                        // Parsing the raw string works because the case labels equal the enum
                        // member names; for example, TC_WORK_FROM_ANCHOR becomes
                        // AnchorCommand.TC_WORK_FROM_ANCHOR.
                        Command = (AnchorCommand)Enum.Parse(typeof(AnchorCommand), extCommandArgs.Command);
                        break;
                    default:
                        Log.Inner($"无法识别轨迹控件的命令：{extCommandArgs.Command}！", nameof(SystemFunction) + "." + nameof(AssignPointMachining) + "." + nameof(TrackControl_ExtCommand));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the control's event raising carries
                // on.
                Log.Inner(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 判断锚点是否有效
        /// </summary>
        public bool IsAnchorVaild { get; set; }

        /// <summary>
        /// 命令类型
        /// </summary>
        public AnchorCommand Command{ get; private set; }

        /// <summary>
        /// 锚点
        /// </summary>
        public TrackAnchor Anchor{ get; private set; }
    }
}
