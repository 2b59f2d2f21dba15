/*
 * Named typed values, each built with an option object that supplies its default.
 * CreatePhoenixItem turns a typed item into the untyped PhoenixModItem, and the List extension
 * stores that result so one list can hold items of different T.
 */
using System;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// lualibrary使用<br />
    /// annotation:lua使用example<br />
    /// ---@param builder System.Action1[PhoenixItemModOption]
    /// </summary>
    public sealed class PhoenixModItem<T>
    {
        /// <summary>
        /// Get returns this field; until Set is called it holds the option's DefaultValue.
        /// </summary>
        private T _data;
        private PhoenixItemModOption<T> _option;

        internal int? ID{ get; private set; }

        internal string Name { get; private set; }

        private PhoenixModItem(string name)
        {
            this.Name = name;
            _option = new PhoenixItemModOption<T>(default(T)) ;
        }

        /// <summary>
        /// _data is copied from the option once here; a later SetDefault on the option does not
        /// change it.
        /// </summary>
        private PhoenixModItem(string name, PhoenixItemModOption<T> option)
        {
            this.Name = name;
            _option = option;
            _data = option.DefaultValue;
        }

        public T Get()
        {
            return _data;
        }

        public void Set(T data)
        {

            _data = data;
            Console.WriteLine($"set the item {Name}.");
        }

        public static PhoenixModItem<T> Create(string name)
        {
            return new PhoenixModItem<T>(name);
        }

        /// <summary>
        /// The builder runs before construction, so an ID or default it sets is in place when _data
        /// is initialized; a null builder throws when invoked.
        /// </summary>
        public static PhoenixModItem<T> Create(string name, Action<PhoenixItemModOption<T>> builder)
        {
            var option = new PhoenixItemModOption<T>(default(T));
            builder(option);
            return new PhoenixModItem<T>(name, option);
        }

        /// <summary>
        /// The property built here is given the item's name and the item's current value as a string.
        /// </summary>
        internal PhoenixModItem CreatePhoenixItem()
        {
            var obj = new PhoenixObject();

            var propertyName = Name;
            // The value is converted once, so the property keeps this snapshot after later Set
            // calls; an int 5 becomes "5".
            var pro = new PhoenixProperty<string>(Convert.ToString(Get()));
            pro.AddOption(_option);
            pro.AddOption(x => x.Name = propertyName);

            var proProxy = new PhoenixModItemProxy<T>(this);

            // The key is the lowercase runtime type name, for example "int32" for int and "string"
            // for string.
            var className = typeof(T).Name.ToLower();
            obj.Add(className, proProxy);

            var item = new PhoenixItem(pro);
            item.Link(obj.DockItem);

            // The returned wrapper holds the proxy, not the property built above.
            var phoenixItem = new PhoenixModItem(proProxy);
            return phoenixItem;
        }
    }

    /// <summary>
    /// Only holds a reference back to the typed item.
    /// </summary>
    class PhoenixModItemProxy<T> : IPhoenixModItem
    {
        private PhoenixModItem<T> phoenixModItem;
        public PhoenixModItemProxy(PhoenixModItem<T> phoenixModItem)
        {
            this.phoenixModItem = phoenixModItem;
        }
    }

    public static class PhoenixItemListExtension
    {
        public static void Add<T>(this System.Collections.Generic.List<PhoenixModItem> list, PhoenixModItem<T> phoenixItem)
        {
            list.Add(phoenixItem.CreatePhoenixItem());
        }
    }

    public class PhoenixModItem
    {
        public PhoenixModItem(IPhoenixModItem phoenixItem)
        {
            this.phoenixItem = phoenixItem;
        }
       
        private IPhoenixModItem phoenixItem;
    }
}
