/*
 * Exposes the TOC project tree to the host as an ISolutionService, working through the singletons
 * TocService and ProjectTreeViewModel.Instance. Regenerating the solution rewrites the tocs Lua
 * file and then reloads the tree, while listing files walks the tree's flat item list. Failures
 * are written to the build message view and are not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.ViewModel;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn
{
    public class ProjectTreeService : ISolutionService
    {
        /// <summary>
        /// Starts with an empty handler, so Loaded is never null and RaiseLoadedEvent can invoke it
        /// without a check.
        /// </summary>
        public event EventHandler<EventArgs> Loaded = (e,n) => {

        };

        public void RaiseLoadedEvent()
        {
            EventArgs e = new EventArgs();
            // The sender passed to handlers is the tree view model singleton, not this service.
            Loaded(ProjectTreeViewModel.Instance, e);
        }

        public bool GeneralSolution()
        {
            // && short-circuits: when the Lua file refresh returns false, the tree is not reloaded
            // and false is returned.
            return TocService.Instance.RefreshTocsLuaFile() && RefreshSolution();
        }

        public bool RefreshSolution()
        {
            bool rst = true;
            try
            {
                ProjectTreeViewModel.Instance.DoRefreshTree(true);
            }
            catch(Exception ex)
            {
                rst = false;
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
            return rst;
        }

        public List<FileInfo> GetSolutionFileList()
        {
            List<FileInfo> ret = null;
            try
            {
                ret = new List<FileInfo>();
                // An item whose DataObject is an ISolutionFileItem contributes its FileInfo, a
                // bare FileInfo is taken as it is, and any other item is skipped. If an exception
                // occurs partway through, the partly filled list is still returned.
                ProjectTreeViewModel.Instance.Tree.ListData.ForEach(item =>
                {
                    ISolutionFileItem fileItem = item.DataObject as ISolutionFileItem;
                    if (fileItem != null)
                    {
                        ret.Add(fileItem.FileInfo);
                        return;
                    }
                    FileInfo fileInfo = item.DataObject as FileInfo;
                    if (fileInfo != null)
                    {
                        ret.Add(fileInfo);
                    }
                });
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
            return ret;
        }



    }
}
