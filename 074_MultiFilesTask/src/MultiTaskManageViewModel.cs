using System.Collections.Generic;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;
using MultiFilesBasic;

namespace MultiFilesTask
{
    /// <summary>
    /// 多任务列表的运行对象（G 中以 Name 命名，如 "MultiTaskManageViewModel"）：当前任务 CurrentTask 与其贴标/正反面参数；
    /// 参数存于参数文件（Load/Save）。每种任务类型一个共享实例（Instance）和按通道的实例（MultiTaskManageViewModelDic）。
    /// </summary>
    public class MultiTaskManageViewModel<T> : SerializableObjectBase where T : Task
    {
        public static MultiTaskManageViewModel<T> Instance { get; set; }

        public static Dictionary<int, MultiTaskManageViewModel<T>> MultiTaskManageViewModelDic { get; } = new Dictionary<int, MultiTaskManageViewModel<T>>();

        public MultiTaskManageViewModel(string name)
            : base(name)
        {
            CurrentTask = (T)System.Activator.CreateInstance(typeof(T));
            Load = true;
            G.AddObject(name, this);
        }

        [NoCache]
        public T CurrentTask { get; set; }

        [Param("Control")]
        public string LableSign { get { return CurrentTask.LableSign; } set { CurrentTask.LableSign = value; } }

        [Param("Control")]
        public string PositiveFlag { get { return CurrentTask.PositiveFlag; } set { CurrentTask.PositiveFlag = value; } }

        [Param("Control")]
        public string NegativeFlag { get { return CurrentTask.NegativeFlag; } set { CurrentTask.NegativeFlag = value; } }

        /// <summary>正反面标志位置：1 尾部，2 头部</summary>
        [Param("Control")]
        public int FlagPlace { get { return CurrentTask.FlagPlace; } set { CurrentTask.FlagPlace = value; } }

        /// <summary>界面可选的状态（StateType 数值，逗号分隔，如 "1,5"）</summary>
        [Param("Control")]
        public string StateTypeShowKey { get; set; } = "1,5";
    }

    /// <summary>玻璃尺寸统计的运行对象（G 中以 Name 命名）。</summary>
    public class MultiTaskGlassCountViewModel<T>
    {
        public static MultiTaskGlassCountViewModel<T> Instance { get; set; }

        public MultiTaskGlassCountViewModel(string name)
        {
            Name = name;
            G.AddObject(name, this);
        }

        public string Name { get; }

        public ObservableCollection<T> Items { get; } = new ObservableCollection<T>();
    }
}
