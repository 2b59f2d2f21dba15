/*
 * Holds one toolpath file of a task list, with change notification for list bindings. Set raises
 * PropertyChanged for a property only when its value changes, and some derived text and flag
 * properties are notified from the setters they depend on. The string indexer lets column filters
 * read any property as text by name. LabelCutFileItem and LabelFileItem add the extra paths,
 * states and switches of labelling and cutting tasks. All three types are marked serializable,
 * with the event left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MultiFilesBasic
{
    /// <summary>
    /// 任务列表中的一个刀路文件：路径、序号（从 1 开始）、循环/已加工次数、工作区、坐标系与加工状态。
    /// </summary>
    [Serializable]
    public class FileItem : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's backing field is excluded from serialization, so subscribers such as views
        /// are not written; after deserialization it is null, which the ?. in NotifyPropertyChanged
        /// allows.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the type's default equality, so assigning the same value raises nothing;
            // propertyName comes from the calling property through CallerMemberName.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>按属性名读取属性值文本（列筛选用）；未知属性或空值为 ""</summary>
        public string this[string key]
        {
            // Looks up a public property by name through reflection, e.g. file["Type"] gives "NC";
            // an unknown name or a null value gives "", so Task's filters always compare strings.
            get { return GetType().GetProperty(key)?.GetValue(this, null)?.ToString() ?? string.Empty; }
        }

        private int index;
        public int Index { get { return index; } set { Set(ref index, value); } }

        private string name = string.Empty;
        public string Name { get { return name; } set { Set(ref name, value); } }

        private string path = string.Empty;
        /// <summary>加工路径（翻译后的程序）</summary>
        public string Path { get { return path; } set { Set(ref path, value); } }

        /// <summary>
        /// These properties have no backing field and raise no PropertyChanged when assigned.
        /// </summary>
        public string SourcePath { get; set; } = string.Empty;
        public string OriginalPath { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string BmpFilePath { get; set; } = string.Empty;
        public string CuttingFilePath { get; set; } = string.Empty;
        public string LargeImagePath { get; set; } = string.Empty;
        public string SmallImagePath { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
        public string Thickness { get; set; } = string.Empty;
        public string PlateType { get; set; } = string.Empty;
        public string BaseMaterial { get; set; } = string.Empty;
        public string Length { get; set; } = string.Empty;
        public string Width { get; set; } = string.Empty;
        /// <summary>机台号（合作机器）</summary>
        public string CurMachine { get; set; } = string.Empty;

        /// <summary>
        /// CycleTimes and ProcessedTimes bound the repeats: Task's next-file rules take a file only
        /// while ProcessedTimes &lt; CycleTimes, e.g. 1 and 0 allow one run.
        /// </summary>
        private int cycleTimes = 1;
        public int CycleTimes { get { return cycleTimes; } set { Set(ref cycleTimes, value); } }

        private int processedTimes;
        public int ProcessedTimes { get { return processedTimes; } set { Set(ref processedTimes, value); } }

        private int cycleIntervalTime;
        public int CycleIntervalTime { get { return cycleIntervalTime; } set { Set(ref cycleIntervalTime, value); } }

        private bool isEnable = true;
        public bool IsEnable { get { return isEnable; } set { Set(ref isEnable, value); } }

        private int areaNumber = 1;
        /// <summary>工作区序号（1、2）</summary>
        public int AreaNumber { get { return areaNumber; } set { Set(ref areaNumber, value); } }

        private Coordinate workCoor = Coordinate.G54;
        /// <summary>
        /// The extra notification for WorkCoordinateDesc runs after Set even when Set found no
        /// change.
        /// </summary>
        public Coordinate WorkCoor { get { return workCoor; } set { Set(ref workCoor, value); NotifyPropertyChanged("WorkCoordinateDesc"); } }

        /// <summary>工作坐标描述，如 "G54"</summary>
        public string WorkCoordinateDesc
        {
            get { return workCoor.ToString(); }
            set
            {
                Coordinate coor;
                // A text that does not parse as a Coordinate is ignored, and WorkCoor keeps its
                // value.
                if (Enum.TryParse(value, out coor))
                    WorkCoor = coor;
            }
        }

        private StateType curState = StateType.Wait;
        public StateType CurState
        {
            get { return curState; }
            // CurrentState and IsWaiting are computed from curState, so both are notified here.
            set { Set(ref curState, value); NotifyPropertyChanged("CurrentState"); NotifyPropertyChanged("IsWaiting"); }
        }

        /// <summary>状态名称（可写入 StateType 名称）</summary>
        public string CurrentState
        {
            get { return curState.ToString(); }
            set
            {
                StateType state;
                if (Enum.TryParse(value, out state))
                    CurState = state;
            }
        }

        public string CurStateStr
        {
            get { return curState.ToString(); }
        }

        /// <summary>等待加工；置 false 为不加工</summary>
        public bool IsWaiting
        {
            get { return curState == StateType.Wait; }
            // Setting false turns any state, not only Wait, into NoProcess; setting true resets
            // the file to Wait.
            set { CurState = value ? StateType.Wait : StateType.NoProcess; }
        }
    }

    /// <summary>贴标开料文件：贴标与开料两道工序各自的状态与使能。</summary>
    [Serializable]
    public class LabelCutFileItem : FileItem
    {
        /// <summary>开料文件路径</summary>
        public string CutPath { get; set; } = string.Empty;

        /// <summary>
        /// Labelling and cutting each keep their own state, separate from the inherited CurState.
        /// </summary>
        private StateType labelState = StateType.Wait;
        public StateType LabelState { get { return labelState; } set { Set(ref labelState, value); } }

        private StateType cutState = StateType.Wait;
        public StateType CutState { get { return cutState; } set { Set(ref cutState, value); } }

        private bool isLabelEnable = true;
        public bool IsLabelEnable { get { return isLabelEnable; } set { Set(ref isLabelEnable, value); } }

        private bool isLabelStartEnable = true;
        public bool IsLabelStartEnable { get { return isLabelStartEnable; } set { Set(ref isLabelStartEnable, value); } }

        private bool isCutStartEnable = true;
        public bool IsCutStartEnable { get { return isCutStartEnable; } set { Set(ref isCutStartEnable, value); } }

        private int labelProcessedTimes;
        public int LabelProcessedTimes { get { return labelProcessedTimes; } set { Set(ref labelProcessedTimes, value); } }
    }

    /// <summary>贴标文件：贴标程序与正反面开料程序。</summary>
    [Serializable]
    public class LabelFileItem : FileItem
    {
        /// <summary>贴标程序路径（翻译后）</summary>
        public string LabelPath { get; set; } = string.Empty;
        public string PositiveCutPath { get; set; } = string.Empty;
        public string NegativeCutPath { get; set; } = string.Empty;

        public string PositiveCutName
        {
            // Returns only the file-name part of the path, e.g. "D:/cut/A.nc" gives "A.nc"; an
            // empty path gives an empty name.
            get { return System.IO.Path.GetFileName(PositiveCutPath); }
        }

        public string NegativeCutName
        {
            get { return System.IO.Path.GetFileName(NegativeCutPath); }
        }
    }
}
