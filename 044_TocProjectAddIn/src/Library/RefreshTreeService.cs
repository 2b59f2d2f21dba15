/*
 * A BackgroundWorker that also carries the tree node IDs to expand again and select again after a
 * refresh. Both lists start empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Toc.Project.AddIn.Library
{
    /// <summary>
    /// 刷新树的后台任务：刷新后要重新展开、选中的节点ID
    /// </summary>
    public class RefreshTreeService : BackgroundWorker
    {
        public List<string> ExpandTocID { get; set; } = new List<string>();

        public List<string> SelectedTocID { get; set; } = new List<string>();
    }
}
