/*
 * Binds one element of a list, chosen by an integer index parsed from Member, as one link in a
 * chain of binding models. Init parses the index and subscribes to the list's change events. When
 * the element at that index is replaced, its new value goes to NextModel as its source or, at the
 * end of the chain, to Bubble. SetValue writes back into the list, and the IsSetting flag stops
 * the event raised by that write from echoing back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Bravevia.IMotion.UI
{
    public class CollectionBindingModel : BaseBindingModel
    {
        /// <summary>
        /// Position of the bound element: Member "3" gives Index 3, and a non-numeric Member makes
        /// int.Parse throw in Init.
        /// </summary>
        public int Index { get; private set; }
        public override void Init()
        {
            Index = int.Parse(Member);
            if (Source is IBindingList bindingList) bindingList.ListChanged += BindingList_ListChanged;
            if (Source is INotifyCollectionChanged collection) collection.CollectionChanged += Collection_CollectionChanged;
        }
        public override object GetValue()
        {
            // Returns null when Source is not an IList, and throws when Index is outside the
            // list's range.
            return (Source as IList)?[Index];
        }

        public override void SetValue(object value)
        {
            if (!IsSetting && Source is IList list)
            {
                IsSetting = true;
                try
                {
                    // The element type comes from the list's IList<T>, object for a non-generic list.
                    // For List<double> or double[], "1.5" becomes 1.5.
                    object v = Convert.ChangeType(value, list.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0] ?? typeof(object));
                    list[Index] = v;
                }
                finally
                {
                    IsSetting = false;
                }
            }
        }
        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (!IsSetting)
            {
                // Only an in-place change at the bound position is forwarded. Adds and removes are
                // ignored, so after an insertion before Index this model reads whatever element
                // now sits there.
                if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == Index)
                {
                    IsSetting = true;
                    object value = GetValue();
                    if (NextModel != null) NextModel.SetSource(value);
                    else { Bubble(value); }
                    IsSetting = false;
                }
            }
        }
        private void Collection_CollectionChanged(object sender,NotifyCollectionChangedEventArgs e)
        {
            if (!IsSetting)
            {
                // Mirrors the IBindingList path: only a Replace starting at Index is forwarded.
                if (e.Action == NotifyCollectionChangedAction.Replace && e.NewStartingIndex == Index)
                {
                    IsSetting = true;
                    object value = GetValue();
                    if (NextModel != null) NextModel.SetSource(value);
                    else { Bubble(value); }
                    IsSetting = false;
                }
            }
        }

        public override void Dispose()
        {
            if (NextModel != null) NextModel.Dispose();
            if(Source is IBindingList bindingList) bindingList.ListChanged -= BindingList_ListChanged;
            if (Source is INotifyCollectionChanged collection) collection.CollectionChanged -= Collection_CollectionChanged;
        }
    }
}
