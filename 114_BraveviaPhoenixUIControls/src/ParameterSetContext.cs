/*
 * Builds an observable list of ParameterContext entries from a configuration source named through
 * the Path setter, and offers a sorted view of that list for binding. Setting Path clears the
 * list. It then reads either an XML file whose root is ParameterView, or, for any other extension,
 * a Lua file or table path through the shared Lua engine. noNumberNum counts entries whose Number
 * is null, and CollectionView uses that count to decide whether to sort by Number. Update forwards
 * to every entry, and errors raised while loading are logged rather than thrown.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Data;
    using System.Xml.Linq;

    using LuaNet;

    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Localization;

    using UIInteraction = Bravevia.Phoenix.UI.Interactions;

    public class ParameterSetContext : ObservableCollection<ParameterContext>
    {
        /// <summary>
        /// 无number值的条数
        /// </summary>
        private int noNumberNum = 0;

        /// <summary>
        /// 用户视图参数集合的KEY
        /// </summary>
        private const string usersView = "Users.ParameterView";

        public ParameterSetContext()
        {
            // The engine reference is copied once here, so a later change to
            // UIInteraction.Scripts.Lua is not seen by this instance.
            this.DataLua = UIInteraction.Scripts.Lua;
        }

        /// <summary>
        /// Gets the data lua.
        /// </summary>
        public NLua DataLua { get; private set; }

        /// <summary>
        /// Gets or sets the condition tag.
        /// </summary>
        internal string ConditionTag { get; set; }

        /// <summary>
        /// Sets the path.
        /// </summary>
        public string Path
        {
            set
            {
                try
                {
                    // A null or empty path leaves the current contents untouched; Reset is not
                    // called.
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }

                    // SetContext is virtual and catches its own errors; this catch covers whatever
                    // an override lets escape.
                    this.SetContext(value);
                }
                catch (Exception ex)
                {
                    LogService.Log.Error(string.Format("ParameterSetContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }

        /// <summary>
        /// Gets the collection view.
        /// </summary>
        internal ICollectionView CollectionView
        {
            get
            {
                // The count is rebuilt from zero because entries can be added or removed through
                // the collection after loading.
                this.noNumberNum = 0;
                if (this != null && this.Count > 0)
                {
                    // This count rebuilds noNumberNum from zero on every read. The test below
                    // reads that total.
                    foreach (ParameterContext p in this)
                    {
                        if (p.Number == null)
                        {
                            this.noNumberNum++;
                        }
                    }
                }

                // The default view is shared for this collection, so clearing and re-adding its
                // sort here changes the order for every binding that uses it.
                ICollectionView collectionView = CollectionViewSource.GetDefaultView(this);
                collectionView.SortDescriptions.Clear();
                // Sorting only happens when numbered entries are the majority. For example, 10
                // entries with 4 unnumbered gives 10 > 8, so the view sorts. With 5 unnumbered it
                // gives 10 > 10, which is false, so the source order is kept.
                if (this.Count > this.noNumberNum * 2)
                {
                    collectionView.SortDescriptions.Add(new SortDescription("Number", ListSortDirection.Ascending));
                }

                return collectionView;
            }
        }

        /// <summary>
        /// Gets the table items.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>return the table items.</returns>
        [Obsolete("已过期")]
        internal Dictionary<object, object> GetTableItems(string path)
        {
            // An existing file is run as Lua, after which the fixed Users.ParameterView table is
            // read. Any other string is treated as a table path inside the Lua state.
            if (File.Exists(path))
            {
                this.DataLua.DoFile(path);
                return this.DataLua.GetTableItemsByPath(usersView);
            }

            return this.DataLua.GetTableItemsByPath(path);
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>return the items.</returns>
        internal IEnumerable<XElement> GetItems(string path)
        {
            // Null is returned both for a missing file and for a root not named ParameterView, and
            // SetXmlContext logs both cases as missing. Malformed XML throws from Load and is
            // caught in SetContext.
            if (!File.Exists(path))
            {
                return null;
            }

            XElement el = XElement.Load(path);
            if (el.Name == "ParameterView")
            {
                return el.Elements("Item");
            }

            return null;
        }

        /// <summary>
        /// Sets the XML context.
        /// </summary>
        /// <param name="path">The path.</param>
        private void SetXmlContext(string path)
        {
            IEnumerable<XElement> items = this.GetItems(path);
            if (items == null)
            {
                LogService.Log.Warning(path + "不存在！");
                return;
            }

            foreach (XElement item in items)
            {
                // Items without a Path attribute are skipped, as are paths for which
                // ParameterContext.Create returns null.
                XAttribute pathAttr = item.Attribute("Path");
                if (pathAttr != null && pathAttr.Value != null)
                {
                    ParameterContext c = ParameterContext.Create(pathAttr.Value.ToString());
                    if (c != null)
                    {
                        if (c.Number == null)
                        {
                            this.noNumberNum++;
                        }

                        // A per-item ConditionTag wins. Otherwise the collection's tag is used, so
                        // ConditionTag must be set before Path for it to reach the entries.
                        XAttribute conditonAttr = item.Attribute("ConditionTag");
                        if (conditonAttr != null)
                        {
                            c.ConditionTag = conditonAttr.Value.ToString();
                        }
                        else
                        {
                            c.ConditionTag = this.ConditionTag;
                        }

                        this.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the lua context.
        /// </summary>
        /// <param name="path">The path.</param>
        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string path)
        {
            // Only the table values are used, each converted to text as a parameter path. Keys are
            // ignored and entries follow the dictionary's enumeration order.
            Dictionary<object, object> items = this.GetTableItems(path);
            if (items == null)
            {
                LogService.Log.Warning(path + "不存在！");
                return;
            }

            foreach (KeyValuePair<object, object> item in items)
            {
                if (item.Value != null)
                {
                    ParameterContext c = ParameterContext.Create(item.Value.ToString());
                    if (c != null)
                    {
                        if (c.Number == null)
                        {
                            this.noNumberNum++;
                        }

                        this.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the context.
        /// </summary>
        /// <param name="path">The path.</param>
        protected virtual void SetContext(string path)
        {
            try
            {
                // Reset runs first, so a load that fails part way leaves only the entries added
                // before the exception.
                this.Reset();
                // The comparison ignores case, so .xml and .XML both load as XML. A table path
                // such as Users.ParameterView has the extension .ParameterView and goes to the Lua
                // branch.
                if (System.IO.Path.GetExtension(path).ToUpper().Equals(".XML"))
                {
                    this.SetXmlContext(path);
                }
                else
                {
                    this.SetLuaContext(path);
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "ParameterSetContext", ex.Message));
            }
        }

        protected void Reset()
        {
            this.Clear();
            this.noNumberNum = 0;
        }

        /// <summary>
        /// Refreshes each entry in place; the list itself and its order are not changed.
        /// </summary>
        public void Update()
        {
            foreach (ParameterContext pc in this.Items)
            {
                pc.Update();
            }
        }
    }
}
