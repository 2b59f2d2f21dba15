/*
 * Describes one attached debug client, identified by its session id.
 */
using System;

namespace ZuaEditor
{
    public class ThreadInfo
    {
        public Guid sid;

        public string version = string.Empty;

        public string desc = string.Empty;

        public string addr = string.Empty;
    }
}
