/*
 * Merges OEM edits to a parameter-view configuration into a new default file during an upgrade.
 * Each of the three XML files (old default, new default and OEM) is parsed into a map from a
 * group's MainNo to its item paths, loaded lazily and cached. UpgradeHandling compares the OEM map
 * with the old default to find the items the OEM added and the items it removed. It applies both
 * sets of changes to the new default's XML and writes the result to the OEM file path. If the OEM
 * or old default file is missing or cannot be parsed, nothing is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NcConfig
{
    ///<summary>
    ///提示是OEM+默认配置文件对比结果。
    ///</summary>
    class PatamViewUpgrade : UpgradedFileInformation
    {
        /// <summary>
        /// These caches are filled on first access by the properties below. A null result from
        /// GetDictionary is not cached, so a file that fails to load is read again on every access.
        /// </summary>
        private Dictionary<string, List<ParamInfo>> oldDefaultConfigDic;
        private Dictionary<string, List<ParamInfo>> newDefaultConfigDic;
        private Dictionary<string, List<ParamInfo>> oemConfigDic;

        public Dictionary<string, List<ParamInfo>> OldDefaultConfigDic
        {
            get
            {
                if (oldDefaultConfigDic == null)
                {
                    oldDefaultConfigDic = GetDictionary(OldDefaultFilePath);
                }
                return oldDefaultConfigDic;
            }
        }

        public Dictionary<string, List<ParamInfo>> NewDefaultConfigDic
        {
            get
            {
                if (newDefaultConfigDic == null)
                {
                    newDefaultConfigDic = GetDictionary(NewDefaultFilePath);
                }
                return newDefaultConfigDic;
            }
        }

        public Dictionary<string, List<ParamInfo>> OEMConfigDic
        {
            get
            {
                if (oemConfigDic == null)
                {
                    oemConfigDic = GetDictionary(OEMConfigFilePath);
                }
                return oemConfigDic;
            }
        }

        public PatamViewUpgrade(string oldPath, string newPath) : base(oldPath, newPath)
        {
        }

    
        /// <summary>
        /// Walks Category, then CategoryOne, CategoryTwo and Item, and builds a map from MainNo to
        /// items; each item carries its two category names and its MainNo. Returns null for a
        /// missing file, malformed XML, no Category element, or any CategoryTwo without a MainNo.
        /// If the same MainNo appears in two CategoryTwo elements, Add throws ArgumentException.
        /// </summary>
        private Dictionary<string,List<ParamInfo>> GetDictionary(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            XElement root;
            try
            {
                root = XElement.Load(filePath);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }           
            XElement node = root.Element("Category");
            if (node == null)
            {
                return null;
            }
            Dictionary<string, List<ParamInfo>> dic = new Dictionary<string, List<ParamInfo>>();
            foreach (XElement ite in node.Elements("CategoryOne"))
            {
                string oneName = ite.Attribute("Name")?.Value;
                if (oneName == null)
                {
                    // A missing name gets a placeholder, so every ParamInfo has a category name it
                    // can be re-created under later.
                    oneName = "Category One";
                }
                foreach (XElement sit in ite.Elements("CategoryTwo"))
                {
                    string towName = sit.Attribute("Name")?.Value;
                    if (towName == null)
                    {
                        towName = "Category Two";
                    }
                    string mainNo = sit.Attribute("MainNo")?.Value;
                    if (mainNo == null)
                    {
                        return null;
                    }                   
                    List<ParamInfo> items = new List<ParamInfo>();
                    foreach (XElement pit in sit.Elements("Item"))
                    {
                        string path = pit.Attribute("Path")?.Value;
                        // Items without a Path attribute are skipped. A group with no valid items
                        // still gets an empty list.
                        if (path != null)
                        {
                            items.Add(new ParamInfo(path,oneName, towName, mainNo));
                        }                        
                    }
                    dic.Add(mainNo, items);
                }
            }
            return dic;
        }

        public override void UpgradeHandling()
        {
            if (!File.Exists(OEMConfigFilePath))          
            {
                return;
            }
            // The diff needs both of these maps. The new default is only read as raw XML further
            // down.
            if (OEMConfigDic == null || OldDefaultConfigDic == null)
            {
                return;
            }
            //oemNewDic是OEM文件中有而旧默认文件中没有的项
            Dictionary<string, List<ParamInfo>> oemNewDic = new Dictionary<string, List<ParamInfo>>();
            //newOldChanged默认文件中有的值
            Dictionary<string, List<ParamInfo>> newOldChanged = new Dictionary<string, List<ParamInfo>>();
            // Whole OEM groups that are absent from the old default count as OEM additions.
            foreach (var item in OEMConfigDic.Where(p => !OldDefaultConfigDic.ContainsKey(p.Key)))
            {
                oemNewDic.Add(item.Key, item.Value);
            }
            foreach (var item in OEMConfigDic.Where(p => OldDefaultConfigDic.ContainsKey(p.Key)))
            {
                List<ParamInfo> thisValues = new List<ParamInfo>();
                // Membership is decided by ParamInfo's equality. Example: if OEM group "5" holds
                // A, B, C and old default group "5" holds A, B, D, then C goes into oemNewDic here
                // and D goes into newOldChanged below.
                foreach (var it in item.Value.Where(p=>!OldDefaultConfigDic[item.Key].Contains(p)))
                {
                    thisValues.Add(it);
                }
                if (thisValues.Count!=0)
                    oemNewDic.Add(item.Key, thisValues);             
            }
            foreach (var item in OldDefaultConfigDic.Where(p => !OEMConfigDic.ContainsKey(p.Key)))
            {
                newOldChanged.Add(item.Key, item.Value);
            } 
            // This mirrors the pass above: old-default items that the OEM no longer has are
            // treated as OEM removals.
            foreach (var item in OldDefaultConfigDic.Where(p => OEMConfigDic.ContainsKey(p.Key)))
            {
                List<ParamInfo> thisValues = new List<ParamInfo>();
                foreach (var it in item.Value.Where(p => !OEMConfigDic[item.Key].Contains(p)))
                {
                    thisValues.Add(it);
                }
                if (thisValues.Count != 0)
                   newOldChanged.Add(item.Key, thisValues);
            }
            //更新配置文件
            XElement root;
            try
            {
                // Starts from the new default so its own additions are kept; only the OEM's
                // differences are replayed onto it.
                root = XElement.Load(NewDefaultFilePath);
            }
            catch (System.Xml.XmlException)
            {
                return;
            }
            XElement node = root.Element("Category");           
            foreach (XElement ite in node.Elements("CategoryOne"))
            {
                foreach (XElement sit in ite.Elements("CategoryTwo"))
                {
                    string mainNo = sit.Attribute("MainNo")?.Value;
                    if (mainNo == null)
                    {
                        continue;
                    }
                    if (newOldChanged.ContainsKey(mainNo))
                    {
                        foreach (var item in newOldChanged[mainNo])
                        {
                            // Only the first Item with that Path is removed in each group.
                            var ws = sit.Elements("Item").FirstOrDefault(p => p.Attribute("Path")?.Value!=null&& p.Attribute("Path")?.Value == item.Path);
                            if(ws!=null)
                                ws.Remove();
                        }
                    }
                    if (oemNewDic.ContainsKey(mainNo))
                    {
                        foreach (var item in oemNewDic[mainNo])
                        {
                            // Paths the new default already lists are skipped, so no duplicate
                            // Item is added.
                            if (!sit.Elements("Item").Any(p => p.Attribute("Path").Value == item.Path))
                            {
                                sit.Add(new XElement("Item", new XAttribute("Path", item.Path)));
                            }
                        }
                        // Groups handled here are removed, so the loop below sees only OEM groups
                        // whose MainNo the new default lacks.
                        oemNewDic.Remove(mainNo);
                    }                
                }
            }
            // For those leftover groups, the category hierarchy is found by name, and CategoryOne
            // and CategoryTwo are created when missing. An existing CategoryTwo with the same name
            // receives the items even if its MainNo differs.
            foreach (List<ParamInfo> item in oemNewDic.Values)
            {
                foreach (ParamInfo param in item)
                {
                    if (!node.Elements("CategoryOne").Any(p => p.Attribute("Name").Value == param.CategoryOneName))
                    {
                        node.Add(new XElement("CategoryOne", new XAttribute("Name", param.CategoryOneName)));
                    }
                    XElement cateOne = node.Elements("CategoryOne").First(p => p.Attribute("Name").Value == param.CategoryOneName);
                    if (!cateOne.Elements("CategoryTwo").Any(p => p.Attribute("Name").Value == param.CategoryTwoName))
                    {
                        cateOne.Add(new XElement("CategoryTwo", new XAttribute("Name", param.CategoryTwoName), new XAttribute("MainNo", param.MainNo)));
                    }
                    XElement cateTwo = cateOne.Elements("CategoryTwo").First(p => p.Attribute("Name").Value == param.CategoryTwoName);
                    if (!cateTwo.Elements("Item").Any(p => p.Attribute("Path").Value == param.Path))
                    {
                        cateTwo.Add(new XElement("Item", new XAttribute("Path",param.Path)));
                    }
                }
            }           
            // The merged new default is written over the OEM file. The new default file itself is
            // not written here.
            root.Save(OEMConfigFilePath);
        }
    }
}
