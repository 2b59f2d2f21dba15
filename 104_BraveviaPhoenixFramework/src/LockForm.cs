using LuaNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Full window that blocks the screen; the label shows the same caption as the title bar.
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
                // Keeps the window title and the label text identical.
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
            // Releases the designer container only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.label = new Label();
            this.SuspendLayout();
            this.label.MouseMove += new MouseEventHandler(this.Label_MouseMove);
            this.Controls.Add(this.label);
            this.ResumeLayout(false);
        }
    }

    public static class LockForm
    {
        /// <summary>
        /// Sorted dictionary that raises UpdateChanged on every add or remove; lockObj guards
        /// concurrent access.
        /// </summary>
        public class NotifyDictionary<TKey, TValue>
        {
            public enum UpdateType
            {
                Add,
                Remove
            }

            public class UpdateEventHandler : EventArgs
            {
                public UpdateEventHandler(UpdateType type)
                {
                }

                public UpdateType UpdateType { get; set; }
            }

            object lockObj;
            /// <summary>
            /// Sorted, so the last entry is the one with the highest key.
            /// </summary>
            SortedDictionary<TKey, TValue> dict;
            public event EventHandler UpdateChanged;

            public NotifyDictionary()
            {
            }

            public int Count
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return default(int);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public KeyValuePair<TKey, TValue> LastOrDefault()
            {
                return default(KeyValuePair<TKey, TValue>);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Add(TKey key, TValue value)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ContainsKey(TKey key)
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool Remove(TKey key)
            {
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool TryGetValue(TKey key, out TValue value)
            {
                value = default(TValue);
                return default(bool);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Clear()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void RaiseUpdateChanged(UpdateType type)
            {
            }
        }

        /// <summary>
        /// Counter for lock ids; with increasing ids the last entry is the newest lock.
        /// </summary>
        static int ID;

        /// <summary>
        /// At most one window is shared by every active lock.
        /// </summary>
        static InnerLockForm innerLockForm = null;

        static NotifyDictionary<int, LockEntity> lockDics = new NotifyDictionary<int, LockEntity>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static LockForm()
        {
            // A failure here is logged rather than thrown, because an exception in a static
            // constructor would make the whole type unusable.
            try
            {
                lockDics.UpdateChanged += LockDics_UpdateChanged;
                // Hooks runtime shutdown, so open locks get closed when the application
                // terminates.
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
            return default(int);
        }

        /// <summary>Locks with a message only (no unlock key, no time-out).</summary>
        public static int Show(string msg)
        {
            return Show(null, -1, msg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static void Close(int id)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LuaFunction]
        public static void CloseAll()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Terminal(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void LockDics_UpdateChanged(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InnerLockForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LockEntity_TimeOutChanged(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InnerLockForm_KeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
