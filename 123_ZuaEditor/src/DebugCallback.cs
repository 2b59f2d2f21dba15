/*
 * Receives debugger events from the session and applies them to editor state on the WPF dispatcher
 * thread: the attached clients, the current and waiting breakpoint hits, and the local and watched
 * variables. Attach and detach keep one entry per session id. The debugger service is detached
 * when the last client leaves or the process is gone. A hit becomes current only when none is
 * pending, and later hits wait in hitQueue. Variable replies merge into watchVars, which is
 * emptied whenever the service raises OnStepping.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;

namespace ZuaEditor
{
    class DebugCallback : IDebugCallback
    {
        /// <summary>
        /// The hit being shown; while it is non-null, new hits are queued instead of becoming
        /// current, and a detach resets it to null.
        /// </summary>
        internal HitBreakPointInfo curInfo;
        internal List<ThreadInfo> lbThreads = new List<ThreadInfo>();
        /// <summary>
        /// Holds hits that arrive while curInfo is already set.
        /// </summary>
        internal Queue<HitBreakPointInfo> hitQueue = new Queue<HitBreakPointInfo>();
        internal Dictionary<string, ResponseVariableInfo> localVars = new Dictionary<string, ResponseVariableInfo>();
        internal Dictionary<string, ResponseVariableInfo> watchVars = new Dictionary<string, ResponseVariableInfo>();
        
        internal DebugCallback()
        {
            // Watch values are dropped on each step, so values from the previous stop are not
            // shown after moving on.
            LuaDebuggerService.OnStepping += ClearWatchVar;
        }

        void ClearWatchVar()
        {
            watchVars.Clear();
        }

        internal void RemoveWatchVar(string name)
        {
            if(watchVars.ContainsKey(name))
            {
                watchVars.Remove(name);
            }
        }

        public void OnClientAttach(ThreadInfo threadInfo)
        {
            // Invoke blocks the calling network thread until the UI work is done; with no
            // Application the whole update is skipped.
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                if (lbThreads.Find(o => o.sid == threadInfo.sid) == null)
                {
                    lbThreads.Add(threadInfo);
                }

                LuaDebuggerService.RefreshPads();
            }));
        }

        public void OnClientDetach(Guid sid)
        {
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                // Breaking right after Remove keeps the enumerator from advancing over the changed
                // list.
                foreach (ThreadInfo item in lbThreads)
                {
                    if (item.sid == sid)
                    {
                        lbThreads.Remove(item);
                        break;
                    }
                }

                // The service detaches when there is no process, when it has exited, or when no
                // client remains.
                if (LuaDebuggerService.Instance.process == null || LuaDebuggerService.Instance.process?.HasExited == true
                    || lbThreads.Count == 0)
                {
                    LuaDebuggerService.Instance.Detach();
                }

                // Clearing curInfo lets the next hit become current instead of being queued.
                curInfo = null;
                LuaDebuggerService.RefreshPads();
                LuaDebuggerService.Instance.RemoveCurrentLineMarker();
            }));
        }

        public void OnClientSendMsg(Guid sid, int type, string msg)
        {
        }

        /// <summary>
        /// Builds the full breakpoint list from the editor bookmarks, grouped per file with
        /// case-insensitive names and one entry per line; only enabled breakpoints are taken, so
        /// ordinary bookmarks, disabled breakpoints and the current-line marker are skipped.
        /// </summary>
        public BreakPointInfo OnGetBreakPointInfo(out bool modified)
        {
            BreakPointInfo bpInfo = new BreakPointInfo();
            IReadOnlyCollection<SDBookmark> bookmarks = null;
            // With no Application the dispatcher call is skipped and an empty list is returned.
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                bookmarks = SD.BookmarkManager.Bookmarks;
                foreach (SDBookmark bookmark in bookmarks)
                {
                    if (bookmark is CurrentLineBookmark)
                    {
                        continue;
                    }
                    else
                    {
                        BreakpointBookmark bpBookmark = bookmark as BreakpointBookmark;
                        if (bpBookmark == null || !bpBookmark.IsEnabled)
                        {
                            continue;
                        }
                    }

                    BreakPointInFile bpFile = bpInfo.FirstOrDefault(i => i.fileName.Equals(bookmark.FileName, StringComparison.OrdinalIgnoreCase));
                    if (bpFile == null)
                    {
                        bpFile = new BreakPointInFile() { fileName = bookmark.FileName };
                        bpInfo.Add(bpFile);
                    }

                    BreakPointInLine bpLine = bpFile.breakDatas.Find(o => o.line == bookmark.LineNumber);
                    if (bpLine == null)
                    {
                        bpLine = new BreakPointInLine()
                        {
                            line = bookmark.LineNumber
                        };
                        bpFile.breakDatas.Add(bpLine);
                    }
                }
            }));

            // modified is always true, so a caller that passes checkUpdate true still sends the
            // list.
            modified = true;

            return bpInfo;
        }

        public void OnHitBreakPoint(HitBreakPointInfo hitBpInfo)
        {
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                // The new hit is queued when one is already current, yet the steps below still run
                // for it when it carries a stack.
                if (curInfo != null)
                {
                    hitQueue.Enqueue(hitBpInfo);
                }
                else
                {
                    curInfo = hitBpInfo;
                    LuaDebuggerService.CurrentBreakPoint = hitBpInfo;
                }

                if (hitBpInfo.stacks.Count > 0)
                {
                    // The frame shown comes from CurrentBreakPoint, which is the new hit only when
                    // it became current above.
                    StackInfo stackInfo = LuaDebuggerService.CurrentBreakPoint.stacks[0];

                    string curFilePath = stackInfo.src;
                    // A source path with no root, such as "scripts/main.lua", is resolved against
                    // the boot directory before the editor opens it.
                    if (string.IsNullOrEmpty(Path.GetPathRoot(curFilePath)))
                    {
                        curFilePath = Path.GetFullPath(Path.Combine(NcConfig.Phoenix.Instance.BootDir, curFilePath));
                    }

                    LuaDebuggerService.CurrentStack = stackInfo;

                    // The old marker is removed before jumping, so only one current-line marker is
                    // left.
                    LuaDebuggerService.Instance.RemoveCurrentLineMarker();

                    LuaDebuggerService.Stepping();
                    LuaDebuggerService.Instance.JumpToCurrentLine(curFilePath, stackInfo.currentline);
                    LuaDebuggerService.Stepped();

                    LuaDebuggerService.RefreshPads();
                }
            }));
        }

        public void OnClientError(Guid sid, string error, string detail)
        {
            // BeginInvoke doesn't wait, so the network thread isn't held while the message box is
            // open.
            Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(detail, error);
            }));
        }
        
        public void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict)
        {
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
            // Types 0 and 2, which match the keyed and key-and-value requests DebugSession sends,
            // only merge into watchVars. Any other type replaces localVars completely and also
            // copies each entry into watchVars.
            if (type == 0 || type == 2)
            {
                foreach(var v in varDict)
                {
                    if (watchVars.ContainsKey(v.Key))
                    {
                        watchVars[v.Key] = v.Value;
                    }
                    else
                    {
                        watchVars.Add(v.Key, v.Value);
                    }
                }
            }
            else
            {
                // localVars is rebuilt from scratch, so variables missing from this reply
                // disappear; an entry already in watchVars with the same name is overwritten.
                localVars.Clear();
                foreach (var v in varDict)
                {
                    localVars.Add(v.Key, v.Value);

                    if (watchVars.ContainsKey(v.Key))
                    {
                        watchVars[v.Key] = v.Value;
                    }
                    else
                    {
                        watchVars.Add(v.Key, v.Value);
                    }

                    if (v.Value.ValueType == "table" && v.Value.Children.Count == 0)
                    {
                        LuaDebuggerService.Instance.SetWatchVar(v.Key, null);
                    }
                }
            }
            }));
        }

        public void NotifyChanged()
        {
            LuaDebuggerService.RefreshPads();
        }
    }
}
