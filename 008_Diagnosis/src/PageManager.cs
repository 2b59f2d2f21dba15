/*
 * Static storage shared across the module: windows keyed by string, a list of pages, and one close
 * event handler, for other modules to read.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Generic;

namespace Diagnosis
{
    /// <summary>
    /// 管理Window和Page，实际包括定义和列出，以便其它的模块获取信息
    /// </summary>
    class PageManager
    {
        static internal Dictionary<string, BaseWindow> WindowList { get; set; } = new Dictionary<string, BaseWindow>();
        static internal List<BasePage> PageList = new List<BasePage>();
        static internal EventHandler TimerClose;
    }
}
