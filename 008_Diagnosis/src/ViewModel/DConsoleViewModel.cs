/*
 * Drives a diagnostic console in which text typed into the console's input box is run as Lua
 * through an NLua_D instance, and the echo, returned values, errors and help text are appended to
 * the output box. The constructor binds Up, Down and Return on the input TextBox and exposes four
 * private methods to Lua as print, pin, clear and help. Each executed line is kept in a history
 * list that Up and Down walk through currentIndex. Paths given to pin become PinData entries in
 * PinDatas, which Refresh updates on each GeneralTimer tick once AddTimerTick has subscribed it
 * and until DeleteTimerTick removes it.
 */
using Diagnosis.Model;
using Diagnosis.Util;
using LuaNet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.ViewModel
{
    public class DConsoleViewModel: BaseViewModel
    {
        /// <summary>
        /// Console view whose input TextBox, ComboBox, multiline check box and output box are read
        /// and written directly by nearly every method here.
        /// </summary>
        private DConsole console;

        /// <summary>
        /// Kept as fields so DeleteKeys can remove the exact binding instances that AddKeys
        /// attached.
        /// </summary>
        private KeyBinding enterKey;
        private KeyBinding upKey;
        private KeyBinding downKey;

        /// <summary>
        /// Watched paths: Pin adds to it, DeletePins removes from it and Refresh updates each
        /// entry.
        /// </summary>
        private ObservableCollection<PinData> pinDatas;
        public ObservableCollection<PinData> PinDatas { get { return pinDatas; } }

        private NLua_D lua = new NLua_D();

        /// <summary>
        /// Executed commands, oldest first, never holding the same command twice in a row;
        /// currentIndex marks the entry last stored or recalled and is -1 before the first command.
        /// </summary>
        private List<string> inpuList = new List<string>();
        private int currentIndex=-1;

        public DConsoleViewModel(DConsole dConsole) : base()
        {
            pinDatas = new ObservableCollection<PinData>();

            this.console = dConsole;

            // Up recalls an older command, but does nothing while the combo box drop-down is open.
            ICommand upCommand = new RelyCommand(
                invokeMethod: (s) =>
                {
                    if (console == null)
                    {
                        return;
                    }

                    if (console.input.ComboBox.IsDropDownOpen)
                    {
                        return;
                    }

                    var mulitLineCheck = console.multiline.IsChecked;
                    // Recall runs only when multiline is unchecked, so history never overwrites a
                    // multi-line draft.
                    if (mulitLineCheck == false)
                    {
                        this.PreInput();

                    }
                });

            ICommand downCommand = new RelyCommand(
                invokeMethod: (s) =>
                {
                    if (console == null)
                    {
                        return;
                    }

                    if (console.input.ComboBox.IsDropDownOpen)
                    {
                        return;
                    }

                    var mulitLineCheck = console.multiline.IsChecked;
                    if (mulitLineCheck == false)
                    {
                        this.NextInput();
                    }
                });

            // Return has no multiline check, so it executes the input in either mode.
            ICommand enterCommand = new RelyCommand(
                invokeMethod: (s) =>
                {
                    this.DoDiagonst();
                });

            upKey = new KeyBinding() { Key = Key.Up, Command = upCommand };
            downKey = new KeyBinding() { Key = Key.Down, Command = downCommand };
            enterKey = new KeyBinding() { Key = Key.Return, Command = enterCommand };

            this.AddKeys();
            this.RegisterLuaFunction();
        }


        /// <summary>
        /// Called by the constructor; DeleteKeys detaches the same three instances, so the pair can
        /// switch the console keys off and back on.
        /// </summary>
        public void AddKeys()
        {
            this.console.input.TextBox.InputBindings.Add(upKey);
            this.console.input.TextBox.InputBindings.Add(downKey);
            this.console.input.TextBox.InputBindings.Add(enterKey);
        }

        public void DeleteKeys()
        {
            this.console.input.TextBox.InputBindings.Remove(enterKey);
            this.console.input.TextBox.InputBindings.Remove(upKey);
            this.console.input.TextBox.InputBindings.Remove(downKey);
        }
        /// <summary>
        /// GetMethod searches Instance | NonPublic only, so Print, Pin, Clear and ShowHelp must
        /// stay non-public instance methods; a public one would not be found and null would be
        /// registered.
        /// </summary>
        private void RegisterLuaFunction()
        {
            lua.RegisterFunction("print", this, typeof(DConsoleViewModel).GetMethod("Print", BindingFlags.Instance | BindingFlags.NonPublic));
            lua.RegisterFunction("pin", this, typeof(DConsoleViewModel).GetMethod("Pin", BindingFlags.Instance | BindingFlags.NonPublic));
            lua.RegisterFunction("clear", this, typeof(DConsoleViewModel).GetMethod("Clear", BindingFlags.Instance | BindingFlags.NonPublic));

            lua.RegisterFunction("help", this, typeof(DConsoleViewModel).GetMethod("ShowHelp", BindingFlags.Instance | BindingFlags.NonPublic));
        }

        /// <summary>
        /// Runs one command: trims it, stores it in history, clears the box, echoes it after
        /// "&gt;&gt;", executes it through lua.DoString and appends any returned values. Blank
        /// input returns early, but the finally block still scrolls the output and refocuses the
        /// input.
        /// </summary>
        public void DoDiagonst()
        {
            try
            {
                var input = console.input.TextBox.Text.Trim();

                if (string.IsNullOrWhiteSpace(input))
                {
                    return;
                }

                this.CacheInput(input);

                console.input.TextBox.Clear();

                var displayResult = "\r>>" + input;
                console.output.Text += displayResult;

                // A bare name is not a statement Lua will run, so "help" and "clear" are rewritten
                // as calls to the registered functions; the echo above keeps what was typed.
                if (input.Trim().Equals("help") || input.Trim().Equals("help()"))
                {
                    input = "help()";
                }

                if (input.Trim().Equals("clear") || input.Trim().Equals("clear()"))
                {
                    input = "clear()";
                }

                object[] ol = lua.DoString(input);

                if (ol != null)
                {
                    // Null values are dropped and every other value is followed by ",  ". For
                    // example, values 3, null and "ok" print " result: 3,  ok,  ", and an array
                    // holding only nulls prints " result: " with nothing after it.
                    string withResult = "";
                    foreach (var item in ol)
                    {
                        if (item != null)
                        {
                            withResult += item.ToString() + ",  ";
                        }
                    }
                    console.output.Text += "\r result: " + withResult;
                }
            }
            catch (Exception ex)
            {
                // Lua errors and exceptions thrown by the registered methods land here; the
                // message, or a fixed fallback text when it is empty, is followed by the help
                // text.
                console.output.Text += string.IsNullOrEmpty(ex.Message) ? "解析出现异常" : ("\r" + ex.Message);
                this.ShowHelp();
                
            }
            finally
            {
                console.output.ScrollToEnd();
                console.input.TextBox.Focus();
            }

        }

        /// <summary>
        /// The first command becomes entry 0. Later ones are appended only when they differ from
        /// the newest entry, and currentIndex then moves to the new end. For example, "a", "b", "b"
        /// leaves ["a","b"] with currentIndex 1; repeating the newest command changes neither the
        /// list nor currentIndex.
        /// </summary>
        private void CacheInput(string input)
        {
            if (inpuList.LastOrDefault() == null)
            {
                inpuList.Add(input);
                currentIndex = 0;
            }
            else if (inpuList.Last() != input)
            {
                inpuList.Add(input);
                currentIndex = inpuList.Count-1;
            }
        }

        /// <summary>
        /// Steps one entry toward the newest. At the end, the increment is undone and the text is
        /// left alone: with ["a","b"] and currentIndex 0, Down shows "b", and a second Down keeps
        /// index 1 and changes nothing.
        /// </summary>
        private void NextInput()
        {
            if (!inpuList.Any())
            {
                return;
            }

            if (++currentIndex >= inpuList.Count)
            {
                currentIndex--;
                return;
            }

            var preInput = inpuList[currentIndex];
            console.input.TextBox.Text = preInput;
            console.input.TextBox.SelectionLength = 0;
            // A SelectionStart past the text length places the caret after the recalled command
            // with nothing selected.
            console.input.TextBox.SelectionStart = int.MaxValue;
        }

        /// <summary>
        /// An empty box jumps to the newest entry; otherwise the index steps one older and stops at
        /// 0. Because DoDiagonst clears the box, after running "a" then "b" the first Up shows "b",
        /// the next shows "a", and further presses stay on "a".
        /// </summary>
        private void PreInput()
        {
            if (!inpuList.Any())
            {
                return;
            }

            if (string.IsNullOrEmpty(console.input.TextBox.Text))
            {
                currentIndex = inpuList.Count-1;
            }
            else if (--currentIndex < 0)
            {
                currentIndex = 0;
            }
          

            var nextInput = inpuList[currentIndex];
            console.input.TextBox.Text = nextInput;
            console.input.TextBox.SelectionLength = 0;
            console.input.TextBox.SelectionStart = int.MaxValue;
        }

        /// <summary>
        /// Entries not in the collection are skipped by Remove; each removal raises the
        /// collection's change notification.
        /// </summary>
        public void DeletePins(List<PinData> deletePins)
        {
            foreach (var pin in deletePins)
            {
                PinDatas.Remove(pin);
            }
        }
        /// <summary>
        /// Timer handler that calls Update on every pinned entry each tick.
        /// </summary>
        public void Refresh(object s, EventArgs e)
        {
            foreach (var pin in pinDatas)
            {
                pin.Update();
            }
        }

        /// <summary>
        /// The constructor does not call this. Each call adds another handler to the shared
        /// GeneralTimer.Instance.Tick, so calls must be balanced by DeleteTimerTick, or Refresh
        /// runs once per subscription on every tick.
        /// </summary>
        public void AddTimerTick()
        {
            GeneralTimer.Instance.Tick += this.Refresh;
        }

        public void DeleteTimerTick()
        {
            GeneralTimer.Instance.Tick -= this.Refresh;
        }

        /// <summary>
        /// Reached both from Lua's help() and after every exception caught in DoDiagonst.
        /// </summary>
        private void ShowHelp()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\r\n当前控制台仅支持以下命令");
            sb.AppendLine("pin('path') 将寻址加入到监视中");
            sb.AppendLine("print(path) 输出寻址的值");
            sb.AppendLine("clear 清空当前控制台内容");
            sb.AppendLine("help 查看支持的命令");
            console.output.Text += sb.ToString();
        }

        /// <summary>
        /// Wipes all output, including the echo of the clear command that DoDiagonst wrote just
        /// before running it.
        /// </summary>
        private void Clear()
        {
            console.output.Text = string.Empty;
        }

        /// <summary>
        /// Strips at most one prefix, checking Phoenix_Prefix before G_Prefix, then passes the rest
        /// to G.GetAccessor. A null accessor, one whose IsSimpleType is false, or any exception
        /// makes the path invalid.
        /// </summary>
        private bool IsValidPath(string path)
        {
            try
            {
                if (path.StartsWith(CNC.Phoenix_Prefix))
                {
                    path = path.Substring(CNC.Phoenix_Prefix.Length);
                }
                else if (path.StartsWith(CNC.G_Prefix))
                {
                    path = path.Substring(CNC.G_Prefix.Length);
                }

                var data = Bravevia.Phoenix.Framework.G.GetAccessor(path);

                if (data == null)
                {
                    return false;
                }

                if (!data.IsSimpleType)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }

        }

        private void Pin(string path)
        {
            if (string.IsNullOrEmpty(path) || !this.IsValidPath(path))
            {
                console.output.Text += "\r Invalid Path，the object for Path should be ValueType.";
                return;
            }

            // An entry whose Path equals the argument exactly counts as already pinned, so the
            // call returns without a message.
            if (pinDatas.Where(pd => pd.Path == path).Any())
            {
                return;
            }

            pinDatas.Add(new PinData(path));
        }

        /// <summary>
        /// A null argument prints nothing; a value that is not a table prints its ToString text on
        /// a new line.
        /// </summary>
        private void Print(object v)
        {
            if (v == null)
            {
                return;
            }

            string result = v.ToString();
            // For a Lua table, the "__p" value found by lua.FindTable chooses the output.
            // "Phoenix.G" lists each key and value of CNC.GS(), "Phoenix.G.Spruce" prints an empty
            // line, and any other name is resolved with CNC.GetObject and formatted by
            // FindObjectItems. With no "__p", or a null object, the table's own ToString is kept.
            if (LuaNet.NLua.IsLuaTable(v))
            {
                // 找到该table对应的对象
                var tar = lua.FindTable(v, "__p");
                if (tar != null)
                {
                    if(tar.ToString().Equals("Phoenix.G"))
                    {
                        var dic = CNC.GS();
                        var sb = new StringBuilder();
                        foreach (var item in dic)
                        {
                            var value = item.Value == null ? "null" : item.Value.ToString();
                            sb.AppendFormat("\n\t {0} : {1}", item.Key, value);
                        }
                        result = sb.ToString();
                    }
                    else if (tar.ToString().Equals("Phoenix.G.Spruce"))
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        var target = CNC.GetObject(tar.ToString());
                        if (target != null)
                        {
                            result = FindObjectItems(target);
                        }
                    }
                }
            }
            console.output.Text += "\r" + result;
        }

        /// <summary>
        /// Writes obj.ToString() on the first line, then one indented line per list element,
        /// dictionary entry or public property. An exception outside the per-property try returns
        /// the text built so far plus the message instead of propagating.
        /// </summary>
        private string FindObjectItems(object obj)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine(obj.ToString());
                // Arrays also implement IList, so they take this branch and are numbered from 0
                // like lists.
                if (obj is IList)
                {
                    IList items = (IList)obj;
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i];
                        sb.AppendFormat("\r\n\t {0} : {1}", i, item != null ? item.ToString() : "null");
                    }
                }
                else if (obj is IDictionary)
                {
                    IDictionary dic = (IDictionary)obj;
                    foreach (var item in dic.Keys)
                    {
                        var val = dic[item];
                        sb.AppendFormat("\r\n\t {0} : {1}", item, val != null ? val.ToString() : "null");
                    }
                }
                else if (obj is Array)
                {
                    Array array = (Array)obj;
                    for (int i = 0; i < array.Length; i++)
                    {
                        sb.AppendFormat("\r\n\t\t [{0}] : {1}", i.ToString(), array.GetValue(i).ToString());
                    }
                }
                else
                {
                    // Unreadable properties are skipped. Array-typed properties expand to one line
                    // per element, and indexers print "[Item]" because they cannot be read without
                    // an index. Strings and value types print as they are, and other values print
                    // their text inside brackets.
                    PropertyInfo[] pis = obj.GetType().GetProperties();
                    foreach (var pi in pis)
                    {
                        // The try is per property, so a getter that throws only turns its own line
                        // into the exception message and the loop continues.
                        try
                        {
                            if (!pi.CanRead) continue;

                            if (pi.PropertyType.IsArray)
                            {
                                var val = pi.GetValue(obj, null);
                                if (val == null)
                                {
                                    sb.AppendFormat("\r\n\t {0} : {1}", pi.Name, "null");
                                    continue;
                                }
                                var arr = (Array)val;
                                sb.AppendFormat("\r\n\t {0}:", pi.Name);
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    sb.AppendFormat("\r\n\t\t [{0}] : {1}", i.ToString(), arr.GetValue(i).ToString());
                                }
                            }
                            else if (pi.GetIndexParameters().Length > 0)
                            {
                                sb.AppendFormat("\r\n\t {0} : [{1}]", pi.Name, "Item");
                            }
                            else if (pi.GetValue(obj, null) is string || pi.GetValue(obj, null) is System.ValueType)
                            {
                                sb.AppendFormat("\r\n\t {0} : {1}", pi.Name, pi.GetValue(obj, null));
                            }
                            else
                            {
                                sb.AppendFormat("\r\n\t {0} : [{1}]", pi.Name, pi.GetValue(obj, null));
                            }
                        }
                        catch (Exception ex)
                        {
                            sb.AppendFormat("\r\n\t {0} : {1}", pi.Name, ex.Message);
                        }


                    }
                }
                return sb.ToString();

            }
            catch (Exception ex)
            {
                sb.AppendLine("\r\n\t " + ex.Message);
                return sb.ToString();
            }
        }
    }
}
