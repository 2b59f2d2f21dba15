/*
 * Resolves the "Param" type string for a Phoenix path. It takes the ParamAttribute on the property
 * behind the accessor, or on the property that an array or index accessor hangs off. A "Param"
 * entry from the Parameter.attr files then overrides it. Each result, null included, is cached per
 * path in attrsDict. The attr files are read once, on the first lookup that gets that far, from
 * the default, OEM and active config directories in that order, so a later file replaces an
 * earlier file's whole entry for the same path.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace SystemFunction
{
    /// <summary>
    /// 运动参数属性解析服务
    /// </summary>
    public static class ParamAttrService
    {
        /// <summary>
        /// Result cache keyed by PhoenixPath. It also stores null results and is never cleared
        /// here, so changes to Parameter.attr after a path's first lookup are not seen for that
        /// path.
        /// </summary>
        static ConcurrentDictionary<string, string> attrsDict = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 获取路径所对应的参数属性
        /// </summary>
        /// <param name="accessor"></param>
        /// <returns></returns>
        public static string GetAttr(MemberAccessor accessor)
        {
            // A missing or unreadable accessor yields null, and that null is not cached.
            if (accessor == null || !accessor.CanRead)
                return null; // 如果没有访问器则不存在属性

            if (attrsDict.ContainsKey(accessor.PhoenixPath))
                return attrsDict[accessor.PhoenixPath];

            // 解析属性
            object[] attrs = null; // 获取到的自定义属性
            string attrValue = string.Empty; // 属性值

            // 计算ParamAttribute属性
            if (accessor is PropertyAccessor) // 如果是属性访问器
                attrs = (accessor as PropertyAccessor).PI.GetCustomAttributes(typeof(ParamAttribute), false); // 获取自定义的属性值
            else if (accessor is ArrayAccessor) // 如果是数组访问器
            {
                var arrayAccessor = accessor as ArrayAccessor;
                // For an element such as Axes[2], the attribute comes from the property that holds
                // the array, so every element shares its owner's Param type.
                if (arrayAccessor.PreAccessor is PropertyAccessor) // 如果前一个访问器是属性访问器
                    attrs = (arrayAccessor.PreAccessor as PropertyAccessor).PI.GetCustomAttributes(typeof(ParamAttribute), false); // 获取自定义的属性值
            }
            else if (accessor is IndexAccessor) // 如果是索引器访问器
            {
                var indexAccessor = accessor as IndexAccessor;
                // Same rule as for arrays: an indexer element takes the attribute of the property
                // in front of it. Any other accessor kind starts with no attribute value.
                if (indexAccessor.PreAccessor is PropertyAccessor) // 如果前一个访问器是属性访问器
                    attrs = (indexAccessor.PreAccessor as PropertyAccessor).PI.GetCustomAttributes(typeof(ParamAttribute), false); // 获取自定义的属性值
            }

            // 计算自定义属性
            string customParamAttr = null;
            // The Type of the first ParamAttribute found becomes the starting value.
            if (attrs != null && attrs.Length > 0)
            {
                ParamAttribute attr = attrs[0] as ParamAttribute;
                foreach (ParamAttribute a in attrs)
                    customParamAttr = attr.Type;
            }
            // 如果有自定义的属性值
            if (CustomAttrs.TryGetValue(accessor.PhoenixPath, out Dictionary<string, string> attrItems))
            {
                // A "Param" entry from the attr files wins over the attribute. Its text goes
                // through StringParser.Parse together with the accessor.
                foreach (KeyValuePair<string, string> item in attrItems)
                {
                    if (item.Key == ParamKey)
                        customParamAttr = StringParser.Parse(item.Value, accessor);
                }
            }

            attrValue = customParamAttr;

            // If another thread stored this path first, its value stays in the cache, but this
            // call still returns the value it computed.
            attrsDict.TryAdd(accessor.PhoenixPath, attrValue);

            return attrValue;
        }

        /// <summary>
        /// An unknown path gives a null accessor and so a null result.
        /// </summary>
        public static string GetAttr(string phoenixPath)
        {
            return GetAttr(Bravevia.Phoenix.Framework.Phoenix.GetAccessor(phoenixPath));
        }

        #region 自定义属性文件解析

        /// <summary>
        /// Child element name under Attrs that holds the Param type.
        /// </summary>
        internal static string ParamKey = "Param";


        /// <summary>
        /// Stays null until CustomAttrs is first read; then it holds the merged contents of all
        /// three files.
        /// </summary>
        static ConcurrentDictionary<string, Dictionary<string, string>> customAttrs = null;
        static readonly object customAttrsLock = new object();
        // 保存XML($PhoenixPath, $$attrsList), $$attrsList: ($attrName, $attrValue)
        static ConcurrentDictionary<string, Dictionary<string, string>> CustomAttrs
        {
            get
            {
                // The lock lets only one thread load the files. The dictionary is created before
                // parsing because ParseCustomAttrs writes straight into this field.
                lock (customAttrsLock)
                {
                    if (customAttrs == null)
                    {
                        customAttrs = new ConcurrentDictionary<string, Dictionary<string, string>>();
                        string filename = "Parameter.attr";
                        // Default, then OEM, then active configuration: each later file overrides
                        // entries of the same path.
                        ParseCustomAttrs(Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, filename));
                        ParseCustomAttrs(Path.Combine(Runtime.Instance.Setting.OEMConfigDir, filename));
                        ParseCustomAttrs(Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, filename));
                    }
                    return customAttrs;
                }
            }
        }

        static void ParseCustomAttrs(string filePath)
        {
            try
            {
                // A missing file is skipped without logging.
                if (!File.Exists(filePath))
                {
                    return;
                }
                // Expects a root whose Member children each carry a Path attribute and an Attrs
                // child. Each child element of Attrs is one name/value pair.
                var elements = XElement.Load(filePath).Elements("Member");
                foreach (XElement ele in elements)
                {
                    Dictionary<string, string> attrs = new Dictionary<string, string>();
                    var attrNode = ele.Element("Attrs");
                    foreach (XElement ea in attrNode.Elements())
                    {
                        var attrName = ea.Name.ToString();
                        // Within one Member, the first element of a given name is kept and later
                        // duplicates are ignored.
                        if (!attrs.ContainsKey(attrName))
                        {
                            attrs.Add(attrName, ea.Value);
                        }
                    }
                    var pathAttr = ele.Attribute("Path").Value.ToString();
                    // Across Members and files, a later entry for the same path replaces the
                    // earlier dictionary whole rather than merging with it.
                    if (!customAttrs.ContainsKey(pathAttr))
                    {
                        customAttrs.TryAdd(pathAttr, attrs);
                    }
                    else
                    {
                        customAttrs[pathAttr] = attrs;
                    }
                }
            }
            catch (Exception ex)
            {
                // A Member without Attrs or Path throws here. Only the message is logged, and
                // Members read before the failure stay loaded.
                Log.Error(ex.Message);
            }
        }

        #endregion
    }
}
