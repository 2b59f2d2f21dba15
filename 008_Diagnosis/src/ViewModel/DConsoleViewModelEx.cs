/*
 * Runs a diagnostic console over a DiagnosticConsole view: input lines are executed as Lua by an
 * NLua_D instance, and the echoed line, returned values, error messages and help text are appended
 * to the output box. Up, Down and Return bindings on the input TextBox drive history recall and
 * execution, and four private methods are registered with Lua as print, pin, clear and help.
 * Pinned paths live in PinDatas and are refreshed on each GeneralTimer tick. The constructor
 * subscribes to the timer itself and unsubscribes when PageManager raises TimerClose.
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
    public class DConsoleViewModelEx : BaseViewModel
    {
        /// <summary>
        /// The view's input TextBox, ComboBox, multiline check box and output box are read and
        /// written directly throughout this class.
        /// </summary>
        private DiagnosticConsole console;

        /// <summary>
        /// Held so DeleteKeys can remove the same binding objects that AddKeys attached.
        /// </summary>
        private KeyBinding enterKey;
        private KeyBinding upKey;
        private KeyBinding downKey;

        /// <summary>
        /// Static, so Localizer.LS is called once for the type, with the key "Diagnosis.ShowHelp"
        /// and the given text as its second argument.
        /// </summary>
        private static string helpdoc = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.ShowHelp",
            "\r\n当前控制台仅支持以下命令\npin('path') 将寻址加入到监视中\nprint(path) 输出寻址的值\nclear 清空当前控制台内容\nhelp 查看支持的命令");
        /// <summary>
        /// Created once in the constructor behind a private setter, so bindings to it stay valid;
        /// entries arrive through the Lua pin function and leave through DeletePins.
        /// </summary>
        public ObservableCollection<PinData> PinDatas { get; private set; }

        private NLua_D lua = new NLua_D();

        /// <summary>
        /// History of executed commands, oldest first, never holding the same command twice in a
        /// row; currentIndex marks the entry last stored or recalled and stays -1 until the first
        /// command.
        /// </summary>
        private List<string> inpuList = new List<string>();
        private int currentIndex = -1;

        public DConsoleViewModelEx(DiagnosticConsole dConsole) : base()
        {
            PinDatas = new ObservableCollection<PinData>();

            this.console = dConsole;

            // Up steps back through history, except while the combo box drop-down is open.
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
                    // Recall happens only when multiline is unchecked, so a multi-line draft is
                    // never replaced.
                    if (mulitLineCheck == false)
                    {
                        this.PreInput();

                    }
                });

            // Down steps forward under the same two conditions that Up checks.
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

            // Return executes the input whatever the multiline setting is.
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
            // Pinned entries start updating as soon as the view model exists; the TimerClose
            // handler below removes that subscription.
            this.AddTimerTick();

            PageManager.TimerClose += (s, e) =>
             {
                 this.DeleteTimerTick();
             };
        }


        /// <summary>
        /// Called once by the constructor and paired with DeleteKeys, which detaches the same three
        /// instances.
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
        /// GetMethod searches Instance | NonPublic only, so these four methods must remain
        /// non-public instance methods; making one public would pass null to RegisterFunction.
        /// </summary>
        private void RegisterLuaFunction()
        {
            lua.RegisterFunction("print", this, typeof(DConsoleViewModelEx).GetMethod("Print", BindingFlags.Instance | BindingFlags.NonPublic));
            lua.RegisterFunction("pin", this, typeof(DConsoleViewModelEx).GetMethod("Pin", BindingFlags.Instance | BindingFlags.NonPublic));
            lua.RegisterFunction("clear", this, typeof(DConsoleViewModelEx).GetMethod("Clear", BindingFlags.Instance | BindingFlags.NonPublic));

            lua.RegisterFunction("help", this, typeof(DConsoleViewModelEx).GetMethod("ShowHelp", BindingFlags.Instance | BindingFlags.NonPublic));
        }

        /// <summary>
        /// Executes the input box text as one Lua chunk. Blank input returns at once, yet the
        /// finally block still scrolls the output to the end and focuses the input. Otherwise the
        /// command is recorded, the box is cleared and the command is echoed after "&gt;&gt;"
        /// before it runs.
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

                // Lua rejects a bare identifier as a statement, so plain help and clear are turned
                // into calls; the echo keeps the original text.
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
                    // Null values are dropped and each remaining one is followed by ",  ". For
                    // example, returned values 7, null and "x" print " result: 7,  x,  ".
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
                // Any exception from Lua or from a registered method ends up here; its message, or
                // a fixed fallback text when it is empty, is printed and followed by the help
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
        /// On an empty list the command becomes entry 0. Otherwise it is appended only when it
        /// differs from the newest entry, and currentIndex moves to that new end. Entering the
        /// newest command again leaves both the list and currentIndex unchanged.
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
                currentIndex = inpuList.Count - 1;
            }
        }

        /// <summary>
        /// Steps one entry toward the newest. Past the end the increment is reverted and the text
        /// is left as it is: with ["x","y","z"] and currentIndex 2, Down keeps index 2 and shows
        /// nothing new.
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
            // A SelectionStart beyond the text length puts the caret at the end of the recalled
            // command with no selection.
            console.input.TextBox.SelectionStart = int.MaxValue;
        }

        /// <summary>
        /// When the box is empty the newest entry is shown; otherwise currentIndex drops by one and
        /// is held at 0. With ["x","y","z"] just after running "z", the box is empty, so Up shows
        /// "z" (index 2), then "y" (1), then "x" (0), and further presses keep "x".
        /// </summary>
        private void PreInput()
        {
            if (!inpuList.Any())
            {
                return;
            }

            if (string.IsNullOrEmpty(console.input.TextBox.Text))
            {
                currentIndex = inpuList.Count - 1;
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
        /// Remove skips entries that are not present; each removal raises the collection's change
        /// notification for bound views.
        /// </summary>
        public void DeletePins(List<PinData> deletePins)
        {
            foreach (var pin in deletePins)
            {
                PinDatas.Remove(pin);
            }
        }
        /// <summary>
        /// GeneralTimer tick handler: Update runs on every pinned entry each tick.
        /// </summary>
        public void Refresh(object s, EventArgs e)
        {
            foreach (var pin in PinDatas)
            {
                pin.Update();
            }
        }

        /// <summary>
        /// Each call adds one more handler to the shared GeneralTimer.Instance.Tick. The
        /// constructor already calls it once, so an extra call makes Refresh run twice per tick
        /// until DeleteTimerTick has been called as many times.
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
        /// Appends helpdoc followed by a line break; used by Lua's help() and after each exception
        /// caught in DoDiagonst.
        /// </summary>
        private void ShowHelp()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(helpdoc);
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
        /// At most one prefix is removed, tried in the order PhoenixPrefix, G_Prefix, SharpPrefix,
        /// and the rest goes to G.GetAccessor. The path counts as valid only when the accessor is
        /// non-null with IsSimpleType true; any exception yields false.
        /// </summary>
        private bool IsValidPath(string path)
        {
            try
            {
                if (path.StartsWith(CNCDataSource.PhoenixPrefix))
                {
                    path = path.Substring(CNCDataSource.PhoenixPrefix.Length);
                }
                else if (path.StartsWith(CNCDataSource.G_Prefix))
                {
                    path = path.Substring(CNCDataSource.G_Prefix.Length);
                }
                else if (path.StartsWith(CNCDataSource.SharpPrefix))
                {
                    path = path.Substring(CNCDataSource.SharpPrefix.Length);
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
            // Empty or invalid paths print a message and add nothing.
            if (string.IsNullOrEmpty(path) || !this.IsValidPath(path))
            {
                console.output.Text += "\r Invalid Path，the object for Path should be ValueType.";
                return;
            }

            // An entry whose Path equals the argument exactly counts as already pinned, so the
            // call returns silently.
            if (PinDatas.Where(pd => pd.Path == path).Any())
            {
                return;
            }

            PinDatas.Add(new PinData(path));
        }

        /// <summary>
        /// A null argument prints nothing; any other non-table value prints its ToString text on a
        /// new line.
        /// </summary>
        private void Print(object v)
        {
            if (v == null)
            {
                return;
            }

            string result = v.ToString();
            // For a Lua table, lua.FindTable looks up "__p", and its text decides the output.
            // "Phoenix.G" expands to one line per entry of CNC.GS(), and "Phoenix.G.Spruce" prints
            // a blank line. Other names go through CNC.GetObject and FindObjectItems. When "__p"
            // is missing or GetObject gives null, the table's own ToString is printed.
            if (LuaNet.NLua.IsLuaTable(v))
            {
                // 找到该table对应的对象
                var tar = lua.FindTable(v, "__p");
                if (tar != null)
                {
                    if (tar.ToString().Equals("Phoenix.G"))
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
        /// The first line is obj.ToString(). After it, lists are numbered from 0, dictionaries
        /// print key : value, and other objects print one line per public property. If anything
        /// outside the per-property try throws, the text built so far plus the message is returned
        /// instead of the exception.
        /// </summary>
        private string FindObjectItems(object obj)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine(obj.ToString());
                // Arrays also implement IList, so they take this branch and are numbered like
                // lists.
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
                    // Array-typed properties expand to one doubly indented line per element, and
                    // indexers print "[Item]" since they need an index argument. Strings and value
                    // types print bare, and other values print in brackets.
                    PropertyInfo[] pis = obj.GetType().GetProperties();
                    foreach (var pi in pis)
                    {
                        // Keeping the try inside the loop means a throwing getter costs only its
                        // own line, which then shows the exception message.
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
