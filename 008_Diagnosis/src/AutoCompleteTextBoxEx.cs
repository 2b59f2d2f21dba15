/*
 * Gives a text box code completion for paths that start with '#' and use dots between parts. The
 * constructor builds a tree of CompleteEntity nodes from CNCDataSource.GetGKeys, all under a
 * single "#" node. Each typed character goes from textBox_TextChanged to TextChanged. That method
 * cuts out the path between the last '#' and the last dot, walks the tree through GetItems, and
 * fills the combo box with the matching children. Picking an entry in comboBox_SelectionChanged
 * replaces the word after the last separator. Both controls fill the same rectangle and reach WPF
 * as this canvas's visual children through a private VisualCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows;

namespace Diagnosis
{
    /// <summary>
    /// 输入代码的智能提示TextBox控件
    /// </summary>
    public class AutoCompleteTextBoxEx : Canvas
    {
        /// <summary>
        /// Win32 call used to fake a key press. textBox_KeyDown uses it to pass a Down arrow to the
        /// combo box once focus has moved there.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event", SetLastError = true)]
        public static extern void keybd_event(System.Windows.Forms.Keys bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        /// <summary>
        /// Holds the combo box and the text box, in that order. GetVisualChild and
        /// VisualChildrenCount read from this collection, not from the Canvas Children collection,
        /// so these two controls are what gets drawn and hit-tested.
        /// </summary>
        private VisualCollection controls;

        /// <summary>
        /// 提示操作类
        /// </summary>
        public CompleteEntity CompleteRoot { get; set; }

        /// <summary>
        /// 输入框
        /// </summary>
        private TextBox textBox;

        /// <summary>
        /// 智能提示框
        /// </summary>
        private ComboBox comboBox;

        /// <summary>
        /// Path parts equal to this value or to gTag are skipped when Intel_Type builds the tree,
        /// so they never become nodes.
        /// </summary>
        private readonly string phoenix = "Phoenix";
        private readonly string gTag = "G";
        /// <summary>
        /// Separates path levels. Both the tree builder and the lookups split on it.
        /// </summary>
        private readonly char dot = '.';
        /// <summary>
        /// Starts a completion path. TextChanged offers nothing unless a '#' lies before the caret.
        /// </summary>
        private readonly char SHARPTAG = '#';

        public TextBox TextBox
        {
            get { return textBox; }
        }

        public ComboBox ComboBox
        {
            get { return comboBox; }
        }

        /// <summary>
        /// Builds both controls and wires their events, then loads the completion tree through
        /// Intelligent. Any exception is shown in a message box instead of being thrown to the
        /// caller.
        /// </summary>
        public AutoCompleteTextBoxEx()
        {
            try
            {
                controls = new VisualCollection(this);

                //初始化下拉框
                comboBox = new ComboBox();
                // Keeps the combo's selected item in step with the current item of its items view.
                comboBox.IsSynchronizedWithCurrentItem = true;

                // Keeps Tab from stopping on the combo, so keyboard focus only reaches it through
                // the Down-arrow handler.
                comboBox.IsTabStop = false;
                comboBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                comboBox.Background = Brushes.Black;
                comboBox.Foreground = Brushes.White;
                Panel.SetZIndex(comboBox, -1);
                comboBox.SelectionChanged += new SelectionChangedEventHandler(comboBox_SelectionChanged);

                //初始化输入框
                textBox = new TextBox();
                textBox.TextChanged += new TextChangedEventHandler(textBox_TextChanged);
                // textBox_KeyDown is attached to KeyUp, so it runs when the key is released.
                textBox.KeyUp += new KeyEventHandler(textBox_KeyDown);

                textBox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                textBox.TextWrapping = TextWrapping.NoWrap;
                textBox.AcceptsReturn = false;
                textBox.Background = Brushes.Black;
                textBox.Foreground = Brushes.White;

                //把输入框添加到布局容器
                controls.Add(comboBox);
                // The combo is added first and the text box second, so the text box is drawn over
                // the combo's box and the combo adds only its drop-down list.
                controls.Add(textBox);
                // Runs last, after both controls exist. CompleteRoot is empty until this call.
                Intelligent();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 选中下拉列表中的值后填充到输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing or refilling the list can raise this event with no selection. Those cases
            // are skipped.
            if (comboBox.SelectedItem != null)
            {
                ComboBoxItem item = (ComboBoxItem)comboBox.SelectedItem;
                //选择的项
                string text = textBox.Text;
                int length = text.Length;
                //点
                int caret = textBox.SelectionStart > 0 ? textBox.SelectionStart - 1 : 0;
                // Takes whichever separator is nearer the caret, '.' or '#'. For "#Mcc.Sx)" with
                // the caret after 'x', the dot at index 4 beats the '#' at index 0.
                int indexLastDot = Math.Max(text.LastIndexOf(dot.ToString(), caret), text.LastIndexOf(SHARPTAG.ToString(), caret));
                if (indexLastDot == -1)
                {
                    indexLastDot = text.LastIndexOf(SHARPTAG.ToString(), caret);
                }
                //删除两点之间的字符，散列符号是一个特例
                int indexStr = text.IndexOf("\"", indexLastDot);
                if (indexStr == -1)
                {
                    indexStr = text.IndexOf("'", indexLastDot);
                }
                int indexBrace = text.IndexOf(")", indexLastDot);
                if (indexStr > -1 && (indexBrace == -1 || indexStr < indexBrace))
                {
                    // Removes only the characters between the separator and the quote, so the
                    // quote itself stays.
                    text = text.Remove(indexLastDot + 1, indexStr - 1 - indexLastDot);
                }
                else if (indexBrace > -1)
                {
                    // Example: "#Mcc.Sx)" gives separator 4 and brace 7. Remove(5, 2) deletes "Sx"
                    // and leaves "#Mcc.)".
                    text = text.Remove(indexLastDot + 1, indexBrace - 1 - indexLastDot);
                }
                else
                {
                    text = text.Remove(indexLastDot + 1, length - 1 - indexLastDot);
                }

                var content = item.Content.ToString();
                // Setting Text raises TextChanged, and that handler closes the drop-down first.
                // Inserting "StopDiagnostic" at 5 gives "#Mcc.StopDiagnostic)".
                textBox.Text = text.Insert(indexLastDot + 1, content);
                // Puts the caret just after the inserted word: 4 + 14 + 1 = 19, right before the
                // ')'.
                textBox.SelectionStart = indexLastDot + content.Length + 1;
                textBox.Focus();
            }
        }


        /// <summary>
        /// Turns a key such as "#Mcc" into the list of child names under that node, walking from
        /// CompleteRoot one dot-separated part at a time. It returns null if any part is not found.
        /// </summary>
        private List<string> GetItems(string preKey)
        {
            var sharpKey = string.Empty;
            string tempKey = preKey;
            // A lone "#" skips this branch, but it still resolves to the "#" node: the split
            // yields the single part "#". Longer keys have the "#" removed here and looked up
            // first.
            if (preKey.StartsWith(SHARPTAG.ToString()))
            {
                if (preKey != SHARPTAG.ToString())
                {
                    sharpKey = preKey.Substring(0, 1);
                    tempKey = preKey.Substring(1);
                }
            }
            var keys = tempKey.Split(dot);
            var com = CompleteRoot;
            if (!string.IsNullOrEmpty(sharpKey))
            {
                // Steps into the "#" node that Intelligent created under the root.
                com = com.FindItems(sharpKey);
            }
            foreach (var item in keys)
            {
                if (com == null)
                {
                    // Stops at the first missing part. Deeper parts are never searched.
                    return null;
                }
                com = com.FindItems(item);
            }

            if (com != null)
            {
                var list = new List<string>();
                foreach (var item in com.Items)
                {
                    list.Add(item.Content);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// 根据输入内容填充智能提示下拉框
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="k"></param>
        private void TextChanged(string txt, int currentIndex, char k)
        {
            try
            {
                // Searches from the caret backwards, so only the '#' nearest before the caret
                // counts.
                int sharpIndex = txt.LastIndexOf(SHARPTAG.ToString(), currentIndex);
                if (sharpIndex == -1)
                {
                    return;
                }
                //当前目录名
                string currentDir = "";
                string preKey = "";
                List<string> list;
                if (k == dot)
                {
                    // Example: "#Axis." with the caret at 6 gives preKey = Substring(0, 5) =
                    // "#Axis", leaving out the dot.
                    preKey = txt.Substring(sharpIndex, currentIndex - sharpIndex - 1);
                }
                else if (k == SHARPTAG)
                {
                    preKey = SHARPTAG.ToString();
                }
                else
                {
                    //当前点的位置
                    int lastDot = txt.LastIndexOf(dot.ToString(), currentIndex);
                    // A word typed straight after '#' with no dot yet, or a dot that sits before
                    // the '#', gives no suggestions.
                    if (lastDot < sharpIndex)
                    {
                        return;
                    }
                    // Example: "#Mcc.St" with the caret at 7 gives lastDot 4, currentDir "St" and
                    // preKey "#Mcc".
                    currentDir = txt.Substring(lastDot + 1, currentIndex - lastDot - 1);
                    //剔除当前字符串
                    preKey = txt.Substring(sharpIndex, lastDot - sharpIndex);
                }
                list = GetItems(preKey);
                if (list == null || list.Count == 0)
                {
                    // Returns before clearing, so the old items stay in the combo. The drop-down
                    // was already closed by the caller.
                    return;
                }
                comboBox.Items.Clear();
                foreach (var item in list)
                {
                    if (k == dot)
                    {
                        comboBox.Items.Add(new ComboBoxItem { Content = item });
                    }
                    else
                    {
                        //只显示匹配的项
                        if (item.Contains(currentDir))
                        {
                            comboBox.Items.Add(new ComboBoxItem { Content = item });
                        }
                    }
                }
                // Opens the list only when at least one item survived the filter.
                comboBox.IsDropDownOpen = comboBox.HasItems;
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// 文本框发生更改后调用该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            //更改后隐藏下拉框
            comboBox.IsDropDownOpen = false;

            var text = textBox.Text;
            if (text.Length <= 0)
                return;

            //循环更改列表判断是否为增加或删除文本，仅当增加时执行智能提示
            foreach (var item in e.Changes)
            {
                if (item.AddedLength != 0)
                    break;
                return;
            }

            //当前光标
            int currentIndex = textBox.SelectionStart;
            // The caret at position 0 has no character before it to inspect.
            if (currentIndex < 1)
            {
                return;
            }
            // The character just left of the caret, which is normally the one just typed.
            char lastChar = text[currentIndex - 1];
            TextChanged(text, currentIndex, lastChar);
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                if (comboBox.IsDropDownOpen)
                {
                    comboBox.Focus();
                    // A flag value of 0 sends a key-down event.
                    keybd_event(System.Windows.Forms.Keys.Down, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// 布局重写
        /// </summary>
        /// <param name="arrangeSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            textBox.Arrange(new Rect(arrangeSize));
            comboBox.Arrange(new Rect(arrangeSize));
            return base.ArrangeOverride(arrangeSize);
        }

        /// <summary>
        /// 获取子元素
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override Visual GetVisualChild(int index)
        {
            return controls[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return controls.Count;
            }
        }


        /// <summary>
        /// 智能提示
        /// </summary>
        private void Intelligent()
        {
            //加载数据，组成树型
            CompleteRoot = new CompleteEntity();
            var com = new CompleteEntity();
            com.Content = "#";
            CompleteRoot.Items.Add(com);
            var list = CNCDataSource.GetGKeys();
            Intel_Type(list, com);
        }

        /// <summary>
        /// Adds each key as a path under the given node. The key is split on '.' and '#', and
        /// "Phoenix", "G" and empty or blank parts are dropped. For example,
        /// "Phoenix.G.Mcc.StopDiagnostic" becomes # → Mcc → StopDiagnostic.
        /// </summary>
        private void Intel_Type(List<string> list, CompleteEntity com)
        {
            foreach (var item in list)
            {
                var split = item.Split(dot, SHARPTAG);
                var target = com;
                foreach (var keys in split)
                {
                    if (keys.Equals(phoenix) || keys.Equals(gTag))
                    {
                        continue;
                    }
                    if (keys.Equals(SHARPTAG))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(keys))
                    {
                        continue;
                    }
                    // Moves target one level down, so the next part is placed under this one.
                    Intel_Entity(ref target, keys);
                }
            }
        }

        /// <summary>
        /// Finds or creates the child of target whose Content equals key, and moves target onto it.
        /// Shared prefixes therefore merge: "A.B" and "A.C" produce one A with two children.
        /// </summary>
        private void Intel_Entity(ref CompleteEntity target, string key)
        {
            var have = false;
            foreach (var item in target.Items)
            {
                // The loop keeps going after a match, so if duplicates exist the last match wins.
                if (item.Content.Equals(key))
                {
                    target = item;
                    have = true;
                }
            }
            if (!have)
            {
                var com = new CompleteEntity();
                com.Content = key;
                target.Items.Add(com);
                target = com;
            }
        }

        /// <summary>
        /// 为了解决控件还未图形化，里面的子空间刷新代码时出错
        /// </summary>
        private delegate void TextChangedCallback();
    }

    /// <summary>
    /// 提示实体类
    /// </summary>
    public class CompleteEntityEx
    {
        /// <summary>
        /// Items starts as an empty list and its setter is private, so Items is never null.
        /// </summary>
        public CompleteEntityEx()
        {
            Items = new List<CompleteEntity>();
        }

        /// <summary>
        /// 内    容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 属性集合
        /// </summary>
        public List<CompleteEntity> Items { get; private set; }

        /// <summary>
        /// 查找关键字
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public CompleteEntity FindItems(string key)
        {
            // A linear, exact, case-sensitive match on Content. It returns the first match, or
            // null if none.
            foreach (var item in Items)
            {
                if (item.Content.Equals(key))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
