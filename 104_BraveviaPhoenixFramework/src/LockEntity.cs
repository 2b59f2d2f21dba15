/*
 * Holds one lock entry: a hot key sequence parsed into Keys values, a timeout given in minutes, a
 * caption and a System.Threading.Timer. Setting HotKey reparses the string and reports an invalid
 * one in a message box. Setting TimeOut converts minutes to milliseconds and may raise
 * TimeOutChanged with the entry's Id. Run arms the timer once for that interval, and the timer
 * callback calls Run again, so after the first Run it keeps re-arming until Dispose stops it.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    class LockEntity : IDisposable
    {
        internal Keys[] hotKeys;
        int hotKeyCount = 0;            // 热键序列数
        int disposeTimeOut = 0;
        string hotKey;
        int timeOut = 0;
        string caption = string.Empty;
        System.Threading.Timer dueTimer;

        internal int Id { get; set; }
        internal string HotKey
        {
            get { return hotKey; }
            set
            {
                // Reparses when the value changes, and also when the stored key is null or empty,
                // so assigning a string to a fresh entry always parses it.
                if (hotKey != value || string.IsNullOrEmpty(hotKey))
                {
                    hotKey = value;
                    if (!ParseHotKey(value))
                    {
                        MessageBox2.Information(Resource.F_LockForm_Lock_Invalid_Key + value);
                    }
                }
            }
        }
        internal int TimeOut
        {
            get { return timeOut; }
            set
            {
                int oldTimeOut = timeOut;
                timeOut = value;

                if (timeOut > 0)
                {
                    // Example: 5 minutes becomes 300000 ms; a zero or negative value leaves the
                    // previous interval in place.
                    disposeTimeOut = timeOut * 60 * 1000;
                    //自动锁第一次进入，不做自动锁时间设置
                    if (dueTimer != null && timeOutChanged != null && oldTimeOut > 0 && oldTimeOut != timeOut)
                    {
                        timeOutChanged(this, new TimeOutEventArgs(Id));
                    }
                }
                else
                {
                    // A zero or negative timeout raises the event on every assignment while a
                    // handler is attached.
                    if (timeOutChanged != null)
                    {
                        timeOutChanged(this, new TimeOutEventArgs(Id));
                    }
                }
            }
        }
        internal string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        private bool ParseHotKey(string hotKey)
        {
            if (!string.IsNullOrEmpty(hotKey))
            {
                string[] keys = hotKey.Trim().Split('+');
                hotKeyCount = keys.Length;      // 记录有多少个序列
                if (hotKeyCount > 0)
                {
                    hotKeys = new Keys[hotKeyCount];
                    int result;
                    Keys key;
                    for (int i = 0; i < hotKeyCount; i++)
                    {
                        // A part is accepted only if it is not an integer and names a Keys member:
                        // "Control+Alt+L" gives three keys, while "Control+5" fails on "5". On
                        // failure, hotKeys keeps the entries parsed so far.
                        if (!int.TryParse(keys[i], out result) && Enum.TryParse(keys[i], out key))
                        {
                            hotKeys[i] = key;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        internal void Run()
        {
            // A due time of disposeTimeOut with period 0 fires the callback once per arming.
            dueTimer.Change(disposeTimeOut, 0);
        }
        public void Dispose()
        {
            try
            {
                dueTimer.Change(Timeout.Infinite, 0);
                dueTimer = null;
            }
            catch (Exception exc) { Loger.Error(exc); }
        }

        internal event EventHandler TimeOutChanged
        {
            add
            {
                // Only one handler is kept: a new one replaces the stored one unless the stored
                // one is an instance method of a PhoenixFramework, in which case the stored one
                // stays.
                if (timeOutChanged == null || timeOutChanged.Target == null || timeOutChanged.Target.GetType() != typeof(PhoenixFramework))
                {
                    timeOutChanged = value;
                }
            }
            remove
            {
                if (timeOutChanged != null && timeOutChanged.Target != null && timeOutChanged.Target.GetType() == typeof(PhoenixFramework))
                {
                    timeOutChanged = value;
                }
            }
        }
        EventHandler timeOutChanged = null;

        internal class TimeOutEventArgs : EventArgs
        {
            int id;
            public TimeOutEventArgs(int id)
            {
                Id = id;
            }

            public int Id
            {
                get { return id; }
                private set { id = value; }
            }
        }

        public LockEntity()
        {

            // Created with no due time, so nothing fires until Run is called.
            dueTimer = new System.Threading.Timer(OnDueTimer);
        }

        private void OnDueTimer(object o)
        {
            Run();
        }
    }
}
