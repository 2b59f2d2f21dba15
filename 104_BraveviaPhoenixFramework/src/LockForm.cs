/*
 * Shows a full-screen, topmost, borderless window that locks the screen while at least one lock is
 * open. Show, which Lua can also call, stores a LockEntity under an increasing id in a locked,
 * sorted dictionary. Every add, remove or clear raises UpdateChanged, and its handler creates,
 * re-captions or closes the single shared InnerLockForm according to the newest lock. Close,
 * CloseAll, the runtime's Terminating event and the newest lock's hot key remove locks, and a
 * changed time-out restarts that lock's countdown through Run.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// A bare window whose only control is a label that fills it, so the caption is shown centred
    /// across the whole screen.
    /// </summary>
    public class InnerLockForm : Form
    {
        private IContainer components = null;

        private Label label;

        internal string Caption
        {
            get
            {
                return Text;
            }
            set
            {
                // One chained assignment sets both the label and the window title; the getter
                // reads the title.
                Text = label.Text = value;
            }
        }

        public InnerLockForm()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void Label_MouseMove(object sender, MouseEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(false) let the label's docking be set up without a layout
        /// pass after each step. The false defers any pending layout to the next normal pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.label = new Label();
            this.SuspendLayout();
            this.label.Dock = DockStyle.Fill;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label.MouseMove += new MouseEventHandler(this.Label_MouseMove);
            this.Controls.Add(this.label);
            this.ResumeLayout(false);
        }
    }

    public static class LockForm
    {
        /// <summary>
        /// Thread-safe wrapper over a SortedDictionary in which every read and write takes lockObj.
        /// UpdateChanged is raised only after the lock is released, so a handler that blocks or
        /// marshals to another thread does not hold up other callers.
        /// </summary>
        public class NotifyDictionary<TKey, TValue>
        {
            public enum UpdateType
            {
                Add,
                Remove
            }

            /// <summary>
            /// The event argument type, which tells whether the change was an add or a remove.
            /// </summary>
            public class UpdateEventHandler : EventArgs
            {
                public UpdateEventHandler(UpdateType type)
                {
                    UpdateType = type;
                }

                public UpdateType UpdateType { get; set; }
            }

            object lockObj;
            SortedDictionary<TKey, TValue> dict;
            public event EventHandler UpdateChanged;

            public NotifyDictionary()
            {
                lockObj = new object();
                dict = new SortedDictionary<TKey, TValue>();
            }

            public int Count
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    lock (lockObj)
                        return dict.Count;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public KeyValuePair<TKey, TValue> LastOrDefault()
            {
                // SortedDictionary enumerates in ascending key order, so this returns the entry
                // with the highest key, found by walking the whole dictionary. When the dictionary
                // is empty, it returns a default pair whose Value is null for reference types.
                lock (lockObj)
                    return System.Linq.Enumerable.LastOrDefault(dict);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Add(TKey key, TValue value)
            {
                // A duplicate key makes SortedDictionary.Add throw ArgumentException, and in that
                // case no event is raised.
                lock (lockObj)
                    dict.Add(key, value);
                RaiseUpdateChanged(UpdateType.Add);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ContainsKey(TKey key)
            {
                lock (lockObj)
                    return dict.ContainsKey(key);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool Remove(TKey key)
            {
                bool removed;
                lock (lockObj)
                    removed = dict.Remove(key);
                // Only a real removal raises a notification.
                if (removed)
                    RaiseUpdateChanged(UpdateType.Remove);
                return removed;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool TryGetValue(TKey key, out TValue value)
            {
                lock (lockObj)
                    return dict.TryGetValue(key, out value);
            }

            internal List<TKey> Ids()
            {
                // The keys are copied under the lock, so callers can loop over them while other
                // threads change the dictionary.
                lock (lockObj)
                    return new List<TKey>(dict.Keys);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Clear()
            {
                lock (lockObj)
                    dict.Clear();
                // Raises Remove even when the dictionary was already empty.
                RaiseUpdateChanged(UpdateType.Remove);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void RaiseUpdateChanged(UpdateType type)
            {
                // The handler list is read once through ?., so a handler removed at the same
                // moment cannot cause a null reference.
                UpdateChanged?.Invoke(this, new UpdateEventHandler(type));
            }
        }

        /// <summary>
        /// The last id handed out. Interlocked.Increment keeps ids unique across threads, and the
        /// first id is 1.
        /// </summary>
        static int ID;

        /// <summary>
        /// The one window shared by all locks; it is null whenever none is open.
        /// </summary>
        static InnerLockForm innerLockForm = null;

        static NotifyDictionary<int, LockEntity> lockDics = new NotifyDictionary<int, LockEntity>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static LockForm()
        {
            try
            {
                lockDics.UpdateChanged += LockDics_UpdateChanged;
                Runtime.Instance.Terminating += Terminal;
            }
            catch (Exception c)
            {
                Log.Inner(string.Format("锁屏功能异常:\r\n{0}\r\n堆栈:\r\n{1}", c.Message, c.StackTrace), "Bravevia.Phoenix.Framework.LockForm");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static int Show(string hotKey, int timeOut, string caption)
        {
            // No hot key: only Close(id) ends the lock.
            var entity = new LockEntity { Id = System.Threading.Interlocked.Increment(ref ID), TimeOut = timeOut, Caption = caption };
            if (!string.IsNullOrEmpty(hotKey))
                entity.HotKey = hotKey;
            // The handler is subscribed before the entity is added, so a time-out change right
            // after the add is already handled.
            entity.TimeOutChanged += LockEntity_TimeOutChanged;
            // Adding raises UpdateChanged. If no window exists yet, it is created on the thread
            // calling Show.
            lockDics.Add(entity.Id, entity);
            return entity.Id;
        }

        /// <summary>Locks with a message only (no unlock key, no time-out).</summary>
        public static int Show(string msg)
        {
            // A time-out of -1 fails the greater-than-zero check in LockEntity_TimeOutChanged, so
            // no countdown is run for it.
            return Show(null, -1, msg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static void Close(int id)
        {
            LockEntity entity;
            // TryGetValue fetches the entity to dispose, and the result of Remove makes sure only
            // the thread that actually removed the id disposes it, even when two threads close the
            // same id.
            if (lockDics.TryGetValue(id, out entity) && lockDics.Remove(id))
                entity.Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static void CloseAll()
        {
            LockEntity entity;
            // Loops over a copy of the ids, so the dictionary may change during the loop. Clear
            // then empties it and raises a single Remove notification, which closes the window.
            foreach (var id in lockDics.Ids())
            {
                if (lockDics.TryGetValue(id, out entity))
                    entity.Dispose();
            }
            lockDics.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Terminal(object sender, EventArgs e)
        {
            CloseAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void LockDics_UpdateChanged(object sender, EventArgs e)
        {
            // The window belongs to the thread that showed it; changes from other threads go there.
            var form = innerLockForm;
            if (form != null && form.InvokeRequired)
            {
                // Posts the same call with the same arguments to the window's thread and returns.
                // BeginInvoke does not wait, so the calling thread is not blocked.
                form.BeginInvoke(new EventHandler(LockDics_UpdateChanged), sender, e);
                return;
            }
            // The newest lock (highest id) gives the caption and the unlock key.
            var last = lockDics.LastOrDefault().Value;
            // With no lock left, the window closes, and FormClosed then clears innerLockForm so
            // the next lock creates a new window.
            if (last == null)
            {
                form?.Close();
                return;
            }
            if (form == null)
            {
                // Maximized, borderless and topmost makes the window cover the screen. KeyPreview
                // sends key presses to the form before any focused control, which the hot key
                // check needs.
                innerLockForm = form = new InnerLockForm { FormBorderStyle = FormBorderStyle.None, WindowState = FormWindowState.Maximized, TopMost = true, ShowInTaskbar = false, KeyPreview = true };
                form.KeyUp += InnerLockForm_KeyUp;
                form.FormClosed += InnerLockForm_FormClosed;
            }
            form.Caption = last.Caption;
            // The window is shown only once; later updates just change the caption.
            if (!form.Visible)
                form.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InnerLockForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Comparing with the sender means a late close of an older window cannot clear a newer
            // one.
            if (ReferenceEquals(innerLockForm, sender))
                innerLockForm = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LockEntity_TimeOutChanged(object sender, EventArgs e)
        {
            // A new time-out restarts the countdown of that lock.
            LockEntity entity;
            // The entity is looked up again by the id in the event args, so nothing happens for a
            // lock that is already closed or whose time-out is zero or less.
            if (lockDics.TryGetValue(((LockEntity.TimeOutEventArgs)e).Id, out entity) && entity.TimeOut > 0)
                entity.Run();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InnerLockForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The hot key of the newest lock (e.g. "Control+Shift+L") unlocks it.
            var last = lockDics.LastOrDefault().Value;
            // With no lock, or a newest lock without hot keys, key presses are ignored.
            if (last?.hotKeys == null)
                return;
            Keys keys = Keys.None;
            // All the listed keys are OR-ed into one Keys value and compared with the full
            // KeyData. For example, Control, Shift and L give Control|Shift|L, which matches when
            // L is released while Control and Shift are held.
            foreach (var key in last.hotKeys)
                keys |= key;
            if (e.KeyData == keys)
                Close(last.Id);
        }
    }
}
