/*
 * Shows machining tasks in a WPF DataGrid, each task holding an ordered list of task files, and
 * keeps that list in step with an XML string stored in another member. ListSerializedStringPath
 * names that member, which Framework.Phoenix.GetAccessor resolves; its value is parsed into the
 * list when the path changes and again on Loaded if the string differs from the last one read. The
 * bool and string property setters act as commands: each edits the list in place, renumbers
 * indexes, writes the serialized list back through the accessor, refreshes the view and resets
 * focus. File edits work on the row-details grid named RowDetails_PACK inside the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;


namespace Bravevia.Phoenix.UI.Controls
{
    // RowDetails_PACK 是绑定里面的表绑定的资源id 标记
    [TemplatePart(Name = "RowDetails_PACK", Type = typeof(DataGrid))]
    [Obsolete("已过时",false)]
    public class MachineTaskListDataGrid : DataGrid
    {
        // 序列化的任务列表路径 依赖属性
        public static readonly DependencyProperty ListSerializedStringPathProperty = DependencyProperty.Register(
                                                         "ListSerializedStringPath",
                                                         typeof(string),
                                                         typeof(MachineTaskListDataGrid),
                                                         new UIPropertyMetadata(string.Empty, ListSerializedStringPathPropertyChangedCallback));

        // ListSerializedStringPath属性访问器
        private MemberAccessor listSerializedStringAccessor;

        // 序列化的文件列表
        private string listSerializedString = string.Empty;

        // 加工任务列表
        private List<TaskInfo> list = new List<TaskInfo>();

        /// <summary>
        /// Hooks Loaded so the bound string is read again whenever the control loads, not only when
        /// the path changes.
        /// </summary>
        public MachineTaskListDataGrid()
        {
            // 加载时目标绑定值
            Loaded += MachineTaskListDataGrid_Loaded;
        }

        // 加载时目标绑定值
        private void MachineTaskListDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // listSerializedStringAccessor 序列化列表访问器为空返回
            if (listSerializedStringAccessor == null)
            {
                // A null accessor means the path was never set or did not resolve, so there is
                // nothing to read.
                return;
            }

            // 获取序列化字符串 如获取失败返回
            object value = null;
            // GetMemberValue reports failure by returning false; the grid then keeps its current
            // items.
            if (!listSerializedStringAccessor.GetMemberValue(out value))
            {
                return;
            }

            // 当前值等于序列值时返回
            if (value.ToString().Equals(listSerializedString))
            {
                // Comparing with the last string read skips reparsing when nothing changed, so the
                // existing TaskInfo objects are kept.
                return;
            }

            // 记录序列化数据
            listSerializedString = value.ToString();

            // 反序列化 每次不同都会反序列一次
            SerializedString(listSerializedString);

            // 设置ItemsSource的数据源为list
            ItemsSource = CollectionViewSource.GetDefaultView(list);
        }

        // 获取或设置ListSerializedString属性访问器
        public string ListSerializedStringPath
        {
            get
            {
                return (string)GetValue(ListSerializedStringPathProperty);
            }
            set
            {
                SetValue(ListSerializedStringPathProperty, value);
            }
        }

        //监听依赖属性 ListSerializedString的变化 是否更改  如更改则重细获取ListSerializedString 的字符串反序列化
        private static void ListSerializedStringPathPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // 如果ListSerializedStringPath 为空 则返回
            if (e.NewValue == null)
            {
                // A null path returns early, leaving the previous accessor and list in place.
                return;
            }

            // 转换对象
            MachineTaskListDataGrid machineTaskListDataGrid = d as MachineTaskListDataGrid;

            // 获取对象属性的成员访问器
            machineTaskListDataGrid.listSerializedStringAccessor = Framework.Phoenix.GetAccessor(e.NewValue.ToString());

            // 如果属性访问器为null 返回
            if (machineTaskListDataGrid.listSerializedStringAccessor == null)
            {
                // If the path does not resolve, listSerializedStringAccessor stays null, so Loaded
                // also does nothing until a resolvable path is set.
                return;
            }

            // 否则重新获取值 取得获取的字符串 反序列化
            object value = null;
            // Unlike Loaded, this path does not compare with the cached string: every path change
            // reparses the value.
            if (!machineTaskListDataGrid.listSerializedStringAccessor.GetMemberValue(out value))
            {
                return;
            }

            // 把值取出 来反序列化
            machineTaskListDataGrid.listSerializedString = value.ToString();

            // 反序列化
            machineTaskListDataGrid.SerializedString(machineTaskListDataGrid.listSerializedString);

            // 给 itemsSource 初始化列表
            machineTaskListDataGrid.ItemsSource = CollectionViewSource.GetDefaultView(machineTaskListDataGrid.list);
        }

        // 反序列化的方法
        protected void SerializedString(string value)
        {
            // The text is loaded into an XmlDocument and read back through an XmlNodeReader on its
            // root element, so XmlSerializer receives an already parsed document; the result
            // replaces the list field with a new list.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null XmlResolver stops the loader from fetching external DTDs or entities
                // referenced by the string.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(value);
                XmlNodeReader xnr = new XmlNodeReader(xmlDoc.DocumentElement);
                // The serializer is built for List<TaskInfo>, the same type DeserializeList
                // writes, so the two methods round-trip the same XML shape.
                XmlSerializer TaskSerializer = new XmlSerializer(list.GetType());
                list = (List<TaskInfo>)TaskSerializer.Deserialize(xnr);
                foreach (TaskInfo item in list)
                {
                    // Every deserialized task gets this grid as its OwnerControl before the list
                    // is shown.
                    item.OwnerControl = this;
                }
                // Indexes are renumbered 1 to n from list order, so any Index values carried in
                // the XML are overwritten.
                RerangeTaskIndex();
            }
            catch
            {
                // If loading or deserializing throws, list still refers to the previous list
                // object, which is emptied in place; the caller then binds the grid to that empty
                // list.
                list.Clear();
            }
        }

        // 序列化的方法
        protected string DeserializeList(List<TaskInfo> list)
        {
            // The list is written by XmlSerializer into a memory stream and the resulting bytes
            // are decoded as UTF-8 text; every caller passes the list field.
            XmlSerializer TaskSerializer = new XmlSerializer(list.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                TaskSerializer.Serialize(stream, list);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Write-only trigger: assigning any value, true or false, refreshes the default view of
        /// ItemsSource so in-place edits to list become visible.
        /// </summary>
        public bool Update
        {
            set
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(ItemsSource);
                if (view != null)
                {
                    view.Refresh();
                }
            }
        }

        // 获取当前选中的项 返回可能为null
        private DataGrid GetSelectedItemDetials()
        {
            // SelectedIndex is -1 when no task row is selected.
            if (SelectedIndex == -1)
            {
                return null;
            }
            // ContainerFromIndex returns null when the row's container has not been generated,
            // such as a virtualized row out of view; the details grid is then unreachable.
            DataGridRow dr = (DataGridRow)ItemContainerGenerator.ContainerFromIndex(SelectedIndex);
            if (dr == null)
            {
                return null;
            }
            return FindDetialsDataGrid(dr);
        }

        // 递归查找明细信息
        private DataGrid FindDetialsDataGrid(DependencyObject dr)
        {
            // Depth-first search of the visual tree: the first element named RowDetails_PACK ends
            // the search, and if that element is not a DataGrid the as cast yields null.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dr); i++)
            {
                DependencyObject visualChild = VisualTreeHelper.GetChild(dr, i);

                string name = visualChild.GetValue(FrameworkElement.NameProperty) as string;

                if (name == "RowDetails_PACK")
                {
                    return visualChild as DataGrid;
                }
                else
                {
                    DataGrid subDataGrid = FindDetialsDataGrid(visualChild);

                    if (subDataGrid != null)
                    {
                        return subDataGrid;
                    }
                }
            }
            return null;
        }

        // 获取访问器 将序列化字符串设置到属性绑定
        internal void SetListSerializedStringValue()
        {
            // 获取属性访问器
            MemberAccessor accessor = Framework.Phoenix.GetAccessor(ListSerializedStringPath);

            // 属性访问器为空返回
            if (accessor == null)
            {
                return;
            }

            // 属性访问器有值 序列化字符串
            string serializedString = DeserializeList(list);
            // 设置值
            accessor.SetMemberValue(serializedString);
        }

        // 重新排序列表
        private void RerangeFileIndex(List<TaskFileInfo> list)
        {
            // File indexes are 1-based positions; after removing A from files A, B, C, B and C get
            // FileIndex 1 and 2.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].FileIndex = i + 1;
            }
        }

        // 重新排序列表
        private void RerangeTaskIndex()
        {
            // Task indexes follow the same 1-based rule as file indexes and are used after loading
            // and after deleting a task.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Index = i + 1;
            }
        }

        // 更新显示数据和目标数据
        private void UpdateSourceAndTarget()
        {
            // 设置ListSerializedString 属性的值
            SetListSerializedStringValue();
            // The write-back runs before the refresh, so the bound string already matches the list
            // when the task view redraws.
            Update = true;
        }

        // 获取当前加工文件的信息
        public object CurrentTaskFileInfo
        {
            get
            {
                // Null when no task row is selected, when the details grid cannot be found, or
                // when no file is selected in it.
                if (SelectedIndex == -1)
                {
                    return null;
                }

                // 获取当前项的明细控件
                DataGrid detials = GetSelectedItemDetials();

                if (detials == null || detials.SelectedIndex == -1)
                {
                    return null;
                }

                return detials.SelectedItem;
            }
        }

        // 加工段上移
        public bool TaskFileInfoUp
        {
            set
            {
                // Every exit from try, including the early returns for false or no selection and
                // the catch, still runs finally, so each assignment writes the list back and
                // resets focus.
                try
                {
                    // 若值为假 直接返回
                    if (!value)
                    {
                        return;
                    }

                    // 获取当前项的明细控件
                    DataGrid detials = GetSelectedItemDetials();

                    // 若明细控件为空 返回
                    if (detials == null)
                    {
                        return;
                    }

                    // 获取当前选中行的数据
                    TaskFileInfo item = detials.SelectedItem as TaskFileInfo;
                    // 获取当前选中行的索引
                    int index = detials.SelectedIndex;
                    // 首行 返回
                    if (index == 0)
                    {
                        // Row 0 cannot move up; with no file selected the index is -1, the Insert
                        // below throws, and the catch absorbs it.
                        return;
                    }
                    // 插入数据到上一行
                    (SelectedItem as TaskInfo).TaskFiles.Insert(index - 1, item);
                    // 删除当前行
                    (SelectedItem as TaskInfo).TaskFiles.RemoveAt(index + 1);
                    // 重排行索引
                    RerangeFileIndex((SelectedItem as TaskInfo).TaskFiles);
                    // 刷新数据
                    ICollectionView view = CollectionViewSource.GetDefaultView(detials.ItemsSource);
                    // TaskFiles is edited in place, so the details view is refreshed to redraw
                    // rows in the new order.
                    if (view != null)
                    {
                        view.Refresh();
                    }
                }
                catch
                {
                    return;
                }
                finally
                {
                    // 设置ListSerializedString 属性的值
                    SetListSerializedStringValue();

                    DataGridFocus();
                }
            }
        }

        // 加工端下移
        public bool TaskFileInfoDown
        {
            set
            {
                // As in TaskFileInfoUp, finally runs on every path, including an assignment of
                // false.
                try
                {
                    // 若值为假 直接返回
                    if (!value)
                    {
                        return;
                    }
                    // 获取当前项的明细控件
                    DataGrid detials = GetSelectedItemDetials();

                    // 若明细控件为空 返回
                    if (detials == null)
                    {
                        return;
                    }
                    // 获取当前选中行的数据
                    TaskFileInfo item = detials.SelectedItem as TaskFileInfo;
                    // 获取当前选中行的索引
                    int index = detials.SelectedIndex;
                    // 末行 返回
                    if (index == detials.Items.Count - 1)
                    {
                        // The last row cannot move down.
                        return;
                    }
                    // 更新数据
                    // 删除当前行
                    (SelectedItem as TaskInfo).TaskFiles.RemoveAt(index);
                    // 插入数据到下一行
                    (SelectedItem as TaskInfo).TaskFiles.Insert(index + 1, item);

                    // 更新数据
                    // 重排行索引
                    RerangeFileIndex((SelectedItem as TaskInfo).TaskFiles);
                    // 刷新数据
                    ICollectionView view = CollectionViewSource.GetDefaultView(detials.ItemsSource);
                    // Remove before insert: with A, B, C and A at 0, removing gives B, C and
                    // inserting A at 1 gives B, A, C; the details view is then refreshed.
                    if (view != null)
                    {
                        view.Refresh();
                    }
                }
                catch
                {
                    return;
                }
                finally
                {
                    // 设置ListSerializedString 属性的值
                    SetListSerializedStringValue();

                    DataGridFocus();
                }
            }
        }

        // 添加一个加工任务
        public bool AddTask
        {
            set
            {
                try
                {
                    // 若值为假 直接返回
                    if (!value)
                    {
                        return;
                    }
                  
                    // The new task takes Index count + 1, keeping 1-based numbering without a
                    // renumbering pass; finally writes the list back and refreshes the task view.
                    TaskInfo item = new TaskInfo();
                    item.Index = list.Count + 1;
                    list.Add(item);
                }
                catch
                {
                    return;
                }
                finally
                {
                    //设置 更新数据
                    UpdateSourceAndTarget();
                    DataGridFocus();
                }
            }
        }

        // 添加一个加工文件
        public string AddTaskFile
        {
            set
            {
                // value is a file path; a blank path or no selected task adds nothing, but finally
                // still writes the list back.
                try
                {                 
                    // 添加加工文件
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return;
                    }

                    if (SelectedIndex == -1)
                    {
                        return;
                    }

                    TaskFileInfo fileInfo = new TaskFileInfo();

                    fileInfo.FilePath = value;

                    // 获取当前加工任务
                    TaskInfo current = SelectedItem as TaskInfo;

                    // 设置加工文件索引
                    fileInfo.FileIndex = current.TaskFiles.Count + 1;

                    // FileIndex was set to count + 1 before adding, continuing the 1-based file
                    // numbering.
                    current.TaskFiles.Add(fileInfo);
                }
                catch
                {
                    return;
                }
                finally
                {
                    //设置 更新数据
                    UpdateSourceAndTarget();
                    DataGridFocus();
                }
            }
        }

        // 删除加工任务
        public bool DeleteTask
        {
            set
            {
                try
                {
                    // 若值为假 直接返回
                    if (!value)
                    {
                        return;
                    }

                    list.Remove(SelectedItem as TaskInfo);

                    // Tasks after the removed one shift up, so they are renumbered from 1.
                    RerangeTaskIndex();
                }
                catch
                {
                    return;
                }
                finally
                {
                    // 设置ListSerializedString 属性的值
                    UpdateSourceAndTarget();
                    DataGridFocus();
                }
            }
        }

        // 删除加工文件
        public bool DeleteTaskFile
        {
            set
            {
                try
                {
                    // 若值为假 直接返回
                    if (!value)
                    {
                        return;
                    }
                    // 获取当前项的明细控件
                    DataGrid detials = GetSelectedItemDetials();

                   
                    // Both a found details grid and a selected file in it are needed before
                    // anything is removed.
                    if (detials == null)
                    {
                        return;
                    }

                    // 如果没有选中返回
                    if (detials.SelectedIndex == -1)
                    {
                        return;
                    }

                    (SelectedItem as TaskInfo).TaskFiles.Remove(detials.SelectedItem as TaskFileInfo);
                    // 重排行索引
                    RerangeFileIndex((SelectedItem as TaskInfo).TaskFiles);
                }
                catch
                {
                    return;
                }
                finally
                {
                    // Runs after every assignment, writing the list back and refreshing the task
                    // view; the details view itself is not refreshed here.
                    UpdateSourceAndTarget();
                    DataGridFocus();
                }
            }
        }

        // 设置焦点
        private void DataGridFocus()
        {
            // 换焦点到datagrid
            this.Focus();
            // 换焦点到选全任务
            DataGrid detials = GetSelectedItemDetials();
            // Focus goes to the outer grid first and then, when a details grid is found, moves
            // into it, so file edits leave keyboard focus on the file rows.
            if (detials != null)
            {
                detials.Focus();
            }
        }
    }
}
