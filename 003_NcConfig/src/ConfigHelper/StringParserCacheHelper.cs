/*
 * Builds a LocalizerCacheItems collection from a cache document rooted at CacheData, adding one
 * item per Item element. Children of CacheData other than Func are plain sections. Func holds one
 * child element per function name, and each of those has its own Item elements.
 */
using NcTools.ExternalLibrary;
using System;
using System.Xml;

namespace NcConfig.ConfigHelper
{
    static class StringParserCacheHelper
    {
        public static LocalizerCacheItems FromXmlDocument(XmlDocument doc)
        {
            var caches = new LocalizerCacheItems();
            // A document without a CacheData root gives an empty collection, which is what an
            // empty XmlDocument produces.
            var nodeList = doc.SelectSingleNode("/CacheData")?.ChildNodes;
            if (nodeList != null)
            {
                foreach (XmlNode item in nodeList)
                {
                    // For <Tag><Item Key="a" Value="b"/></Tag>, one item gets Key a, Value b and
                    // CacheType Tag; absent attributes such as Para0 stay null.
                    if (item.Name != "Func")
                    {
                        // The query selects Item elements under every CacheData child with this
                        // name, so a section name that appears twice adds its items once per
                        // occurrence.
                        var nodeItemList = doc.SelectNodes($"/CacheData/{item.Name}/Item");
                        foreach (XmlNode itemNode in nodeItemList)
                        {
                            var key = itemNode.Attributes["Key"]?.Value;
                            var para = itemNode.Attributes["Para0"]?.Value;
                            var defaultV = itemNode.Attributes["DefaultValue"]?.Value;
                            var value = itemNode.Attributes["Value"]?.Value;
                            var path = itemNode.Attributes["Path"]?.Value;
                            var nodeName = item.Name;

                            caches.Add(new LocalizerCacheItem()
                            {
                                Key = key,
                                Para0 = para,
                                Value = value,
                                DefaultValue = defaultV,
                                Path = path,
                                CacheType = nodeName
                            });

                        }
                    }
                    else
                    {
                        var funcList = doc.SelectSingleNode($"/CacheData/{item.Name}")?.ChildNodes;
                        if (funcList != null)
                        {
                            foreach (XmlNode func in funcList)
                            {
                                var nodeItemList = doc.SelectNodes($"/CacheData/{item.Name}/{func.Name}/Item");
                                foreach (XmlNode itemNode in nodeItemList)
                                {
                                    // Function items take the function element's name as Key, so
                                    // <Func><AN><Item Para0="x" Value="y"/></AN></Func> gives Key
                                    // AN, Para0 x, CacheType Func and no DefaultValue.
                                    var key = func.Name;
                                    var para = itemNode.Attributes["Para0"]?.Value;
                                    var value = itemNode.Attributes["Value"]?.Value;
                                    var path = itemNode.Attributes["Path"]?.Value;
                                    var nodeName = item.Name;

                                    caches.Add(new LocalizerCacheItem()
                                    {
                                        Key = key,
                                        Para0 = para,
                                        Value = value,
                                        Path = path,
                                        CacheType = nodeName
                                    });
                                }
                            }
                        }
                    }
                }
            }


            return caches;
        }
    }
}
