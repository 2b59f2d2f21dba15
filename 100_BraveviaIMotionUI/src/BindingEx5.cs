/*
 * Binds one element of a list, addressed by a path such as "[2].Name", and optionally a component
 * property. The first constructor reads the bracketed index from the path and subscribes to the
 * list's change events. When the path continues past the first dot, it also builds a chained Next
 * binding on the element's remaining path and listens for that binding's PopUpValueChanged. The
 * second constructor runs the first, then resolves and watches the component property and pushes
 * the initial value into it. Dispose detaches the list handlers before handing off to the base.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public class BindingEx5 : BindingEx4
    {
        /// <summary>
        /// 下标
        /// </summary>
        public int Index { get; protected set; } = 0;

        /// <summary>
        /// 构造
        /// <para>
        /// 数据集 _ DataSource.DataPath =  PropInfo
        /// </para>
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataPath"></param>
        public BindingEx5(IList dataSource, string dataPath)
        {
            //指定数据
            DataSource = dataSource;
            DataPath = dataPath;

            // For example, "[2].Name" splits to "[2]", which is trimmed to "2", so Index is 2. A
            // first segment that is not a bracketed integer, such as "Items", makes int.Parse
            // throw.
            Index = int.Parse(DataPath.Split('.')[0].TrimStart('[').TrimEnd(']'));
            //监听自组织集合变化
            if (dataSource is IBindingList iBindingList)
            {
                iBindingList.ListChanged += BindingList_ListChanged;
            }
            //监听非自组织集合变化
            if (dataSource is INotifyCollectionChanged iN)
            {
                iN.CollectionChanged += Collection_CollectionChanged;
            }

            //子级
            if (DataPath.IndexOf(".") < 0) return;
            //获取临时值
            var tmpValue = GetTempValue();
            if (tmpValue != null)
            {
                // The child sees only the text after the first dot, so "[2].Name" hands it "Name".
                Next = NewInstance(tmpValue, DataPath.Substring(DataPath.IndexOf('.') + 1));
                Next.PopUpValueChanged += Next_PopValueChanged;
            }
        }

        /// <summary>
        /// 构造
        /// <para>
        /// 数据集 _ DataSource.DataPath = (ControlPropInfo.Value.PropInfo → Component.ControlPropInfo) 
        /// </para>
        /// </summary>
        /// <param name="component"></param>
        /// <param name="propertyName"></param>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public BindingEx5(IBindableComponent component, string propertyName, IList dataSource, string dataMember) : this(dataSource, dataMember)
        {
            //指定控件
            ControlPropInfo = TypeDescriptor.GetProperties(Component = component).Find(propertyName, false);
            // The chained constructor has already set DataSource, Index and Next by this point. An
            // unknown propertyName makes Find return null, and this line then throws.
            ControlPropInfo.AddValueChanged(Component, OnControlValueChanged);

            //更新控件
            SetControlValue();
        }

        /// <summary>
        /// 获取临时值
        /// </summary>
        /// <returns></returns>
        protected override object GetTempValue()
        {
            // Returns null when the list has too few items (Count 2 with Index 2 gives null) or
            // DataSource is not an IList. In that case the constructor builds no child.
            return DataSource is IList iList ? (iList.Count > Index ? iList[Index] : null) : null;
        }

        /// <summary>
        /// 响应自组织集合变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Every branch only breaks, so IBindingList notifications change nothing in this
            // binding.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset: break;
                case ListChangedType.ItemAdded: break;
                case ListChangedType.ItemDeleted: break;
                case ListChangedType.ItemMoved: break;
                case ListChangedType.ItemChanged: break;
                default: break;
            }
        }

        /// <summary>
        /// 响应非自组织集合变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add: break;
                case NotifyCollectionChangedAction.Remove: break;
                case NotifyCollectionChangedAction.Replace:
                    // Only a replacement at exactly this element's index is forwarded. Adds,
                    // removes or moves that shift the element to another index are not tracked.
                    if (e.NewStartingIndex == Index) OnValueChanged(sender, e);
                    break;
                case NotifyCollectionChangedAction.Move: break;
                case NotifyCollectionChangedAction.Reset: break;
                default: break;
            }
        }

        public override void Dispose()
        {
            //注销自组织集合变化
            if (DataSource is IBindingList iBindingList)
            {
                iBindingList.ListChanged -= BindingList_ListChanged;
            }
            //注销非自组织集合变化
            if (DataSource is INotifyCollectionChanged iN)
            {
                iN.CollectionChanged -= Collection_CollectionChanged;
            }
            // The handlers are removed first, so the list stops calling into this object before
            // base.Dispose runs.
            base.Dispose();
        }
    }
}
