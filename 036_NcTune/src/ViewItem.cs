/*
 * Pairs a log entry with the ViewScope that sets its colours and timings, plus a flag that tells
 * the log bar whether the entry rotates as a status item. The parameterless constructor yields the
 * blank item the bar shows when idle: a null Item and a default ViewScope.
 */
namespace NcTune
{
    using System.Windows.Controls;

    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.Widgets;
    using ICSharpCode.SharpDevelop.Workbench;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;

    /// <summary>
    /// 不可编辑的展示项，即类型为information
    /// 可变状态，见LogType.Status．
    /// 渲染进程依据CreateTime,LogFlag,StateId,Source,Text进行绘制
    /// 即时更新状态类行，所以暂不采用结构体．
    /// </summary>
    public class ViewItem
    {
        // 展示项的状态，为 true 表示类语LogType.Status
        public bool IsStatus { get; set; }
        // 下一类型信息的最短切换时间
        public const double SwitchInterval = 1;

        // 展示项目的构成．
        private LogItem item;
        public LogItem Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
            }
        }
        
        /// <summary>
        /// Default scope: Transparent background, Black text, MinTime and DefaultTime 0.
        /// </summary>
        private ViewScope viewScope = new ViewScope();
        public ViewScope ViewScope { get { return viewScope; } set { viewScope = value; } }

        public ViewItem()
        {
        }

        /// <summary>
        /// status defaults to false; UpdateLog passes true only for the copy it keeps in the status
        /// list.
        /// </summary>
        public ViewItem(LogItem item, ViewScope presentation,bool status = false)
        {
            this.IsStatus = status;
            this.Item = item;
            this.ViewScope = presentation;
        }
    }
}
