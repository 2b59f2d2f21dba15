/*
 * Builds, once per process, the list of OPC UA cutting-machine connections and the status signals
 * the UI shows for them. The private constructor first calls CreateDic to collect machines from
 * the NC adapter plugin list. It then reads CNCPort.cfg for signal paths and CNCPortDesc.cfg for
 * display numbers, extra signals and localized group descriptions. Finally it reads each machine's
 * own JSON config to fill that machine's connection entry in DicLBCollectionStatus and its grouped
 * KeyDetailInfo. The two Show properties narrow these results to one machine when ShowCutNum is
 * not -1, and since all loading happens in the constructor, later file changes are not picked up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Wood.UI.Controls.LBConnectionStatus
{
    /// <summary>
    /// 开料机连接状态管理类
    /// </summary>
    public class LBConnectionStatus
    {
        /// <summary>
        /// Created lazily on the first read of Instance; an exception thrown by the constructor
        /// reaches the caller of that getter and leaves instance null, so the next read tries
        /// again.
        /// </summary>
        static LBConnectionStatus instance;
        public static LBConnectionStatus Instance
        {
            get { if (instance == null) { instance = new LBConnectionStatus(); } return LBConnectionStatus.instance; }
            private set { LBConnectionStatus.instance = value; }
        }
        /// <summary>
        /// -1 makes both Show properties return the full collections; any other value is a
        /// zero-based machine number, matched against the status label built from ShowCutNum + 1.
        /// </summary>
        public int ShowCutNum { get; set; } = -1;

        private LBConnectionStatus()
        {
            // CreateDic returns false only when reading or parsing the plugin list threw; in that
            // case, or when no OPC UA machine was found, the collections stay empty.
            if (!CreateDic())
            {
                return;
            }
            if (DicLBCollection.Count < 1)
            {
                return;
            }
            string path = string.Format("{0}CNCPort.cfg", Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Setting.BootDir"));
            if (!File.Exists(path))
            {
                return;
            }
            // Each Map child with a Key attribute maps a signal name to its path; a repeated Key
            // makes Add throw.
            XElement root = XElement.Load(path).Element("Map");
            List<GroupItem> extraSignals = new List<GroupItem>();
            Dictionary<string, int> showNumByKey = new Dictionary<string, int>();
            Dictionary<string, string> dicName = new Dictionary<string, string>();
            foreach (var item in root.Elements())
            {
                if(item.Attribute("Key")!=null)
                dicName.Add(item.Attribute("Key").Value.ToString(), item.Attribute("Value")?.Value.ToString());
            }

            Dictionary<string, GroupItem> dicDesc = new Dictionary<string, GroupItem>();
            string descFilePath = string.Format("{0}CNCPortDesc.cfg", Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Setting.BootDir"));
            if (File.Exists(descFilePath))
            {
                XElement otherPortElement = XElement.Load(descFilePath).Element("OtherPort");
                if (otherPortElement!=null)
                {
                    foreach (var item in otherPortElement.Elements())
                    {
                        // An OtherPort entry with ShowNum assigns a display number to the
                        // connection signal named by Key; one without ShowNum is an extra signal
                        // that uses its own name as path and is kept in a GroupItem whose
                        // GroupName holds the key and ItemName the optional CutNum.
                        if(item.Attribute("ShowNum")!=null)
                        showNumByKey.Add(item.Attribute("Key").Value.ToString(), int.Parse(item.Attribute("ShowNum").Value));
                        else
                        {
                            dicName.Add(item.Attribute("Key").Value.ToString(), item.Attribute("Key").Value.ToString());
                            extraSignals.Add(new GroupItem() { GroupName = item.Attribute("Key").Value.ToString(), ItemName = item.Attribute("CutNum")!=null? item.Attribute("CutNum")?.Value.ToString():"" });
                        }
                    }
                }
                // The description section is chosen by the current UI language, falling back to
                // en-US and then zh-CN when that element is absent.
                var language = Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Localizer.Lang").ToString();
                XElement languageElement = XElement.Load(descFilePath).Element(language);
                if (languageElement == null)
                {
                    if (XElement.Load(descFilePath).Element("en-US") != null)
                    {
                        languageElement = XElement.Load(descFilePath).Element("en-US");
                    }
                    else
                    {
                        languageElement = XElement.Load(descFilePath).Element("zh-CN");
                    }
                }
                // SortNum counts entries across all groups in document order, so sorting by it
                // later reproduces the file's layout; groups with an empty Name are skipped, but a
                // missing Name attribute gives a null group name and is not skipped.
                int index = 0;
                foreach (var item in languageElement.Elements())
                {
                    string groupName = item.Attribute("Name")?.Value;
                    if (groupName == "") continue;
                    foreach (var entry in item.Elements())
                    {
                        if (entry.Attribute("Key") != null)
                            dicDesc.Add(entry.Attribute("Key").Value.ToString(), new GroupItem() { GroupName = groupName, ItemName = entry.Attribute("Value")?.Value.ToString(), SortNum = index++ });
                    }
                }
            }
            // i is the position in DicLBCollection, which can differ from the counter used in
            // CreateDic when the plugin list has other entries; machines without a config file are
            // skipped and get no status entry.
            for (int i = 0; i < DicLBCollection.Count; i++)
            {
                LBConnectionBaseColl lb = DicLBCollection[i];
                if (lb.FilePath == null || lb.FilePath == "")
                {
                    continue;
                }
                FileInfo file = new FileInfo(lb.FilePath);
                string json = File.ReadAllText(file.FullName);
                var jsonObj = JsonConvert.DeserializeObject<dynamic>(json);
                // Example: the third machine defaults to display number 3, but if its
                // ConnectOtherOpcUAServerParam key has ShowNum 1 in CNCPortDesc.cfg it is labeled
                // number 1; two machines ending with the same number make the Add below throw.
                int showNum = i + 1;
                if (showNumByKey.ContainsKey(jsonObj["ConnectOtherOpcUAServerParam"].ToString()))
                {
                    showNum = showNumByKey[jsonObj["ConnectOtherOpcUAServerParam"].ToString()];
                }
                lb.Name = Localizer.LS(string.Format("Wood.UI.Control.LBCollection{0}", showNum), string.Format("开料机{0}状态", showNum));
                // The connection signal must exist in dicName or the lookup throws; its path has
                // the Phoenix.G. prefix replaced by # and the entry shows the machine IP as its
                // description.
                DicLBCollectionStatus.Add(Localizer.LS(string.Format("Wood.UI.Control.LBCollectionConnect{0}", showNum), string.Format("开料机{0}连接状态", showNum)), new ObservableCollection<LBConnectionStatusParamInfo>() { new LBConnectionStatusParamInfo() { RealPath = dicName[jsonObj["ConnectOtherOpcUAServerParam"].ToString()].Replace("Phoenix.G.", "#"), Desc= "IP: "+jsonObj["ip"] } });
                List<LBConnectionStatusParamInfo> detailInfo = new List<LBConnectionStatusParamInfo>();
                // Read names come from write operators and write names from read operators;
                // AddDetailInfo drops any name lacking a path or a description.
                foreach (var item in jsonObj["ParamCmdWriteOperator"])
                {
                    AddDetailInfo(dicName, dicDesc, detailInfo, item["OperatorReadName"].ToString());
                }
                foreach (var item in jsonObj["ParamCmdReadOperator"])
                {
                    AddDetailInfo(dicName, dicDesc, detailInfo, item["OperatorWriteName"].ToString());
                }
                foreach (var item in extraSignals)
                {
                    // An extra signal with no CutNum applies to every machine; otherwise it
                    // applies only where CutNum equals the zero-based position i, not the display
                    // number.
                    if (item.ItemName == "" || item.ItemName == i.ToString())
                    {
                        AddDetailInfo(dicName,dicDesc, detailInfo, item.GroupName);
                    }
                }
                // OrderBy is stable, so each group's list follows description-file order, and
                // groups are created in the order their first item appears.
                foreach (var item in detailInfo.OrderBy(it => it.SortNum))
                {
                    if (dicDesc.ContainsKey(item.Name))
                    {
                        if (lb.KeyDetailInfo.ContainsKey(dicDesc[item.Name].GroupName))
                        {
                            lb.KeyDetailInfo[dicDesc[item.Name].GroupName].Add(item);
                        }
                        else
                        {
                            lb.KeyDetailInfo.Add(dicDesc[item.Name].GroupName, new ObservableCollection<LBConnectionStatusParamInfo>());
                            lb.KeyDetailInfo[dicDesc[item.Name].GroupName].Add(item);
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Builds one parameter entry for statusName and appends it only when the name has both a
        /// path in dicName and a description in dicDesc; otherwise nothing is added.
        /// </summary>
        private void AddDetailInfo(Dictionary<string, string> dicName,Dictionary<string, GroupItem> dicDesc, List<LBConnectionStatusParamInfo> lb, string statusName)
        {
            LBConnectionStatusParamInfo otherPortParam = new LBConnectionStatusParamInfo();
            otherPortParam.Name = statusName;
            if (dicName.ContainsKey(statusName) && dicDesc.ContainsKey(statusName))
            {
                otherPortParam.RealPath = dicName[otherPortParam.Name].Replace("Phoenix.G.", "#");
                otherPortParam.Desc = dicDesc[otherPortParam.Name].ItemName;
                otherPortParam.SortNum = dicDesc[otherPortParam.Name].SortNum;
                lb.Add(otherPortParam);
            }
        }
        /// <summary>
        /// Adds one LBConnectionBaseColl per plugin entry whose name contains
        /// pluginopcuaclient.dll, labeled by its position among all entries; FilePath stays unset
        /// when the CfgPath file is missing, which the constructor and DicLBCollectionShow treat as
        /// a machine without configuration.
        /// </summary>
        private bool CreateDic()
        {
            try
            {
                FileInfo cncFileInfo = new FileInfo(string.Format("{0}NcAdapter\\config\\whcnc_plugin.json", Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Setting.BootDir")));
                string json = File.ReadAllText(cncFileInfo.FullName);
                var jsonObj = JsonConvert.DeserializeObject<dynamic>(json);
                int i = 0;
                foreach (var item in jsonObj["dicts"])
                {
                    string name = item["name"];
                    if (name.Contains("pluginopcuaclient.dll"))
                    {
                        LBConnectionBaseColl lb = new LBConnectionBaseColl();
                        lb.Name = Localizer.LS(string.Format("Wood.UI.Control.LBCollection{0}", i + 1), string.Format("开料机{0}状态", i + 1));
                        string FilePath = string.Format("{0}NcAdapter\\{1}", Bravevia.Phoenix.Framework.Phoenix.GetObject("Phoenix.G.Setting.BootDir"), item["CfgPath"]);
                        if (File.Exists(FilePath))
                        {
                          lb.FilePath = FilePath;
                        }
                        DicLBCollection.Add(lb);
                    }
                    i++;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or an entry without a name, is logged and
                // reported as false; machines added before the failure stay in DicLBCollection.
                Log.Inner("LBConnectionStatusViewModel_GetIsEnabled:" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// One entry per OPC UA plugin found, in plugin-list order, including those without a
        /// config file.
        /// </summary>
        public ObservableCollection<LBConnectionBaseColl> DicLBCollection { get; set; } = new ObservableCollection<LBConnectionBaseColl>();
        /// <summary>
        /// Keyed by the localized connection label; only machines with a config file get an entry,
        /// added in DicLBCollection order.
        /// </summary>
        public Dictionary<string,ObservableCollection<LBConnectionStatusParamInfo>> DicLBCollectionStatus { get; set; } = new Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>>();
        public ObservableCollection<LBConnectionBaseColl> DicLBCollectionShow
        {
            get
            {
                if (ShowCutNum == -1)
                    return DicLBCollection;
                else
                {
                    // The machine that owns the matching status entry is used; machines without a
                    // cfg file have no status entry and are passed over. If nothing matches,
                    // ShowCutNum itself is used when it is in range.
                    int machineIndex = ShowCutNum;
                    // Example: machines A (no file), B and C give status entries for B then C; the
                    // first pass skips A to index 1, the second reaches index 2, so a key matching
                    // the second entry selects C.
                    int index = 0;
                    foreach (var item in DicLBCollectionStatus)
                    {
                        while (index < DicLBCollection.Count && string.IsNullOrEmpty(DicLBCollection[index].FilePath))
                        {
                            index++;
                        }
                        if (Localizer.LS(string.Format("Wood.UI.Control.LBCollectionConnect{0}", ShowCutNum+1), string.Format("开料机{0}连接状态", ShowCutNum+1))==item.Key)
                        {
                            machineIndex = index;
                            break;
                        }
                        index++;
                    }
                    if (machineIndex < 0 || machineIndex >= DicLBCollection.Count)
                    {
                        return new ObservableCollection<LBConnectionBaseColl>();
                    }
                    return new ObservableCollection<LBConnectionBaseColl>() {
                        DicLBCollection[machineIndex]
                    };
                }
            }
        }
        public Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>> DicLBCollectionStatusShow
        {
            get
            {
                if (ShowCutNum == -1)
                    return DicLBCollectionStatus;
                else
                {
                    // Holds at most the one status entry whose label matches ShowCutNum + 1, and
                    // stays empty when no machine has that display number.
                    Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>> showlst = new Dictionary<string, ObservableCollection<LBConnectionStatusParamInfo>>();
                    foreach (var item in DicLBCollectionStatus)
                    {
                        if (Localizer.LS(string.Format("Wood.UI.Control.LBCollectionConnect{0}", ShowCutNum + 1), string.Format("开料机{0}连接状态", ShowCutNum + 1)) == item.Key)
                        {
                            showlst.Add(item.Key, item.Value);
                            break;
                        }
                    }
                    return showlst;
                }
            }
        }
    }
}
