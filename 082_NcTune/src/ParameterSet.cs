/*
 * Loads parameter entries from an XML file in the data directory, or from a Lua script when that
 * file is absent, and exposes them as an observable collection whose default view filters rows.
 * The filter applies three tests in order: the modified-only switch, a case-insensitive text
 * search over path, description and name with a first-letter fallback on descriptions, and a tag
 * test driven by a ';'-separated filter string. Callers set SearchValue, IsFilterModify or
 * DataFilterStr and then call RefreshView, which re-runs the filter. Custom tags met while loading
 * are gathered into Tags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.Framework;
using System.IO;
using LuaNet;
using Bravevia.Phoenix.LogService;
using System.Xml.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.UI.Interactions;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace NcTune
{
    public class ParameterSet : ObservableCollection<ParameterEntity>
    {
        /// <summary>
        /// This is the collection's default view, which every binding made directly to the set
        /// shares, so the constructor's filter applies to all of them.
        /// </summary>
        public ICollectionView collectionView;
        private NLua dataLua;
        /// <summary>
        /// TagFilter reads this list, and a null list hides every entry. With the default list, an
        /// entry is hidden only when it carries none of the Operator, Manufacturer or All tags.
        /// </summary>
        private List<string> filterList = new List<string>() { "Manufacturer", "Operator", "All" };
        private string conditionTag;
        /// <summary>
        /// Holds the search text from the previous RefreshView and serves only to decide whether to
        /// log the query-completed message.
        /// </summary>
        string oldSearchValue = string.Empty;
        /// <summary>
        /// SearchValue recomputes this flag; when true, it turns off the first-letter fallback in
        /// PredicateFilter.
        /// </summary>
        private bool hasChinese;
        private string searchValue = string.Empty;
        private List<string> tags = new List<string>();

        /// <summary>
        /// conditionTag is stored before loading because SetXmlContext reads it. The view and its
        /// filter are attached only after the collection is filled.
        /// </summary>
        public ParameterSet(string conditionTag = null)
        {
            this.dataLua = Scripts.Lua;
            this.conditionTag = conditionTag;
            this.SetContext();
            this.collectionView = CollectionViewSource.GetDefaultView(this);
            this.collectionView.Filter = new Predicate<object>(PredicateFilter);
        }

        /// <summary>
        /// Setting this splits the value on ';' without trimming, so "Operator;All" gives two
        /// items; null or empty sets the list to null, which hides everything. It does not refilter
        /// until RefreshView is called.
        /// </summary>
        public string DataFilterStr
        {
            set { this.filterList = string.IsNullOrEmpty(value) ? null : value.Split(';').ToList(); }
        }

        public void RefreshView()
        {
            // The refresh re-runs PredicateFilter over every entry, and the rest only decides
            // whether to log. A non-empty search that differs from the last refreshed text logs:
            // "" then "abc" logs, a second "abc" does not, and clearing to "" does not.
            this.collectionView.Refresh();
            bool refreshResult = true;
            if (SearchValue.ToUpper() != oldSearchValue.ToUpper() && !string.IsNullOrEmpty(oldSearchValue))
                refreshResult = true;
            if (string.IsNullOrEmpty(SearchValue))
                refreshResult = false;
            if (refreshResult && this.oldSearchValue != this.searchValue)
            {
                refreshResult = false;
                Log.Information(ResourceService.GetString("NcTune.Parameter.QueryCompleted"));
            }
            this.oldSearchValue = this.SearchValue;
        }

        /// <summary>
        /// When true, PredicateFilter hides entries whose IsModify is false.
        /// </summary>
        public bool IsFilterModify { get; set; }

        /// <summary>
        /// The value must not be null, because the setter enumerates its characters. hasChinese is
        /// recomputed on every set, and the new text takes effect at the next RefreshView.
        /// </summary>
        public string SearchValue
        {
            get { return this.searchValue; }
            set
            {
                this.searchValue = value;
                hasChinese = false;
                Regex regex = new Regex("^[一-龥]$");

                foreach (var item in value)
                {
                    if (regex.IsMatch(item.ToString()))
                    {
                        hasChinese = true;
                        break;
                    }
                }
            }
        }

        private bool PredicateFilter(object item)
        {
            var value = item as ParameterEntity;

            if (IsFilterModify && !value.IsModify)
                return false;

            var searchResult = true;
            if (string.IsNullOrEmpty(this.SearchValue))
                searchResult = true;
            else
            {
                // An entry stays in when any one of Path, Desc or Name contains the search text,
                // compared in upper case.
                if (!value.Path.ToUpper().Contains(this.SearchValue.ToUpper()) && !value.Desc.ToUpper().Contains(SearchValue.ToUpper()) && !value.Name.ToUpper().Contains(SearchValue.ToUpper()))
                    searchResult = false;
                // With no direct match and no character in the regex range, the search is tried
                // against Desc's first letters, so "zs" can hit a description whose characters map
                // to Z and S.
                if (!this.hasChinese && !searchResult)
                    searchResult = FirstCharMatch(this.SearchValue, value.Desc);
            }
            if (searchResult == false)
                return false;
            return TagFilter(value);
        }

        /// <summary>
        /// Both halves must pass unless the entry carries All. Example: the list {Manufacturer,
        /// Operator, All} with tags {Operator, X} passes, since Operator sets one half and the All
        /// item sets the other; tags {X} alone fail.
        /// </summary>
        private bool TagFilter(ParameterEntity value)
        {
            var operatorResult = false;
            var ManufacturerResult = false;
            if (this.filterList == null)
                return false;
            if (value.Tags.Contains("All"))
                return true;
            foreach (var item in this.filterList)
            {
                // Either the Operator or the Manufacturer item satisfies this half when the entry
                // carries that same tag.
                if (item == "Operator")
                {
                    if (value.Tags.Contains("Operator"))
                        operatorResult = true;
                }
                else if (item == "Manufacturer")
                {
                    if (value.Tags.Contains("Manufacturer"))
                        operatorResult = true;
                }
                else
                {
                    // Any other item satisfies the second half when the entry carries it; an All
                    // item always satisfies it.
                    if (value.Tags.Contains(item) || item == "All")
                        ManufacturerResult = true;
                }
            }
            return ManufacturerResult && operatorResult;
        }

        /// <summary>
        /// Holds distinct, trimmed tags other than Operator, Manufacturer and All. Reset clears the
        /// entries but not this list.
        /// </summary>
        public List<string> Tags
        {
            get { return this.tags; }
        }

        /// <summary>
        /// 拼音首字母对比
        /// </summary>
        /// <returns></returns>
        private bool FirstCharMatch(string value, string checkstring)
        {
            // The first-letter string is already upper case, so the search is upper-cased to
            // match: "zs" becomes "ZS" and is found in "AZSQ".
            if (ChineseForPY.GetFirstCharString(checkstring).Contains(value.ToUpper()))
                return true;
            return false;
        }

        /// <summary>
        /// Any failure, including a missing data file, is caught and logged as a warning, leaving
        /// whatever entries were added before it.
        /// </summary>
        protected virtual void SetContext()
        {
            try
            {
                this.Reset();
                // The XML file under the property service's data directory takes precedence; the
                // path stored under the Phoenix setting is used only when that file is absent.
                var dataFilePath = Path.Combine(ICSharpCode.SharpDevelop.SD.PropertyService.DataDirectory, @"Parameter\ParamView.xml");
                if (File.Exists(dataFilePath))
                {
                    SetXmlContext(dataFilePath);
                }
                else
                {
                    //兼容旧代码
                    var oldDataFilePath = Phoenix.GetObject("Phoenix.G.Setting.ParamViewFilePath");
                    if (oldDataFilePath == null || !File.Exists(oldDataFilePath.ToString()))
                        throw new Exception("参数列表数据源文件不存在");
                    SetLuaContext(oldDataFilePath.ToString());
                }
            }
            catch (Exception e)
            {
                Log.Warning(string.Format("{0}异常，异常信息：{1}", "ParameterSetContext", e.Message));
            }
        }

        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string filePath)
        {
            // The script runs in the Lua state from Scripts.Lua, and then Users.ParameterView is
            // read. Null values and paths that Create rejects are skipped, and this loader assigns
            // no ConditionTag.
            dataLua.DoFile(filePath);
            var paramViewTable = dataLua.GetTableItemsByPath("Users.ParameterView");
            if (paramViewTable == null) return;
            foreach (var item in paramViewTable)
            {
                if (item.Value == null) continue;
                var contextEntity = ParameterEntity.Create(item.Value.ToString());
                if (contextEntity == null) continue;
                foreach (var tagItem in contextEntity.Tags)
                {
                    var tag = tagItem.Trim();
                    if (!tags.Contains(tag) && tag != "Operator" && tag != "Manufacturer" && tag != "All")
                        tags.Add(tag);
                }
                this.Add(contextEntity);
            }
        }

        private void SetXmlContext(string filePath)
        {
            XElement root = XElement.Load(filePath);
            // If the root element is not named ParameterView, no entries are loaded.
            if (root == null || root.Name != "ParameterView")
                return;
            foreach (XElement item in root.Elements("Item"))
            {
                XAttribute paramPathAttr = item.Attribute("Path");
                // Item elements without a Path attribute are skipped. An item's own ConditionTag
                // attribute overrides the constructor's tag.
                if (paramPathAttr == null || paramPathAttr.Value == null)
                    continue;
                var contextEntity = ParameterEntity.Create(paramPathAttr.Value.ToString());
                if (contextEntity == null) continue;
                XAttribute conditionTagAttr = item.Attribute("ConditionTag");
                if (conditionTagAttr != null) contextEntity.ConditionTag = conditionTagAttr.Value;
                else contextEntity.ConditionTag = conditionTag;
                foreach (var tagItem in contextEntity.Tags)
                {
                    // Tags are trimmed before the duplicate check, so " X" and "X" count once.
                    var tag = tagItem.Trim();
                    if (!tags.Contains(tag) && tag != "Operator" && tag != "Manufacturer" && tag != "All")
                        tags.Add(tag);
                }
                this.Add(contextEntity);
            }
        }

        protected void Reset()
        {
            this.Clear();
        }

        internal static class ChineseForPY
        {
            /// <summary>
            /// Concatenates GetFirstChar for each character and upper-cases the result, so "a1"
            /// gives "A1".
            /// </summary>
            internal static string GetFirstCharString(string str)
            {
                string tempStr = string.Empty;
                foreach (var item in str)
                {
                    tempStr += GetFirstChar(item.ToString());
                }
                return tempStr.ToUpper();
            }

            /// <summary>
            /// Encodes one character with the default encoding. A one-byte result comes back
            /// upper-cased, and otherwise the first two bytes form a code, first * 256 + second,
            /// which is looked up in fixed ranges. For example, 0xB0 and 0xA1 give 0xB0A1, which is
            /// in the first range, so the result is "A"; codes outside every range give "?".
            /// </summary>
            internal static string GetFirstChar(string str)
            {
                long iCurrentCode;
                var iCurrentValue = System.Text.Encoding.Default.GetBytes(str);

                if (iCurrentValue.Length == 1)
                {
                    return str.ToUpper();
                }
                else
                {
                    int iCode1 = (short)(iCurrentValue[0]);
                    int iCode2 = (short)(iCurrentValue[1]);
                    iCurrentCode = (long)iCode1 * 256 + (long)iCode2;
                }

                if (iCurrentCode >= 0xB0A1 && iCurrentCode <= 0xB0C4)
                {
                    return "A";
                }
                if (iCurrentCode >= 0xB0C5 && iCurrentCode <= 0xB2C0)
                {
                    return "B";
                }
                if (iCurrentCode >= 0xB2C1 && iCurrentCode <= 0xB4ED)
                {
                    return "C";
                }
                if (iCurrentCode >= 0xB4EE && iCurrentCode <= 0xB6E9)
                {
                    return "D";
                }
                if (iCurrentCode >= 0xB6EA && iCurrentCode <= 0xB7A1)
                {
                    return "E";
                }
                if (iCurrentCode >= 0xB7A2 && iCurrentCode <= 0xB8C0)
                {
                    return "F";
                }
                if (iCurrentCode >= 0xB8C1 && iCurrentCode <= 0xB9FD)
                {
                    return "G";
                }
                if (iCurrentCode >= 0xB9FE && iCurrentCode <= 0xBBF6)
                {
                    return "H";
                }
                if (iCurrentCode >= 0xBBF7 && iCurrentCode <= 0xBFA5)
                {
                    return "J";
                }
                if (iCurrentCode >= 0xBFA6 && iCurrentCode <= 0xC0AB)
                {
                    return "K";
                }
                if (iCurrentCode >= 0xC0AC && iCurrentCode <= 0xC2E7)
                {
                    return "L";
                }
                if (iCurrentCode >= 0xC2E8 && iCurrentCode <= 0xC4C2)
                {
                    return "M";
                }
                if (iCurrentCode >= 0xC4C3 && iCurrentCode <= 0xC5B5)
                {
                    return "N";
                }
                if (iCurrentCode >= 0xC5B6 && iCurrentCode <= 0xC5BD)
                {
                    return "O";
                }
                if (iCurrentCode >= 0xC5BE && iCurrentCode <= 0xC6D9)
                {
                    return "P";
                }
                if (iCurrentCode >= 0xC6DA && iCurrentCode <= 0xC8BA)
                {
                    return "Q";
                }
                if (iCurrentCode >= 0xC8BB && iCurrentCode <= 0xC8F5)
                {
                    return "R";
                }
                if (iCurrentCode >= 0xC8F6 && iCurrentCode <= 0xCBF9)
                {
                    return "S";
                }
                if (iCurrentCode >= 0xCBFA && iCurrentCode <= 0xCDD9)
                {
                    return "T";
                }
                if (iCurrentCode >= 0xCDDA && iCurrentCode <= 0xCEF3)
                {
                    return "W";
                }
                if (iCurrentCode >= 0xCEF4 && iCurrentCode <= 0xD1B0)
                {
                    return "X";
                }
                if (iCurrentCode >= 0xD1B9 && iCurrentCode <= 0xD4D0)
                {
                    return "Y";
                }
                if (iCurrentCode >= 0xD4D1 && iCurrentCode <= 0xD7F9)
                {
                    return "Z";
                }
                return "?";
            }

        }

    }
}
