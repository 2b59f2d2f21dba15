/*
 * An instance wrapper that forwards each call unchanged to the static TaskFilesSort methods, so
 * callers can hold a sort object; the ordering rules themselves live in TaskFilesSort.
 */
namespace MultiFilesSort
{
    using MultiFilesBasic;

    /// <summary>任务页面使用的排序对象（TaskFilesSort 的实例形式）。</summary>
    public class MultiFilesSort
    {
        public bool SortFilesSingleArea(Task task, string negFlag, string posFlag, int flagPlace)
        {
            return TaskFilesSort.SortFilesSingleArea(task, negFlag, posFlag, flagPlace);
        }

        public void SortFilesDoubleArea(Task task, string negFlag, string posFlag, int flagPlace)
        {
            TaskFilesSort.SortFilesDoubleArea(task, negFlag, posFlag, flagPlace);
        }

        public void SortFilesInPairs(Task task, string sortType)
        {
            TaskFilesSort.SortFilesInPairs(task, sortType);
        }

        /// <summary>按顺序把文件交替分到 1、2 号工作区</summary>
        public void OrderSortArea(Task task)
        {
            // Passes true as the second argument, the same as Task.SortFiles does for
            // OrderSortAreaType.
            TaskFilesSort.OrderSortArea(task, true);
        }
    }
}
