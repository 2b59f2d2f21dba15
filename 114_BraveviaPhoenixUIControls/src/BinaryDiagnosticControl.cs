/*
 * A WPF control that shows one button and one BinaryWaveControl per channel, backed by a
 * BinaryDiagnosis built with SupportedCount items. During initialization, InitPaths looks up one
 * path-holder variable per channel from Lua. It first tries a Phoenix.L. table that has ParaTable
 * and BinaryPathes, and otherwise falls back to Phoenix.G. paths. Each channel index i is kept
 * aligned across ParaPathList, ContextList and MonitoredItems. When the template is applied, the
 * control builds the buttons, bound to item Name, and the waves, bound to item Buffer. Clicking a
 * button opens an input dialog to change that channel's path, and a duplicate name is rolled back.
 * The write-only properties SampleEnabled, Clean, Cancel and AddItem act as commands.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Documents;
using System.ComponentModel;
using System.Windows.Data;
using System.IO;

using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using LuaNet;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 二进制诊断控件
    /// </summary>
    [TemplatePart(Name = "Part_Buttons", Type = typeof(StackPanel))]  //模板部
    [TemplatePart(Name = "Part_Waves", Type = typeof(StackPanel))]
    public class BinaryDiagnosticControl : Control
    {
        /// <summary>
        /// This field is created in InitFeilds and stays null until OnInitialized runs, which is
        /// why OnSampleIntervalChanged checks it.
        /// </summary>
        private BinaryDiagnosis BinaryItems;
        private StackPanel buttonPanel;
        private StackPanel wavePanel;

        /// <summary>
        /// The value -1 means no channel button has taken focus yet, and Cancel then does nothing.
        /// OnButtonFocused sets it from the button's Tag.
        /// </summary>
        private int SelectedIndex = -1;
        /// <summary>
        /// This list holds one entry per channel, in index order. An entry is null where the
        /// channel's path holder could not be found.
        /// </summary>
        private List<ParameterContext> ContextList = new List<ParameterContext>();
        /// <summary>
        /// These are the Content bindings of the buttons, kept so that UpdatePathes can make them
        /// re-read Name after load.
        /// </summary>
        private List<BindingExpression> BindingExpressionList = new List<BindingExpression>();
        /// <summary>
        /// This is a Lua table whose Desc and Name entries InitFeilds copies into every channel
        /// context. It is set from ParaTable or from DescTableName.
        /// </summary>
        private object paraTable;
        private List<string> ParaPathList;


        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            // OnApplyTemplate indexes BinaryItems.MonitoredItems, so it relies on InitFeilds
            // having created them here.
            base.OnInitialized(e);
            InitFeilds();

        
            Loaded += (obj, arg) =>
            {
                // Paths are re-read once the control is loaded, so that values assigned to the
                // holders after initialization still appear.
                UpdatePathes();
            };
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdatePathes() {


            // Each item first re-reads its path from its DatePath holder, and then every button
            // binding refreshes so the new Names are shown.
            foreach (MonitoredBinaryItem item in BinaryItems.MonitoredItems)
            {
                item.UpdatePath();
            }

            foreach (BindingExpression item in BindingExpressionList) {
                item.UpdateTarget();
            }
        }

        /// <summary>
        /// override OnApplyTemplate获取控件的内容
        /// 控件样式模板应用
        /// </summary>
        #region 窗体表单处理

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Template == null)
                return;

            // The template must supply both named StackPanels.
            buttonPanel = Template.FindName("Part_Buttons", this) as StackPanel;
            wavePanel = Template.FindName("Part_Waves", this) as StackPanel;

            buttonPanel.Margin = new Thickness(0, 40, 0, 0);    //调整Buttons位置
            // BinaryItems was built with SupportedCount items in InitFeilds, so index i stays in
            // range as long as SupportedCount has not grown since then.
            for (int i = 0; i < SupportedCount; i++)
            {
                Button btn = new Button();
                btn.Height = 30;
                btn.Margin = new Thickness(1);
                // The Tag holds the channel index; OnButtonClick and OnButtonFocused parse it back
                // to find the channel.
                btn.Tag = i;

                Binding nameBinding = new Binding();
                nameBinding.Source = BinaryItems.MonitoredItems[i];
                nameBinding.Path = new PropertyPath("Name");
                btn.SetBinding(Button.ContentProperty, nameBinding);

                Binding styleBinding = new Binding();
                styleBinding.Source = this;
                // Every button binds its Style to this control's ButtonStyle, so changing that
                // property restyles all buttons.
                styleBinding.Path = new PropertyPath("ButtonStyle");
                btn.SetBinding(Button.StyleProperty, styleBinding);

                btn.Click += new RoutedEventHandler(btn_Click);
                btn.GotFocus += new RoutedEventHandler(OnButtonFocused);

                buttonPanel.Children.Add(btn);

                BindingExpressionList.Add(BindingOperations.GetBindingExpression(btn, Button.ContentProperty));
            }

            wavePanel.Margin = new Thickness(0, 40, 0, 0);
            for (int i = 0; i < SupportedCount; i++)
            {
                BinaryWaveControl wave = new BinaryWaveControl();
                wave.Height = 30;
                wave.Margin = new Thickness(1);

                Binding bufBinding = new Binding();
                bufBinding.Source = BinaryItems.MonitoredItems[i];
                bufBinding.Path = new PropertyPath("Buffer");
                // Each wave is bound to its item's Buffer. The item raises a "Buffer" change after
                // each timer flush, which makes the binding push the collection again.
                wave.SetBinding(BinaryWaveControl.BufferProperty, bufBinding);

                wavePanel.Children.Add(wave);
            }
        }

        /// <summary>
        /// 按钮Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, RoutedEventArgs e) {
            // The click is forwarded with null event args, which OnButtonClick does not read.
            OnButtonClick(sender, null);
        }

        #endregion

        /// <summary>
        /// 添加二进制量
        /// </summary>
        /// <param name="itemPath">待添加的路径</param>
        public void AddBinaryItem(string itemPath)
        {
            // The method fills the first channel whose context exists but holds no non-blank
            // value. For contexts ["a", "", null], index 0 is skipped as used, index 1 is filled,
            // and index 2 is never reached.
            string tempValue = string.Empty;//为了插入二进制量而临时创建的变量 
            bool isAdded = false;
            for (int i = 0; i < ContextList.Count; i++)
            {
                if (ContextList[i] == null)
                    continue;

                // Channels that already hold a non-blank path are skipped.
                if (ContextList[i].Value != null && !string.IsNullOrWhiteSpace(ContextList[i].Value.ToString()))
                    continue;

                string dummy = string.Empty;
                // Because of the check above, the saved value is always empty or blank, so a
                // rollback returns the channel to free.
                tempValue = ContextList[i].Value == null ? string.Empty : ContextList[i].Value.ToString();//保存当前ContextList[i]的值
                ContextList[i].SetValue(itemPath, ref dummy);//修改赋值为新插入的值

                // UpdatePath reads the newly written holder, so Name now reflects the new path
                // before the duplicate check.
                BinaryItems.MonitoredItems[i].UpdatePath();
                string name = BinaryItems.MonitoredItems[i].Name;
                // If the new name matches another channel, the old value is written back and the
                // item is reloaded.
                if (!string.IsNullOrWhiteSpace(name) && !CheckName(name))
                {
                    Log.Information(Localizer.LS("UI.Controls.ObjectWasMonitorPleaseSelectOther", "对象已被监测，请选择其他对象。"));
                    ContextList[i].SetValue(tempValue, ref dummy);
                    BinaryItems.MonitoredItems[i].UpdatePath();

                }
                // isAdded is set even after a rollback, so the "no channel available" message
                // appears only when no free slot exists at all.
                isAdded = true;
                break;

            }

            if (!isAdded)
            {
                Log.Information(Localizer.LS("UI.Controls.NotHaveMonitorRoad", "无剩余的监测通道可用，需要调整请切换到诊断页面"));
            }
        }

        #region 控件初始化
        /// <summary>
        /// 初始化字段
        /// </summary>
        private void InitFeilds() {

            BinaryItems = new BinaryDiagnosis(SupportedCount);
            // The dependency property value is pushed into the diagnosis, which rounds it. The
            // rounded value is then written back, for example 250 on a 100 ms timer becomes 300.
            // The write-back re-enters OnSampleIntervalChanged, which finds the two values equal
            // and returns.
            BinaryItems.SampleInterval = SampleInterval;

            SampleInterval = BinaryItems.SampleInterval;

            // The argument is only a capacity; the list starts empty and InitPaths appends one
            // entry per channel.
            ParaPathList = new List<string>(SupportedCount);//临时定义一个List

            InitPaths();


            // InitPaths returns early in design mode or when LuaPath is blank, leaving this list
            // empty. Blank placeholders keep ParaPathList[i] valid below. ContextList stays empty
            // in that case, but it is indexed only for non-blank paths.
            if (ParaPathList.Count == 0)
            {
                for (int i = 0; i < SupportedCount; i++)
                {
                    ParaPathList.Add(string.Empty);
                }

            }


            Dictionary<object, object> KVtmp;//声明KeyValue ValuePaired tmp
            // The table items are read through Lua.GetTableItems first, and through
            // LuaRuntime.MainLua only if that call returns null.
            if (Lua.GetTableItems(paraTable) != null)
            {
                KVtmp = Lua.GetTableItems(paraTable);
            }
            else
            {
                KVtmp = LuaRuntime.MainLua.GetTableItems(paraTable);

            }

            // With no Desc/Name table the defaults stay, and DatePath is still assigned below.
            if (KVtmp == null)
                KVtmp = new Dictionary<object, object>();

            // Only the keys Desc and Name are used. Other keys, null values and blank values are
            // skipped, so the empty defaults in name and desc remain.
            foreach (KeyValuePair<object, object> keyValue in KVtmp)
            {
                if (keyValue.Value == null)
                    continue;

                string key = keyValue.Key.ToString();
                string value = keyValue.Value.ToString();

                if (string.IsNullOrWhiteSpace(value))
                    continue;

                switch (key)
                {
                    case "Desc":
                        desc = value;
                        break;
                    case "Name":
                        name = value;
                        break;
                }
            }

            for (int i = 0; i < BinaryItems.MonitoredItems.Count; i++)
            {
                MonitoredBinaryItem item = BinaryItems.MonitoredItems[i];
                string path = ParaPathList[i];

                if (!string.IsNullOrWhiteSpace(path))
                {
                    // DatePath names the holder variable, and UpdatePath reads it to set the
                    // item's Path, Name and accessor.
                    item.DatePath = path;
                    item.UpdatePath();
                    if (ContextList[i] != null)
                    {
                        // Every channel that has a context receives the same Name and Desc taken
                        // from the para table.
                        ContextList[i].Name = name;
                        ContextList[i].Desc = desc;
                    }
                }
                 
                string itemName = item.Name;
                // Duplicate names are resolved in index order. If items 0 and 1 are both "X", then
                // item 0 counts 2 and is cleared, and item 1 then counts 1 and keeps its path.
                if (!CheckName(itemName))
                {
                    item.ClearPath();
                }
            }
        }

        /// <summary>
        /// 初始化二进制量路径
        /// </summary>
        private void InitPaths() {
            // In the designer no Lua runtime lookup is made, so the lists stay empty.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            if (string.IsNullOrWhiteSpace(LuaPath))
                return;


            string luaTablepath = this.LuaPath;
            bool isValidLua = false;

            // Only a LuaPath without the Phoenix prefix tries the Phoenix.L. table. A path that
            // already starts with "Phoenix" goes straight to the global branch below.
            if (!luaTablepath.StartsWith("Phoenix")) {

                luaTablepath = "Phoenix.L." + luaTablepath;

                object luaObj = Bravevia.Phoenix.Framework.Phoenix.GetObject(luaTablepath); //获取luaObj中路径的值
               
                if (luaObj != null)
                {
                    if (LuaNet.NLua.IsLuaTable(luaObj))//判断是否为Lua表
                    {
                        // paraTable is assigned as soon as ParaTable is found, even if
                        // BinaryPathes turns out to be missing.
                        object _ptable = Bravevia.Phoenix.Framework.LuaRuntime.MainLua.FindTable(luaObj, "ParaTable");
                        if (_ptable != null)
                        {
                            if (LuaNet.NLua.IsLuaTable(_ptable))
                            {
                                paraTable = _ptable;

                                object _binarypathes = Bravevia.Phoenix.Framework.LuaRuntime.MainLua.FindTable(luaObj, "BinaryPathes");
                                if (_binarypathes != null)
                                {
                                    if (LuaNet.NLua.IsLuaTable(_binarypathes))
                                    {
                                        isValidLua = true;

                                        Dictionary<object, object> keys = Bravevia.Phoenix.Framework.LuaRuntime.MainLua.GetTableItems(_binarypathes);

                                        // Entries are looked up with a double key. For i = 2 the
                                        // key is 2.0 and the path is
                                        // "Phoenix.L.<LuaPath>.BinaryPathes[2]".
                                        for (int i = 0; i < this.BinaryItems.MonitoredItems.Count; i++)
                                        {
                                            string path = luaTablepath + ".BinaryPathes[" + i.ToString() + "]";
                                            double key = i;
                                            if (!keys.ContainsKey(key))
                                            {
                                                // A missing entry still adds a blank path and a null
                                                // context, so indexes stay aligned with
                                                // MonitoredItems.
                                                LogService.Log.Error(string.Format("Invalid Lua Table, Can not found item:{0}.", path), "BinaryDiagosticControl.OnInitialized.");
                                                ParaPathList.Add(string.Empty);
                                                ContextList.Add(null);
                                            }
                                            else
                                            {
                                                ParaPathList.Add(path);
                                                ContextList.Add(ParameterContext.Create(path));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // The Phoenix.L. branch appends entries only when it also sets isValidLua, so both
            // lists are still empty when this fallback starts.
            if (!isValidLua) {

                luaTablepath = this.LuaPath;
                if (!luaTablepath.StartsWith("Phoenix"))
                {
                    luaTablepath = "Phoenix.G." + luaTablepath;
                }

                for (int i = 0; i < this.BinaryItems.MonitoredItems.Count; i++)
                {

                    // For a LuaPath of "Foo", the path for channel 0 is
                    // "Phoenix.G.Foo.BinaryPathes[0]".
                    string path = string.Format("{0}.BinaryPathes[{1}]", luaTablepath, i);
                    if (Bravevia.Phoenix.Framework.Phoenix.GetObject(path) == null)
                    {
                        #region 错误信号判断
                        
                        // An unresolved holder is logged as an error and the channel is left
                        // empty.
                        LogService.Log.Error(string.Format("Invalid Path, Can not found item:{0}.", path), "BinaryDiagosticControl.OnInitialized.");
                        #endregion
                        ParaPathList.Add(string.Empty);
                        ContextList.Add(null);

                    }
                    else
                    {
                        ParaPathList.Add(path);
                        ContextList.Add(ParameterContext.Create(path));
                    }

                }
            // DescTableName is consulted only in this fallback branch. It replaces paraTable only
            // when it names an existing Lua table.
            if (!string.IsNullOrWhiteSpace(DescTableName))
                {
                    object table = LuaRuntime.MainLua[DescTableName];  //获取Lua变量
                    if (table == null || !LuaNet.NLua.IsLuaTable(table))
                        return;

                    paraTable = table;
                }
            }

        }
        #endregion


        /// <summary>
        /// 更新Path路径
        /// </summary>
        /// <param name="index"></param>
        private void UpdatePath(int index){

            // This refreshes a single channel from its holder.
            this.BinaryItems.MonitoredItems[index].UpdatePath();
        }

        /// <summary>
        /// 按钮Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnButtonClick(object sender, RoutedEventArgs args) {
            Button btn = sender as Button;

            if (btn == null)
                return;

            int index = -1;
            // Tag was stored as an int when the buttons were built, so this parse normally
            // succeeds.
            if (!int.TryParse(btn.Tag.ToString(), out index))
                
            {
                return;
            }

            // Channels without a context, or whose context value is null, do not open the input
            // dialog.
            if (index < 0 || index >= ContextList.Count || ContextList[index] == null || ContextList[index].Value == null)
            {
                return;
            }

            // The current path is saved so that a duplicate name can be rolled back.
            string oldPath = ContextList[index].Value.ToString();
            // The item is refreshed only when the input call returns true.
            if (ControlsInput.InputLuaValue(OwnerWindow, ContextList[index], "")){
                BinaryItems.MonitoredItems[index].UpdatePath();
                // DataManager.Update is given the context's Path after the edit.
                DataManager.Update(ContextList[index].Path); //更新ContextList[index]的路径

                string name = BinaryItems.MonitoredItems[index].Name;
                if (!string.IsNullOrWhiteSpace(name) && !CheckName(name))
                {
                    string dummy = string.Empty;
                    Log.Information(Localizer.LS("UI.Controls.ObjectWasMonitorPleaseSelectOther", "对象已被监测，请选择其他对象。"));
                    
                    ContextList[index].SetValue(oldPath,ref dummy); //恢复原路径
                    BinaryItems.MonitoredItems[index].UpdatePath();
                }
            }
        }

        /// <summary>
        /// 名称检查
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool CheckName(string name)
        {
            // Blank names always pass, so several empty channels never count as duplicates.
            if (string.IsNullOrWhiteSpace(name))
                return true;

            // The count includes the item being checked. With names ["A", "B", "A"],
            // CheckName("A") reaches 2 and returns false; the loop stops as soon as the count
            // passes 1.
            int count = 0;
            foreach (MonitoredBinaryItem item in BinaryItems.MonitoredItems)
            {
                if (item.Name == name)
                    count++;
                if (count > 1)
                    break;
            }

            if (count > 1)
                return false;

            return true;
        }

        /// <summary>
        /// 按钮Focused事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnButtonFocused(object sender, RoutedEventArgs args)
        {
            Button btn = sender as Button;

            if (btn == null)
                return;

            // int.TryParse sets SelectedIndex to 0 if the Tag cannot be parsed.
            int.TryParse(btn.Tag.ToString(), out SelectedIndex);
        }

   
        /// <summary>
        /// 主窗口获取
        /// </summary>
        private Window ownerWindow;

        /// <summary>
        /// 父窗口
        /// </summary>
        private Window OwnerWindow
        {
            get
            {
                // The control walks the logical Parent chain and caches the first Window it finds.
                // The result stays null if no Window is found, and the search is repeated on each
                // read until one is.
                if (ownerWindow == null)
                {
                    FrameworkElement parent = Parent as FrameworkElement;

                    while (parent != null)
                    {
                        if (parent is Window)
                        {
                            ownerWindow = parent as Window;
                            break;
                        }
                        parent = parent.Parent as FrameworkElement;
                    }
                }

                return ownerWindow;
            }
        }

        /// <summary>
        /// 是否采样
        /// </summary>
        private bool sampleEnabled;
        /// <summary>
        /// 属性 
        /// </summary>
        public bool SampleEnabled
        {
            get
            {
                return sampleEnabled;
            } 
            set  //判断采样状态：开或关
            {
                // Start and Stop on BinaryDiagnosis ignore repeated calls, so setting the same
                // value twice is harmless.
                if (value)
                {
                    BinaryItems.Start();
                }
                else
                {
                    BinaryItems.Stop();
                }

                sampleEnabled = value;
            } 

        }

        /// <summary>
        /// 清除
        /// </summary>
        public bool Clean {
            // This is a write-only command: true empties every channel's samples, and false does
            // nothing.
            set {
                if (!value)
                    return;

                BinaryItems.Clear();
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public bool Cancel
        {
            set
            {
                if (!value)
                    return;

                // Cancel clears the path of the last focused channel, then stops sampling if no
                // channel has a value left.
                if (SelectedIndex == -1)
                    return;
                
                BinaryItems.MonitoredItems[SelectedIndex].ClearPath();
                
                CheckSampleCount();
            }
        }

        private void CheckSampleCount()
        {
            // The method counts contexts with a non-blank value; when none remain, SampleEnabled
            // is set to false, which stops the timers.
            int count = 0;
            foreach (ParameterContext item in ContextList)
            {   //统计有值的监测项个数
                if (item != null && item.Value != null && !string.IsNullOrWhiteSpace(item.Value.ToString()))
                {
                    count++;
                }
            }

            if (count == 0)
            {
                SampleEnabled = false;
            }

        }

        /// <summary>
        /// 添加项
        /// </summary>
        public string AddItem
        {
            // Assigning a path to this write-only property places it in the first free channel.
            set { AddBinaryItem(value); }
        }
        /// <summary>
        /// 支持的监测项个数
        /// </summary>
        public int SupportedCount
        {
            get { return (int)GetValue(SupportedCountProperty); }
            set { SetValue(SupportedCountProperty, value); }
        }
        /// <summary>
        /// No default is registered, so the value is 0 unless it is set before OnInitialized. At 0
        /// the diagnosis has no items and the control shows no buttons or waves.
        /// </summary>
        public static readonly DependencyProperty SupportedCountProperty =
            DependencyProperty.Register("SupportedCount", typeof(int), typeof(BinaryDiagnosticControl));


        /// <summary>
        /// 网格是否显示
        /// </summary>
        public bool IsGridShow
        {
            get { return (bool)GetValue(IsGridShowProperty); }
            set { SetValue(IsGridShowProperty, value); }
        }
        public static readonly DependencyProperty IsGridShowProperty =
            DependencyProperty.Register("IsGridShow", typeof(bool), typeof(BinaryDiagnosticControl));

        #region 窗体属性定义


        /// <summary>
        /// 采样间隔
        /// </summary>
        public double SampleInterval
        {
            get { return (double)GetValue(SampleIntervalProperty); }
            set { SetValue(SampleIntervalProperty, value); }
        }


        /// <summary>
        /// 采样间隔依赖属性
        /// </summary>
        public static readonly DependencyProperty SampleIntervalProperty =
            DependencyProperty.Register("SampleInterval", typeof(double), 
            typeof(BinaryDiagnosticControl), new PropertyMetadata(100.0, OnSampleIntervalChanged));


        /// <summary>
        /// 采样间隔更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void OnSampleIntervalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            BinaryDiagnosticControl control = sender as BinaryDiagnosticControl;

            if (control == null)
                return;

            if (control.BinaryItems == null)
                return;

            // The rest of the callback runs only after BinaryItems exists. Earlier changes are
            // picked up by InitFeilds.
            double interval = (double)args.NewValue;
            BinaryDiagnosis diagnosis = control.BinaryItems;

            // object.Equals compares the two boxed doubles by value. This stops the re-entry
            // caused by the write-back below.
            if (object.Equals(diagnosis.SampleInterval, interval))
                return;

            diagnosis.SampleInterval = interval;
            // The diagnosis's rounded or kept value is written back. A rejected value such as 0
            // leaves the diagnosis unchanged, and this line then restores the property to the old
            // value.
            control.SetValue(SampleIntervalProperty, diagnosis.SampleInterval);
        }

        /// <summary>
        /// LuaTable路径
        /// </summary>
        public string LuaPath
        {
            get { return (string)GetValue(LuaPathProperty); }
            set { SetValue(LuaPathProperty, value); }
        }
        /// <summary>
        /// LuaPath is read only by InitPaths during initialization.
        /// </summary>
        public static readonly DependencyProperty LuaPathProperty =
            DependencyProperty.Register("LuaPath", typeof(string), typeof(BinaryDiagnosticControl));


        /// <summary>
        /// 按钮样式
        /// </summary>
        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }
        public static readonly DependencyProperty ButtonStyleProperty =
            DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(BinaryDiagnosticControl));

        #endregion

        /// <summary>
        /// These hold the Name and Desc read from the para table, and default to empty when the
        /// table has neither.
        /// </summary>
        private string name = string.Empty;
        private string desc = string.Empty;
        /// <summary>
        /// LuaTable变量名
        /// </summary>
        public string DescTableName
        {
            get { return (string)GetValue(DescTableNameProperty); }
            set { SetValue(DescTableNameProperty, value); }
        }
        /// <summary>
        /// The default is empty, which skips the DescTableName lookup in InitPaths.
        /// </summary>
        public static readonly DependencyProperty DescTableNameProperty =
            DependencyProperty.Register("DescTableName", typeof(string), typeof(BinaryDiagnosticControl), new UIPropertyMetadata(string.Empty));

    }
}
