/*
 * Collects run statistics for one motion channel and builds the snapshot needed to resume after a
 * pause. The position properties for the current and main file read from and write to
 * CurrentPosition and MainFilePosition, and a missing value reads as 0. CaptureResumeInfo gathers
 * the program position, machine position, pausing snapshots, M-code states and spindle positions
 * into a ResumeInfo. It sends that to the channel through ExecuteCommand and stores the outcome in
 * ResumeTaskResult. The motion and cutting extent arrays are seeded from target positions when a
 * code task starts, copied into the Raw arrays, and restored from those copies on resume or
 * continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.Dynamics;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Log.Persister;
using Bravevia.Phoenix.Utils;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public partial class Statistics : ModuleBase, ICollector
	{
		#region Fields

		private int _completedCount;
		private TimeSpan _remainingTime;
		private double _totalWorkingTime;
        /// <summary>
        /// Holds the same value as _totalWorkingTime after every assignment through the
        /// TotalWorkingTime setter, because that setter writes both fields.
        /// </summary>
        private double _totalWorkingTemp;
		private TimeSpan _elapsedTime;
		private FileType _currentFileType;

		#endregion Fields 

        #region 事件 
        /// <summary>
        /// 外部最大坐标值发生改变
        /// </summary>
        public event EventHandler<MotionMaxChangedEventArgs> MotionMaxChanged;

        /// <summary>
        /// 外部最小值发生改变
        /// </summary>
        public event EventHandler<MotionMinChangedEventArgs> MotionMinChanged;

        /// <summary>
        /// 加工最大值发生改变
        /// </summary>
        public event EventHandler<CuttingMaxChangedEventArgs> CuttingMaxChanged;

        /// <summary>
        /// 加工最小值发生改变
        /// </summary>
        public event EventHandler<CuttingMinChangedEventArgs> CuttingMinChanged;
        #endregion

		#region Properties

		/// <summary>
		/// Nullable and privately set, so it stays null until code in this class assigns a value;
		/// the two properties below follow the same pattern.
		/// </summary>
		internal uint? OverstepLineNo { get; private set; }

		internal bool? IsOverstepUpperLimit { get; private set; }

		internal int? OverstepAxisIndex { get; private set; }

		internal int NumOfAxis { get; private set; }

        /// <summary>
        /// 轴坐标偏置
        /// </summary>
        internal double[] MachineCoorOffset { get; private set; }

		public string[] StateInfo { get; private set; }

		public string StateInfoString { get; private set; }

		/// <summary>
		/// Readable from anywhere but settable only inside the assembly; InitMembers assigns null
		/// here, so readers must allow for null after a re-initialisation.
		/// </summary>
		public FileType CurrentFileType
		{
			get { return _currentFileType; }
			internal set
			{
				_currentFileType = value;
			}
		}

		/// <summary>
		/// Chooses how Percent is computed: true uses the time-based calculation, false uses the
		/// block-based one.
		/// </summary>
		public bool CanStatistics { get; internal set; }

		public bool IsCodeTask { get; internal set; }

		public bool IsInsertCmd { get; internal set; }

		public TimeSpan ElapsedTime
		{
			get { return _elapsedTime; }
		}

		/// <summary>
		/// Each read recomputes the string with CalcElapsedElasedTimeString and also stores it in
		/// ElapsedTimeSpan, so reading this property has a side effect on that member.
		/// </summary>
		[Obsolete]
		public string ElapsedTimeString
		{
			get
			{
				ElapsedTimeSpan = CalcElapsedElasedTimeString();
				return ElapsedTimeSpan;
			}
		}

		public double ProcessTime { get; internal set; }

		[Obsolete]
		public string ProcessTimeString { get; private set; }

		public double CuttingTime { get; internal set; }

		[Obsolete]
		public string CuttingTimeString { get; private set; }

		public global::System.DateTime StartTime { get; internal set; }
        /// <summary>
        /// 完成加工时间
        /// </summary>
		public global::System.DateTime EndTime { get; internal set; }

		/// <summary>
		/// Returns the backing field unchanged; nothing is computed on read.
		/// </summary>
		public TimeSpan RemainingTime
		{
			get
			{
				return this._remainingTime;
			}
		}

		/// <summary>
		/// Returns RemainingTimeSpan, which ResetTimeInfo sets to null, so the result can be null
		/// after a time reset.
		/// </summary>
		[Obsolete("请使用属性:RemainingTime")]
		public string RemainingTimeString
		{
			get
			{
				return this.RemainingTimeSpan;
			}
		}

		/// <summary>
		/// Dispatches on CanStatistics on every read, so the same run can report different
		/// percentages if that flag flips while the run is in progress.
		/// </summary>
		public int Percent
		{
			get
			{
				if (CanStatistics) {
					return CalcPercentByTime();
				}
				else {
					return CalcPercentByBlock();
				}
			}
		}

		/// <summary>
		/// 已完成的运行次数
		/// </summary>
		[DynAttribute]
		public int CompletedCount
		{
			get { return _completedCount; }
			set
			{
				_completedCount = value;
			}
		}

	    /// <summary>
	    /// 总的工作时间
	    /// </summary>
	    [DynAttribute]
	    public double TotalWorkingTime
	    {
		    get { return _totalWorkingTime; }
		    // Assigning here also overwrites _totalWorkingTemp, so any value held there is lost on
		    // every set, including the zeroing done by Reset, ResetTimeInfo and InitMembers.
		    set
		    {
			    _totalWorkingTime = value;
				_totalWorkingTemp = _totalWorkingTime;

		    }
	    }

		/// <summary>
		/// 程序当前语句的起点行号或者行数
		/// </summary>
		[DynAttribute]
		public uint Description { get; set; }

		/// <summary>
		/// 机床坐标系当前所在的行号或者行标
		/// </summary>
		[DynAttribute]
		public uint MachineLineNo { get; set; }

		/// <summary>
		/// 机床坐标系当前所在的行标
		/// </summary>
		[DynAttribute]
		public uint MachineSub { get; set; }

		/// <summary>
		/// 机床坐标系当前所在语句在文件中的偏移
		/// </summary>
		[DynAttribute]
		public uint MachineOffset { get; set; }

		public uint CurrentLineNo
		{
			get { return CurrentPosition.LineNo ?? 0; }
            set { CurrentPosition.LineNo = value; }
		}

		[DynAttribute]
		public uint CurrentSub {
			get { return CurrentPosition.Sub ?? 0; }
            set { CurrentPosition.Sub = value; }			
		}

		[DynAttribute]
		public uint CurrentOffset
		{
			get { return CurrentPosition.Offset ?? 0; }
            set { CurrentPosition.Offset = value; }
		}

        /// <summary>
        /// Same mapping as the current-position properties, but backed by MainFilePosition; a null
        /// component reads as 0.
        /// </summary>
        public uint MainFileLineNo
	    {
            get { return MainFilePosition.LineNo ?? 0; }
            set { MainFilePosition.LineNo = value; }
	    }

		[DynAttribute]
		public uint MainFileSub
		{
            get { return MainFilePosition.Sub ?? 0; }
            set { MainFilePosition.Sub = value; }
		}

		[DynAttribute]
		public uint MainFileOffset
		{
            get { return MainFilePosition.Offset ?? 0; }
            set { MainFilePosition.Offset = value; }
		}

		[DynAttribute, Obsolete]
		public uint ResumeOffset { get; set; }

		public uint CurrentFilePos { get; set; }

		/// <summary>
		/// 是否处于插入程序运行状态
		/// <remarks>Nc Coding</remarks>
		/// </summary>
        [DynAttribute]
        public bool IsInNcCoding { get; set; }

		/// <summary>
		/// 是否处于子程序运行状态
		/// <remarks>Nc Coding</remarks>
		/// </summary>
		[DynAttribute]
		public bool IsRunSub { get; set; }

		/// <summary>
		/// 是否启动子程序运行（子级）
		/// </summary>
        [DynAttribute]
        public bool IsRunSubProgFile { get; set; }

        [DynAttribute]
        public string TaskInfoSeri { get; set; }

		/// <summary> 
		/// 加工长度
		/// </summary>
		public double CuttingLength { get; internal set; }

		public double RTCPCuttingLength { get; internal set; }

		public double G00Length { get; internal set; }

		public double G01Length { get; internal set; }

		public double G02Length { get; internal set; }

		public double G03Length { get; internal set; }

		public double[] MotionMax { get; internal set; }

		public double[] CuttingMax { get; internal set; }

		public double[] MotionMin { get; internal set; }

		public double[] CuttingMin { get; internal set; }

		/// <summary>
		/// Built from MotionMin and MotionMax by ChangeRange on each read, so it always reflects
		/// the arrays' current contents.
		/// </summary>
		[NoCache]
		public double[] MotionScope
		{
			get { return this.ChangeRange(MotionMin, MotionMax); }
		}
		/// <summary>
		/// Built from CuttingMin and CuttingMax by ChangeRange on each read, in the same way as
		/// MotionScope.
		/// </summary>
		[NoCache]
		public double[] CuttingScope
		{
			get { return this.ChangeRange(CuttingMin, CuttingMax); }
		}

	    public bool NeedRecodePos { get; internal set; }

        public double[] SimulationMachineCoorOffset { get; set; }

		/// <summary>
		/// NC规划最后暂停位置（工件）
		/// </summary>
        [DynAttribute]
        public double[] PausingPosition { get; private set; }

		/// <summary>
		/// NC规划最后暂停位置（机床）
		/// </summary>
        [DynAttribute]
        public uint PausingMachineLineNo { get; set; }

		/// <summary>
		/// NC规划最后暂停位置（机床）
		/// </summary>
        [DynAttribute]
        public uint PausingMachineSub { get; set; }

		/// <summary>
		/// NC规划最后暂停位置（机床）
		/// </summary>
        [DynAttribute]
        public uint PausingMachineOffset { get; set; }

		[DynAttribute]
		public string PausingPositionSeri { get; set; }

		/// <summary>
		/// Settable only inside the assembly; no member shown here assigns it.
		/// </summary>
		public double[] TerminalPoint { get; internal set; }

		internal bool IsOverstepSoftLimit { get; set; }

		#endregion Properties 

		#region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessCode(IntPtr ptr)
        {
          
        }

        /// <summary>
        /// Builds a ResumeInfo from the current program and machine positions and hands it,
        /// together with i, to the channel's resume-capture task. Each missing prerequisite is
        /// logged and makes the method return early without throwing, which leaves ResumeTaskResult
        /// as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CaptureResumeInfo(int i)
        {
            MSLogger.Info("开始处理保存恢复信息，CaptureResumeInfo……");

            if (this.ProgramInfo == null)
            {
                MSLogger.Error("保存恢复信息失败，编程语言为空");
                return;
            }

            if (this.Owner == null)
            {
                MSLogger.Error("保存恢复信息失败，Owner为空");
                return;
            }

            if(this.Owner.MCodesStateInternal == null)
            {
                MSLogger.Error("保存恢复信息失败，Owner.MCodesStateInternal为空");
                return;
            }

            if(this.Owner.AxisId2Index == null)
            {
                MSLogger.Error("保存恢复信息失败，Owner.AxisId2Index为空");
                return;
            }
            // Records which nesting level the pause happened in; the branch below fills the main,
            // nested and doubly nested fields according to that level.
            ResumeInfo info = new ResumeInfo();
            info.Pausing_In_Sub = IsInSubFile;
            if (IsInSubFile)
            {
                // Pausing inside a sub file requires a non-empty ProgramInfo.Sub list; otherwise
                // nothing is sent to the channel.
                if (ProgramInfo.Sub == null || ProgramInfo.Sub.Count <= 0)
                {
                    MSLogger.Error("保存恢复信息失败，子程序信息为空");
                    return;
                }

                info.MainIndex = ProgramInfo.MainRecordIndex;
                info.MainPos = ProgramInfo.MainFileCurrentPos;
                info.MainLineNo = ProgramInfo.MainFileCurrentLineNo;
                info.MainSub = ProgramInfo.MainFileCurrentSub;
                info.MainOffset = ProgramInfo.MainFileCurrentOffset;
                info.NestedIndex = ProgramInfo.CurrentSubFileRecordIndex;
                info.NestedPos = ProgramInfo.SubFileCurrentPos;
                info.NestedLineNo = ProgramInfo.SubFileCurrentLineNo;
                info.NestedSub = ProgramInfo.SubFileCurrentSub;
                info.NestedOffset = ProgramInfo.SubFileCurrentOffset;
                info.Pausing_In_Nested_Sub = this.IsInNestedSubFile;
                if (IsInNestedSubFile)
                {
                    info.NestedNestedIndex = ProgramInfo.CurrentNestedSubFileRecordIndex;
                    info.NestedNestedPos = ProgramInfo.NestedSubFileCurrentPos;
                    info.NestedNestedLineNo = ProgramInfo.NestedSubFileCurrentLineNo;
                    info.NestedNestedSub = ProgramInfo.NestedSubFileCurrentSub;
                    info.NestedNestedOffset = ProgramInfo.NestedSubFileCurrentOffset;
                }
                else
                {
                    // A nesting level that is not active gets index -1, uint.MaxValue for line,
                    // sub and offset, and position 0.
                    info.NestedNestedIndex = -1;
                    info.NestedNestedLineNo = uint.MaxValue;
                    info.NestedNestedOffset = uint.MaxValue;
                    info.NestedNestedPos = 0;
                    info.NestedNestedSub = uint.MaxValue;
                }
            }
            else
            {
                info.MainIndex = ProgramInfo.MainRecordIndex;
                info.MainPos = ProgramInfo.MainFileCurrentPos;
                info.MainLineNo = ProgramInfo.MainFileCurrentLineNo;
                info.MainSub = ProgramInfo.MainFileCurrentSub;
                info.MainOffset = ProgramInfo.MainFileCurrentOffset;
                // Not in a sub file, so both nested levels receive the same unused-level values:
                // index -1, uint.MaxValue for line, sub and offset, and position 0.
                info.NestedIndex = -1;
                info.NestedLineNo = uint.MaxValue;
                info.NestedOffset = uint.MaxValue;
                info.NestedPos = 0;
                info.NestedSub = uint.MaxValue;
                info.NestedNestedIndex = -1;
                info.NestedNestedLineNo = uint.MaxValue;
                info.NestedNestedOffset = uint.MaxValue;
                info.NestedNestedPos = 0;
                info.NestedNestedSub = uint.MaxValue;
            }

            // The program-side and machine-side line, sub and offset are copied from this module's
            // own properties, not from ProgramInfo.
            info.Pausing_Line_No_In_Program = this.CurrentLineNo;
            info.Pausing_Sub_In_Program = this.CurrentSub;
            info.Pausing_Offset_In_Program = this.CurrentOffset;
            info.Line_No_In_machine = this.MachineLineNo;
            info.Sub_In_machine = this.MachineSub;
            info.Offset_In_machine = this.MachineOffset;
            // For example, a pitch of 1.5 is stored as 1500.
            info.G32_Step = Owner.G32PausingPitch * 1000;  //毫米转微米
            info.G33_In_Pausing = Owner.InPausingG33;
            info.G33_Spin_In_Pausing = (int)Owner.InPausingSpin;//主轴旋转方向
            info.G63_In_Pausing = Owner.InPausingG63;
            info.G64_In_Pausing = Owner.InPausingG64;
            info.G95_In_Pausing = Owner.InPausingG95;
            info.G96_In_Pausing = Owner.InPausingG96;



            // Nine slots per coordinate system: one snapshot fills the start of the array, and
            // three snapshots fill three blocks of three slots each.
            info.StopPosInMachCoor = new long[9];

            info.StopPosInPartCoor = new long[9];


            lock (this.PausingSnapShotLocker)
            {
                // With exactly one snapshot, its vectors are copied starting at index 0. In every
                // other case the first three entries are copied at offsets 0, 3 and 6, so that
                // branch needs PausingSnapShot to hold at least three entries.
                if (PausingSnapShot.Length == 1)
                {
                    var assistPausingSnapShot = PausingSnapShot[0];
                    assistPausingSnapShot.Position.Effective_Pos_In_Machine.CopyTo(info.StopPosInMachCoor, 0);
                    assistPausingSnapShot.Position.Effective_Pos_In_Program.CopyTo(info.StopPosInPartCoor, 0);

                }
                else
                {
                   
                        for (int j = 0; j < 3; j++)
                        {
                            var assistPausingSnapShot = PausingSnapShot[j];
                            assistPausingSnapShot.Position.Effective_Pos_In_Machine.CopyTo(info.StopPosInMachCoor, j * 3);
                            assistPausingSnapShot.Position.Effective_Pos_In_Program.CopyTo(info.StopPosInPartCoor, j * 3);
                        }
                }
               
            }
            // Slots 1 to 63 map to the keys "M1" to "M63". Slot 0 and any key missing from the
            // dictionary stay 0. For example, MCodesStateInternal["M3"] == true gives
            // M_Code_State[3] = 1.
            info.M_Code_State = new long[64];
            for (int k = 1; k < 64; k++)
            {
                string name = string.Format("M{0}", k);
                if (this.Owner.MCodesStateInternal.ContainsKey(name))
                {
                    info.M_Code_State[k] = this.Owner.MCodesStateInternal[name] ? 1 : 0;
                }
            }

            // Both spindle arrays are sized by the axis count. Only axes whose set_mirror entry is
            // 1 are copied; the rest stay 0, and all stay 0 when there is no spindle snapshot.
            int axisCnt = this.Owner.AxisId2Index.Count;
            info.Sp_Pos_In_Machine = new long[axisCnt];
            info.Sp_Pos_In_Machine_Coor = new long[axisCnt];

            // Takes the same lock as the pausing snapshot copy above, so the spindle snapshot is
            // read under PausingSnapShotLocker too.
            lock (PausingSnapShotLocker)
            {
                if (this.Owner.SpindleLocateSnapShot != null)
                {
                    for (int k = 0; k < axisCnt; k++)
                    {
                        if (this.Owner.SpindleLocateSnapShot.set_mirror[k] == 1)
                        {
                            info.Sp_Pos_In_Machine[k] = this.Owner.SpindleLocateSnapShot.Sp_Pos_In_Machine[k];
                            info.Sp_Pos_In_Machine_Coor[k] = this.Owner.SpindleLocateSnapShot.Sp_Pos_In_Machine_Coor[k];
                        }
                    }

                }
            }


            try
            {
                MSLogger.Info("保存保存恢复信息，调用主任务（HcTask_CaptureResumeInfo）……");

                int j;
                float f;
                // The command returns a status code in j and a tool diameter in f.
                this.Owner.NcChannel.ExecuteCommand(Motions.Owner.HcTask_CaptureResumeInfo,
                    info,
                    i,
                    out j,
                    out f);

                // Success is any status except 1. For example, j = 0 gives IsSucceed true with
                // ErrorCode 0, while j = 1 gives IsSucceed false with ErrorCode 1.
                ResumeTaskResult = new ResumeTaskResult
                {
                    IsSucceed=  (uint)j != 1,
                    ErrorCode = (uint)j,
                       ToolDiameter = f
                };

                MSLogger.Info("保存保存恢复信息，调用主任务（HcTask_CaptureResumeInfo）完成：tagIsSucceed:{0}",ResumeTaskResult.IsSucceed);
            }
            catch (Exception exception)
            {
                // The failure is logged and then rethrown, so callers still see the exception and
                // ResumeTaskResult keeps its previous value.
                MSLogger.Error("保存保存恢复信息失败!", exception);
                throw exception;
            }
        }

        /// <summary>
        /// Compares the target position of one axis with that axis's soft limit. The upper bound is
        /// tested first, and the lower bound only when the upper bound was not exceeded. For
        /// example, an upper limit of 100 and a position of 120 set the flag without querying the
        /// lower limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalcOverStepSoftLimit(int index)
        {
            unsafe
            {
                bool overStepSoftLimit = false;
                double pos = TargetPosition[index];
                NcSoftLimit* SoftLimit = SoftLimits[index];
                // Only a valid limit that is on is checked. The flag is set when pos lies beyond
                // a bound whose query returns 0; a bound whose query fails is not compared.
                if (!(*SoftLimit).IsInvalid)
                {
                    if ((*SoftLimit).IsOn)
                    {
                        string name;
                        if ((*SoftLimit).Get_Higher_Limit(Owner.NcChannel, out name) == 0)
                        {
                            overStepSoftLimit =
                                pos > (*SoftLimit).Higher_Limit;
                        }
                        if (!overStepSoftLimit)
                        {
                            if ((*SoftLimit).Get_Lower_Limit(Owner.NcChannel, out name) == 0)
                            {
                                overStepSoftLimit =
                                    pos < (*SoftLimit).Lower_Limit;
                            }
                        }
                    }
                }
                // The log message text is chosen by IsUpperLimit, and the axis is named through
                // AxisId2ShortName at the same index.
                if (overStepSoftLimit)
                {
                    MSLogger.Error(IsUpperLimit ? "轴{0}正软限位超程" : "轴{0}负软限位超程",
                        Owner.AxisId2ShortName[index]);
                }
                // ORed in, so once any axis sets the flag it stays true across later calls until
                // something else clears IsOverstepSoftLimit.
                IsOverstepSoftLimit |= overStepSoftLimit;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetPasuingData()
        {
        }

        /// <summary>
        /// Runs when the planner reports a pause. It logs both planned positions, refreshes the
        /// tool data on Owner from channel elements, and then raises the stopping notification
        /// through OnStopping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void RaiseStopping(NcNotifyPos* pausingPos)
        {
            // Returning here also skips the tool refresh and OnStopping, so subscribers get no
            // stopping notification for this position.
            if ((*pausingPos).Is_In_Main_Task == 0)
            {
                //目前的wait语句只支持在主任务中执行,如果不在主任务中处理,
                //就会因为规划器已经处于"暂停执行"的状态而无法执行wait语句
                MSLogger.Fatal("子任务中进入暂停状态是非法状态！");
                return;
            }
            string motionInfo =
                string.Format("NC规划位置（机床）：{0};\nNC规划位置（工件）：{1};",
                    FormatFloatVector((*pausingPos).Effective_Pos_In_Machine),
                    FormatFloatVector((*pausingPos).Effective_Pos_In_Program));
            MSLogger.Info("暂停，保存位置信息：{0}", motionInfo);

            float ToolLength = 0;
            float ToolRadius = 0;
            float ToolLength_X_In_WCS = 0;
            float ToolLength_Y_In_WCS = 0;
            float ToolLength_Z_In_WCS = 0;

            // Each channel read is applied only when it returns success; on failure the matching
            // Owner value keeps what it held before.
            if(Owner.NcChannel.GetElementData("G000010", 3, ref ToolLength_X_In_WCS)== (ushort)NCStatus.success)
            {
                Owner.UpdateToolInWCS(AxisType.X, ToolLength_X_In_WCS);
            }

            if (Owner.NcChannel.GetElementData("G000010", 4, ref ToolLength_Y_In_WCS) == (ushort)NCStatus.success)
            {
                Owner.UpdateToolInWCS(AxisType.Y, ToolLength_Y_In_WCS);
            }

            if (Owner.NcChannel.GetElementData("G000010", 5, ref ToolLength_Z_In_WCS) == (ushort)NCStatus.success)
            {
                Owner.UpdateToolInWCS(AxisType.Z, ToolLength_Z_In_WCS);
            }
            if (Owner.NcChannel.GetElementData("G000010", 14, ref ToolLength) == (ushort)NCStatus.success)
            {
                Owner.ToolLength = ToolLength;
            }

            if (Owner.NcChannel.GetElementData("G000010", 15, ref ToolRadius) == (ushort)NCStatus.success)
            {
                // The value read is halved before it is stored as the radius; for example, 10
                // becomes 5.
                Owner.ToolRadius = ToolRadius / 2.0F;
            }

            OnStopping(pausingPos, new EventArgs());


        }

        /// <summary>
        /// Maps Owner.AutoState to a TaskState and returns that state's friendly name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetStateString()
        {
            return Bravevia.Phoenix.MotionControl.Channel.Motions.TaskState.GetState(Owner.AutoState).GetFriendlyName();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetResumeInfo()
        {
            return null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialization()
        {
            this.Reset();
            this.LoadModelFromFile();
        }

		/// <summary>
		/// Runs under TaskStatis_Locker. It calls ResetWhenStart first and then clears the ready
		/// flag, working times, cutting time and completed count, so these values end at zero
		/// whatever ResetWhenStart left.
		/// </summary>
		public void Reset()
		{
            lock (this.TaskStatis_Locker)
            {
				this.ResetWhenStart();

                this.IsReday = false;

                // 总的工作时间:工作就为TrueWorkingTime
                this.TotalWorkingTime = 0;

                this.CuttingTime = 0;
                this.ContinuousWorkingTime = 0;

                // 运行进度参数
                this.CompletedCount = 0;

            }
		}

		/// <summary>
		/// Unlike Reset, this leaves CompletedCount and the ready flag alone. It clears only the
		/// timing values, and it sets the cached time strings to null rather than to empty text.
		/// </summary>
		public void ResetTimeInfo()
		{
			lock (this.TaskStatis_Locker)
			{


				this.ElapsedTimeSpan = null;

				this.RemainingTimeSpan = null;

				this.ContinuousWorkingTime = 0;
				// 总的工作时间:工作就为TrueWorkingTime
				this.TotalWorkingTime = 0;

				this.CuttingTime = 0;
			}
		}

        /// <summary>
        /// Clears counters and lengths and reinitialises the extent arrays. An array is allocated
        /// with NumOfAxis slots only when it is null, so an existing array keeps its length, and
        /// NumOfAxis must already be set before the first call.
        /// </summary>
        private void InitMembers()
        {
            MSLogger.Info("统计初始化");

            this.CurrentFileType = null;

            this.FileRecords = new List<GcodeRecord>();

            // 总的工作时间:工作就为TrueWorkingTime
            this.TotalWorkingTime = 0;

            this.CuttingTime = 0;
            this.ContinuousWorkingTime = 0;

            // 运行进度参数
            this.CompletedCount = 0;

            this.CuttingLength = 0;

            this.G00Length = 0;

            this.G01Length = 0;

            this.G02Length = 0;

            this.G03Length = 0;

            if (this.MotionMax == null)
            {
                this.MotionMax = new double[this.NumOfAxis];
            }

            // Infinite entries are kept and finite ones are zeroed; for example, {+∞, 12.5}
            // becomes {+∞, 0}. The same rule applies to the other three arrays below.
            for (var i = 0; i < this.MotionMax.Length; i++)
            {
                if (double.IsInfinity(MotionMax[i]))
                {
                    continue;
                }
                this.MotionMax[i] = 0;
            }

            if (this.CuttingMax == null)
            {
                this.CuttingMax = new double[this.NumOfAxis];
            }

            for (var i = 0; i < this.CuttingMax.Length; i++)
            {
                if (double.IsInfinity(CuttingMax[i]))
                {
                    continue;
                }
                this.CuttingMax[i] = 0;
            }

            if (this.MotionMin == null)
            {
                this.MotionMin = new double[this.NumOfAxis];
            }

            for (var i = 0; i < this.MotionMin.Length; i++)
            {
                if (double.IsInfinity(MotionMin[i]))
                {
                    continue;
                }
                this.MotionMin[i] = 0;
            }

            if (this.CuttingMin == null)
            {
                this.CuttingMin = new double[this.NumOfAxis];
            }

            for (var i = 0; i < this.CuttingMin.Length; i++)
            {
                if (double.IsInfinity(CuttingMin[i]))
                {
                    continue;
                }
                this.CuttingMin[i] = 0;
            }

            // Set last, after all the counters and arrays above have been cleared.
            this.NeedRecodePos = true;
        }


        /// <summary>
        /// Each call adds one more subscription to the Owner events, so calling it twice makes each
        /// handler run twice per event.
        /// </summary>
        private void SubScribEventFromOwnerTask()
        {
            this.Owner.TaskStateChangedEvent += OnTaskStateChanged;
            this.Owner.FileUnloaded += OnFileUnloaded;

		}

        /// <summary>
        /// 加载统计模块相关数据
        /// </summary>
        private void LoadModelFromFile()
        {

        }

        /// <summary>
        /// Only stores Owner; the null guards in CaptureResumeInfo and the Owner accesses elsewhere
        /// depend on this having been called.
        /// </summary>
        public void Initialize(Auto auto, Action<string, IList<KeyValuePair<string, object>>> action)
        {
            this.Owner = auto;
        }

        /// <summary>
        /// 格式化时间段
        /// </summary>
        /// <param name="span">时间段</param>
        /// <returns>格式化后的时间.</returns>
        private string FormatSpanTime(TimeSpan span)
        {
            return span.Days + "." + span.Hours + ":" + span.Minutes + ":" + span.Seconds + "." +
                span.Milliseconds;
        }


        private void OnTaskStateChanged(object sender, TaskStateChangedArgs e)
        {
        }

        private void OnTaskStarting(bool isSimulation)
        {
           
        }


        /// <summary>
        /// 开始或继续发出<<外部最大坐标>>和<<加工最小坐标>>事件，分别表示当前最大量和最小量
        /// </summary>
        private void OnCodeTaskStarting()
        {
            // Keeps the Z value from before the reseed, which is the maximum when moving forward
            // and the minimum when moving backward, so it can be compared with the new value
            // below.
            double? PreMotionMax = null;
            switch (Owner.POperator.Direction)
            {
                case Direction.Forward:
                    PreMotionMax = MotionMax[Owner.ZIndex];
                    break;
                case Direction.Backward:
                    PreMotionMax = MotionMin[Owner.ZIndex];
                    break;
            }

            // All four arrays receive the same value per axis, so min and max start equal; every
            // array, Raw ones included, must have at least NumOfAxis slots.
            for (int i = 0; i < NumOfAxis; i++)
            {
                MotionMax[i] = Owner.NcSourcePosition[i].Target_Pos_In_Program;
                MotionMin[i] = Owner.NcSourcePosition[i].Target_Pos_In_Program;
                CuttingMax[i] = Owner.NcSourcePosition[i].Target_Pos_In_Program;
                CuttingMin[i] = Owner.NcSourcePosition[i].Target_Pos_In_Program;
            }


            switch (Owner.POperator.Direction) {
                case Direction.Forward:
                    MSLogger.Trace("G61MaxMin--继续-->MaxZ:{0}---MinZ:{1}", MotionMax[Owner.ZIndex], MotionMin[Owner.ZIndex]);
                    if (PreMotionMax.HasValue)
                    {
                        // For example, a previous Z maximum of 50 and a new target of 60 raise
                        // both events; a new target of 40 raises only CuttingMinChanged.
                        if (MotionMax[Owner.ZIndex] > PreMotionMax.Value)
                        {
                            OnMotionMaxChangedChanged(new MotionMaxChangedEventArgs(MotionMax));
                            OnCuttingMinChangedChanged(new CuttingMinChangedEventArgs(CuttingMin));
						}
						else
						{
                            OnCuttingMinChangedChanged(new CuttingMinChangedEventArgs(CuttingMin));
                        }
                    }
                    else
                    {
                        OnMotionMaxChangedChanged(new MotionMaxChangedEventArgs(MotionMax));
                        OnCuttingMinChangedChanged(new CuttingMinChangedEventArgs(CuttingMin));
					}
                    break;
                // Mirrors the forward case: MotionMinChanged is raised only when the new Z minimum
                // lies below the previous one, and CuttingMaxChanged is raised in either case.
                case Direction.Backward:
                    MSLogger.Trace("G61MaxMin--继续-->MaxZ:{0}---MinZ:{1}", MotionMax[Owner.ZIndex], MotionMin[Owner.ZIndex]);
                    if (PreMotionMax.HasValue)
                    {
                        if (MotionMin[Owner.ZIndex] < PreMotionMax.Value)
                        {
                            OnMotionMinChangedChanged(new MotionMinChangedEventArgs(MotionMin));
                            OnCuttingMaxChangedChanged(new CuttingMaxChangedEventArgs(CuttingMax));
						}
						else
						{
                            OnCuttingMaxChangedChanged(new CuttingMaxChangedEventArgs(CuttingMax));
                        }
                    }
                    else
                    {
                        OnMotionMinChangedChanged(new MotionMinChangedEventArgs(MotionMin));
                        OnCuttingMaxChangedChanged(new CuttingMaxChangedEventArgs(CuttingMax));
					}
                    break;
            }

            // These copies are the values that resume and continue restore, so changes made to the
            // live arrays after this point are discarded on those paths.
            for (int i = 0; i < NumOfAxis; i++)
            {
                RawMotionMax[i] = MotionMax[i];
                RawMotionMin[i] = MotionMin[i];
                RawCuttingMax[i] = CuttingMax[i];
                RawCuttingMin[i] = CuttingMin[i];
            }
        
		}

        /// <summary>
        /// In either direction this replaces PausingPos with fresh zero-filled arrays of NumOfAxis
        /// length; for any other direction value the previous PausingPos is kept.
        /// </summary>
        private void OnResumeStarting()
        {
            switch (Owner.POperator.Direction)
            {
                case Direction.Forward:
                    {
                        PausingPos = new AssistPosition
                                                       {
                                                           Machine = new double[this.NumOfAxis],
                                                           Program = new double[this.NumOfAxis]
                                                       };


                    }
                    break;
                case Direction.Backward:
                    {
                        PausingPos = new AssistPosition
                                                       {
                                                           Machine = new double[this.NumOfAxis],
                                                           Program = new double[this.NumOfAxis]
                                                       };

                    }
                    break;
            }
            // The loop runs to RawMotionMax.Length, so every live and Raw extent array must be at
            // least that long.
            for (int i = 0; i < this.RawMotionMax.Length; i++)
            {
                MotionMax[i] = RawMotionMax[i];
                MotionMin[i] = RawMotionMin[i];
                CuttingMax[i] = RawCuttingMax[i];
                CuttingMin[i] = RawCuttingMin[i];
            }
        
		}

        /// <summary>
        /// Does the same PausingPos replacement and extent restore as OnResumeStarting, then
        /// fetches a new assisting pausing snapshot sized to the current axis count.
        /// </summary>
        private void OnTaskContinuing()
        {
            switch (Owner.POperator.Direction)
            {
                case Direction.Forward:
                    PausingPos = new AssistPosition
                                                   {
                                                       Machine = new double[this.NumOfAxis],
                                                       Program = new double[this.NumOfAxis]
                                                   };

                    break;
                case Direction.Backward:
                    PausingPos = new AssistPosition
                                                   {
                                                       Machine = new double[this.NumOfAxis],
                                                       Program = new double[this.NumOfAxis]
                                                   };

                    break;
            }
            MSLogger.Trace("继续后加工最大、最小与程序坐标信息维护");
            for (int i = 0; i < this.RawMotionMax.Length; i++)
            {
                MotionMax[i] = RawMotionMax[i];
                MotionMin[i] = RawMotionMin[i];
                CuttingMax[i] = RawCuttingMax[i];
                CuttingMin[i] = RawCuttingMin[i];
            }

            // Runs after the restore, so the snapshot is taken once the extents already hold their
            // Raw values.
            AssistPausingSnapShot = Owner.GetAssistPausingSnapShot(Owner.AxisId2Index.Count);


        }

        private void OnFileUnloaded(object sender, EventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="E:MotionMaxChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MotionMaxChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnMotionMaxChangedChanged(MotionMaxChangedEventArgs e)
        {
            try
            {
                EventHandler<MotionMaxChangedEventArgs> threadSafeHandler =
                    Interlocked.CompareExchange(ref MotionMaxChanged, null, null);

				if (threadSafeHandler != null) threadSafeHandler(this, e);
            }
            catch (Exception exception)
            {
                MSLogger.Error("发送统计事件:MotionMaxChanged {0}", exception);
            }

        }

        /// <summary>
        /// Raises the <see cref="E:MotionMinChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MotionMinChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnMotionMinChangedChanged(MotionMinChangedEventArgs e)
        {
            try
            {
                EventHandler<MotionMinChangedEventArgs> threadSafeHandler = Interlocked.CompareExchange(ref MotionMinChanged,
                                                                                                        null, null);

				if (threadSafeHandler != null) threadSafeHandler(this, e);
            }
            catch (Exception exception)
            {
                MSLogger.Error("发送统计事件:外部最小 {0}", exception);
            }
        }
        /// <summary>
        /// Raises the <see cref="E:CuttingMaxChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="CuttingMaxChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnCuttingMaxChangedChanged(CuttingMaxChangedEventArgs e)
        {
            try
            {
                EventHandler<CuttingMaxChangedEventArgs> threadSafeHandler =
                    Interlocked.CompareExchange(ref CuttingMaxChanged, null, null);

				if (threadSafeHandler != null) threadSafeHandler(this, e);
            }
            catch (Exception exception)
            {
                MSLogger.Error("发送统计事件:CuttingMaxChanged {0}", exception);
            }

        }

        /// <summary>
        /// Raises the <see cref="E:CuttingMinChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="CuttingMinChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnCuttingMinChangedChanged(CuttingMinChangedEventArgs e)
        {
            try
            {
                EventHandler<CuttingMinChangedEventArgs> threadSafeHandler = Interlocked.CompareExchange(ref CuttingMinChanged,
                                                                                                        null, null);

				if (threadSafeHandler != null) threadSafeHandler(this, e);
            }
            catch (Exception exception)
            {
                MSLogger.Error("发送统计事件:加工最小 {0}", exception);
            }
        }

        #endregion Methods 
    }
}
