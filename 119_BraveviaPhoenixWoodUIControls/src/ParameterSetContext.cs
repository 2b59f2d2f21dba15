/*
 * Builds an observable list of parameter entries, and a matching tree of parameter groups, from a
 * view file whose path is assigned to Path. Assigning Path clears both, then loads one of two
 * formats: an XML ParameterView walked recursively by GetMembers, or a Lua table whose values are
 * parameter paths. GetMembers turns leaf elements into parameter contexts and elements with
 * children into group headers and nested ParameterGroupInfo nodes. GetCh derives each parameter's
 * channel index from its path. Errors during loading are logged and swallowed, so a failed load
 * leaves a partly filled or empty list.
 */
namespace Bravevia.Phoenix.Wood.UI.Controls {
    using Bravevia.Phoenix.UI.Interactions;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Data;
    using System.Xml.Linq;
    using LuaNet;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.MotionControl.Channel;
    using Bravevia.Phoenix.MotionControl.Core;
    using Bravevia.Phoenix.Wood.UI.Controls.UIException;
    using System.Text.RegularExpressions;
    using Bravevia.Phoenix.Localization;
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;


    public class ParameterSetContext : ObservableCollection<ParameterContext> {
        public ParameterSetContext() {
            DataLua = Bravevia.Phoenix.UI.Interactions.Scripts.Lua;
        }

        public NLua DataLua { get; private set; }
        internal string ConditionTag { get; set; }

        /// <summary>
        /// Null or empty values are ignored and keep the current contents; any other value triggers
        /// a full reload through SetContext, and exceptions are logged instead of thrown.
        /// </summary>
        public string Path {
            set {
                try {
                    if (string.IsNullOrEmpty(value)) {
                        return;
                    }

                    SetContext(value);
                } catch (Exception ex) {
                    UIExceptionUtil.UIExceptionHandler("ParameterSetContext", ex);
                }
            }
        }

        internal ICollectionView CollectionView {
            // Returns the default WPF view over this collection, the one that bound controls sort,
            // filter and group.
            get { return CollectionViewSource.GetDefaultView(this); }
        }

        [Obsolete("已过期")]
        internal Dictionary<object, object> GetTableItems(string path) {
            // An existing file is run as a Lua script and the table at Users.ParameterView is read
            // from it; otherwise the argument itself is taken as a table path in the current Lua
            // state.
            if (File.Exists(path)) {
                DataLua.DoFile(path);
                return DataLua.GetTableItemsByPath(usersView);
            }

            return DataLua.GetTableItemsByPath(path);
        }

        internal IEnumerable<XElement> GetItems(string path) {
            // Returns null both for a missing file and for a root that is not ParameterView, so
            // callers must check for null.
            if (!File.Exists(path)) {
                return null;
            }

            XElement root = XElement.Load(path);
            if (root.Name == "ParameterView") {
                return root.Elements("Item");
            } else {
                return null;
            }
        }
        public ParameterGroupDescription ParameterGroupDescriptions = new ParameterGroupDescription();
        /// <summary>
        /// Counts contexts that had no Number when they were created; the ID attribute can set one
        /// afterwards, but the count stays.
        /// </summary>
        int noNumberNum = 0;
        const string usersView = "Users.ParameterView";
        /// <summary>
        /// Set from the root's NumSort attribute and read while recursing into CategoryTwo
        /// elements; it keeps its earlier value if the attribute is missing or not a valid bool.
        /// </summary>
        bool numberSort = false;

        protected void GetMembers(XElement root, ParameterGroupInfo parentGroup, int MinNo = -1) {
            List<XElement> elements = root.Elements().ToList();
            if (root.Name == "ParameterView") {
                bool numSort = false;
                if (bool.TryParse(root.Attribute("NumSort")?.Value, out numSort)) {
                    numberSort = numSort;
                }
            } else if (numberSort && root.Name == "CategoryTwo") {
                // Numeric IDs come first, in ascending order, and non-numeric IDs after them; for
                // example, IDs 10, "a", 2 give 2, 10, "a".
                elements.Sort((x, y) => {
                    if (x == null || y == null)
                        return 0;
                    var xId = x.Attribute("ID")?.Value;
                    var yId = y.Attribute("ID")?.Value;

                    int xNumber, yNumber;
                    var xIsNumber = int.TryParse(xId, out xNumber);
                    var yIsNumber = int.TryParse(yId, out yNumber);

                    if (!xIsNumber)
                        return yIsNumber ? 1 : 0;
                    if (!yIsNumber)
                        return -1;

                    return xNumber.CompareTo(yNumber);
                });
            }
            foreach (XElement item in elements) {
                // Elements without children are parameters, but only those with a Path attribute;
                // elements with children are groups.
                if (!item.HasElements) {
                    XAttribute pathAttribute = item.Attribute("Path");
                    if (pathAttribute != null) {
                        int paramSrc = -1;
                        XAttribute controllerType = item.Attribute("Bus");
                        if (controllerType != null) {
                            if (!Int32.TryParse(controllerType?.Value, out paramSrc)) {
                                paramSrc = -1;
                            } else {
                                // Only Local and MasterController are kept; any other or
                                // unparsable Bus value becomes -1, which is then cast to BusType.
                                if (paramSrc != (int)BusType.Local && paramSrc != (int)BusType.MasterController) {
                                    paramSrc = -1;
                                }
                            }
                        }
                        ParameterContext newContext = ParameterContext.Create(pathAttribute.Value.ToString(), true);
                        if (newContext != null) {
                            if (newContext.Number == null) {
                                noNumberNum++;
                            }
                            var pathInfo = new ParameterPathInfo() {
                                Path = newContext.Path,
                                ControllerType = (BusType)paramSrc,
                                Ch = GetCh(pathAttribute?.Value)
                            };
                            // The parameter's own tags come before those inherited from its group,
                            // which is how tag-based filtering can find it under its group.
                            pathInfo.Tags.AddRange(newContext.Tags);
                            pathInfo.Tags.AddRange(parentGroup.Tags);
                            pathInfo.LS_Group = parentGroup.LS_Group;
                            parentGroup.AddPath(pathInfo);
                            newContext.ParameterPathInfo = pathInfo;
                            var id = item.Attribute("ID");
                            int numericId;
                            // A numeric ID replaces the Number the context was created with; a
                            // non-numeric ID is ignored.
                            if (Int32.TryParse(id?.Value, out numericId)) {
                                newContext.Number = id.Value;
                            }
                            Add(newContext);
                        }
                    }
                } else {
                    string mainNo = item.Attribute("MainNo")?.Value.ToString();
                    string name = item.Attribute("Name")?.Value.ToString();
                    string ansiName = "";
                    string localizedName = "";
                    if (!string.IsNullOrEmpty(name)) {
                        // Strips the resource wrapper and trailing spaces, so "${res:Speed} "
                        // becomes the key "Speed", which is then resolved through Localizer with
                        // the key as the second argument.
                        name = name.Replace("${res:", "");
                        name = name.Replace("}", "");
                        name = name.TrimEnd();
                        ansiName = Localizer.LS_ANSI(name, name);
                        localizedName = Localizer.LS(name, name);
                    }
                    // A parent with empty tags is the root group: it takes this element's name,
                    // gets the All tag, and the element's children are read into that same group
                    // rather than into a new one.
                    if (parentGroup.GetTags() == "") {
                        parentGroup.Group = ansiName;
                        parentGroup.LS_Group = localizedName;
                        parentGroup.Parent = null;
                        parentGroup.AddTag("All");
                        GetMembers(item, parentGroup);
                    } else {
                        // Nested groups are tagged "L" plus MainNo, so MainNo "3" gives "L3" and a
                        // header such as "3 Speed".
                        string tag = "L" + mainNo;
                        List<string> tags = new List<string>() { tag };
                        if (parentGroup.Tags.Count > 0 && parentGroup.Parent != null)  {
                            tags.AddRange(parentGroup.Tags); //防止位置错误时，突变
                        }

                        string header = mainNo + " " + ansiName;
                        string localizedHeader = mainNo + " " + localizedName;
                        
                        // A header row is added to the flat list only when the group has a direct
                        // Item child, so groups holding only subgroups get no header of their own.
                        if (item.Element("Item") != null) {
                            ParameterContext node = ParameterContext.CreateNode(localizedHeader, tags);
                            Add(node);
                        }

                        var newgroup = new ParameterGroupInfo(null);
                        newgroup.AddTags(tags);
                        newgroup.Parent = parentGroup;
                        newgroup.Group = header;
                        newgroup.LS_Group = localizedHeader;
                        parentGroup.ParameterGroupInfos.Add(newgroup);
                        GetMembers(item, newgroup);
                    }
                }
            }
        }

        private int GetCh(string path) {
            try {
                int channelIndex;
                if (path == null) {
                    return -1;
                }
                // The first try is a literal "Ch" followed by one digit, so "Ch2" gives 2; if that
                // fails and channels exist, the axis-style patterns are tried next.
                bool isInt = int.TryParse(new Regex("Ch(\\d)").Match(path)?.Groups[1]?.Value, out channelIndex);
                channelIndex = isInt ? channelIndex : -1;
                var channels = Phoenix.GetObject("#Channels") as Channels;
                if (!isInt && channels != null && 0 < channels.Count) {
                    var prefixPattern = "(" + Regex.Escape(Phoenix.Prefix_G) + "|" + Regex.Escape(Phoenix.Prefix_Sharp) + ")";
                    // The bracket may hold no digits; int.TryParse then fails and that pattern is
                    // skipped.
                    var indexPattern = @"\[\s*(\d*)\s*\]";
                    string[] regularExpressions = new string[] {
                            prefixPattern + @"Axes" + indexPattern,
                            prefixPattern + @"ErrorDetection" + indexPattern,
                            prefixPattern + @"Servos.ServoID" + indexPattern,
                            prefixPattern + @"Servos.ServoIDBase" + indexPattern,
                            prefixPattern + @"Servos.LocalServoID" + indexPattern,
                        };
                    foreach (var pattern in regularExpressions) {
                        int axisIndex;
                        var regex = new Regex(pattern);
                        var matchGroup = regex.Match(path);
                        if (matchGroup?.Success == false) {
                            continue;
                        }
                        // Group 2 is the axis index, because group 1 is the prefix; for example,
                        // with an index of 4 held by channel 1's axes, the result is 1.
                        if (int.TryParse(matchGroup?.Groups[2]?.Value, out axisIndex)) {
                            for (int i = 0; i < channels.Count; i++) {
                                // Every channel is checked, so if several channels hold the axis,
                                // the last one wins; a later matching pattern can also overwrite
                                // an earlier result.
                                if (channels[i].Axes.Any(t => t.Index == axisIndex)) {
                                    channelIndex = i;
                                }
                            }
                        }
                    }
                }
                return channelIndex;
            } catch {
                // Any failure, such as the #Channels lookup or regex matching throwing, gives -1,
                // the same value as "no channel".
                return -1;
            }
        }

        private void SetXmlContext(string path) {
            XElement root = XElement.Load(path);
            // A root other than ParameterView returns before the group info is rebuilt, so after
            // the Reset in SetContext both the list and the groups stay empty.
            if (root == null || root.Name != "ParameterView") {
                return;
            }
            ParameterGroupDescriptions.GroupInfo.Clear();
            ParameterGroupInfo newgroup = new ParameterGroupInfo(null);
            ParameterGroupDescriptions.GroupInfo.Add(newgroup);
            GetMembers(root, newgroup);
        }

        // 描述：设置上下文
        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string path) {
            // A null table throws here; SetContext catches it and logs it, leaving the list empty.
            Dictionary<object, object> tableItems = GetTableItems(path);
            if (tableItems == null) {
                throw new Exception(string.Format("错误信息：{0}不存在！", path));
            }

            foreach (KeyValuePair<object, object> keyValue in tableItems) {
                if (keyValue.Value != null) {
                    // Each non-null table value is taken as a parameter path; this format adds no
                    // group info and no tags.
                    ParameterContext newContext = ParameterContext.Create(keyValue.Value.ToString(), true);
                    if (newContext != null) {
                        if (newContext.Number == null) {
                            noNumberNum++;
                        }

                        this.Add(newContext);
                    }
                }
            }
        }

        // 描述：设置上下文
        protected virtual void SetContext(string path) {
            try {
                Reset();
                // The extension check ignores case, so ".xml" and ".XML" both go to the XML
                // loader, and any other extension is treated as Lua.
                if (System.IO.Path.GetExtension(path).ToUpper().Equals(".XML")) {
                    SetXmlContext(path);
                } else {
                    SetLuaContext(path);
                }
            } catch (Exception ex) {
                UIExceptionUtil.UIExceptionHandler("ParameterSetContext", ex);
            }
        }

        protected void Reset() {
            // Both the items and the group tree are cleared; noNumberNum and numberSort are left
            // as they are.
            Clear();
            ParameterGroupDescriptions.GroupInfo.Clear();
        }

        public void Update() {
            // Refreshes every loaded parameter in place, without reloading the file.
            foreach (ParameterContext context in Items) {
                context.Update();
            }
        }
    }
}
