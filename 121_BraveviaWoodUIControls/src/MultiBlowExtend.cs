/*
 * Drives the four Blow_ direction flags from a pre-analysis of the loaded toolpath and from the
 * live stream of NC steps. When a file or track loads, track nodes are queued into one ring
 * buffer. A shared 100 ms timer drains that buffer into merged straight cutting segments, and
 * after enough empty ticks it works out where later segments cross or run alongside earlier ones.
 * During real (non-simulated) runs, dispatched NC steps are queued into a second buffer, and the
 * same timer replays them to advance the axis position and move each crossing through armed,
 * approaching, open and closed states. Parameters are restored and stored through the Load and
 * Save setters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Protocol;
using System.Threading;
using Bravevia.Phoenix.LogService;
using System.Windows;
using Bravevia.Phoenix.UI.Controls.TrackControl;
using System.Timers;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    /// <summary>
    /// 四方吹气
    /// </summary>
    public class MultiBlowExtend : ISerializableObject
    {
        #region

        /// <summary>
        /// The channel whose Auto and Track components feed this class; its name builds the
        /// axis-position lookup paths and its axis count bounds the copies in the preload loop.
        /// </summary>
        private Channel ownerChannel;
        private TrackControl ownerTrackControl = null;
        /// <summary>
        /// Merged straight cutting moves built from the preloaded track, in path order;
        /// CaculationPoint compares each one against all earlier ones, and theout locks the list
        /// while appending to it.
        /// </summary>
        private List<PointLine> pointLines = new List<PointLine>();
        /// <summary>
        /// Crossings and overlaps found by CaculationPoint; null until a file or track load resets
        /// it, and while null or empty ChannelAuto_NcCmdDispatch queues nothing, so no blow flag
        /// changes.
        /// </summary>
        private List<IntersectPoint> intersectPoints = null;
        /// <summary>
        /// Set once pre-analysis has run for the current load; while true, further track nodes are
        /// ignored and CaculationPoint is not run again until a load clears it.
        /// </summary>
        private bool isTrackLoadComplate = false;
        /// <summary>
        /// Counts timer ticks that found the preload buffer empty; it is reset only on file or
        /// track load, not when data arrives, so analysis runs on the seventh empty tick after a
        /// reset because the count must exceed 5.
        /// </summary>
        private int isTrackLoadComplateIsEmptCheckTime = 0;

        private Auto channelAuto;
        private Track channelTrack;
        private bool disposed = false;

        /// <summary>
        /// X and Y position rebuilt at run time: seeded from the axis objects on notify message 11,
        /// then advanced by each replayed step increment in Calculation.
        /// </summary>
        private double[] AxisPos = new double[2];
        /// <summary>
        /// Live steps from ChannelAuto_NcCmdDispatch waiting for the timer; holds up to 20000
        /// entries.
        /// </summary>
        private RingBuffer<object> toolDatasBuffer = new RingBuffer<object>(20000);
        /// <summary>
        /// Absolute track-node positions from Track_CodeRead, turned into pointLines by theout.
        /// </summary>
        private RingBuffer<object> simuDatBuffer = new RingBuffer<object>(20000);// 模拟加载文件

        /// <summary>
        /// Set whenever Calculation opens a direction; the next rapid (G00) step then turns all
        /// four flags off and clears it, so a rapid with nothing opened changes nothing.
        /// </summary>
        private bool allowClsoeBlow = false;

        /// <summary>
        /// Absolute tolerance for treating coordinates as equal (Point.Equals, vertical and
        /// horizontal tests, CutStart matching); much smaller than CommonTolerance, which governs
        /// geometric nearness.
        /// </summary>
        private static double TOLERANCE = 0.00001;

        ///<summary>
        ///运行时间超出设定时间间隔触发的操作
        ///</summary>
        public static System.Timers.Timer timer = new System.Timers.Timer(100);
        /// <summary>
        /// Last preload position; a new segment starts here, so a rapid only moves it and the gap
        /// it leaves never becomes a segment of its own.
        /// </summary>
        private double[] currentPositionTrack = new double[2];

        /// <summary>
        /// One straight cutting segment in path order; EndPoint is moved forward when later
        /// collinear moves extend it.
        /// </summary>
        public class PointLine
        {
            public Point StartPoint { get; set; }
            public Point EndPoint { get; set; }
        }

        /// <summary>
        /// A mutable value type, so the copies passed by ref to CalculateSlope can have their
        /// coordinates clipped in place.
        /// </summary>
        public struct Point
        {
            public double X;
            public double Y;
            public Point(double x, double y)
            {
                this.X = x;
                this.Y = y;
            }

            /// <summary>
            /// Per-axis comparison within TOLERANCE (1e-5): (1, 2) and (1.000004, 2) are equal,
            /// while (1, 2) and (1.0001, 2) are not.
            /// </summary>
            public bool Equals(Point p1)
            {
                return Math.Abs(X - p1.X) < TOLERANCE && Math.Abs(Y - p1.Y) < TOLERANCE;
            }
        }

        /// <summary>
        /// A place where a later segment meets an earlier one, either a single crossing (IsPoint)
        /// or a parallel overlap from PStart to PEnd, together with the later segment's start and
        /// direction, which are used to recognise that segment at run time.
        /// </summary>
        public class IntersectPoint
        {
            public Point CutStart { get; set; }
            /// <summary>
            /// Direction of the later segment as the x sign, an underscore, then the y sign, each
            /// "+", "-" or empty when that coordinate does not change; a move from (0,0) to (5,-3)
            /// gives "+_-", and a straight rise gives "_+".
            /// </summary>
            public string CutStartDicrect { get; set; }
            public Point PStart { get; set; }
            public Point PEnd { get; set; }
            /// <summary>
            /// Blow directions to switch, as tokens each followed by an underscore, such as "XP_"
            /// or "XP_XN_YP_YN_"; Calculation splits on the underscore and skips the empty token.
            /// </summary>
            public string Direct { get; set; }

            /// <summary>
            /// Run-time state: -1 waiting for the cut to start, 0 cut started and waiting to come
            /// within AheadDistanc of PStart, 1 blowing, 2 finished and not re-armed; the Idle
            /// state change sets every entry back to -1.
            /// </summary>
            public int IsOpen { get; set; }

            /// <summary>
            /// Decides what closing does: true re-arms the entry to -1, false parks it at 2 so it
            /// fires only once until the task next goes idle.
            /// </summary>
            public bool CanAddNum { get; set; } = true;

            /// <summary>
            /// True for a single crossing, which closes on distance from PEnd alone; false for an
            /// overlap span, which closes on passing its end or on a change of direction.
            /// </summary>
            public bool IsPoint { get; set; } = false;
        }

        #endregion

        #region 参数设置

        public string Name { get; set; } = "MultiBlowExtend";

        /// <summary>
        /// The four output flags; within this class they are written only by SetDirectPortValue.
        /// </summary>
        public bool Blow_XP { get; set; } = false;

        public bool Blow_XN { get; set; } = false;

        public bool Blow_YP { get; set; } = false;

        public bool Blow_YN { get; set; } = false;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="channelOwner">所属通道</param>
        /// <param name="ownerTrackControl">所属刀路控件</param>
        public MultiBlowExtend(Channel channelOwner, TrackControl ownerTrackControl)
        {
            // Without both owners nothing is loaded or subscribed, and the shared timer is not
            // hooked either.
            if (null == channelOwner || null == ownerTrackControl)
                return;
            // Restores the persisted parameters through the Load setter before the owners are
            // stored.
            Load = true;

            ownerChannel = channelOwner;
            this.ownerTrackControl = ownerTrackControl;

            // If several Auto components exist, the last one found is kept.
            foreach (object component in channelOwner.Components)
            {
                if (component is Auto)
                {
                    channelAuto = component as Auto;
                }
            }
            if (null != channelAuto)
            {
                // The track-control and Track subscriptions are made only when an Auto component
                // exists, since the handlers read channelAuto.
                channelAuto.NcCmdDispatch += ChannelAuto_NcCmdDispatch;
                channelAuto.FileLoaded += ChannelAuto_FileLoaded;
                channelAuto.FileUnloaded += ChannelAuto_FileUnloaded;
                channelAuto.StateChanged += ChannelAuto_StateChanged;
                ownerTrackControl.Loaded += OwnerTrackControl_Loaded;

                // A second pass over the same components; it is the only place channelTrack is
                // found, so without an Auto the track nodes are never received.
                foreach (object component in ownerChannel.Components)
                {
                    if (component is Auto)
                    {
                        channelAuto = component as Auto;
                    }
                    else if (component is Track)
                    {
                        channelTrack = component as Track;
                        channelTrack.ReadTrackCodeRaised += ChannelTrack_ReadTrackCodeRaised;
                    }
                }
            }
            // The timer is static, so each instance adds its own theout handler to one shared 100
            // ms timer; Elapsed is raised on a thread-pool thread, not the UI thread.
            timer.Elapsed += theout;
            timer.AutoReset = true;
            timer.Enabled = true;
        }

        /// <summary>
        /// Restarts pre-analysis when the track control is loaded by clearing segments and
        /// crossings and asking it to load the track; unlike ChannelAuto_FileLoaded it does not
        /// reset the preload buffer.
        /// </summary>
        private void OwnerTrackControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!MultiBlowExtendEnable)
                return;

            if (!CheckFileSize(channelAuto.FilePath))
                return;

            isTrackLoadComplate = false;
            isTrackLoadComplateIsEmptCheckTime = 0;
            pointLines = new List<PointLine>();
            intersectPoints = new List<IntersectPoint>();
            ownerTrackControl.LoadTrack = true;
        }

        /// <summary>
        /// Track nodes stop being collected once analysis for the current load has run.
        /// </summary>
        private void ChannelTrack_ReadTrackCodeRaised(object sender, ReadTrackNodeRaisedEventArgs e)
        {
            if (!MultiBlowExtendEnable || isTrackLoadComplate)
                return;
            Track_CodeRead(e);
        }

        /// <summary>
        /// Converts one raw track node into absolute X and Y plus a cutting flag and queues it for
        /// theout.
        /// </summary>
        private unsafe void Track_CodeRead(ReadTrackNodeRaisedEventArgs e)
        {
            var track = (TrackNode*)e.Code;
            // Nodes with any of the bits 0x200, 0x100, 0x4 or 0x2 set in Gtype are dropped and
            // never reach the segment builder.
            if (((int)track->Gtype & 0x200) == 0x200 || ((int)track->Gtype & 0x100) == 0x100 || ((int)track->Gtype & 0x4) == 0x4 || ((int)track->Gtype & 0x2) == 0x2)
            {
                return;
            }

            NcStepInfo ncStepInfo = new NcStepInfo();
            ncStepInfo.nxStepLength = new double[2];
            for (int i = 0; i < 2; i++)
            {
                ncStepInfo.nxStepLength[i] = track->Position[i];
            }
            // Bit 0x1 of Gtype marks a cutting move; IsG00 is left unset here, since only the
            // run-time steps use it.
            ncStepInfo.IsGxx = ((int)track->Gtype & 0x01) == 1;
            simuDatBuffer.Write(ncStepInfo);
        }

        private void ChannelAuto_StateChanged(object sender, TaskStateChangedArgs e)
        {
            // When the task goes idle every crossing is re-armed to -1, including those parked at
            // 2 or still open; the blow flags themselves are not changed here.
            if (channelAuto.State == TaskState.Idle)
            {
                if (intersectPoints != null && intersectPoints.Count > 0)
                {
                    intersectPoints.ForEach(it => it.IsOpen = -1);
                }
            }
        }

        /// <summary>
        /// Clears the analysis results and the pending preload data; isTrackLoadComplate is left as
        /// it is.
        /// </summary>
        private void ChannelAuto_FileUnloaded(object sender, EventArgs e)
        {
            pointLines = new List<PointLine>();
            intersectPoints = new List<IntersectPoint>();
            simuDatBuffer.Reset();
        }

        /// <summary>
        /// Starts a fresh pre-analysis for a newly loaded file, provided the feature is on and the
        /// file passes CheckFileSize.
        /// </summary>
        private void ChannelAuto_FileLoaded(object sender, EventArgs e)
        {
            if (!MultiBlowExtendEnable)
                return;

            if (!CheckFileSize(channelAuto.FilePath))
                return;

            simuDatBuffer.Reset();
            isTrackLoadComplate = false;
            isTrackLoadComplateIsEmptCheckTime = 0;
            pointLines = new List<PointLine>();
            intersectPoints = new List<IntersectPoint>();

            // If the track control was not auto-loading, one load is requested and auto-load is
            // switched on for later files.
            if (!ownerTrackControl.IsAutoLoadTrack)
            {
                ownerTrackControl.LoadTrack = true;
                ownerTrackControl.IsAutoLoadTrack = true;
            }
            else
            {
                FileInfo fileInfo = new FileInfo(channelAuto.FilePath);
                // Otherwise a load is requested only when the file size in KB exceeds
                // AutoLoadTrackFileSize: 3000 KB against 2048 gives about 1.46, so LoadTrack is
                // set, while 1500 KB gives about 0.73 and it is not.
                if (fileInfo.Length / 1024.0 / ownerTrackControl.AutoLoadTrackFileSize > 1.0)
                {
                    ownerTrackControl.LoadTrack = true;
                }
            }
        }

        /// <summary>
        /// Detaches the channel and track-control handlers; later calls do nothing because of the
        /// disposed flag.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                //释放托管资源
                if (null != channelAuto)
                {
                    channelAuto.NcCmdDispatch -= ChannelAuto_NcCmdDispatch;
                    channelAuto.FileLoaded -= ChannelAuto_FileLoaded;
                    channelAuto.FileUnloaded -= ChannelAuto_FileUnloaded;
                    channelAuto.StateChanged -= ChannelAuto_StateChanged;
                    ownerTrackControl.Loaded -= OwnerTrackControl_Loaded;
                }
                if (null != channelTrack)
                {
                    channelTrack.ReadTrackCodeRaised -= ChannelTrack_ReadTrackCodeRaised;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs for each dispatched NC command and only queues data; the blow decisions are made
        /// later on the timer thread in Calculation.
        /// </summary>
        private unsafe void ChannelAuto_NcCmdDispatch(object sender, CodeReadArgs e)
        {
            #region
            if (!MultiBlowExtendEnable)
                return;

            // Nothing is queued until pre-analysis has found at least one crossing, and nothing is
            // queued during simulation.
            if (intersectPoints == null || intersectPoints.Count < 1)
                return;

            if (channelAuto.IsSimulation)
                return;

            if (e.Code == IntPtr.Zero)
                return;
            #endregion

            try
            {
                var code = e.Code;
                // The first 32-bit value of the block is read as its NcCode, and the same pointer
                // is also viewed as an NcPart for the step test below.
                var nc = (NcCode)(*(int*)code);
                var ncpart = (NcPart*)code;
                if (nc == NcCode.Notify)
                {
                    var ncNotify = (NcNotify*)code;
                    switch (ncNotify->MsgId)
                    {
                        case 11://分析完后赋值坐标轴位置信息
                            {
                                for (int i = 0; i < 2; i++)
                                {
                                    // For each of the first two axes the position is read from the
                                    // framework object store by path; an axis that cannot be read
                                    // keeps its previous AxisPos value.
                                    if (Phoenix.TryGetObject($"Phoenix.G.{ownerChannel.Name}.Axes[{i}].Position", out var data))
                                    {
                                        AxisPos[i] = (double)data;
                                    }
                                }
                            }
                            break;
                    }
                }
                // Step blocks carry per-axis increments rather than absolute positions, which is
                // why Calculation adds them to AxisPos.
                if (ncpart->IsStep)
                {
                    // The copy holds only the X and Y increments and the two move flags, so no
                    // pointer into the native block is kept after the handler returns.
                    var ncstep = (NcStep*)ncpart;
                    NcStepInfo ncStepInfo = new NcStepInfo();
                    ncStepInfo.nxStepLength = new double[2];
                    for (int i = 0; i < 2; i++)
                    {
                        ncStepInfo.nxStepLength[i] = ncstep->nxStepLength[i];
                    }
                    ncStepInfo.IsGxx = ncstep->IsGxx;
                    ncStepInfo.IsG00 = ncstep->IsG00;
                    toolDatasBuffer.Write(ncStepInfo);
                }
            }
            catch (Exception exp)
            {
                // Any exception is logged and swallowed, so later dispatches are still handled.
                Log.Inner($"四方吹气执行ChannelAuto_NcCmdDispatch异常，异常信息：{exp.Message}");
            }
        }

        /// <summary>
        /// Timer callback that does all of the processing: it replays live steps through
        /// Calculation, turns preloaded nodes into segments, and, on ticks when the preload buffer
        /// is empty, counts toward running CaculationPoint.
        /// </summary>
        public void theout(Object source, ElapsedEventArgs e)
        {
            if (toolDatasBuffer.GetCount() > 0)
            {
                // The count is read once before draining, so entries written during the loop wait
                // for the next tick.
                long count = toolDatasBuffer.GetCount();
                for (int i = 0; i < count; i++)
                {
                    object data = new object();
                    toolDatasBuffer.Read(ref data);
                    if (data is NcStepInfo ncStep)
                    {
                        Calculation(ncStep);
                    }
                }
            }
            if (simuDatBuffer.GetCount() > 0)
            {
                long count = simuDatBuffer.GetCount();
                for (int i = 0; i < count; i++)
                {
                    object data = new object();
                    simuDatBuffer.Read(ref data);
                    if (data is NcStepInfo ncStep)
                    {
                        var curP = new Point(ncStep.nxStepLength[0], ncStep.nxStepLength[1]);
                        // Non-cutting nodes only update the tracked position and add no segment.
                        if (!ncStep.IsGxx)
                        {
                            for (int j = 0; j < ownerChannel.Axes.Length && j < 2; j++)
                            {
                                currentPositionTrack[j] = ncStep.nxStepLength[j];
                            }
                            continue;
                        }
                        // A cutting node at exactly the tracked position adds nothing, so
                        // zero-length moves are dropped.
                        if (currentPositionTrack[0] == curP.X && currentPositionTrack[1] == curP.Y)
                        {
                            continue;
                        }
                        lock (pointLines)
                        {
                            // The last segment's end moves to curP instead of a new segment being
                            // added when that end holds the int.MinValue marker, or when curP
                            // differs from it and CheckPointInLine finds curP nearly collinear and
                            // beyond it; a last segment (0,0)-(10,0) and curP (15,0) becomes
                            // (0,0)-(15,0).
                            if (pointLines.Count > 0 && pointLines[pointLines.Count - 1].EndPoint.X == int.MinValue && pointLines[pointLines.Count - 1].EndPoint.Y == int.MinValue || pointLines.Count > 0 && ((pointLines[pointLines.Count - 1].EndPoint.X != curP.X || pointLines[pointLines.Count - 1].EndPoint.Y != curP.Y) && CheckPointInLine(curP)))
                            {
                                pointLines[pointLines.Count - 1].EndPoint = curP;
                            }
                            else
                            {
                                // Otherwise a new segment runs from the tracked position to curP.
                                PointLine point = new PointLine();
                                point.StartPoint = new Point(currentPositionTrack[0], currentPositionTrack[1]);
                                point.EndPoint = curP;
                                pointLines.Add(point);
                            }
                        }
                        for (int j = 0; j < ownerChannel.Axes.Length && j < 2; j++)
                        {
                            currentPositionTrack[j] = ncStep.nxStepLength[j];
                        }
                    }
                }
            }
            else
            {
                // Reached only on ticks that found the preload buffer empty; the flag is set
                // before the call, so the analysis runs once per load and is not retried after a
                // logged exception.
                if (isTrackLoadComplateIsEmptCheckTime > 5)
                {
                    if (!isTrackLoadComplate)
                    {
                        isTrackLoadComplate = true;
                        try
                        {
                            CaculationPoint();
                        }
                        catch (Exception ex)
                        {
                            Log.Inner("Bravevia.Wood.UI.Controls_MultiBlowExtend:" + ex.Message);
                        }
                    }
                    isTrackLoadComplate = true;
                }
                else
                {
                    isTrackLoadComplateIsEmptCheckTime++;
                }
            }
        }

        /// <summary>
        /// Replays one live step. It advances AxisPos, and for a cutting step it walks the crossing
        /// list in order, collects the directions to open and close, and then sets the flags; a
        /// rapid step after any opening turns all four off.
        /// </summary>
        private void Calculation(NcStepInfo step)
        {
            AxisPos[0] += step.nxStepLength[0];
            AxisPos[1] += step.nxStepLength[1];
            if (step.IsGxx)
            {
                lock (intersectPoints)
                {
                    Point curentPoint = new Point(AxisPos[0], AxisPos[1]);
                    // open and close gather direction tokens for this step only; a later entry's
                    // action can cancel an earlier one's by removing its tokens.
                    string open = "";
                    string close = "";
                    // Records that some entry was armed during this step.
                    bool IsOpenEnd = false;
                    for (int i = 0; i < intersectPoints.Count; i++)
                    {
                        var ip = intersectPoints[i];
                        if (ip.IsOpen == -1)
                        {
                            // An idle entry is armed when the step began within CutPotinTolerance
                            // of its CutStart, moves with exactly the CutStartDicrect signs, and
                            // ends past CutStart on each moving axis while staying level on a
                            // still one. For CutStart (100,50) "+_" and a step of (2,0) from
                            // (99,50), the distance is 1 < 2, the signs match and 100 < 101, so
                            // the entry is armed.
                            if (CalculateDistance(new Point(AxisPos[0] - step.nxStepLength[0], AxisPos[1] - step.nxStepLength[1]), ip.CutStart) < CutPotinTolerance
                                 && (step.nxStepLength[0] == 0 ? "" : step.nxStepLength[0] < 0 ? "-" : "+") + "_" + (step.nxStepLength[1] == 0 ? "" : step.nxStepLength[1] < 0 ? "-" : "+") == ip.CutStartDicrect
                                 && (step.nxStepLength[0] == 0 ? Math.Abs(ip.CutStart.X - AxisPos[0]) < TOLERANCE : step.nxStepLength[0] < 0 ? ip.CutStart.X > AxisPos[0] : ip.CutStart.X < AxisPos[0])
                                 && (step.nxStepLength[1] == 0 ? Math.Abs(ip.CutStart.Y - AxisPos[1]) < TOLERANCE : step.nxStepLength[1] < 0 ? ip.CutStart.Y > AxisPos[1] : ip.CutStart.Y < AxisPos[1]))
                            {
                                ip.IsOpen = 0;
                                IsOpenEnd = true;
                            }
                            else
                            {
                                // After the first arming, the next idle entry that does not match
                                // stops the loop, so entries beyond it are not updated in this
                                // step; CaculationPoint appends entries segment by segment.
                                if (IsOpenEnd)
                                {
                                    break;
                                }
                            }
                        }
                        // Idle entries that did not arm and finished entries (2) take no further
                        // part.
                        if (ip.IsOpen == -1 || ip.IsOpen == 2)
                        {
                            continue;
                        }
                        if (ip.IsOpen == 0)
                        {
                            // An armed entry opens once the current position is within
                            // AheadDistanc of PStart: with PStart (200,50) and AheadDistanc 100, a
                            // position of (101,50) is 99 away, so it opens and its tokens move
                            // from close to open.
                            if (CalculateDistance(curentPoint, ip.PStart) <= AheadDistanc)
                            {
                                open += ip.Direct;
                                string[] aSplit = ip.Direct.Split('_');
                                foreach (var a in aSplit)
                                {
                                    // Each token is used as a regex pattern; the empty token after
                                    // the trailing underscore leaves the string unchanged.
                                    close = Regex.Replace(close, a, "");
                                }
                                ip.IsOpen = 1;
                            }
                        }
                        else if (ip.IsOpen == 1)
                        {
                            if (ip.IsPoint)
                            {
                                // A crossing closes once the position is more than AheadDistanc
                                // away from PEnd, mirroring the opening distance.
                                if (CalculateDistance(curentPoint, ip.PEnd) > AheadDistanc)
                                {
                                    close += ip.Direct;
                                    string[] aSplit = ip.Direct.Split('_');
                                    foreach (var a in aSplit)
                                    {
                                        open = Regex.Replace(open, a, "");
                                    }
                                    // Closing re-arms the entry when CanAddNum is true, and
                                    // otherwise parks it at 2 until the task next goes idle.
                                    if (ip.CanAddNum)
                                    {
                                        ip.IsOpen = -1;
                                    }
                                    else
                                    {
                                        ip.IsOpen = 2;
                                    }
                                }
                            }
                            else
                            {
                                // A span closes when the position lies beyond PEnd in the
                                // direction of travel and more than AheadDistanc from it, or as
                                // soon as a step's direction signs differ from CutStartDicrect, as
                                // at a corner.
                                if (IsPointOutsideSegment(curentPoint, ip.PStart, ip.PEnd) && CalculateDistance(curentPoint, ip.PEnd) > AheadDistanc
                                    || (step.nxStepLength[0] == 0 ? "" : step.nxStepLength[0] < 0 ? "-" : "+") + "_" + (step.nxStepLength[1] == 0 ? "" : step.nxStepLength[1] < 0 ? "-" : "+") != ip.CutStartDicrect
                                    )
                                {
                                    close += ip.Direct;
                                    string[] aSplit = ip.Direct.Split('_');
                                    foreach (var a in aSplit)
                                    {
                                        open = Regex.Replace(open, a, "");
                                    }
                                    if (ip.CanAddNum)
                                    {
                                        ip.IsOpen = -1;
                                    }
                                    else
                                    {
                                        ip.IsOpen = 2;
                                    }
                                }
                            }

                        }
                    }

                    // Each non-empty token in open turns its flag on and marks that a later rapid
                    // should switch everything off.
                    if (open != string.Empty)
                    {
                        var opens = open.Split('_');
                        foreach (var o in opens)
                        {
                            if (o != string.Empty)
                            {
                                SetDirectPortValue(o, true);
                                allowClsoeBlow = true;
                            }
                        }
                    }
                    if (close != string.Empty)
                    {
                        string ss = "";
                        // Joins the directions of all entries still open after this step.
                        string ss2 = string.Join("", intersectPoints.Where(it => it.IsOpen == 1).Select(it => it.Direct).ToList());
                        var closes = close.Split('_');
                        foreach (var c in closes)
                        {
                            if (c != string.Empty)
                            {
                                // A direction is not turned off while another open entry still
                                // needs it: closing "XP_" while an entry with "XP_XN_" is open
                                // leaves Blow_XP on.
                                if (ss.Contains(c) || ss2.Contains(c))
                                {
                                    continue;
                                }
                                SetDirectPortValue(c, false);
                            }
                        }
                    }
                }
            }
            else if (step.IsG00 && allowClsoeBlow)
            {
                // A rapid move after blowing started switches every direction off whatever the
                // entry states, and clears allowClsoeBlow so further rapids do nothing.
                SetDirectPortValue("XP", false);
                SetDirectPortValue("XN", false);
                SetDirectPortValue("YP", false);
                SetDirectPortValue("YN", false);
                allowClsoeBlow = false;
            }

        }

        /// <summary>
        /// 计算点位的交点、方向和距离并转化为交点对象
        /// </summary>
        private void CaculationPoint()
        {
            // Each segment i is compared with every earlier segment j to find crossings and
            // near-parallel overlaps, and each result is keyed by segment i's start and direction
            // signs.
            intersectPoints = new List<IntersectPoint>();

            for (int i = 0; i < pointLines.Count; i++)
            {

                Point l1P1 = pointLines[i].StartPoint;
                Point l1P2 = pointLines[i].EndPoint;
                // Starts at -1 and drops to -2 at most once, when an earlier segment's tolerant
                // box contains segment i's start and runs with the same direction signs; entries
                // created after that point get CanAddNum true.
                int bothAndDirect = -1;
                for (int j = 0; j < i; j++)
                {
                    if (bothAndDirect == -1 && IsPointInsideSegment(l1P1, pointLines[j].StartPoint, pointLines[j].EndPoint) && (l1P1.X == l1P2.X ? "" : (l1P1.X > l1P2.X ? "-" : "+")) + "_" + (l1P1.Y == l1P2.Y ? "" : (l1P1.Y > l1P2.Y ? "-" : "+")) == (pointLines[j].StartPoint.X == pointLines[j].EndPoint.X ? "" : (pointLines[j].StartPoint.X > pointLines[j].EndPoint.X ? "-" : "+")) + "_" + (pointLines[j].StartPoint.Y == pointLines[j].EndPoint.Y ? "" : (pointLines[j].StartPoint.Y > pointLines[j].EndPoint.Y ? "-" : "+")))
                    {
                        bothAndDirect--;
                    }
                    // Skips the join with the directly preceding segment when segment i starts
                    // exactly at its end; any other non-parallel pair, whether the result is 0 or
                    // 1, goes on to the containment test.
                    if ((j != i - 1 || !pointLines[i].StartPoint.Equals(pointLines[j].EndPoint)) && AreSegmentsIntersecting(pointLines[j].StartPoint, pointLines[j].EndPoint, l1P1, l1P2) > -1
                        )
                    {
                        Point intersection = FindSegmentsIntersection(pointLines[j].StartPoint, pointLines[j].EndPoint, l1P1, l1P2);
                        // The crossing of the two infinite lines is kept only if it lies inside
                        // both segments' boxes widened by CommonTolerance, so near misses of up to
                        // that distance also count.
                        if (IsPointInsideSegment(intersection, pointLines[j].StartPoint, pointLines[j].EndPoint) && IsPointInsideSegment(intersection, l1P1, l1P2))
                        {
                            IntersectPoint ip = new IntersectPoint();
                            ip.CutStart = l1P1;
                            ip.CutStartDicrect = (l1P1.X == l1P2.X ? "" : (l1P1.X > l1P2.X ? "-" : "+")) + "_" + (l1P1.Y == l1P2.Y ? "" : (l1P1.Y > l1P2.Y ? "-" : "+"));
                            ip.PStart = intersection;
                            ip.PEnd = intersection;
                            // Direct depends on where the crossing lies on the earlier segment j:
                            // near either end it gives one direction, in the middle both
                            // directions of that axis.
                            ip.Direct = CalculateSlope(pointLines[j].StartPoint, pointLines[j].EndPoint, intersection);
                            ip.CanAddNum = bothAndDirect < -1;
                            // A crossing at the same place with the same segment start and signs
                            // is merged instead of duplicated: the direction sets are joined and
                            // CanAddNum takes the newer value.
                            List<IntersectPoint> its = intersectPoints.Where(it => it.IsPoint && it.PStart.Equals(intersection) && it.CutStart.Equals(ip.CutStart) && it.CutStartDicrect == ip.CutStartDicrect).ToList();
                            if (its.Count > 0)
                            {
                                its[0].Direct = BothAndDirect(its[0].Direct, ip.Direct);
                                its[0].CanAddNum = ip.CanAddNum;
                            }
                            else
                            {
                                ip.IsOpen = -1;
                                ip.IsPoint = true;
                                intersectPoints.Add(ip);
                            }
                        }
                    }
                    else if (AreSegmentsIntersecting(pointLines[j].StartPoint, pointLines[j].EndPoint, l1P1, l1P2) == -1 //平行线段
                            && DistanceBetweenLines(pointLines[j].StartPoint, pointLines[j].EndPoint, l1P1, l1P2) < CommonTolerance && DistanceBetweenLinesByPoint(pointLines[j].StartPoint, pointLines[j].EndPoint, l1P1, l1P2))
                    {
                        // Near-parallel overlap: the lines are within CommonTolerance of each
                        // other and their extents overlap along X, or along Y when j is vertical.
                        IntersectPoint point = new IntersectPoint();
                        point.CutStart = l1P1;
                        point.CutStartDicrect = (l1P1.X == l1P2.X ? "" : (l1P1.X > l1P2.X ? "-" : "+")) + "_" + (l1P1.Y == l1P2.Y ? "" : (l1P1.Y > l1P2.Y ? "-" : "+"));
                        point.CanAddNum = bothAndDirect < -1;
                        point.IsOpen = -1;
                        Point p1 = pointLines[j].StartPoint;
                        Point p2 = pointLines[j].EndPoint;
                        // Clips j's endpoints to segment i's extent and takes the direction from
                        // segment i's own travel.
                        point.Direct = CalculateSlope(l1P1, l1P2, ref p1, ref p2);

                        // An overlap shorter than CommonTolerance on both axes is stored as a
                        // single crossing at p1, with Direct recomputed from where p1 lies on j.
                        if (Math.Abs(p1.X - p2.X) < CommonTolerance && Math.Abs(p1.Y - p2.Y) < CommonTolerance)
                        {
                            point.Direct = CalculateSlope(pointLines[j].StartPoint, pointLines[j].EndPoint, p1);
                            point.PStart = p1;
                            point.PEnd = p1;
                            point.IsPoint = true;
                            intersectPoints.Add(point);
                        }
                        else
                        {
                            // Otherwise the list is searched from its end for a span with the same
                            // segment start, signs and Direct, which is widened to cover both; a
                            // new span is added only when none is found.
                            bool isAdd = false;
                            for (int k = intersectPoints.Count - 1; k >= 0; k--)
                            {
                                if (!intersectPoints[k].IsPoint && point.CutStartDicrect == intersectPoints[k].CutStartDicrect && point.Direct == intersectPoints[k].Direct
                                    && Math.Abs(l1P1.X - intersectPoints[k].CutStart.X) < TOLERANCE && Math.Abs(l1P1.Y - intersectPoints[k].CutStart.Y) < TOLERANCE)
                                {
                                    // Widening follows segment i's travel: toward smaller X it
                                    // keeps the larger start and the smaller end, toward larger X
                                    // the smaller start and the larger end, and Y likewise; spans
                                    // 100→20 and 80→0 on a leftward cut become 100→0.
                                    double minX = 0;
                                    double maxX = 0;
                                    if (l1P1.X > l1P2.X)
                                    {
                                        minX = Math.Max(p1.X, intersectPoints[k].PStart.X);
                                        maxX = Math.Min(p2.X, intersectPoints[k].PEnd.X);
                                    }
                                    else
                                    {
                                        minX = Math.Min(p1.X, intersectPoints[k].PStart.X);
                                        maxX = Math.Max(p2.X, intersectPoints[k].PEnd.X);
                                    }

                                    double minY = 0;
                                    double maxY = 0;
                                    if (l1P1.Y > l1P2.Y)
                                    {
                                        minY = Math.Max(p1.Y, intersectPoints[k].PStart.Y);
                                        maxY = Math.Min(p2.Y, intersectPoints[k].PEnd.Y);
                                    }
                                    else
                                    {
                                        minY = Math.Min(p1.Y, intersectPoints[k].PStart.Y);
                                        maxY = Math.Max(p2.Y, intersectPoints[k].PEnd.Y);
                                    }
                                    intersectPoints[k].CanAddNum = bothAndDirect < -1;
                                    intersectPoints[k].PStart = new Point(minX, minY);
                                    intersectPoints[k].PEnd = new Point(maxX, maxY);
                                    isAdd = true;
                                    break;
                                }
                            }
                            if (isAdd)
                                continue;
                            point.PStart = p1;
                            point.PEnd = p2;
                            point.IsPoint = false;
                            intersectPoints.Add(point);
                        }
                    }
                }
            }

            Log.Inner("四方吹气预分析完成。");
        }

        #region
        /// <summary>
        /// Run-time distance in mm: an armed entry opens within this distance of PStart, and a
        /// crossing or span closes once farther than this from PEnd; defaults to 100.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.AheadDistanc,四方吹气开启提前距离}")]
        [Attr("Desc", "${LS:Mod.AheadDistanc_Desc,遇到刀路中的交叉点提前开启四方吹气的距离。}")]
        [Attr("Check", "{LE = 10,GE = 1000}")]
        [Attr("Unit", "mm")]
        [Attr("Tag", "Manufacturer")]
        public double AheadDistanc
        {
            set
            {
                aheadDistanc = value;
            }
            get
            {
                return aheadDistanc;
            }
        }
        private double aheadDistanc = 100;

        /// <summary>
        /// Tolerance in mm used only while building the crossing list, for crossing containment,
        /// parallel distance, end proximity in CalculateSlope and collapsing short overlaps;
        /// defaults to 10.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.CommonTolerance,四方吹气交点允差}")]
        [Attr("Desc", "${LS:Mod.CommonTolerance_Desc,刀路中的交叉点判断的允差距离（重新载入刀路生效）。}")]
        [Attr("Check", "{LE = 1,GE = 100}")]
        [Attr("Unit", "mm")]
        [Attr("Tag", "Manufacturer")]
        public double CommonTolerance
        {
            set
            {
                commonTolerance = value;
            }
            get
            {
                return commonTolerance;
            }
        }
        private double commonTolerance = 10;

        /// <summary>
        /// Read live in Calculation as how close, in mm, a step's start must be to CutStart to arm
        /// an entry; defaults to 2.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.CutPotinTolerance,四方吹气切割点允差}")]
        [Attr("Desc", "${LS:Mod.CutPotinTolerance_Desc,刀路中的切割点到达判断的允差距离（重新载入刀路生效）。}")]
        [Attr("Check", "{LE = 1,GE = 50}")]
        [Attr("Unit", "mm")]
        [Attr("Tag", "Manufacturer")]
        public double CutPotinTolerance
        {
            set
            {
                cutPotinTolerance = value;
            }
            get
            {
                return cutPotinTolerance;
            }
        }
        private double cutPotinTolerance = 2;

        /// <summary>
        /// Size limit in MB for pre-analysis, divided into the file size in CheckFileSize; defaults
        /// to 2.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.MaxFileSize,文件限制大小}")]
        [Attr("Desc", "${LS:Mod.MaxFileSize_Desc,文件限制大小（单位MB）。}")]
        [Attr("Check", "{LE = 1,GE = 10}")]
        [Attr("Unit", "MB")]
        [Attr("Tag", "Manufacturer")]
        public int MaxFileSize
        {
            set
            {
                maxFileSize = value;
            }
            get
            {
                return maxFileSize;
            }
        }
        private int maxFileSize = 2;

        [Param("Control")]
        [Attr("Name", "${LS:Mod.MultiBlowExtendEnable,启用预分析四方吹气}")]
        [Attr("Desc", "${LS:Mod.MultiBlowExtendEnable_Desc,启用预分析四方吹气，启用后会默认开启刀路加载功能（重新载入刀路生效*修改偏置后需要重新载入刀路生效*）；是: 启用；否: 不启用。}")]
        [Attr("Tag", "Manufacturer")]
        public bool MultiBlowExtendEnable
        {
            // Turning the feature on also switches the track control to auto-load when one is
            // attached, and turning it off leaves that setting alone; the load, track-node and
            // dispatch handlers return early while it is false.
            set
            {
                multiBlowExtendEnable = value;
                if (value)
                {
                    if (null != ownerTrackControl)
                    {
                        if (!ownerTrackControl.IsAutoLoadTrack)
                        {
                            ownerTrackControl.IsAutoLoadTrack = true;
                        }
                    }
                }
            }
            get
            {
                return multiBlowExtendEnable;
            }
        }
        private bool multiBlowExtendEnable = false;

        #region 辅助计算

        /// <summary>
        /// Tests whether C continues the last segment by being nearly collinear with it and beyond
        /// its end; the caller checks that pointLines is not empty first.
        /// </summary>
        private bool CheckPointInLine(Point C)
        {
            var pl = pointLines[pointLines.Count - 1];
            Point A = pl.StartPoint;
            Point B = pl.EndPoint;

            // 计算向量AC和向量AB的叉积
            double crossProduct = (C.Y - A.Y) * (B.X - A.X) - (C.X - A.X) * (B.Y - A.Y);

            // 叉积为0表示三点共线
            if (Math.Abs(crossProduct) < 0.3)
            {
                // The 0.3 limit applies to the raw cross product, which grows with segment length:
                // for a 10 mm segment it allows about 0.03 mm of sideways offset.
                return IsPointOutsideSegment(C, A, B);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断线段是否相交
        /// 0：相交
        /// -1：平行
        /// 1：不相交
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <param name="C"></param>
        /// <param name="D"></param>
        /// <returns></returns>
        private int AreSegmentsIntersecting(Point A, Point B, Point C, Point D)
        {
            // den is the cross product of the two direction vectors; below 0.001 the pair counts
            // as parallel (-1), collinear pairs included.
            double den = (D.Y - C.Y) * (B.X - A.X) - (D.X - C.X) * (B.Y - A.Y);
            if (Math.Abs(den) < 0.001)
            {
                return -1; // 线段平行或重合
            }
            // ua and ub are the positions along AB and CD of the infinite-line crossing; both in
            // [0,1] means the segments themselves meet.
            double ua = ((D.X - C.X) * (A.Y - C.Y) - (D.Y - C.Y) * (A.X - C.X)) / den;
            double ub = ((B.X - A.X) * (A.Y - C.Y) - (B.Y - A.Y) * (A.X - C.X)) / den;

            if (ua >= 0 && ua <= 1 && ub >= 0 && ub <= 1)
            {
                return 0; // 线段相交
            }
            else
                return 1; // 线段不相交
        }

        /// <summary>
        /// Returns the crossing of the lines through AB and CD as A + t(B − A), leaving the
        /// containment check to the caller: A(0,0), B(10,0), C(5,-5), D(5,5) give t = 50/100 = 0.5
        /// and the point (5,0).
        /// </summary>
        private Point FindSegmentsIntersection(Point A, Point B, Point C, Point D)
        {
            double x1 = A.X, y1 = A.Y, x2 = B.X, y2 = B.Y, x3 = C.X, y3 = C.Y, x4 = D.X, y4 = D.Y;
            double t2 = ((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / ((y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1));
            double ux = x1 + t2 * (x2 - x1);
            double uy = y1 + t2 * (y2 - y1);

            return new Point(ux, uy);
        }

        /// <summary>
        /// Perpendicular distance from C to the line through A and B, using the plain coordinate
        /// difference when AB is vertical or horizontal: A(0,0), B(10,10), C(0,4) give 4/√2 ≈ 2.83.
        /// </summary>
        private double DistanceBetweenLines(Point A, Point B, Point C, Point D)
        {
            if (Math.Abs(B.X - A.X) < TOLERANCE)
            {
                return Math.Abs(C.X - A.X);
            }
            if (Math.Abs(B.Y - A.Y) < TOLERANCE)
            {
                return Math.Abs(C.Y - A.Y);
            }
            double t1 = (B.Y - A.Y) / (B.X - A.X);
            double dstance = Math.Abs((C.Y - A.Y) - t1 * (C.X - A.X)) / Math.Sqrt(1 + t1 * t1);
            return dstance;
        }

        /// <summary>
        /// Checks that the two segments' extents overlap, along Y when AB is vertical and along X
        /// otherwise, with AB's range widened by CommonTolerance on both sides: AB over X 0..50 and
        /// CD over 55..90 with tolerance 10 overlap, since 60 ≥ 55.
        /// </summary>
        private bool DistanceBetweenLinesByPoint(Point A, Point B, Point C, Point D)
        {
            if (Math.Abs(A.X - B.X) < TOLERANCE && Math.Abs(A.Y - B.Y) > TOLERANCE)
            {
                double min1 = Math.Min(A.Y, B.Y) - CommonTolerance;
                double max1 = Math.Max(A.Y, B.Y) + CommonTolerance;
                double min2 = Math.Min(C.Y, D.Y);
                double max2 = Math.Max(C.Y, D.Y);
                if (max1 < min2 || max2 < min1)
                {
                    return false;//不相交
                }
            }
            else
            {
                double min1 = Math.Min(A.X, B.X) - CommonTolerance;
                double max1 = Math.Max(A.X, B.X) + CommonTolerance;
                double min2 = Math.Min(C.X, D.X);
                double max2 = Math.Max(C.X, D.X);
                if (max1 < min2 || max2 < min1)
                {
                    return false;//不相交
                }
            }
            return true;
        }

        /// <summary>
        /// Picks blow directions for a crossing pJ on segment p1→p2 by its position: within
        /// CommonTolerance of either end it gives one direction depending on which way the segment
        /// runs, elsewhere both directions of that axis, and a sloped segment gives all four. For
        /// p1 (0,0), p2 (0,100), pJ (0,3) gives "YN_" and pJ (0,50) gives "YP_YN_".
        /// </summary>
        private string CalculateSlope(Point p1, Point p2, Point pJ)
        {
            if (Math.Abs(p1.X - p2.X) < TOLERANCE)//垂直
            {
                if (Math.Abs(pJ.Y - p1.Y) <= CommonTolerance)
                {
                    return p2.Y > p1.Y ? $"YN_" : "YP_";
                }
                else if (Math.Abs(pJ.Y - p2.Y) <= CommonTolerance)
                {
                    return p2.Y > p1.Y ? $"YP_" : "YN_";
                }
                else
                    return "YP_YN_";
            }
            else if (Math.Abs(p2.Y - p1.Y) < TOLERANCE)//水平
            {
                if (Math.Abs(pJ.X - p1.X) <= CommonTolerance)
                {
                    return p2.X > p1.X ? $"XN_" : "XP_";
                }
                else if (Math.Abs(pJ.X - p2.X) <= CommonTolerance)
                {
                    return p2.X > p1.X ? $"XP_" : "XN_";
                }
                else
                    return "XP_XN_";
            }
            else
            {
                return "XP_XN_YP_YN_";
            }
        }

        /// <summary>
        /// Clips p1 and p2 to the extent of pStart→pEnd along the travel axis, leaving p1 as the
        /// overlap end nearer pStart, and returns a direction from that travel: with pStart
        /// (100,0), pEnd (0,0), p1 (20,5) and p2 (150,5), p1.X becomes 100, p2.X becomes 20 and the
        /// result is "XP_".
        /// </summary>
        private string CalculateSlope(Point pStart, Point pEnd, ref Point p1, ref Point p2)
        {
            if (Math.Abs(pStart.X - pEnd.X) < TOLERANCE)//垂直
            {
                if (pStart.Y > pEnd.Y)//从上往下加工
                {
                    double minY = Math.Min(pStart.Y, Math.Max(p1.Y, p2.Y));
                    double maxY = Math.Max(pEnd.Y, Math.Min(p1.Y, p2.Y));
                    p1.Y = minY;
                    p2.Y = maxY;
                    return $"YP_";
                }
                else
                {
                    double minY = Math.Max(pStart.Y, Math.Min(p1.Y, p2.Y));
                    double maxY = Math.Min(pEnd.Y, Math.Max(p1.Y, p2.Y));
                    p1.Y = minY;
                    p2.Y = maxY;
                    return $"YN_";
                }

            }
            else if (Math.Abs(pStart.Y - pEnd.Y) < TOLERANCE)//水平
            {
                if (pStart.X > pEnd.X)//从右往左加工
                {
                    double minX = Math.Min(pStart.X, Math.Max(p1.X, p2.X));
                    double maxX = Math.Max(pEnd.X, Math.Min(p1.X, p2.X));
                    p1.X = minX;
                    p2.X = maxX;
                    return $"XP_";
                }
                else
                {
                    double minX = Math.Max(pStart.X, Math.Min(p1.X, p2.X));
                    double maxX = Math.Min(pEnd.X, Math.Max(p1.X, p2.X));
                    p1.X = minX;
                    p2.X = maxX;
                    return $"XN_";
                }
            }
            else
            {
                // Sloped segments clip both axes in the same way and return all four directions.
                if (pStart.Y > pEnd.Y)//从上往下加工
                {
                    double minY = Math.Min(pStart.Y, Math.Max(p1.Y, p2.Y));
                    double maxY = Math.Max(pEnd.Y, Math.Min(p1.Y, p2.Y));
                    p1.Y = minY;
                    p2.Y = maxY;
                }
                else
                {
                    double minY = Math.Max(pStart.Y, Math.Min(p1.Y, p2.Y));
                    double maxY = Math.Min(pEnd.Y, Math.Max(p1.Y, p2.Y));
                    p1.Y = minY;
                    p2.Y = maxY;
                }
                if (pStart.X > pEnd.X)//从右往左加工
                {
                    double minX = Math.Min(pStart.X, Math.Max(p1.X, p2.X));
                    double maxX = Math.Max(pEnd.X, Math.Min(p1.X, p2.X));
                    p1.X = minX;
                    p2.X = maxX;
                }
                else
                {
                    double minX = Math.Max(pStart.X, Math.Min(p1.X, p2.X));
                    double maxX = Math.Min(pEnd.X, Math.Max(p1.X, p2.X));
                    p1.X = minX;
                    p2.X = maxX;
                }
                return $"XP_XN_YP_YN_";
            }
        }

        private double CalculateDistance(Point P1, Point p2)
        {
            double dx = P1.X - p2.X;
            double dy = P1.Y - p2.Y;
            double distance = Math.Sqrt(dx * dx + dy * dy);
            return distance;
        }

        /// <summary>
        /// True when p lies within CommonTolerance of the box spanned by start and end, so points
        /// off the line itself are accepted too.
        /// </summary>
        private bool IsPointInsideSegment(Point p, Point start, Point end)
        {
            return p.X + CommonTolerance >= Math.Min(start.X, end.X)
                && p.X - CommonTolerance <= Math.Max(start.X, end.X)
                && p.Y + CommonTolerance >= Math.Min(start.Y, end.Y)
                && p.Y - CommonTolerance <= Math.Max(start.Y, end.Y);
        }

        /// <summary>
        /// True when p has reached or passed end in the direction start→end on both axes: strictly
        /// below end on a decreasing axis, at or above it otherwise; with start (0,0) and end
        /// (10,0), (12,0) is true and (8,0) is false.
        /// </summary>
        private bool IsPointOutsideSegment(Point p, Point start, Point end)
        {
            return ((start.X > end.X ? p.X < end.X : p.X >= end.X) && (start.Y > end.Y ? p.Y < end.Y : p.Y >= end.Y));
        }

        /// <summary>
        /// Maps one token to its flag; any other string, the empty one included, is ignored.
        /// </summary>
        private void SetDirectPortValue(string direct, bool value)
        {
            switch (direct)
            {
                case "XP":
                    Blow_XP = value;
                    break;
                case "XN":
                    Blow_XN = value;
                    break;
                case "YP":
                    Blow_YP = value;
                    break;
                case "YN":
                    Blow_YN = value;
                    break;
            }
        }

        /// <summary>
        /// A missing file is refused without a warning.
        /// </summary>
        private bool CheckFileSize(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            // File size in MB divided by MaxFileSize: a 3 MB file with the default 2 gives 1.5 and
            // is refused with a warning; a MaxFileSize of 0 makes the ratio infinite for any
            // non-empty file.
            var s = new FileInfo(filePath).Length / 1024.0 / 1024.0 / MaxFileSize;
            if (s > 1.0)
            {
                Log.Warning(Localizer.LS("Wood.UI.Controls.MultiBlowExtend.FileIsTooLarge", "文件过大，不支持预分析四方吹气！"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins two direction strings and keeps the first-seen order: "XP_" and "YN_XP_" give
        /// "XP_YN_", and the empty token left at the end keeps the final underscore.
        /// </summary>
        private string BothAndDirect(string d1, string d2)
        {
            List<string> directs = new List<string>();
            foreach (string direct in (d1 + d2).Split('_'))
            {
                if (!directs.Contains(direct))
                {
                    directs.Add(direct);
                }
            }
            return string.Join("_", directs.ToArray());
        }

        #endregion
        #endregion

        #region 仿形文件

        /// <summary>
        /// Write-only trigger: assigning true restores this object's settings through the
        /// persistence service, and false is ignored.
        /// </summary>
        public bool Load
        {
            set
            {
                if (!value)
                    return;
                SerializationContext context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// Assigning true writes the current settings through the persistence service; false is
        /// ignored.
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                    return;
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }
        #endregion
    }
}
