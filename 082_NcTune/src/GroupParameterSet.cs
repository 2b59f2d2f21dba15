/*
 * Builds an observable list of parameter entries from a ParamView.xml file, or from a Lua script
 * when neither XML file exists, and filters it through a collection view. The constructor does all
 * loading through SetContext. Each XML category and subgroup becomes a header node followed by its
 * parameters, all tagged with three CLASSID tags, and a classification tree is published to
 * GroupParameterViewModel.Instance. Callers set SearchValue, DataFilterStr, ChFilter and
 * IsFilterModify, then call RefreshView. RefreshView runs PredicateFilter, which checks the search
 * text first and then applies TagFilter.
 */
using ICSharpCode.Core;
using LuaNet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Xml;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;
using StringParser = Bravevia.Phoenix.Framework.StringParser;

namespace NcTune
{
    public class GroupParameterSet : ObservableCollection<GroupParameterEntity>
    {
        /// <summary>
        /// Turns text into upper-case initials so a search typed in Latin letters can match a
        /// Chinese description. Only FirstCharMatch uses it.
        /// </summary>
        internal static class ChineseForPY
        {
            /// <summary>
            /// 获取一个字符串的拼音码
            /// </summary>
            /// <param name="str"></param>
            /// <returns></returns>
            internal static string GetFirstCharString(string str)
            {
                // Appends one letter per character, so an empty input gives an empty result and
                // unmapped characters become '?'.
                string initials = string.Empty;
                foreach (char c in str)
                    initials += GetFirstChar(c.ToString());

                return initials.ToUpper();
            }

            /// <summary>
            /// 获取单个汉字的拼音码。
            /// </summary>
            /// <param name="c"></param>
            /// <returns></returns>
            internal static string GetFirstChar(string c)
            {
                long chrasc;
                // The bytes come from Encoding.Default, so the result depends on the machine's
                // default code page. A character that encodes to a single byte is returned
                // upper-cased as it is.
                byte[] arrCN = System.Text.Encoding.Default.GetBytes(c);
                if (arrCN.Length == 1)
                    return c.ToUpper();
                int highByte = (short)(arrCN[0]);
                int lowByte = (short)(arrCN[1]);
                // The first two bytes form one number, high byte times 256 plus low byte, which
                // the ranges below map to a letter. For example, bytes 176 and 244 give
                // 176*256+244 = 45300, which lies in 45253..45760, so the result is "B".
                chrasc = highByte * 256 + lowByte;
                if (chrasc >= 45217 && chrasc <= 45252) return "A";
                if (chrasc >= 45253 && chrasc <= 45760) return "B";
                if (chrasc >= 45761 && chrasc <= 46317) return "C";
                if (chrasc >= 46318 && chrasc <= 46825) return "D";
                if (chrasc >= 46826 && chrasc <= 47009) return "E";
                if (chrasc >= 47010 && chrasc <= 47296) return "F";
                if (chrasc >= 47297 && chrasc <= 47613) return "G";
                if (chrasc >= 47614 && chrasc <= 48118) return "H";
                if (chrasc >= 48119 && chrasc <= 49061) return "J";
                if (chrasc >= 49062 && chrasc <= 49323) return "K";
                if (chrasc >= 49324 && chrasc <= 49895) return "L";
                if (chrasc >= 49896 && chrasc <= 50370) return "M";
                if (chrasc >= 50371 && chrasc <= 50613) return "N";
                if (chrasc >= 50614 && chrasc <= 50621) return "O";
                if (chrasc >= 50622 && chrasc <= 50905) return "P";
                if (chrasc >= 50906 && chrasc <= 51386) return "Q";
                if (chrasc >= 51387 && chrasc <= 51445) return "R";
                if (chrasc >= 51446 && chrasc <= 52217) return "S";
                if (chrasc >= 52218 && chrasc <= 52697) return "T";
                if (chrasc >= 52698 && chrasc <= 52979) return "W";
                if (chrasc >= 52980 && chrasc <= 53688) return "X";
                if (chrasc >= 53689 && chrasc <= 54480) return "Y";
                if (chrasc >= 54481 && chrasc <= 55289) return "Z";
                // A value outside every range gives "?". No range returns I, U or V.
                return "?";

            }
        }
        #region Fields

        /// <summary>
        /// 用于集合视图
        /// </summary>
        public ICollectionView collectionView;
        /// <summary>
        /// 数据过滤器
        /// </summary>
        List<string> filterList = new List<string>() { "Manufacturer", "Operator", "All" };
        /// <summary>
        /// Set from Scripts.Lua in the constructor and used only to run the Lua data file in
        /// SetLuaContext.
        /// </summary>
        private LuaNet.NLua dataLua; //lua脚本激活引用
        /// <summary>
        /// Every XML entry gets this fixed tag plus a CLASSID_F and a CLASSID_S tag numbered per
        /// category and subgroup, e.g. CLASSID_F2 and CLASSID_S5.
        /// </summary>
        string parmID = "CLASSID_A"; //三级分类方式 1
        string categoryParmID = "CLASSID_F";//三级分类方式 2
        string subgroupParmID = "CLASSID_S";//三级分类方式 3
        /// <summary>
        /// 参数条件标志
        /// </summary>
        string conditionTag;
        /// <summary>
        /// 参数通道过滤
        /// </summary>
        int chFilter;

        /// <summary>
        /// Holds only the parameter entries loaded from XML, not the header nodes. PredicateFilter
        /// scans this list to decide whether a node still has a matching child.
        /// </summary>
        List<GroupParameterEntity> groupParameterEntities = new List<GroupParameterEntity>();

        /// <summary>
        /// 旧的搜索值，用户显示查询完成日志
        /// </summary>
        string oldSearchValue = string.Empty;
        #endregion

        /// <summary>
        /// 初始化参数分组集合
        /// </summary>
        /// <param name="conditionTag">参数条件标志</param>
        public GroupParameterSet(string conditionTag = null)
        {
            // Must be set before SetContext, because the Lua fallback runs its script on this
            // instance.
            dataLua = Scripts.Lua;
            this.conditionTag = conditionTag;
            // Loads every entry before the view is built, so the view starts over the full list.
            // Load failures are logged inside SetContext and are not thrown.
            SetContext();           
            collectionView = CollectionViewSource.GetDefaultView(this);
            // The filter runs again on each collectionView.Refresh, which RefreshView triggers.
            collectionView.Filter = PredicateFilter;

            //判断是否有路径是重复的
            var results = this.Select(it => it.Path).Where(it => it != null).GroupBy(it => it).Where(it => it.Count() > 1).Select(it => it.Key).ToList();
            if (results.Count() > 0)
            {
                foreach (string item in results)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Parameter.RepeatPath") + item);
                }
            }
       
        }

        /// <summary>
        /// 数据过滤器
        /// </summary>
        public string DataFilterStr
        {
            set
            {
                // A null or empty string sets filterList to null, which makes TagFilter hide every
                // entry. Otherwise the value is split on ';' without trimming, so "Operator;All"
                // gives two items.
                if (string.IsNullOrEmpty(value))
                {
                    filterList = null;
                }
                else
                {
                    filterList = value.Split(';').ToList();
                }
            }        
        }

        /// <summary>
        /// 通道过滤器
        /// </summary>
        public int ChFilter
        {
            set
            {
                // The value is only stored here and takes effect on the next RefreshView.
                chFilter = value;
            }        
        }
        /// <summary>
        /// 刷新参数集合视图
        /// </summary>
        public void RefreshView()
        {
            // Re-evaluates PredicateFilter for every entry with the current search, tag filter and
            // channel.
            collectionView.Refresh();

            // The completion message is logged only when SearchValue is non-empty and differs,
            // case-sensitively, from its value at the last refresh. For example, refreshing twice
            // with "abc" logs once.
            bool isFinishedQuery = true;
            if (SearchValue.ToUpper() != oldSearchValue.ToUpper()&& !string.IsNullOrEmpty(oldSearchValue))
            {
                isFinishedQuery = true;
            }
            if (string.IsNullOrEmpty(SearchValue))
            {
                isFinishedQuery = false;
            }
            if (isFinishedQuery)
            {
                if (oldSearchValue!= searchValue)
                {
                    isFinishedQuery = false;
                    Bravevia.Phoenix.LogService.Log.Information(ResourceService.GetString("NcTune.Parameter.QueryCompleted"));
                }
            }
            // Kept so that the next refresh can tell whether the search changed.
            oldSearchValue = SearchValue;
        }

        /// <summary>
        /// 过滤器是否有修改
        /// </summary>
        public bool IsFilterModify
        {
            // When true, PredicateFilter hides every entry whose IsModify is false, before any
            // search or tag test. It takes effect on the next RefreshView.
            get;set;
        }
        #region Properties

        /// <summary>
        /// 搜索值
        /// </summary>
        public string SearchValue
        {
            get { return searchValue; }
            set
            {
                // A null value throws NullReferenceException in the loop below.
                searchValue = value;

                // Recomputed on every set. It becomes true if any character lies in
                // U+4E00..U+9FA5, and PredicateFilter then skips the initials fallback.
                hasChinese = false;
                Regex chineseCharRegex = new Regex(@"^[\u4e00-\u9fa5]$");
                foreach (char theChar in value)
                {
                    if (chineseCharRegex.IsMatch(theChar.ToString()))
                    {
                        hasChinese = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        bool PredicateFilter(object item)
        {
            // The cast holds because the view is built over this collection, whose items are all
            // GroupParameterEntity.
            GroupParameterEntity groupParameterEntity = (GroupParameterEntity)item;
            if (IsFilterModify && !groupParameterEntity.IsModify)
            {
                return false;
            }
            bool rt = true;
            if (string.IsNullOrEmpty(SearchValue))
            {
                rt = true;
            }
            else
            {
                // A header node has no text of its own to match. It stays visible only if some
                // XML-loaded parameter in the current channel matches the search and shares all
                // three CLASSID tags with the node, that is, belongs to its subgroup.
                if (groupParameterEntity.IsNode)
                {
                    var matchingChild = groupParameterEntities.Where(p => 
                    { 
                        // The channel test is a substring test on Ch, so a chFilter of 1 also
                        // accepts a Ch of "12". Path, Desc and Name are compared ignoring case.
                        if(p.Ch.IndexOf(chFilter.ToString())>-1)
                        if ((p.Path.ToUpper().Contains(SearchValue.ToUpper()) || p.Desc.ToUpper().Contains(SearchValue.ToUpper()) || p.Name.ToUpper().Contains(SearchValue.ToUpper()))&& p.Tags.Where(it=>groupParameterEntity.Tags.Contains(it) && it.IndexOf("CLASSID")>-1).Count()==3)
                        {                            
                            return true;
                        }
                        return false; 
                    }).FirstOrDefault();
                    if (matchingChild == null)
                    {
                        rt = false;
                    }
                }
                else
                {
                    // A parameter entry is kept when its Path, Desc or Name contains the search
                    // text, ignoring case.
                    if (!groupParameterEntity.Path.ToUpper().Contains(SearchValue.ToUpper()) && !groupParameterEntity.Desc.ToUpper().Contains(SearchValue.ToUpper()) && !groupParameterEntity.Name.ToUpper().Contains(SearchValue.ToUpper()))
                    {
                        rt = false;
                    }
                    
                }
                // The initials fallback runs only for searches without Chinese characters, and
                // only against Desc, including that of header nodes. For example, "sd" matches a
                // Desc whose characters map to initials "SD".
                if (!hasChinese)
                {
                    if (!rt)
                    {
                        rt = FirstCharMatch(SearchValue, groupParameterEntity.Desc);
                    }
                }
            }
            if (!rt)
                return false;

            // A search match alone never shows an entry; the entry must also pass TagFilter.
            return TagFilter(groupParameterEntity);
        }

        /// <summary>
        /// 使用标记值过滤
        /// </summary>
        /// <param name="groupParameterEntity"></param>
        private bool TagFilter(GroupParameterEntity groupParameterEntity)
        {
            bool rt = false;//第一个标记过滤
            bool rt1 = false;//第二个标记过滤
            // A null filterList, which comes from an empty DataFilterStr, hides everything, header
            // nodes included.
            if (filterList == null)
                return false;
            else
            {
                // Parameters outside the current channel are hidden. Header nodes skip this test;
                // SetXmlContext assigns Ch only to parameter entries.
                if (groupParameterEntity.Ch.IndexOf(chFilter.ToString()) < 0 && !groupParameterEntity.IsNode)
                {
                    return false;
                }
                //如果分组显示id 为空，显示所有
                if (groupParameterEntity.Tags.Contains("All") && !groupParameterEntity.IsNode)
                {
                    return true;
                }
                // Both flags must end true. rt needs filterList to contain "Operator" or
                // "Manufacturer" and the entry to carry that same tag. rt1 needs some other filter
                // item for which the search is non-empty, the entry carries that item as a tag, or
                // the item is "All". With the default list, an Operator-tagged entry passes, while
                // an entry with neither tag fails.
                foreach (var item in filterList)
                {
                    if (item == "Operator")
                    {
                        if (groupParameterEntity.Tags.Contains("Operator"))
                        {
                            rt = true;
                        }
                    }
                    else if (item == "Manufacturer")
                    {
                        if (groupParameterEntity.Tags.Contains("Manufacturer"))
                        {
                            rt = true;
                        }
                    }
                    else
                    {
                        // A non-empty search satisfies every item other than Operator and
                        // Manufacturer, so while searching only those two tags still filter.
                        if (!string.IsNullOrEmpty(SearchValue) || groupParameterEntity.Tags.Contains(item) || item == "All")
                        {
                            rt1 = true;
                        }
                    }
                }
            }
            return rt1 && rt;
        }
        /// <summary>
        /// Starts empty so RefreshView and PredicateFilter can call string methods on it before any
        /// search is set.
        /// </summary>
        string searchValue = string.Empty;
        bool hasChinese;
        /// <summary>
        /// 标签集合
        /// </summary>
        List<string> tags = new List<string>();
        /// <summary>
        /// Distinct trimmed tags gathered while loading, never including Operator, Manufacturer or
        /// All. From XML, only tags containing "CLASSID" are kept. Reset does not clear this list.
        /// </summary>
        public List<string> Tags
        {
            get
            {
                return tags;
            }
        }
        /// <summary>
        /// An empty or null Desc never matches. Otherwise the upper-cased search is looked for
        /// anywhere in the initials, so "d" matches initials "SD".
        /// </summary>
        bool FirstCharMatch(string value, string checkstring)
        {
            if (string.IsNullOrEmpty(checkstring))
            {
                return false;
            }
            if (ChineseForPY.GetFirstCharString(checkstring).Contains(value.ToUpper()))
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 设置上下文
        /// </summary>
        protected virtual void SetContext()
        {
            // Any exception during lookup or loading is logged as a warning, and entries added
            // before it stay in the list.
            try
            {
                // Clears the list first so entries from an earlier load are not kept.
                Reset();
                //参数数据文件
                string parmViewFilePath = System.IO.Path.Combine(Phoenix.GetObject("#Setting.OEMConfigDir").ToString(), "ParamView.xml");
                if (!File.Exists(parmViewFilePath))
                {
                    parmViewFilePath = System.IO.Path.Combine((string)ICSharpCode.SharpDevelop.SD.PropertyService.DataDirectory, "Parameter\\ParamView.xml");
                    if (!File.Exists(parmViewFilePath))
                    {
                        var filePath = Phoenix.GetObject("Phoenix.G.Setting.ParamViewFilePath");
                        if (filePath == null || !File.Exists(filePath.ToString()))
                        {
                            throw new Exception("参数列表数据源文件不存在");
                        }
                        //兼容 旧lua版本的数据源
                        SetLuaContext(filePath.ToString());
                        return;
                    }
                }

                // An XML file without /ParameterView/Category only logs a warning and leaves the
                // list empty; it does not fall back to Lua.
                if (!IsCompatibleParam(parmViewFilePath))
                {
                    Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.Parameter.UnCompatibleParam"));
                    return;
                }
                SetXmlContext(parmViewFilePath);
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(string.Format("{0}异常，异常信息：{1}", "ParameterSetContext", ex.Message));
            }
        }
        private bool IsCompatibleParam(string file)
        {
            try
            {
                // Any load or parse error counts as incompatible instead of propagating.
                var doc = new XmlDocument();
                doc.Load(file);
                var node = doc.SelectSingleNode("/ParameterView/Category");
                if (node == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
           
        }

        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string filePath)
        {
            // Runs the script on dataLua and reads the Users.ParameterView table it defines. A
            // missing table leaves the list empty.
            dataLua.DoFile(filePath);
            var itemsOfParameterView = dataLua.GetTableItemsByPath("Users.ParameterView");
            if (itemsOfParameterView == null)
            {
                return;
            }
            foreach (KeyValuePair<object, object> item in itemsOfParameterView)
            {
                if (item.Value != null)
                {
                    // Each non-null table value's string form is passed to
                    // GroupParameterEntity.Create, and null results are skipped. These entries get
                    // no CLASSID tags, Ch, ConditionTag or GroupName here. They are also not added
                    // to groupParameterEntities, so header-node search never sees them.
                    GroupParameterEntity groupParameterEntity = GroupParameterEntity.Create(item.Value.ToString());
                    if (groupParameterEntity != null)
                    {
                        foreach (var tag in groupParameterEntity.Tags)
                        {
                            var addTag = tag.Trim();
                            if (!tags.Contains(addTag) && addTag != "Operator" && addTag != "Manufacturer" && addTag != "All")
                            {
                                tags.Add(addTag);
                            }
                        }
                        this.Add(groupParameterEntity);
                    }
                }
            }
        }
    
        private void SetXmlContext(string filePath)
        {
            // Expects the nesting ParameterView > Category > category element > subgroup element >
            // parameter element with a Path attribute. Any other root name loads nothing and
            // publishes no tree.
            XElement xml = XElement.Load(filePath);
            if (xml == null || xml.Name!="ParameterView")
            {
                return;
            }
            List<ParmClassificationNode> parmClassificationNodes = new List<ParmClassificationNode>();

            // The root's Name comes from the first child of ParameterView; a missing child or Name
            // attribute throws, and SetContext logs it. ParentID is not set here, so whether
            // BindTree makes the root top-level (ParentID -1) depends on ParmClassificationNode's
            // default.
            ParmClassificationNode root = new ParmClassificationNode()
            {
                ID = 0,
                Name = StringParser.Parse(xml.Elements().First().Attribute("Name").Value),
                ParmID = parmID,
            };
            bool IsMulitCh = false;
            string CurrentCh = "0";
            //根节点
            if ((xml.Elements().First().Attribute("ChCount")!=null && int.Parse(xml.Elements().First().Attribute("ChCount").Value.ToString() )>1))
            {
                IsMulitCh = true;
               
            }
            parmClassificationNodes.Add(root);
            //分组ID
            int CategoryIndext = 0;
            int PathIndext = 0;
            string groupID = string.Empty;
            string pathID = string.Empty;
            int groupIndex = 0;
            // The children of every Category element are walked as categories.
            var elements = xml.Elements("Category").Elements();
            // Subgroup IDs continue after the number of category elements, so they never collide
            // with category IDs 1..n. For example, with 3 category elements the categories get IDs
            // 1 to 3 and the first subgroup gets 4.
            int Index = elements.Count();
            string currentGroupName = string.Empty;
            foreach (var element in elements)
            {
                // A category element with no children, or whose children all lack children (no
                // parameter elements), is skipped silently and does not use up a number.
                if (element.HasElements)
                {
                    //空元素，返回
                    bool checkElement = true;
                    foreach (var ele in element.Elements())
                    {
                        if (ele.HasElements)
                        {
                            checkElement = false;
                            break;
                        }
                    }
                    if (checkElement)
                    {
                        continue;
                    }
                    // CategoryIndext counts only kept categories and drives both the displayed
                    // number and the CLASSID_F tag. groupIndex restarts in each category, while
                    // PathIndext runs across all categories so CLASSID_S tags stay unique. For
                    // example, the second subgroup of the second kept category is shown as "2.2
                    // Name" but may be tagged CLASSID_S5.
                    CategoryIndext++;
                    groupID = categoryParmID + CategoryIndext.ToString();
                    groupIndex = 0;
                    ParmClassificationNode group = new ParmClassificationNode()
                    {
                        ID = CategoryIndext,
                        ParentID = 0,
                        Name = CategoryIndext.ToString() + ". " + StringParser.Parse(element.Attribute("Name").Value),
                        ParmID = categoryParmID + CategoryIndext.ToString(),
                    };
                    parmClassificationNodes.Add(group);
           
                    if (IsMulitCh)
                    {
                        CurrentCh = FindCh(element);
                    }
                   
                    var pathItem = element.Elements();
                    foreach (var item in pathItem)
                    {
                        // Subgroup elements without children are skipped and get no header node.
                        if (item.HasElements)
                        {
                            List<XElement> ItemsGroup = item.Elements().ToList();
                            //分类节点
                            PathIndext++;
                            pathID = subgroupParmID + PathIndext.ToString();
                            Index++;
                            groupIndex++;
                            ParmClassificationNode pathNode = new ParmClassificationNode()
                            {
                                ID = Index,
                                ParentID = CategoryIndext,
                                Name = CategoryIndext.ToString()+"." + groupIndex.ToString()+" " + StringParser.Parse(item.Attribute("Name").Value),
                                ParmID = subgroupParmID + PathIndext.ToString(),
                            };
                            parmClassificationNodes.Add(pathNode);

                            if (IsMulitCh)
                            {
                                CurrentCh = FindCh(item);
                            }

                            currentGroupName = pathNode.Name;                           
                            // Each subgroup becomes a header node entry, added to the list just
                            // before its parameters.
                            GroupParameterEntity node = GroupParameterEntity.CreateNode(currentGroupName);
                            // The three tags are added only if the entry lacks this subgroup's
                            // tag, which avoids duplicates. These shared tags are what let
                            // PredicateFilter link a node to its own parameters.
                            if (!node.Tags.Contains(pathID))
                            {
                                node.Tags.Add(parmID);
                                node.Tags.Add(groupID);
                                node.Tags.Add(pathID);
                            }
                            this.Add(node);
                            foreach (var child in ItemsGroup)
                            {
                                var Path = child.Attribute("Path");
                                if (Path == null || Path.Value == null)
                                {
                                    continue;
                                }
                                // Elements without a Path attribute, or for which Create returns
                                // null, are skipped and add nothing.
                                GroupParameterEntity groupParameterEntity = GroupParameterEntity.Create(Path.Value.ToString());
                                if (groupParameterEntity == null )
                                {
                                    continue;
                                }                              
                                if (IsMulitCh)
                                {
                                    CurrentCh = FindCh(child,true);
                                }
                                // A ConditionTag attribute on the element overrides the tag passed
                                // to the constructor.
                                var condition = child.Attribute("ConditionTag");
                                if (condition != null)
                                {
                                    groupParameterEntity.ConditionTag = condition.Value;
                                }
                                else
                                {
                                    groupParameterEntity.ConditionTag = this.conditionTag;
                                }
                                if (!groupParameterEntity.Tags.Contains(pathID))
                                {
                                    groupParameterEntity.Tags.Add(parmID);
                                    groupParameterEntity.Tags.Add(groupID);
                                    groupParameterEntity.Tags.Add(pathID);
                                }
                                groupParameterEntity.Ch = CurrentCh;
                                //增加标签
                                foreach (var tag in groupParameterEntity.Tags)
                                {
                                    // Only tags containing "CLASSID" are collected here, so from
                                    // XML the Tags list holds classification tags only.
                                    var addTag = tag.Trim();
                                    if (!tags.Contains(addTag) 
                                        && addTag != "Operator" 
                                        && addTag != "Manufacturer" 
                                        && addTag != "All"
                                        && addTag.Contains("CLASSID"))
                                    {
                                        tags.Add(addTag);
                                    }
                                }
                                // GroupName ties each parameter to its header node's display name.
                                groupParameterEntity.GroupName = currentGroupName;
                                this.Add(groupParameterEntity);
                                // Parameters go into both the collection and
                                // groupParameterEntities; header nodes go only into the
                                // collection.
                                groupParameterEntities.Add(groupParameterEntity);

                            }
                        }
                    }
                }
            }
            // Published only after every element is processed. If loading throws midway, the view
            // model keeps whatever tree it had before.
            GroupParameterViewModel.Instance.ParmClassificationNodes = BindTree(parmClassificationNodes);
        }
        /// <summary>
        /// 绑定 
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private List<ParmClassificationNode> BindTree(List<ParmClassificationNode> nodes)
        {
            List<ParmClassificationNode> tree = new List<ParmClassificationNode>();
            // Single pass in list order. Nodes with ParentID -1 become roots, and every other node
            // is appended to the child list of the node whose ID equals its ParentID. Each
            // ParentID must match a node in the list; SetXmlContext adds parents before their
            // children, so children keep their source order.
            for (int i = 0; i < nodes.Count; i++) //遍历节点
            {
                if (nodes[i].ParentID == -1) //顶级节点
                {
                    //顶级节点直接添加到列表中
                    tree.Add(nodes[i]);
                }
                else //非顶级节点
                {
                    //查找父节点，将自己添加的父节点的子列表中
                    ParmClassificationNode parent = FindDownward(nodes, nodes[i].ParentID);
                    parent.ParmClassificationNodes.Add(nodes[i]);
                }
            }
            return tree; //返回树
        }
        /// <summary>
        /// 返回id所对应的节点
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private ParmClassificationNode FindDownward(List<ParmClassificationNode> nodes, int id)
        {
            if (nodes == null) //没有子节点
            {
                return null;
            }
            // Depth-first: each node is checked, then its descendants, before moving on. The first
            // ID match wins, so duplicate IDs resolve to the earliest node in that order.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ID == id) //匹配
                {
                    return nodes[i];
                }
                ParmClassificationNode found = FindDownward(nodes[i].ParmClassificationNodes, id); //下递
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 重置
        /// </summary>
        protected void Reset()
        {
            // Only the entries are cleared; Tags, groupParameterEntities and the published tree
            // keep their contents.
            this.Clear();
        }

        private string FindCh(System.Xml.Linq.XElement item,bool isFindPath=false)
        {
            // Uses the nearest Ch attribute on the element or its parent levels, and falls back
            // to "0" when none has one.
            string CurrentCh = "0";
            var chAttribute = item.AncestorsAndSelf().Select(it => it.Attribute("Ch")).FirstOrDefault(it => it != null);
            if (chAttribute != null)
            {
                CurrentCh = chAttribute.Value.ToString();
            }
            // For parameter elements, the Path text takes priority over any Ch attribute.
            if (isFindPath && item.Attribute("Path")!=null)
            {
                //上轴分组
                string result = new Regex(@"Ch(\d)").Match(item.Attribute("Path").Value.ToString()).Groups[1].ToString();
                if (!string.IsNullOrEmpty(result))
                {
                    CurrentCh = result;
                    return CurrentCh;
                }
                //下轴
                result = new Regex(@"\[(\d)\]").Match(item.Attribute("Path").Value.ToString()).Groups[1].ToString();
                if (!string.IsNullOrEmpty(result))
                {
                    var axindex = int.Parse(result);
                    for (int i = 0; i < ChannelManager.Channels.Count; i++)
                    {
                        axindex = axindex - ChannelManager.Channels[i].Axes.Length;
                        if (axindex < 0)
                        {
                            CurrentCh = i.ToString();
                            break;
                        }
                    }
                    // An index past the total axis count keeps the Ch attribute value, or "0" if
                    // there is none.
                    return CurrentCh;
                }
            }
            return CurrentCh;
        }
        #endregion
    }
}
