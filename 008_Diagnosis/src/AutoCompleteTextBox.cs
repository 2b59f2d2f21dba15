/*
 * Gives a text box dot-path completion for text that begins with "Phoenix". The constructor builds
 * a tree of CompleteEntity nodes, rooted at Phoenix.G, from the keys returned by CNC.GetGKeys().
 * Each typed character runs textBox_TextChanged, which passes the text and caret to TextChanged.
 * TextChanged resolves the path before the caret through GetItems, fills the combo box with the
 * matching child names and opens it. Choosing an entry raises comboBox_SelectionChanged, which
 * writes the name back into the text. Both controls are held in a private VisualCollection, and
 * the overrides at the end arrange and expose them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Diagnosis
{
    /// <summary>
    /// Canvas subclass whose two children sit in the controls collection rather than in Children,
    /// so layout and the visual tree are supplied by the overrides below.
    /// </summary>
    public class AutoCompleteTextBox : Canvas
    {
        /// <summary>
        /// Holds comboBox at index 0 and textBox at index 1; this order is what GetVisualChild
        /// returns.
        /// </summary>
        VisualCollection controls;
        TextBox textBox;
        ComboBox comboBox;

        /// <summary>
        /// TextChanged调用所需的委托对象
        /// </summary>
        private delegate void TextChangedCallback();

        public CompleteEntity CompleteRoot
        {
            get;
            set;
        }

        public TextBox TextBox
        {
            get
            {
                return this.textBox;
            }
        }

        public ComboBox ComboBox
        {
            get
            {
                return this.comboBox;
            }
        }

        public AutoCompleteTextBox()
        {
            try
            {
                controls = new VisualCollection(this);
                comboBox = new ComboBox();
                comboBox.IsSynchronizedWithCurrentItem = true;
                // Tab moves past the combo box, so keyboard focus stays with the text box.
                comboBox.IsTabStop = false;
                Panel.SetZIndex(comboBox, -1);
                comboBox.SelectionChanged += comboBox_SelectionChanged;

                textBox = new TextBox();
                textBox.TextChanged += new TextChangedEventHandler(textBox_TextChanged);
                // Attached to KeyUp even though the handler is named textBox_KeyDown.
                textBox.KeyUp += new KeyEventHandler(this.textBox_KeyDown);
                textBox.VerticalContentAlignment = VerticalAlignment.Center;
                textBox.TextWrapping = TextWrapping.NoWrap;
                textBox.AcceptsReturn = false;

                controls.Add(comboBox);
                controls.Add(textBox);

                // Builds the completion tree before the control is first used; GetItems returns
                // null until CompleteRoot is set.
                Intelligent();
            }
            catch (Exception err)
            {
                // Any failure while building the controls or the tree is shown in a message box
                // instead of being thrown to the caller.
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 当cmb当前选项更改时激发，向txt插入当前的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs again when Items.Clear() in TextChanged drops the selection, so a null item
            // must be ignored.
            if (comboBox.SelectedItem != null)
            {
                ComboBoxItem cbb = (ComboBoxItem)comboBox.SelectedItem;

                //在文本框当前字符串中插入当前сcmb的项目字符串
                string old = textBox.Text;
                int len = old.Length;
                // The text from the last '.' before the caret up to the nearer of the next quote
                // or ')', else the end, is replaced by the chosen item. For example,
                // "Phoenix.G.Ax)" with "Axis" chosen becomes "Phoenix.G.Axis)".
                int caret = textBox.SelectionStart;
                // Starts the search one character before the caret, so a dot typed just before the
                // caret is still found.
                int index = old.LastIndexOf(".", caret > 0 ? caret - 1 : 0);
                int index1 = old.IndexOf("\"", index);
                int index2 = old.IndexOf(")", index);

                // The quote bounds the replaced text only when there is no ')' or the quote comes
                // first.
                if (index1 > -1 && (index2 == -1 || index1 < index2))
                {
                    // Removes the characters strictly between the dot and the quote. For example,
                    // with the dot at 9 and the quote at 12, Remove(10, 2) drops two characters.
                    old = old.Remove(index + 1, index1 - 1 - index);
                }
                else if (index2 > -1)
                {
                    old = old.Remove(index + 1, index2 - 1 - index);
                }
                else
                {
                    // With no quote or ')' after the dot, everything from the dot to the end of
                    // the text is removed.
                    old = old.Remove(index + 1, len - 1 - index);
                }

                string str = cbb.Content.ToString();
                textBox.Text = old.Insert(index + 1, str);
                // Puts the caret just after the inserted name. With the dot at 9 and "Axis"
                // inserted, the caret goes to 14.
                textBox.SelectionStart = index + str.Length + 1;

                // Returns focus to the text box so that typing can continue after a pick with the
                // mouse or keyboard.
                textBox.Focus();
            }
        }

        /// <summary>
        /// 从预先定义的txt字符串组成的条目中 查找预前缀开头的条目
        /// </summary>
        /// <param name="preKey"></param>
        /// <returns></returns>
        private List<string> GetItems(string preKey)
        {
            //从根元素循环读取
            string[] keys = preKey.Split('.');
            // Walks the tree one dot-separated segment at a time. "Phoenix.G" goes root → Phoenix
            // → G, and the method returns the Content of G's children; it returns null as soon as
            // a segment has no matching node.
            CompleteEntity tem = CompleteRoot;
            foreach (string key in keys)
            {
                if (tem == null)
                {
                    return null;
                }
                else
                {
                    tem = tem.FindItems(key);
                }
            }

            // Also catches a last segment that FindItems did not find, because the loop only tests
            // for null before each step.
            if (tem != null)               //已成功定义类型
            {
                List<string> list = new List<string>();
                foreach (CompleteEntity ce in tem.Items)
                {
                    list.Add(ce.Content);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Takes txt as the full text, currentIndex as the caret and k as the character just typed
        /// before it.
        /// </summary>
        private void TextChanged(String txt, int currentIndex, char k)
        {
            try
            {
                //求取出Phoenix在文本中的最后位置
                int lastStart = txt.LastIndexOf("Phoenix", currentIndex);
                if (lastStart == -1)
                {
                    return;
                }

                string lastW = "";
                string keyword = "";
                if (k == '.')
                {
                    // When a dot was typed, the path runs from "Phoenix" up to but not including
                    // that dot. For "Phoenix.G." with the caret at 10, Substring(0, 9) gives
                    // "Phoenix.G".
                    keyword = txt.Substring(lastStart, currentIndex - lastStart - 1);
                }
                else
                {
                    int lastEnd = txt.LastIndexOf(".", currentIndex);
                    if (lastEnd == -1)
                    {
                        return;
                    }
                    // lastW is the partial word after the last dot. For "Phoenix.G.Ax" with the
                    // caret at 12, lastEnd is 9, lastW is "Ax" and keyword is "Phoenix.G".
                    lastW = txt.Substring(lastEnd + 1, currentIndex - lastEnd - 1);
                    keyword = txt.Substring(lastStart, lastEnd - lastStart);
                }
                List<string> complete = GetItems(keyword);

                if (complete == null || complete.Count == 0)
                {
                    // Returns before clearing, so the combo box keeps its old items, although it
                    // is already closed.
                    return;
                }

                comboBox.Items.Clear();

                //添加新查找到的条目
                foreach (string str in complete)
                {
                    if (k == '.')
                    {
                        comboBox.Items.Add(new ComboBoxItem { Content = str });
                    }
                    else if (str.Contains(lastW))
                    {
                        comboBox.Items.Add(new ComboBoxItem { Content = str });
                    }
                }
                // Opens the list only when at least one name passed the filter.
                comboBox.IsDropDownOpen = comboBox.HasItems;             //当cmb第一个有条目是打开cmb显示
            }
            catch
            {
            }
        }

        /// <summary>
        /// 文本框文本更改后的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Closes any open list on every edit, so suggestions show only when TextChanged
            // reopens them.
            comboBox.IsDropDownOpen = false;
            String txt = textBox.Text;              //获得当前文本框的字符串
            if (txt.Length <= 0)
            {
                return;
            }
            if (e.Changes.Count < 0)
            {
                return;
            }

            // Only the first change is examined: if it added characters, processing goes on; if it
            // only removed them, the handler returns. Deletions therefore never open suggestions.
            foreach (TextChange change in e.Changes)          //这个事件可以触发多次,只在当有新字符插入时采取触发动作
            {
                if (change.AddedLength != 0)
                {
                    break;
                }
                else
                {
                    return;
                }
            }
            int currentIndex = textBox.SelectionStart;      //获得当前文本框中插入字符串的位置
            // A caret at 0 has no preceding character to read.
            if (currentIndex < 1)
            {
                return;
            }
            char k = txt[currentIndex - 1];          //获得当前文本框中插入的字符

            TextChanged(txt, currentIndex, k);
        }

        /// <summary>
        /// 控件焦点由textBox至comboBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void textBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Acts only while the suggestion list is open, so in other cases Down keeps its normal
            // text-box behaviour.
            if (e.Key == System.Windows.Input.Key.Down && comboBox.IsDropDownOpen)
            {
                comboBox.Focus();
                // Sends a real Down key press (dwFlags 0) to the now-focused combo box.
                keybd_event(System.Windows.Forms.Keys.Down, 0, 0, 0);      //设置键盘滚轮第一个条目被选中
            }
        }

        /// <summary>
        /// Win32 keybd_event from user32, used only by the Down-arrow handling above.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event", SetLastError = true)]
        public static extern void keybd_event(
                System.Windows.Forms.Keys bVk,//虚拟键值
                byte bScan,// 一般为0
                uint dwFlags,    //这里是整数类型  0 为按下，2为释放
                uint dwExtraInfo  //这里是整数类型 一般情况下设成为 0
        );

        /// <summary>
        /// Places both children on the same full-size rectangle. Because they are not in Children,
        /// they are arranged here explicitly.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            textBox.Arrange(new Rect(arrangeSize));
            comboBox.Arrange(new Rect(arrangeSize));
            return base.ArrangeOverride(arrangeSize);
        }

        /// <summary>
        /// Lets WPF reach the two children through the controls collection for rendering and hit
        /// testing.
        /// </summary>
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
        #region 自动补全功能初始化
        /// <summary>
        /// Creates the fixed root → "Phoenix" → "G" chain; every key from CNC.GetGKeys() is then
        /// hung under "G".
        /// </summary>
        private void Intelligent()
        {
            CompleteRoot = new CompleteEntity();
            CompleteEntity entity = new CompleteEntity() { Content = "Phoenix" };
            CompleteEntity phoenix = new CompleteEntity() { Content = "G" };

            CompleteRoot.Items.Add(entity);
            entity.Items.Add(phoenix);
            List<string> gKeys = CNC.GetGKeys();
            Intel_Type(gKeys, phoenix);
        }

        private void Intel_Type(List<string> list, CompleteEntity com)
        {
            // Splits each key on '.', skips any "Phoenix", "G" or "L" segment wherever it occurs,
            // and nests the other segments under G. Keys with shared prefixes share nodes, so
            // "Phoenix.G.Axis.Pos" and "Phoenix.G.Axis.Vel" both end up under one Axis node.
            foreach (string str in list)       //处理Phoenix.G中的类型
            {
                string[] ss = str.Split('.');
                CompleteEntity target = com;
                foreach (string key in ss)
                {
                    if (key.Equals("Phoenix") || key.Equals("G") || key.Equals("L"))
                    {
                        continue;
                    }
                    Intel_Entity(ref target, key);
                }
            }
        }

        private void Intel_Entity(ref CompleteEntity target, string key)
        {
            // Moves the caller's cursor, passed by ref, to the child named key, and creates that
            // child if it is missing. The loop does not stop early, so if several children share a
            // name, the last one wins.
            bool hc = false;
            foreach (CompleteEntity c in target.Items)
            {
                if (c.Content.Equals(key))  //比较内容
                {
                    target = c;
                    hc = true;
                }
            }
            if (!hc)
            {
                CompleteEntity temp = new CompleteEntity() { Content = key };
                target.Items.Add(temp);
                target = temp;
            }
        }
        #endregion
    }

    //属性元素类
    /// <summary>
    /// 类型属性
    /// </summary>
    public class CompleteEntity
    {
        public CompleteEntity()
        {
            // Items is created here and its setter is private, so every node has a non-null,
            // possibly empty, child list.
            Items = new List<CompleteEntity>();
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 类型属性集合
        /// </summary>
        public List<CompleteEntity> Items { get; private set; }

        /// <summary>
        /// Returns the first child whose Content equals key, using an ordinal case-sensitive
        /// comparison, or null if no child matches.
        /// </summary>
        public CompleteEntity FindItems(string key)
        {
            foreach (CompleteEntity c in Items)
                if (c.Content.Equals(key))
                    return c;
            return null;
        }
    }
}
