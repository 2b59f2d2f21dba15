using System;
using System.Collections.Generic;
using System.Dynamic;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Lua对象
    /// </summary>
    public class LuaObject : DynamicObject
    {
        #region 成员

        /// <summary>
        /// 字符串缓存
        /// </summary>
        private Dictionary<string, object> itemCache;

        /// <summary>
        /// 索引缓存
        /// </summary>
        private Dictionary<int, object> indexCache;

        /// <summary>
        /// 字符串缓存
        /// </summary>
        public Dictionary<string, object> Items
        {
            // The dictionary itself is exposed, so writes through it skip ItemChanged
            // notification.
            get { return itemCache; }
        }

        /// <summary>
        /// 索引缓存
        /// </summary>
        public Dictionary<int, object> IndexItems
        {
            get { return indexCache; }
        }

        /// <summary>
        /// 更改回调
        /// </summary>
        public Func<string, object, object, bool> ItemChanged;

        /// <summary>
        /// 索引方法
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>值</returns>
        public object this[int index]
        {
            get
            {
                object value;
                // GetIndex always returns true, so a missing index gives null here and is never
                // reported as an error.
                if (GetIndex(index, out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
            set { SetIndex(index, value); }
        }

        /// <summary>
        /// 索引方法
        /// </summary>
        /// <param name="key">名称</param>
        /// <returns>值</returns>
        public object this[string key]
        {
            get
            {
                object value;
                if (GetItem(key, out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
            set { SetItem(key, value); }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 属性读取
        /// </summary>
        /// <param name="binder">读取绑定</param>
        /// <param name="result">返回值</param>
        /// <returns>读取状态</returns>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Because GetItem always succeeds, an unknown member reads as null instead of raising
            // a runtime binder error.
            return GetItem(binder.Name, out result);
        }

        /// <summary>
        /// 属性修改
        /// </summary>
        /// <param name="binder">修改绑定</param>
        /// <param name="value">值</param>
        /// <returns>修改状态</returns>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            return SetItem(binder.Name, value);
        }

        /// <summary>
        /// 添加索引键
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="value">值</param>
        /// <returns>状态</returns>
        public bool TryAddIndex(int key, object value)
        {
            // This adds a value without raising ItemChanged and keeps an existing entry unchanged,
            // returning false on a duplicate.
            if (indexCache.ContainsKey(key))
            {
                return false;
            }
            indexCache.Add(key, value);
            return true;
        }
      
        /// <summary>
        /// 添加索引键
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">值</param>
        /// <returns>状态</returns>
        public bool TryAddItem(string key, object value)
        {
            if (itemCache.ContainsKey(key))
            {
                return false;
            }
            itemCache.Add(key, value);
            return true;
        }
        #endregion

        #region 成员
        /// <summary>
        /// 路径
        /// </summary>
        private string path;

        /// <summary>
        /// 路径
        /// </summary>
        public string __Path { get { return path; } private set { path = value; } }

        /// <summary>
        /// 名称
        /// </summary>
        private string name;

        /// <summary>
        /// 名称
        /// </summary>
        public string __Name { get { return name; } private set { name = value; } }
        #endregion

        #region 构造器
        /// <summary>
        /// Lua对象
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="name">名称</param>
        public LuaObject(string path, string name)
        {
            __Path = path;
            __Name = name;
            itemCache = new Dictionary<string, object>();
            indexCache = new Dictionary<int, object>();
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 获取值方法
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">值</param>
        /// <returns>读取状态</returns>
        private bool GetIndex(int key, out object value)
        {
            // A missing key leaves value at its default (null), and the method reports success
            // anyway.
            indexCache.TryGetValue(key, out value);
            return true;
        }

        /// <summary>
        /// 获取值方法
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">值</param>
        /// <returns>读取状态</returns>
        private bool GetItem(string key, out object value)
        {
            itemCache.TryGetValue(key, out value);
            return true;
        }

        /// <summary>
        /// 设置值方法
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">值</param>
        /// <returns>读取状态</returns>
        private bool SetIndex(int key, object value)
        {
            object oldValue;
            indexCache.TryGetValue(key, out oldValue);
            // The callback runs before the store, so a handler that reads this object still sees
            // the old value. Its boolean result is ignored and cannot veto the write.
            // An index is written a[1], the form Lua paths (CLua) take it in.
            Update(__Path + "[" + key + "]", oldValue, value);
            indexCache[key] = value;
            return true;
        }

        /// <summary>
        /// 设置值方法
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">值</param>
        /// <returns>读取状态</returns>
        private bool SetItem(string key, object value)
        {
            object oldValue;
            itemCache.TryGetValue(key, out oldValue);
            Update(GetFullKey(__Path, key), oldValue, value);
            itemCache[key] = value;
            return true;
        }

        /// <summary>
        /// 获取完整索引
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="key">键</param>
        /// <returns>完整索引</returns>
        private string GetFullKey(string path, object key)
        {
            // A null path gives just the key, for example "3". A path "a.b" with key "x" gives
            // "a.b.x".
            if (path == null)
            {
                return key.ToString();
            }
            else
            {
                return path + "." + key.ToString();
            }
        }

        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="oldValue">原始值</param>
        /// <param name="newValue">目标值</param>
        private void Update(string key, object oldValue, object newValue)
        {
            if (ItemChanged != null)
            {
                ItemChanged(key, oldValue, newValue);
            }
        }

        /// <summary>
        /// 重载值
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null path gives ":name".
            return __Path + ":" + __Name;
        }
        #endregion
    }
}

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// A Lua table read into a LuaObject, under the name its callers use.
    /// </summary>
    public class TableObject : LuaObject
    {
        public TableObject(string path, string name) : base(path, name)
        {
        }

        public TableObject(string path, object key) : base(path, key?.ToString())
        {
        }

        public string Path
        {
            get { return __Path; }
        }

        /// <summary>
        /// Adds an item read from the Lua table: a number key is an index, other keys are names.
        /// </summary>
        public void AddTableItem(object key, object value)
        {
            if (key is string)
                TryAddItem((string)key, value);
            else
                TryAddIndex(Convert.ToInt32(key), value);
        }
    }
}
