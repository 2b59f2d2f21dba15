/*
 * Wraps one Lua table as a button model. The constructor reads the optional fields Text, Image,
 * HotKey, State, Action, IsDefault and IsCancel. State reports the item's current state by calling
 * the Lua State function on each read, and DoAction calls the Lua Action function. Dispose
 * releases the Lua function and table references, and FItem extends it to release its own child
 * tables.
 */
using NLua;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    /// <summary>
    /// 来自Lua脚本的按钮元素
    /// </summary>
    public class ScriptButtonItem : INotifyPropertyChanged, IDisposable
    {
        private bool isDisposed;

        private object luaTable;

        public ScriptButtonItem(object itemTable)
        {
            // Only Lua tables are accepted; the same exception is thrown below when State or
            // Action is present but is not a Lua function.
            if (!LuaNet.NLua.IsLuaTable(itemTable))
            {
                throw new Exception(Resources.InvalidLuaTable);
            }

            this.luaTable = itemTable;

            object luaText = Scripts.Lua.FindTable(itemTable, "Text");
            object luaState = Scripts.Lua.FindTable(itemTable, "State");
            object luaAction = Scripts.Lua.FindTable(itemTable, "Action");
            object luaImage = Scripts.Lua.FindTable(itemTable, "Image");
            object luaHotKey = Scripts.Lua.FindTable(itemTable, "HotKey");

            object luaIsDefault = Scripts.Lua.FindTable(itemTable, "IsDefault");
            object luaIsCancel = Scripts.Lua.FindTable(itemTable, "IsCancel");

            if (luaText != null)
            {
                this.Text = luaText.ToString();
                OnPropertyChanged("Text");
            }

            if (luaImage != null)
            {
                string lImage = luaImage.ToString();
                // Rooted image paths are used as given, while relative ones are combined with
                // UIFrames.UIDir.
                if (Path.IsPathRooted(lImage))
                {
                    this.Image = lImage;
                }
                else
                {
                    this.Image = Path.Combine(UIFrames.UIDir, lImage);
                }
                OnPropertyChanged("Image");
            }

            if (luaHotKey != null)
            {
                this.HotKey = luaHotKey.ToString();
                OnPropertyChanged("HotKey");
            }

            if (luaState != null)
            {
                if (!LuaNet.NLua.IsLuaFunction(luaState))
                {
                    throw new Exception(Resources.InvalidLuaTable);
                }
                this.StateFunction = luaState;
                OnPropertyChanged("StateFunction");

            }

            if (luaAction != null)
            {
                if (!LuaNet.NLua.IsLuaFunction(luaAction))
                {
                    throw new Exception(Resources.InvalidLuaTable);
                }
                this.ActionFunction = luaAction;
                OnPropertyChanged("ActionFunction");
            }

            if (luaIsDefault != null)
            {
                bool isDefault;
                // The value is parsed from its text, so a Lua boolean, or the string true or false
                // in any letter case, works; anything else leaves false.
                if (bool.TryParse(luaIsDefault.ToString(), out isDefault))
                {
                    IsDefault = isDefault;
                }
                OnPropertyChanged("IsDefault");
            }
            if (luaIsCancel != null)
            {
                bool isCancel;
                if (bool.TryParse(luaIsCancel.ToString(), out isCancel))
                {
                    IsCancel = isCancel;
                }
                OnPropertyChanged("IsCancel");
            }
        }

        /// <summary>
        /// 脚本状态
        /// </summary>
        public object StateFunction { get; private set; }
        /// <summary>
        /// 执行动作
        /// </summary>
        public object ActionFunction { get; private set; }



        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public string Text { get; private set; }
        public string Image { get; private set; }
        public string HotKey { get; private set; }

        public bool IsInAction { get; private set; }

        public bool IsDefault { get; private set; }

        public bool IsCancel { get; private set; }

        public ScriptItemState State
        {
            get
            {
                // Without a State function, or when the call returns no result, the item counts as
                // enabled.
                if (StateFunction == null)
                {
                    return ScriptItemState.ENABLED;
                }
                object[] result = Scripts.Lua.CallFunction(StateFunction, null);
                if (result == null)
                {
                    return ScriptItemState.ENABLED;
                }
                int n = -1;
                // The first return value is read as an integer and cast; for example, a Lua
                // function returning 2 yields (ScriptItemState)2. A non-numeric or nil first value
                // gives ENABLED.
                if (result[0] != null && int.TryParse(result[0].ToString(), out n))
                {
                    return (ScriptItemState)n;
                }
                return ScriptItemState.ENABLED;
            }
        }


        public virtual void DoAction(object arg)
        {
            try
            {
                // IsInAction is true only while the Lua action runs, and is reset in finally even
                // when the action fails.
                IsInAction = true;
                // This check runs inside the try, so any exception raised for a null Action is
                // logged like a script error.
                this.ActionFunction.ThrowIfNull();
                Scripts.Lua.CallFunction(ActionFunction, arg);
            }
            catch (Exception ex)
            {
                // Errors are logged with the item's text, with the inner exception's message and
                // stack appended, and are not rethrown, so callers such as FItem.MoveToLeftItem
                // never see them.
                string message = ex.Message;
                string stackTrace = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    message += "\n inner:" + ex.InnerException.Message;
                    stackTrace += "\n inner:" + ex.InnerException.StackTrace;
                }
                string itemText = this.Text == null ? "" : this.Text;
                LogService.Log.Error(string.Format(Resources.ActionException, itemText, message), stackTrace);
            }
            finally
            {
                IsInAction = false;
            }

        }




        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The isDisposed flag makes repeated calls do nothing.
            if (isDisposed)
            {
                return;
            }
            // Releases the Action and State functions and the item's own table; the flag is set
            // even when disposing is false.
            if (disposing)
            {
                (ActionFunction as LuaBase)?.Dispose();
                (StateFunction as LuaBase)?.Dispose();
                (luaTable as LuaBase)?.Dispose();
            }
            isDisposed = true;
        }





    }
}
