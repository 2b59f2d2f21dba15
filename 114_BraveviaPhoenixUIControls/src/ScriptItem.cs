/*
 * Wraps one Lua table that describes a command item. The constructor reads Text, Image, HotKey,
 * InputGestureText, IsDefault, IsCancel and two Lua functions, State and Action, from the table
 * through the shared Lua engine, then exposes them as read-only properties. State calls the Lua
 * state function on every read, and DoAction checks that state before calling the action function
 * with one argument, logging any failure. Setting HotKey fills KeyList with the key combinations
 * it could recognise. Dispose releases the Lua table and both functions.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Input;
    using LuaNet;

    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Localization;

    using UIInteraction = Bravevia.Phoenix.UI.Interactions;

    public class ScriptItem : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// keytable
        /// </summary>
        internal List<string> KeyList = new List<string>(3);

        /// <summary>
        /// InputGestureText
        /// </summary>
        private string inputGestureText = string.Empty;

        /// <summary>
        /// hotkey
        /// </summary>
        private string hotKey = string.Empty;

        /// <summary>
        /// whether is disposed
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// lua table which be used to create a script item
        /// </summary>
        private object luaTable;

        /// <summary>
        /// init ScriptItem from lua table
        /// </summary>
        /// <param name="itemTable">lua table</param>
        /// <exception cref="System.Exception">
        /// 无效的Lua表格式
        /// or
        /// 无效的Lua表格式
        /// or
        /// 无效的Lua表格式
        /// </exception>
        public ScriptItem(object itemTable)
        {
            // Anything other than a Lua table is rejected before any field is read.
            if (!NLua.IsLuaTable(itemTable))
            {
                throw new Exception(Localizer.LS("UI.Controls.InvalidLuaTable", "无效的Lua表格式"));
            }

            this.luaTable = itemTable;
            // A field missing from the table comes back null and its property keeps its default.
            object text = UIInteraction.Scripts.Lua.FindTable(itemTable, "Text"); // name of the component in item
            object state = UIInteraction.Scripts.Lua.FindTable(itemTable, "State");
            object action = UIInteraction.Scripts.Lua.FindTable(itemTable, "Action");
            object imag = UIInteraction.Scripts.Lua.FindTable(itemTable, "Image");
            object hk = UIInteraction.Scripts.Lua.FindTable(itemTable, "HotKey");
            object igt = UIInteraction.Scripts.Lua.FindTable(itemTable, "InputGestureText");
            object isdefault = UIInteraction.Scripts.Lua.FindTable(itemTable, "IsDefault");
            object iscancel = UIInteraction.Scripts.Lua.FindTable(itemTable, "IsCancel");

            if (text != null)
            {
                this.Text = text.ToString();
                // No handler can be attached while the constructor is still running, so these
                // notifications have no listener.
                this.OnPropertyChanged("Text");
            }

            if (imag != null)
            {
                string imagePath = imag.ToString();
                // Rooted paths are kept as given. A relative one such as icons\open.png becomes
                // UIDir\icons\open.png.
                if (Path.IsPathRooted(imagePath))
                {
                    this.Image = imagePath;
                }
                else
                {
                    this.Image = Path.Combine(UIInteraction.UIFrames.UIDir, imagePath);
                }

                this.OnPropertyChanged("Image");
            }

            if (hk != null)
            {
                // The setter also runs ParseKey, and InputGestureText falls back to this text when
                // it is blank.
                this.HotKey = hk.ToString();
                this.OnPropertyChanged("HotKey");
            }

            if (igt != null)
            {
                this.InputGestureText = igt.ToString();
                this.OnPropertyChanged("InputGestureText");
            }

            if (state != null)
            {
                // A State or Action entry that exists but is not a function makes the whole
                // constructor throw, so no item is created for that table.
                if (!NLua.IsLuaFunction(state))
                {
                    throw new Exception(Localizer.LS("UI.Controls.InvalidLuaTable", "无效的Lua表格式"));
                }

                this.StateFunction = state;
                this.OnPropertyChanged("StateFunction");
            }

            if (action != null)
            {
                if (!NLua.IsLuaFunction(action))
                {
                    throw new Exception(Localizer.LS("UI.Controls.InvalidLuaTable", "无效的Lua表格式"));
                }

                this.ActionFunction = action;
                this.OnPropertyChanged("ActionFunction");
            }

            if (isdefault != null)
            {
                bool parsed;
                // Only text accepted by bool.TryParse, such as true or False, sets the flag. A
                // value such as 1 leaves it false, but the change notification is still raised.
                if (bool.TryParse(isdefault.ToString(), out parsed))
                {
                    this.IsDefault = parsed;
                }

                this.OnPropertyChanged("IsDefault");
            }

            if (iscancel != null)
            {
                bool parsed;
                if (bool.TryParse(iscancel.ToString(), out parsed))
                {
                    this.IsCancel = parsed;
                }

                this.OnPropertyChanged("IsCancel");
            }
        }

        /// <summary>
        /// state function
        /// </summary>
        public object StateFunction { get; private set; }

        /// <summary>
        /// action function
        /// </summary>
        public object ActionFunction { get; private set; }

        /// <summary>
        /// name to show on the window
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the input gesture text.
        /// </summary>
        public string InputGestureText 
        {
            get
            {
                // A blank or whitespace-only gesture text falls back to HotKey, so a table with
                // only HotKey still shows a gesture.
                if (string.IsNullOrWhiteSpace(this.inputGestureText))
                {
                    return this.HotKey;
                }

                return this.inputGestureText;
            }

            set
            {
                this.inputGestureText = value;
            }
        }

        /// <summary>
        /// the path of image file, which may be null
        /// </summary>
        public string Image { get; private set; }

        /// <summary>
        /// hotkey, which should exists in tableitem lua structure
        /// </summary>
        public string HotKey 
        {
            get { return this.hotKey; } 
            private set 
            { 
                this.hotKey = value;
                // ParseKey appends to KeyList without clearing it, so each assignment adds its
                // recognised segments to those already present.
                this.ParseKey(value);
            }
        }

        /// <summary>
        /// whether it is in actioning, must get it in process of finally
        /// </summary>
        public bool IsInAction { get; private set; }

        /// <summary>
        /// whether it is a button used for callback ok
        /// </summary>
        public bool IsDefault { get; private set; }

        /// <summary>
        /// whether it is a button used for callback cancel
        /// </summary>
        public bool IsCancel { get; private set; }

        /// <summary>
        /// called by frame, to know state of item should be
        /// </summary>
        public ScriptItemState State
        {
            get
            {
                // Items without a state function are always enabled.
                if (this.StateFunction == null)
                {
                    return ScriptItemState.ENABLED;
                }

                // The Lua function is called again on every read. DoAction reads State up to
                // twice, so the function may run twice per action.
                object[] luaResult = UIInteraction.Scripts.Lua.CallFunction(this.StateFunction, null);
                if (luaResult == null)
                {
                    return ScriptItemState.ENABLED;
                }

                int intResult = -1;
                // The first return value is parsed as an integer and cast straight to
                // ScriptItemState, so the Lua function must return the enum's numeric values. A
                // nil or non-numeric first value gives ENABLED.
                if (luaResult[0] != null && int.TryParse(luaResult[0].ToString(), out intResult))
                {
                    return (ScriptItemState)intResult;
                }

                return ScriptItemState.ENABLED;
            }
        }

        /// <summary>
        /// split command with ","  "+"
        /// </summary>
        /// <param name="hotKey">hotkey</param>
        private void ParseKey(string hotKey)
        {
            // The text is upper-cased and CTRL is renamed so it parses as ModifierKeys.Control.
            // For example, Ctrl+S, F5 becomes the segments CONTROL+S and F5.
            hotKey = hotKey.ToUpper().Replace("CTRL", "CONTROL");
            string[] segments = hotKey.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string segment in segments)
            {
                string[] parts = segment.Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
                Key key;
                // A segment that is a single Key name is stored as it stands. F5 passes this
                // case-sensitive parse, while ESCAPE fails here and is handled by the per-part
                // check below.
                if (Enum.TryParse<Key>(segment.Trim(), out key))
                {
                    this.KeyList.Add(segment.Trim());
                    continue;
                }

                // A segment made only of plus signs leaves no parts and is dropped.
                if (parts.Length <= 0)
                {
                    continue;
                }

                // Every plus-separated part must be a Key or ModifierKeys name, ignoring case.
                // CONTROL+S is kept as that text, while CONTROL+FOO is dropped entirely.
                bool allPartsKnown = true;
                foreach (string part in parts)
                {
                    ModifierKeys modifierKeys;
                    if (!Enum.TryParse<Key>(part.Trim(), true, out key) && !Enum.TryParse<ModifierKeys>(part.Trim(), true, out modifierKeys))
                    {
                        allPartsKnown = false;
                        break;
                    }
                }

                if (allPartsKnown)
                {
                    this.KeyList.Add(segment.Trim());
                }
            }
        }

        #region Method

        /// <summary>
        /// do action, must be used inside a actionThread
        /// </summary>
        public virtual void DoAction(object arg)
        {
            // Any exception in the state check, the null check or the Lua call is caught below, so
            // a failure never reaches the caller.
            try
            {
                /// if this action is disabled, just return
                if (this.State == ScriptItemState.DISABLED ||
                    this.State == ScriptItemState.CHECKEDANDDISABLED)
                {
                    return;
                }

                /// mark in action
                this.IsInAction = true;

                /// throw if null
                this.ActionFunction.ThrowIfNull();
                
                /// call
                UIInteraction.Scripts.Lua.CallFunction(this.ActionFunction, new object[] { arg });
            }
            catch (Exception ex)
            {
                // The message and inner message form the user-facing text, and the stack traces
                // are passed to the log as the detailed description.
                string userDescribe = ex.Message; // exception info should be describe for customer.
                string fullDescribe = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    userDescribe += "\n inner:" + ex.InnerException.Message;
                    fullDescribe += "\n inner:" + ex.InnerException.StackTrace;
                }

                string itemText = this.Text == null ? "" : this.Text;
                Log.Error(string.Format(
                    Localizer.LS("UI.Controls.ActionException", "执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), itemText, userDescribe), fullDescribe);
            }
            finally
            {
                // IsInAction is cleared on every exit, including the early return for a disabled
                // item.
                this.IsInAction = false;
            }
        }

        #endregion

        /// <summary>
        /// The property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Through information to outside object.
        /// </summary>
        /// <param name="propertyName">Through information the string.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached.
            if (this.PropertyChanged != null)
            {
                /// invoke the event handle function,
                /// to inform binding object.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public void Dispose()
        {
            // Runs the shared cleanup with disposing set to true.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (this.isDisposed)
            {
                return;
            }
            // After this, StateFunction is null, so State reports ENABLED.
            if (disposing)
            {
                (this.StateFunction as global::NLua.LuaBase)?.Dispose();

                (this.ActionFunction as global::NLua.LuaBase)?.Dispose();

                (this.luaTable as global::NLua.LuaBase)?.Dispose();

                this.StateFunction = null;
                this.ActionFunction = null;
                this.luaTable = null;
            }

            this.isDisposed = true; //标记为已释放
        }
    }
}
