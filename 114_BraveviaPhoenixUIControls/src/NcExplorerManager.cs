/*
 * Holds one shared instance of each file-operation target, created together in the constructor and
 * reached through the lazily created static Instance. Callers drive an operation by setting
 * properties on the matching target. Dispose only marks the object as disposed and does nothing to
 * the targets.
 */
using System;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class NcExplorerManager : IDisposable
    {
        protected bool isDispose = false;

        #region construction

        /// <summary>
        /// Every target is created here, so all the properties are non-null until a caller assigns
        /// a different object through the public setters.
        /// </summary>
        public NcExplorerManager()
        {
            this.DeleteFile = new DeleteFileTarget();
            this.CreateFile = new CreateFileTarget();
            this.RenameFile = new RenameFileTarget();
            this.CopyFileToClipboard = new CopyFileToClipboardTarget();
            this.PasteFile = new PasteFileTarget();
            this.NcExplorercheck = new NcExplorerCheck();
            this.RDiskSelectAndWatcher = new RDiskSelectAndWatcherTarget();

        }
        /// <summary>
        /// Created on first access and then reused; the constructor stays public, so separate
        /// instances can still be made.
        /// </summary>
        public static NcExplorerManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NcExplorerManager();
                }
                return instance;
            }
        }
        private static NcExplorerManager instance;
        #endregion

        #region 属性
        public CopyFileToClipboardTarget CopyFileToClipboard { get; set; }
        public DeleteFileTarget DeleteFile { get; set; }
        public CreateFileTarget CreateFile { get; set; }
        public RenameFileTarget RenameFile { get; set; }
        public PasteFileTarget PasteFile { get; set; }
        public RDiskSelectAndWatcherTarget RDiskSelectAndWatcher { get; set; }
        public NcExplorerCheck NcExplorercheck { get; set; }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Marked obsolete, so callers get a compiler warning. A second call returns at once, and
        /// the only effect is setting isDispose.
        /// </summary>
        [Obsolete("已过期")]
        protected virtual void Dispose(bool disposing)
        {
            if (this.isDispose)
            {
                return;
            }
            this.isDispose = true;
        }

        [Obsolete("已过期")]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}
