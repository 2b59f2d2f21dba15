/*
 * Exposes a tree of configuration items loaded from a Root.mod file as G-path models. GetGRoot
 * builds and caches the root item once. GetPhoenixItem walks a path string node by node from that
 * root. BuildGPathModel turns any item into a GPathModel with a display name, path, description
 * and read/write flags. A lazily built dictionary of property items, keyed by full path, backs
 * GetMetaData, so the first BuildGPathModel call enumerates the whole tree. A caller browsing the
 * tree starts at GPathRoot and calls GetGChildren once per level.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// NcGPath Service
    /// </summary>
    public class GPathService
    {
        /// <summary>
        /// Built on the first read of GPathRoot and kept for the life of the instance; it models
        /// the root item, whose name and path are both "#" because the root has no parent.
        /// </summary>
        private GPathModel gPathRoot;

        // 缓存 $ 节点，加速g路径模块
        private IPhoenixItem rootItem;

        // 缓存gItems的列表
        private readonly Lazy<Dictionary<string, IPhoenixItem>> lazyItems;

        /// <summary>
        /// The constructor only prepares the lazy index; the tree is not loaded until
        /// GetAllPhoenixItems is first called, which in turn calls GetGRoot.
        /// </summary>
        private GPathService()
            => lazyItems = new Lazy<Dictionary<string, IPhoenixItem>>(() =>
            {
                var rst = new Dictionary<string, IPhoenixItem>();

                foreach (var item in GetGRoot().GetAllItems())
                {
                    if (item.Type == PhoenixItemType.PCE_Property)
                    {
                        // Only property items are indexed, keyed by their full path such as
                        // "#Axis.Speed"; Dictionary.Add throws if two property items report the
                        // same path, which fails the whole lazy build.
                        rst.Add(item.Path, item);
                    }
                }
                return rst;
            });

        /// <summary>
        /// 实例
        /// </summary>
        public static GPathService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GPathService();
                }
                return instance;
            }
        }

        /// <summary>
        /// G路径-根节点
        /// </summary>
        public GPathModel GPathRoot
        {
            get
            {
                if (gPathRoot == null)
                {
                    // 默认加载$根节点下的结构
                    gPathRoot = BuildGPathModel(GetGRoot());
                }
                return gPathRoot;
            }
        }

        /// <summary>
        /// 获取G路径层次结构Child
        /// </summary>
        /// <param name="parent">父节点</param>
        /// <returns>G路径层次结构</returns>
        public List<GPathModel> GetGChildren(GPathModel parent)
        {
            // A null parent yields null rather than an empty list, while a parent that is neither
            // a container nor an object (a property, method or reference) yields an empty list.
            if (parent == null)
            {
                return null;
            }

            var children = new List<GPathModel>();

            // GetItem<object> returns whichever element the item wraps, so the type tests below
            // choose the branch by the element's interface.
            var item = parent.PhoenixItem.GetItem<object>();

            if (item is IPhoenixContainer container)
            {
                // 从子Item中创建
                foreach (var subItem in container.SubItems)
                {
                    // Positional children come first, in list order; BuildGPathModel names them
                    // like "[0]" by stripping the parent path, unless the parent is the root.
                    GPathModel gpath = BuildGPathModel(subItem);
                    // g_path = $.编程坐标系.编程坐标系[0]
                    children.Add(gpath);
                }

                // 从索引中创建
                foreach (var indexItem in container.Indexer)
                {
                    // Keyed entries from the indexer are appended after all positional children.
                    GPathModel gpath = BuildGPathModel(indexItem.Value);
                    // g_path = $.编程坐标系.编程坐标系["index"]
                    children.Add(gpath);
                }
            }
            else if (item is IPhoenixObject obj)
            {
                // Object members are taken from the SubItems dictionary's values; their keys are
                // the name segments of the children's paths.
                foreach (var subItem in obj.SubItems)
                {
                    GPathModel gpath = BuildGPathModel(subItem.Value);
                    // g_path = $.编程坐标系.编程坐标系.Index_0
                    children.Add(gpath);
                }
            }

            return children;
        }

        /// <summary>
        /// 根据path获取GPath
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public GPathModel GetGPathModelByPath(string path)
        {
            GPathModel model = null;
            IPhoenixItem item_1 = GetPhoenixItem(path);
            if (item_1 != null)
            {
                model = BuildGPathModel(item_1);
            }
            return model;
        }

        /// <summary>
        /// 获取g路径Path
        /// </summary>
        /// <returns></returns>
        public GPathModelEnumerable GetGPathList()
        {
            return new GPathModelEnumerable();
        }

        private static GPathService instance = null;
        private static readonly object lockObj = new object();

        internal GPathModel BuildGPathModel(IPhoenixItem item)
        {
            // 获取phoenix中的元数据信息
            string desc = string.Empty;
            // GetMetaData finds only property items, so containers, objects and other kinds always
            // get an empty description.
            IPhoenixMetaData metaData = GetMetaData(item.Path);
            // 描述支持正则表达式的转义
            if (metaData != null)
            {
                // A description that PhoenixStringParser cannot parse is swallowed and leaves Desc
                // empty instead of failing the whole model.
                try
                {
                    desc = PhoenixStringParser.ParseString(item.Path, metaData.Description);
                }
                catch (Exception)
                {
                }
            }

            Func<object> read = null;
            try
            {
                // The element is probed through dynamic; an element without a GetFunc member makes
                // the runtime binder throw, the catch leaves read null, and Get below becomes
                // false.
                read = ((dynamic)item.Element).GetFunc;
            }
            catch (Exception)
            {
            }

            Action<object> write = null;
            try
            {
                // Same probe for the setter: a missing or null SetAction makes Set false.
                write = ((dynamic)item.Element).SetAction;
            }
            catch (Exception)
            {
            }

            Type dataType = null;
            try
            {
                // DataType stays null when the element has no Type member.
                dataType = ((dynamic)item.Element).Type;
            }
            catch (Exception)
            {
            }

            var Data_name = item.Path;
            // 前缀是 系统路径，而不是设备子节点
            if ((item.Parent != null) && !item.Parent.Path.Equals("#"))
            {
                // Examples: "#Axis.Speed" under "#Axis" is named "Speed" and "#Axis[2]" is named
                // "[2]", while a direct child of the root such as "#Axis" keeps its full path as
                // its name.
                Data_name = item.Path.Replace(item.Parent.Path, string.Empty).Trim('.');
            }

            // Get and Set only report whether the delegates exist; the model keeps the item so
            // GetGChildren can expand it later.
            return new GPathModel(Data_name)
            {
                Path = item.Path,
                Desc = desc,
                Get = read != null,
                Set = write != null,
                DataType = dataType,
                PhoenixItem = item
            };
        }

        /// <summary>
        /// 获取GRoot节点
        /// </summary>
        /// <returns></returns>
        public IPhoenixItem GetGRoot()
        {
            if (rootItem == null)
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both saw null from loading Root.mod twice.
                lock (lockObj)
                {
                    if (rootItem == null)
                    {
                        // Root.mod is read from the directory given by Phoenix.Instance.DAC; each
                        // top-level entry the builder returns becomes a named member of a new
                        // object.
                        string PhoenixDAC = Phoenix.Instance.DAC;
                        string RootFile = Path.Combine(PhoenixDAC, "Root.mod");
                        var builder = PhoenixItemCreator.Build();
                        var items = builder.Create(RootFile);
                        var root = new PhoenixObject();
                        foreach (var item in items)
                        {
                            root.Add(item.Key, item.Value);
                        }
                        // The wrapper sets the object's DockItem to itself and is never linked to
                        // a parent, so its path is "#", the start of every other path.
                        rootItem = new PhoenixItem(root);
                    }
                }
            }
            return rootItem;
        }

        internal Dictionary<string, IPhoenixItem> GetAllPhoenixItems()
            => lazyItems.Value;

        /// <summary>
        /// 获取IPhoenixItem
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public IPhoenixItem GetPhoenixItem(string path)
        {
            // Every lookup starts at the cached root, so the first call loads Root.mod.
            IPhoenixItem current = GetGRoot();
            // The bare prefixes name the root itself and skip parsing.
            if (path.Equals(PhoenixPathHelper.Prefix_Sharp) || path.Equals(PhoenixPathHelper.Prefix_G))
                return current;

            // A path that TransForm cannot split into nodes is reported as not found.
            if (!PhoenixPathHelper.TransForm(path, out var nodes))
            {
                return null;
            }
            foreach (var node in nodes)
            {
                // Once a step misses, current is null and the loop stops, so the method returns
                // null.
                if (current == null)
                {
                    break;
                }
                // Index nodes apply only to containers and select by position in SubItems; on a
                // container with 3 positional children, index 2 succeeds while 3 or -1 gives null,
                // and keyed entries are never reached by index.
                if (node.IsIndex)
                {
                    if (current.Type == PhoenixItemType.PCE_Container)
                    {
                        var container = current.GetItem<IPhoenixContainer>();
                        int index = (int)node.Key;
                        if (index >= 0 && index < container.SubItems.Count)
                            current = container.SubItems[index];
                        else
                            current = null;
                    }
                    else
                    {
                        // An index on an object, property, reference or method is a miss.
                        return null;
                    }
                }
                else
                {
                    // Name nodes look up a container's indexer or an object's members by
                    // KeyString; on a miss TryGetValue leaves current null and the else branch
                    // sets it null as well.
                    switch (current.Type)
                    {
                        case PhoenixItemType.PCE_Container:
                            var _container = current.GetItem<IPhoenixContainer>();

                            if (_container != null &&
                                _container.Indexer.TryGetValue(node.KeyString, out current))
                            { }
                            else
                                current = null;
                            break;

                        case PhoenixItemType.PCE_Object:
                            var _obj = current.GetItem<IPhoenixObject>();

                            if (_obj != null &&
                                _obj.SubItems.TryGetValue(node.KeyString, out current))
                            { }
                            else
                                current = null;
                            break;

                        // A reference serves only the one name segment looked up in its target; a
                        // reference reached by the last node is returned as the reference item
                        // itself, not its target.
                        case PhoenixItemType.PCE_Reference:
                            var _ref = current.GetItem<IPhoenixReference>();

                            if (_ref != null)
                            {
                                // A reference is followed by resolving its target path again from
                                // the root, and the key is then looked up in that target.
                                var _target = GetPhoenixItem(_ref.RefPath);
                                current = null;
                                // Clearing current first means a missing target, or one that is
                                // neither container nor object, leaves it null; TryGetValue writes
                                // a found item straight into current.
                                if (_target?.Type == PhoenixItemType.PCE_Container)
                                    _target.GetItem<IPhoenixContainer>()?.Indexer.TryGetValue(node.KeyString, out current);
                                else if (_target?.Type == PhoenixItemType.PCE_Object)
                                    _target.GetItem<IPhoenixObject>()?.SubItems.TryGetValue(node.KeyString, out current);
                            }
                            else
                                current = null;
                            break;
                    }
                }
            }
            // The result is the item reached after the last node, or null when any step missed.
            return current;
        }

        /// <summary>
        /// 获取元数据
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public IPhoenixMetaData GetMetaData(string path)
        {
            IPhoenixItem item = null;
            // Only property items are in the index, so any other kind of item, or a path spelled
            // differently from item.Path, returns null.
            GetAllPhoenixItems().TryGetValue(path, out item);
            if (item == null)
            {
                return null;
            }
            var prop = item.GetItem<IPhoenixProperty>();
            return prop?.MetaData;
        }
    }
}
