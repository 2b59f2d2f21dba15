/*
 * Keeps statistics on automatic tasks run by a channel, driven by messages that arrive as native
 * pointers. StatisticMessage reads the NcCode header once and can decode the rest of the payload
 * as a requested struct. RecentTaskStatistic.HandleMessage dispatches on the part code, and Ott
 * notifications start, end, abort or fail the current AutoTask. Each new AutoTask is built from
 * the data source, which StatisticDataSource supplies by adapting a Channel and TaskBase.
 * WorkItemInfo tracks where a task paused from progress updates and copies that point into a
 * resume position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// Holds one loaded-file entry, with path, length and load time all kept as strings.
    /// </summary>
    [Serializable]
    public class LoadedFileRecord
    {
        private string filePath;
        private string fileLength;
        private string loadTime;

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }
        /// <summary>
        /// 文件长度
        /// </summary>
        public string FileLength
        {
            get { return this.fileLength; }
            set { this.fileLength = value; }
        }
        /// <summary>
        /// 加载时间
        /// </summary>
        public string LoadTime
        {
            get { return this.loadTime; }
            set { this.loadTime = value; }
        }
    }
    /// <summary>
    /// 诊断相关
    /// </summary>
    public  class Diagnosis
    {
        private PEDSC peState;
        private NCCMD_DSC nccmdState;
        /// <summary>
        /// PE诊断
        /// </summary>
        public PEDSC PEState
        {
            get { return this.peState; }
            set { this.peState = value; }
        }
        /// <summary>
        /// Nccmd诊断
        /// </summary>
        public NCCMD_DSC NccmdState
        {
            get { return this.nccmdState; }
            set { this.nccmdState = value; }
        }
    }
    /// <summary>
    /// Holds a program position: line, sub and offset, plus three per-axis arrays whose length is
    /// fixed by the constructor's count.
    /// </summary>
    [Serializable]
    public class RecentTaskPosition
    {
        private  long lineNo;
        private long subNo;
        private long offset;
        private double[] movedPosition;
        private double[] linedPosition;
        private double[] workCoorOffset;

        private int axisCount;

        public long LineNo
        {
            get { return this.lineNo; }
            set { this.lineNo = value; }
        }

        public long Sub
        {
            get { return this.subNo; }
            set { this.subNo = value; }
        }
        public long Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }
        public double[] MovedPosition
        {
            get { return this.movedPosition; }
            set { this.movedPosition = value; }
        }
        public double[] LinedPosition
        {
            get { return this.linedPosition; }
            set { this.linedPosition = value; }
        }
        public double[] WorkCoorOffset
        {
            get { return this.workCoorOffset; }
            set { this.workCoorOffset = value; }
        }
       
        /// <summary>
        /// An Offset of -1 marks that no lined position has been recorded. Any other value,
        /// including 0, counts as valid.
        /// </summary>
        public bool IsLinedPositionValid
        {
            get { return this.Offset != -1; }
        }

        private int AxisCount
        {
            get { return this.axisCount; }
            set { this.axisCount = value; }
        }
        /// <summary>
        /// Linear steps set both the lined and the moved value for the axis. G0 steps set only the
        /// moved value, and other step types change nothing. The index must be below the
        /// constructor's count, or the array access throws.
        /// </summary>
        internal void UpdatePosition(RecentTaskStepType stepType, int index, double value)
        {
            switch (stepType)
            {
                case RecentTaskStepType.Linear:
                    this.linedPosition[index] = value;
                    this.movedPosition[index] = value;
                    break;
                case RecentTaskStepType.G0:
                    this.movedPosition[index] = value;
                    break;
            }
        }

        internal void UpdateWorkcoorOffset(int index, double value)
        {
            this.workCoorOffset[index] = value;
        }

        /// <summary>
        /// All three arrays start zero-filled with length count.
        /// </summary>
        public RecentTaskPosition(int count)
        {
            this.axisCount = count;
            this.movedPosition = new double[count];
            this.linedPosition = new double[count];
            this.workCoorOffset = new double[count];
        }
    }

    /// <summary>
    /// 统计缓存数据源
    /// </summary>
    class StatisticDataSource : IStatisticDataSource
    {
        
        private Channel ownerChannel;
        private TaskBase ownerTaskBase;


        public IList<Axis> GetChannelAxisInfo()
        {
            return this.ownerChannel.GetChannelAxes();
        }

        public IList<double> GetMachineCoorOffset()
        {
            return ownerTaskBase.GetMarchinCoorOffset();
        }
  
        public StatisticDataSource(Channel channel, TaskBase taskBase)
        {
            this.ownerTaskBase=taskBase;
            this.ownerChannel = channel;
        }
    }

    /// <summary>
    /// Wraps a native message pointer. The NcCode header is read once in the constructor and is
    /// then used for both the part code and payload decoding.
    /// </summary>
    public class StatisticMessage
    {
        private readonly IntPtr ptr;
        private readonly NcCode ccode;
        public IntPtr Ptr
        {
            get { return this.ptr; }
            private set { }
        }
      
        public NcCode NcCode
        {
            get { return this.ccode; }
            private set { }
        }
        public NcPart NcPart
        {
            get { return (NcPart)this.ccode.PartCode; }
            private set { }
        }
        public StatisticMessage(IntPtr ptr)
        {
            this.ptr = ptr;
            this.ccode= StructExtension.ToStructure<NcCode>(ptr);
        }

        public bool GetMessage<T>(out T t)
        where T:struct
        {
            // Decodes the payload at ptr as T using the stored header, and always returns true.
            t= ptr.ScanCode<T>(this.ccode);
            return true;
        }
    }

    [Serializable]
    public class RecentTaskStatistic
    {
        private  int taskCount;
        /// <summary>
        /// Excluded from serialization, so after deserialization SetDataSource must be called again
        /// before a task start, because each new AutoTask is built from this source.
        /// </summary>
        [NonSerialized]
        private IStatisticDataSource statisticDataSource;
        private AutoTask currentTask;
        
        private bool enable=false;
        public int MaxCount { get; private set; }

        public int TaskCount
        {
            get { return this.taskCount; }
        }
        /// <summary>
        /// Chains to the public constructor for MaxCount, then attaches the data source.
        /// </summary>
        internal RecentTaskStatistic(IStatisticDataSource dataSource,int maxCount=20) : this(maxCount)
        {
            this.SetDataSource(dataSource);
        }
        public RecentTaskStatistic(int maxCount = 20)
        {
            this.MaxCount = maxCount;
        }



        internal void SetDataSource(IStatisticDataSource dataSource)
        {
            this.statisticDataSource = dataSource;
        }
        /// <summary>
        /// Only Ott parts are acted on. Neu and Buffer are accepted and ignored, and any other part
        /// code throws.
        /// </summary>
        internal void HandleMessage(StatisticMessage message)
        {
            switch (message.NcPart)
            {
                case NcPart.Ott:
                    message.GetMessage<NcNotify>(out var notify);
                    this.HandleNotify(notify);
                    break;
                case NcPart.Neu:
                    break;
                case NcPart.Buffer:
                    break;
                default:throw new Exception("错误的NC代码！");
            }
           }

        /// <summary>
        /// Switches statistics on and ends the running task if there is one. It then creates a
        /// fresh AutoTask and seeds it with the previous task's file history, so file records carry
        /// across tasks. Returns the previous task, or null on the first start.
        /// </summary>
        private AutoTask HandleTaskStartMessage()
        {
            AutoTask last = null;
            this.Enable = true;
            if (this.currentTask != null)
            {
                last = this.CurrentTask;
                this.CurrentTask.TaskEnd();
            }
            var task = new AutoTask(this.statisticDataSource);

            if (last != null)
            {
                task.AddFilesHistory(last.FilesHistory);
            }
            this.CurrentTask = task;
            return last;
        }
        /// <summary>
        /// 最近一次任务
        /// </summary>
        [NoCache]
        public AutoTask LastTask
        {
            get
            {
                // taskCount keeps growing past MaxCount, so the index is clamped. For example,
                // with MaxCount 20 and taskCount 25, index 19 is requested, which passes every
                // range check in the indexer.
                if (this.taskCount >= 1)
                    return this[Math.Min(this.taskCount, this.MaxCount) - 1];
                return null;
            }
        }

        /// <summary>
        /// 当前任务
        /// </summary>
        [NoCache]
        public AutoTask CurrentTask
        {
            get { return this.currentTask; }
            set { this.currentTask = value; }
        }

        /// <summary>
        /// 是否启用了统计
        /// </summary>
        public bool Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
        }

        public AutoTask this[int index]
        {
            get
            {
                // A valid index lies in 0 to min(MaxCount, taskCount) - 1, so any index throws
                // while taskCount is 0. A valid index returns currentTask.
                if (index >= MaxCount)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (index < 0)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (index > taskCount - 1)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return this.currentTask;
            }
        }

        private void HandleNotify(NcNotify notify)
        {
            switch (notify.NotifyCode)
            {
                case NcNotifyCode.TaskStart:
                    // When a task is still current, HandleTaskStartMessage first ends it and it is
                    // then marked aborted here. taskCount counts every start notification.
                    var last = this.HandleTaskStartMessage();
                    last?.TaskAborted();
                    taskCount++;
                    break;
                case NcNotifyCode.TaskEnd:
                    // End, abort and error notifications are ignored until a task has started.
                    // Notify codes not listed are ignored as well.
                    if(this.currentTask!=null)
            this.currentTask.TaskEnd();
                    break;
                case NcNotifyCode.TaskAbort:
                    if (this.currentTask != null)
                    this.currentTask.TaskAborted();
                    break;
                case NcNotifyCode.TaskError:
                    if (this.currentTask != null)
                        this.currentTask.TaskError();
                    break;
            }

        }

        /// <summary>
        /// Copies only the current task and the enable flag. taskCount, MaxCount and the data
        /// source keep their own values.
        /// </summary>
        internal void CopyFrom(RecentTaskStatistic recentTaskStatistic)
        {
            this.currentTask = recentTaskStatistic.currentTask;
            this.enable = recentTaskStatistic.enable;
        }
    }

    /// <summary>
    /// 工作项信息
    /// </summary>
    [Serializable]
    public class WorkItemInfo
    {
        /// <summary>
        /// Identity is fixed at construction, while the name and custom bag can be changed by
        /// callers.
        /// </summary>
        private readonly string id;
        private AutoTaskType type;
        private string name;
        private RecentTaskPosition pausingPosition;
        private RecentTaskPosition resumePoint;
        private DynamicObj custom;
        private RecentTaskStepType lastStepType;

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// 任务类型
        /// </summary>
        public AutoTaskType Type
        {
            get { return this.type; }
            private set { this.type = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 暂停点
        /// </summary>
        [NoCache]
        public RecentTaskPosition PausingPosition
        {
            get { return this.pausingPosition; }
            private set { this.pausingPosition = value; }
        }

        [NoCache]
        public RecentTaskPosition ResumePoint
        {
            get { return this.resumePoint; }
            private set { this.resumePoint = value; }
        }
        public DynamicObj Custom
        {
            get { return this.custom; }
            set { this.custom = value; }
        }
        [NoCache]
        public RecentTaskStepType LastStepType
        {
            get { return this.lastStepType; }
            set { this.lastStepType = value; }
        }
        public WorkItemInfo(AutoTaskType taskType,int axisCount)
        {
            // Each instance gets a new GUID string, so two work items never share an Id even with
            // equal content.
            this.id = Guid.NewGuid().ToString();

            this.Type = taskType;

            // Both positions are sized to axisCount, so every later per-axis index must stay below
            // it.
            this.resumePoint = new RecentTaskPosition(axisCount);
            this.pausingPosition = new RecentTaskPosition(axisCount);
            this.custom = new DynamicObj();
        }


        internal void UpdatePausingPosition(int index, double position)
        {
            // Writes the moved value directly, without regard to step type, so the lined value for
            // that axis is left unchanged.
            this.pausingPosition.MovedPosition[index]= position;
        }

        internal void UpdatePauseInfo()
        {
            // LineNo is copied into the resume point only when the pausing Offset is not -1. Sub
            // and Offset are copied every time, so an Offset of -1 is carried over as well.
            if (this.pausingPosition.IsLinedPositionValid)
            this.resumePoint.LineNo = pausingPosition.LineNo;
            this.resumePoint.Sub = pausingPosition.Sub;
            this.resumePoint.Offset = pausingPosition.Offset;
        }

        internal void UpdateResumePosition(int index, double position)
        {
            this.resumePoint.LinedPosition[index] = position;
        }
        internal void UpdateResumeOffset(int index, double value)
        {
            this.resumePoint.UpdateWorkcoorOffset(index, value);
        }

        internal void UpdatePausingOffset(int index, double value)
        {
            this.pausingPosition.UpdateWorkcoorOffset(index,value);
        }
        internal void UpdateProgress(NcProgress ncProgress)
        {
            // Line, sub and offset are taken only when the progress carries at least one axis
            // position. An empty Position array leaves the pausing point untouched.
            if (ncProgress.Position.Length > 0)
            {
                this.pausingPosition.LineNo = ncProgress.LineNo;
                this.pausingPosition.Sub = ncProgress.Sub;
                this.pausingPosition.Offset = ncProgress.Offset;
            }
            for (var i = 0; i < ncProgress.Position.Length; i++)
            {
                // The NC step type is converted by its numeric value, so both enums must share
                // numbering. Position.Length must not exceed the axis count.
                this.pausingPosition.UpdatePosition((RecentTaskStepType)(int)ncProgress.StepType, i, ncProgress.Position[i]);
            }
        }

        internal void UpdateSubProgress(SubProgress subProgress)
        {
            // Only the sub number changes; line, offset and axis values stay as they were.
            this.pausingPosition.Sub = subProgress.Position;
        }
    }
}
