/*
 * Queues axis enable and disable requests, then applies them on Save to the CNC axis model, the
 * OEM ParamView.xml parameter list and the port mapping table. Port and parameter templates are
 * read once, in the static constructor, from AxisEnable.nccfg next to the assembly; their {Axis},
 * {Channel} and {LD} placeholders are filled in for each axis. Callers queue axis IDs with
 * AddEnableAxis and then call Save, where SaveAxis first trims the queues so the parameter and
 * port steps only see axes whose enable state really changes. A cached list of logic addresses
 * from the default and OEM IOMap.cfg files decides whether a disabled axis's port is removed or
 * only loses its physical address; ReloadData resets that cache. SaveRotaryAxisName and
 * ControllerChange are separate entry points for renaming slave axes and refreshing physical
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Machine;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows;
using System.IO;
using System.Xml;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.ComponentModel;
using LuaNet;
using System.Reflection;

namespace NcConfig
{
    public static class AxisEnableSevice_CNC
    {
        /// <summary>
        /// Axis IDs queued for enabling. AddEnableAxis keeps them free of duplicates, but an ID may
        /// also be in DeleteAxes until SaveAxis resolves the overlap.
        /// </summary>
        private static List<int> AddAxes { get; } = new List<int>();

        private static List<int> DeleteAxes { get; } = new List<int>();

        /// <summary>
        /// Port templates from the IO element of AxisEnable.nccfg. Their logic and physical
        /// addresses may hold an {Axis} placeholder that is filled in for each axis when ports are
        /// added, removed or refreshed.
        /// </summary>
        private static List<MappingPort> PortList { get; }  = new List<MappingPort>();

        /// <summary>
        /// Parameter templates from the ParamView element. GetParams returns null if that element
        /// is absent or any Item fails to parse.
        /// </summary>
        private static List<ParamEntity> ParamList { get; set; } = new List<ParamEntity>();
        
        private static LuaNet.NLua nLuaCNC = new LuaNet.NLua();
        
        /// <summary>
        /// Runs once before the class is first used, so the templates are loaded exactly once per
        /// process. Later edits to AxisEnable.nccfg are not picked up.
        /// </summary>
        static AxisEnableSevice_CNC()
        {
            LoadNcCfg();
            MachineComponentsViewModel.Instance.ReloadData += ReloadData;
        }

        private static List<string> _defaultPortLogicAddressList = null;
        
        /// <summary>
        /// Dropping the cached address list makes the next read of
        /// DefaultAndOemPortLogicAddressList read both IOMap.cfg files again.
        /// </summary>
        private static void ReloadData(object sender, EventArgs e)
        {
            _defaultPortLogicAddressList = null;
        }

        /// <summary>
        /// If the file is missing, both template lists stay empty, so Save changes only the axis
        /// enable flags. If a load error occurs partway through, the ports already added stay in
        /// PortList and the error goes to the build message view.
        /// </summary>
        private static void LoadNcCfg()
        {
            //get file
            string dirName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = Path.Combine(dirName, "AxisEnable.nccfg");
            if (!File.Exists(path)) return;

            try
            {
                XElement root = XElement.Load(path);

                foreach (XElement element in root.Element("IO").Elements("I"))
                {
                    PortList.Add(BuildComponentMappingPort(element, PortType.Input));
                }
                foreach (XElement element in root.Element("IO").Elements("O"))
                {
                    PortList.Add(BuildComponentMappingPort(element, PortType.Output));
                }
                ParamList = GetParams(root.Element("ParamView"));
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Failed to load nccfg " + path + ": " + ex.Message);
            }
        }

        /// <summary>
        /// The L attribute is required: if it is missing, Value is read on null and the exception
        /// aborts the whole load in LoadNcCfg.
        /// </summary>
        private static ComponentMappingPort BuildComponentMappingPort(XElement element, PortType pt)
        {
            //required values from attributes
            string logicAddress = element.Attribute("L").Value;
            string physicalAddress = element.Attribute("P")?.Value;
            // The {LD} marker may contain spaces inside the braces. It is replaced by the object
            // name of the first controller on the first bus link whose ControllerName starts with
            // "LD"; if no such controller exists, indexing the empty list throws.
            if(physicalAddress != null && Regex.IsMatch(physicalAddress, "{ *" + LDFLAG + " *}"))
            {
                var ldName = DeviceConfigViewModel.BusLinks[BusLink.First].Controllers.Where(item => item.ControllerName.StartsWith(LDFLAG)).ToList()[0].ControllerObjectName;
                physicalAddress = Regex.Replace(physicalAddress, "{ *" + LDFLAG + " *}", ldName);
            }
            
            // Builds a resource key for the description, e.g. L "Phoenix.G.X{Axis}" gives
            // "NcConfigAddins.Port.X{Axis}". The {Axis} placeholder is kept so SaveAxisPort can
            // fill it in per axis.
            string desc = "NcConfigAddins.Port." + logicAddress.Replace("Phoenix.G.", "");

            //build itp
            return new ComponentMappingPort(logicAddress, desc, pt, physicalAddress);
        }

        /// <summary>
        /// Used both as the placeholder text inside braces in physical addresses and as the
        /// controller name prefix to look for.
        /// </summary>
        private static string LDFLAG = "LD";

        private static List<ParamEntity> GetParams(XElement xElement)
        {
            try
            {
                if (xElement == null) return null;

                List<ParamEntity> result = new List<ParamEntity>();
                // A MainNo on the ParamView element is the default for every Item that has no
                // MainNo of its own.
                string commonMainNo = xElement.Attribute("MainNo")?.Value;
                foreach (XElement element in xElement.Elements("Item"))
                {
                    ParamEntity item = new ParamEntity();
                    
                    // A missing Path attribute throws here; the catch below then discards the
                    // whole list and returns null.
                    string path = element.Attribute("Path").Value;

                    item.Path = path;

                    item.MainNo = element.Attribute("MainNo") == null ? commonMainNo : element.Attribute("MainNo").Value;

                    bool sync;
                    // A Sync that is absent or not "true"/"false" leaves Sync at its default.
                    if (bool.TryParse(element.Attribute("Sync")?.Value, out sync))
                    {
                        item.Sync = sync;
                    }
                    result.Add(item);
                }

                return result;
            }
            catch
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Built lazily from the default and OEM IOMap.cfg files and cached until ReloadData. Union
        /// already removes duplicate addresses, so an address listed in both files appears once.
        /// </summary>
        private static List<string> DefaultAndOemPortLogicAddressList {
            get {
                if(_defaultPortLogicAddressList == null)
                {
                    List<string> defaultAddrList =  GetLogicAddress(Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "IOMap.cfg"));
                    List<string> oemAddrList = GetLogicAddress(Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "IOMap.cfg"));
                    _defaultPortLogicAddressList = defaultAddrList.Union(oemAddrList).ToList();
                    _defaultPortLogicAddressList.Distinct();
                }
                return _defaultPortLogicAddressList;
            }
        }

        private static List<string> GetLogicAddress(string path)
        {
            List<string> addrList = new List<string>();
            if(!File.Exists(path))
            {
                return addrList;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(path);
                foreach (object objChildNode in doc["IO"].ChildNodes)
                {
                    XmlNode node = objChildNode as XmlNode;
                    if (node.Name == "I" || node.Name == "O")
                    {
                        addrList.Add(node.Attributes["L"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class: AxisEnableSevice Func: GetLogicAddress()\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                addrList.Clear();
            }
            return addrList;
        }

        /// <summary>
        /// Only records the request; nothing is applied until Save. The same ID may be queued in
        /// both lists, e.g. when it is toggled off and then on again.
        /// </summary>
        public static void AddEnableAxis(List<int> axes, bool isEnable)
        {
            foreach (var item in axes)
            {
                if (isEnable)
                {
                    if (!AddAxes.Contains(item))
                        AddAxes.Add(item);
                }
                else
                {
                    if (!DeleteAxes.Contains(item))
                        DeleteAxes.Add(item);
                }
            }
        }

        /// <summary>
        /// The order matters. SaveAxis prunes both queues before SaveAxisParam and SaveAxisPort
        /// read them. The queues are cleared only if no exception reaches this method, so after a
        /// SaveAxis failure the pending requests are kept for a retry.
        /// </summary>
        public static void Save()
        {
            try
            {
                SaveAxis();

                SaveAxisParam();

                SaveAxisPort();

                DeleteAxes.Clear();

                AddAxes.Clear();
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine("AxisEnableSevice_CNC_Save_Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Compares each current distribute entry with the stored old entry that has the same
        /// Slave. If the Master changed, it renames the slave axis to the master's first character
        /// followed by the rest of the slave's name. For example, master "C1" and slave "A3" give
        /// "A3" → "C3". It then records the new Master and passes all renames to the pmtx file
        /// renaming.
        /// </summary>
        public static void SaveRotaryAxisName()
        {
            
            Dictionary<string, string> nameDict = new Dictionary<string, string>();
            foreach (var item in CNC.Instance.Distributes)
            {
                foreach (var oldDistribute in CNC.Instance.Distributes_Old)
                {
                    if (item.Slave == oldDistribute.Slave)
                    {
                        if (item.Master == oldDistribute.Master)
                        {
                            // The master is unchanged, so there is nothing to rename or write for
                            // this slave.
                            break;
                        }

                        if (item.Slave != -1)
                        {
                            string slvName = GetAxis(oldDistribute.Slave).Name;
                            string newName = GetAxis(item.Master).Name.Substring(0, 1) + slvName.Substring(1, slvName.Length - 1);
                            nameDict.Add(slvName, newName);

                            CNC.Instance.AxisList.Where(axis => axis.ID == oldDistribute.Slave).FirstOrDefault().Name = newName;
                        }

                        // The new master is written and copied into the old list, so a second call
                        // sees no change.
                        Machine.CNC.ModifyCNC_AppendFile(item.Name, "Master", item.Master, -1);

                        oldDistribute.Master = item.Master;
                        break;
                    }
                }
            }

            Machine.AxesManagerEx.Instance.ChangeAxisPmtxFileName(nameDict);
        }

        /// <summary>
        /// Resolves the queues before anything is written. An ID in both lists is treated as an
        /// enable. Requests that match the axis's current state are dropped. IDs with no matching
        /// axis are kept, because the null-conditional comparison gives false for them.
        /// </summary>
        private static void SaveAxis()
        {
            try
            {
                //除去添加列表与删除列表的交集
                foreach (var item in AddAxes.Where(p => DeleteAxes.Contains(p)).ToList())
                {
                    DeleteAxes.Remove(item);
                }

                //添加开启改变的轴，除去已存在的轴
                DeleteAxes.RemoveAll(item => (CNC.Instance.AxisList.Find(p => p.ID == item)?.IsAxisEnable == false));
                AddAxes.RemoveAll(item => (CNC.Instance.AxisList.Find(p => p.ID == item)?.IsAxisEnable == true));


                // When nothing remains, no enable call is made and nothing is written.
                if (AddAxes.Count < 1 && DeleteAxes.Count < 1)
                    return;

                AxesManagerEx.Instance.SetAxisEnable(DeleteAxes.ToArray(), false);
                AxesManagerEx.Instance.SetAxisEnable(AddAxes.ToArray(), true);

                foreach (int item in DeleteAxes)
                {
                    CNC.ModifyCNC_AppendFile("Axes", "IsAxisEnable", false, item);
                    // This Find assumes the axis exists; an ID queued for an axis that is not in
                    // AxisList throws here. That exception is rethrown to Save and keeps the
                    // queues.
                    CNC.Instance.AxisList.Find(p => p.ID == item).IsAxisEnable = false;
                }

                foreach (var item in AddAxes)
                {
                    CNC.ModifyCNC_AppendFile("Axes", "IsAxisEnable", true, item);
                    CNC.Instance.AxisList.Find(p => p.ID == item).IsAxisEnable = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class: AxisEnableSevice Func: SaveAxis\n" + ex.Message + "\n" + ex.StackTrace, "NcConfig",
                   MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Rethrows after the message box so that Save skips clearing the queues.
                throw;
            }
        }

        private static Dictionary<int, Dictionary<int, string>> channelCmdAxisNameMap;

        private static void SaveAxisParam()
        {
            // Deletions run first, so an axis that ends up in both steps is left with its
            // parameters present.
            SaveAxisParam(DeleteAxes, false);
            SaveAxisParam(AddAxes, true);
        }

        #region private


        /// <summary>
        /// Works on the OEM ParamView.xml. If that file is missing, it is first copied from the
        /// default data folder, and the method gives up with a message if that copy source is
        /// missing too. Errors are only logged, so Save still goes on to the port step.
        /// </summary>
        private static void SaveAxisParam(List<int> axes, bool isAdd)
        {        
            string path = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, @"ParamView.xml");

            if (!File.Exists(path))
            {
                string defaultFile = Path.Combine(ConfigManager.BaseDirectory, @"../Data/Parameter/ParamView.xml");
                if (!File.Exists(defaultFile))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileIsNotExist"), defaultFile), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                else
                {
                    File.Copy(defaultFile, path);
                }
            }

            try
            {
                if (File.Exists(path))
                {
                    XElement root = XElement.Load(path);

                    XElement xCategory = root.Element("Category");

                    BasicAddin distributeAddin = MachineComponentsViewModel.Instance.Addins.FirstOrDefault(t => t.Name == "Distribute");
                    // Axes owned by the Distribute addin, together with the trimmed strings in its
                    // Lua sync table, decide which synced parameters must not be duplicated for an
                    // axis.
                    List<int> ownerAxes = distributeAddin?.OwnerAxes ?? new List<int>();
                    IEnumerable<string> syncs = (((dynamic)distributeAddin)?.SyncLuaTable as NLua.LuaTable)?.Values.OfType<NLua.LuaTable>()
                        ?.SelectMany(t => t.Values.OfType<string>().Select(t1 => t1.Trim())) ?? Enumerable.Empty<string>();

                    foreach (XElement xCategoryOne in xCategory.Elements("CategoryOne"))
                    {
                        foreach (XElement xElement in xCategoryOne.Elements())
                        {
                            var mainNoValue = xElement.Attribute("MainNo")?.Value;

                            foreach (ParamEntity item in ParamList)
                            {
                                // Each element in a CategoryOne is matched by MainNo against every
                                // template, so several templates can add or remove paths in the
                                // same element.
                                if (item.MainNo != null && mainNoValue == item.MainNo)
                                {
                                    foreach (int axisID in axes)
                                    {
                                        Axis axis = GetAxis(axisID);
                                        if (axis != null)
                                        {
                                            int chIndex = axis.ChIndex;
                                            string itemPath = item.Path;
                                            // {Channel} becomes "Ch" plus the channel index. When
                                            // a channel is present, {Axis} becomes the index
                                            // within that channel. For example, ID 5 with ChIndex
                                            // 1 and ChStartIndex 4 turns "{Channel}.Axis[{Axis}]"
                                            // into "Ch1.Axis[1]"; without {Channel}, the path is
                                            // "Axis[5]".
                                            string channelPath = Regex.Replace(itemPath, @"{ *Channel *}", "Ch" + chIndex);
                                            string ppath = Regex.Replace(channelPath, @"{ *Axis *}", 
                                                (channelPath == itemPath ? axis.ID : axis.ID -axis.ChStartIndex).ToString()).Trim();
                                            
                                            if (isAdd)
                                            {
                                                // For a synced template, an axis owned by the
                                                // distribute addin gets no entry of its own when its
                                                // path is already in the sync table.
                                                if (item.Sync && ownerAxes.Contains(axisID) && syncs.Contains(ppath))
                                                {

                                                }
                                                else if (xElement.Elements().Where(p => p.Attribute("Path").Value == ppath).Count() < 1 && !SortInsertAxisParam(xElement, ppath))
                                                {
                                                    // Reached only when the path is not yet present and
                                                    // SortInsertAxisParam found no group to insert it
                                                    // into, so the item is appended at the end.
                                                    XElement param = new XElement("Item",
                                                            new XAttribute("Path", ppath));
                                                    xElement.Add(param);
                                                }
                                            }
                                            else
                                            {
                                                var matches = xElement.Elements().Where(p => p.Attribute("Path").Value == ppath);

                                                if (matches.Count() > 0)
                                                {
                                                    // Removes every child with that path, including
                                                    // duplicates.
                                                    matches.Remove();
                                                }
                                            }
                                        }
                                    }
                                    continue;
                                }
                                else if (item.MainNo == null)
                                {
                                    // A template without MainNo never matches and is reported once
                                    // for each element visited.
                                    TaskService.BuildMessageViewCategory.AppendLine("ParamMainNumberError");
                                }
                            }
                        }
                    }

                    root.Save(path);
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Tries to place a new Item next to siblings that differ only in their last bracketed
        /// index or a trailing ".Letter" suffix of up to two digits. It returns false when the path
        /// has no "[n]" or no sibling shares that group, and the caller then appends the item
        /// instead.
        /// </summary>
        public static bool SortInsertAxisParam(XElement parentXElement, string toInsertItemPath)
        {
            try
            {
                if (!Regex.IsMatch(toInsertItemPath, @"\[(\d*)\]((.*\[(\d*)\])|(\.[A-Z]\d{0,2}$)|(.*))"))
                {
                    return false;
                }

                // RightToLeft with a replace count of 1 strips only the last match. For example,
                // "Ch1.Axis[1].Speed" becomes the group key "Ch1.Axis.Speed", because ".Speed" has
                // more than one letter and does not match the suffix part.
                Regex replaceRegex = new Regex(@"(\[\d*\])|(\.[A-Z]\d{0,2}$)", RegexOptions.RightToLeft);
                var toInsertItem = new XElement("Item", new XAttribute("Path", toInsertItemPath));
                var groupString = replaceRegex.Replace(toInsertItemPath, "", 1);
                var withInsertItem = parentXElement.Elements().Where(t => replaceRegex.Replace(t.Attribute("Path").Value, "", 1) == groupString)?.ToList();
                if (withInsertItem.Count == 0)
                {
                    return false;
                }

                withInsertItem.Add(toInsertItem);

                // Ordering uses plain string comparison, so "Axis[10]" sorts before "Axis[2]". The
                // new item is placed by its neighbours in that order, not by numeric index.
                var sortedItems = withInsertItem.OrderBy(t => t.Attribute("Path").Value).ToList();
                var previousItem = sortedItems.ElementAtOrDefault(sortedItems.IndexOf(toInsertItem) - 1);
                var nextItem = sortedItems.ElementAtOrDefault(sortedItems.IndexOf(toInsertItem) + 1);
                if (previousItem != null)
                {
                    // Only the XML tree changes here; the local list serves just to find a
                    // neighbour.
                    previousItem.AddAfterSelf(toInsertItem);
                    return true;
                }
                else if (nextItem != null)
                {
                    nextItem.AddBeforeSelf(toInsertItem);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                return false;
            }
        }
  
        /// <summary>
        /// 保存轴对应的port信息
        /// </summary>
        private static void SaveAxisPort()
        {           
            // After removals and additions, every axis's physical address is recomputed, because
            // with a non-MCC bus the index depends on which axes are enabled. The table is then
            // saved sorted ascending.
            SaveAxisPort(DeleteAxes, false);
            SaveAxisPort(AddAxes, true);

            // if mcc-bus, the port address must be always same.
            UpdateAxisPort();
            PortMappingViewModel.Instance.SaveAndSort(ListSortDirection.Ascending);
        }

        private static void SaveAxisPort(List<int> axes, bool isAdd)
        {
            // The port dictionary below is rebuilt for each axis because the previous axis may
            // have added or removed ports. ToDictionary throws if two ports share a logic address.
            if (axes.Count <= 0) return;

            PortMappingViewModel portVM = PortMappingViewModel.Instance;
            var portList = portVM.PortMappings;

            var port_dict = new Dictionary<string, string>(); // new port,new port name
            foreach (int axisID in axes)
            {
                var dict = portList.ToDictionary(p => p.LogicAddress, p => p);

                //For MCC AXIS situation
                //There is not only depended on axisId in the template cfg , but also depended on config.json
                var mccAxisIndex = GetMccAxisIndex(axisID);
                if (!isAdd)
                {//删除
                    foreach (MappingPort item in PortList)
                    {
                        string newKey = Regex.Replace(item.LogicAddress, "{ *Axis *}", axisID.ToString());

                        if (dict.ContainsKey(newKey))
                        {
                            //Default IOMap.cfg or OEM IOMap.cfg holds this axis address: keep the port, clear its physical address
                            if (DefaultAndOemPortLogicAddressList.Contains(newKey))
                            {
                                item.IsPhysicalAddressModified = true;
                                dict[newKey].PhysicalAddress = "";
                            }
                            else
                            {
                                portList.Remove(dict[newKey]);
                            }
                        }
                    }
                    MachineComponentsViewModel.Instance.GenericDescFile(port_dict);
                    continue;
                }

                foreach (MappingPort item in PortList)
                {
                    string newAddress = Regex.Replace(item.LogicAddress, @"{ *Axis *}", axisID.ToString());
                    // The logic address uses the axis ID, but the physical address uses
                    // GetMccAxisIndex, so the two indices can differ on a non-MCC bus.
                    string newPhysicalAddress = item.PhysicalAddress == null ? null : Regex.Replace(item.PhysicalAddress, @"{ *Axis *}", mccAxisIndex.ToString());
                    string newDesc = Regex.Replace(item.Desc, @"{ *Axis *}", axisID.ToString());

                    string newName = newDesc;
                    try
                    {
                        // When no resource string exists, the key itself becomes the port name and
                        // is collected with an empty value for GenericDescFile.
                        newName = ResourceService.GetString(newDesc);
                    }
                    catch { 
                        if(!port_dict.ContainsKey(newDesc))
                        {
                            port_dict.Add(newDesc, "");
                        }
                    }

                    //添加
                    if (!dict.ContainsKey(newAddress))
                    {
                        var newPort = new ComponentMappingPort(newAddress, newName, item.PortType, newPhysicalAddress);
                        newPort.IsLogicAddressModified = true;
                        newPort.IsPhysicalAddressModified = true;
                        portList.Add(newPort);
                        ((NcConfig.Controls.ViewModel)portVM).IsModified = true;
                    }
                    else if(string.IsNullOrWhiteSpace(dict[newAddress].PhysicalAddress))
                    {// 驱动器地址为新添加的那几个轴， 那么驱动器地址为空的情况下设置为不为空
                        item.IsPhysicalAddressModified = true;
                        dict[newAddress].PhysicalAddress = newPhysicalAddress;
                    }
                }
                MachineComponentsViewModel.Instance.GenericDescFile(port_dict);
            }
        }

        /// <summary>
        /// On an MCC bus the logic index is returned unchanged. Otherwise the result is the number
        /// of enabled axes with a smaller ID, e.g. axes 0 to 3 with axis 1 disabled give 2 for
        /// logic index 3. Only the first controller's bus type is checked.
        /// </summary>
        private static int GetMccAxisIndex(int logicIndex)
        {
            int mccAxisIndex = logicIndex;
            if (PortMappingManager.Instance.ControllerConfigs[0].BusType != BusType.MCC)
            {
                int index = 0;
                foreach (var item in CNC.Instance.AxisList)
                {
                    if (item.IsAxisEnable)
                    {
                        if (item.ID < logicIndex)
                        {
                            index += 1;
                        }
                    }
                }

                mccAxisIndex = index;
            }

            return mccAxisIndex;
        }


        #endregion

        public static void ControllerChange()
        {
            // On an MCC bus the physical indices do not depend on which axes are enabled, so
            // nothing is refreshed.
            if(PortMappingManager.Instance.ControllerConfigs[0].BusType != BusType.MCC)
            {
                UpdateAxisPort();
            }
        }

        /// <summary>
        /// Treats every number below AxisList.Count as an axis ID and rewrites the physical
        /// addresses of matching existing ports. It never adds or removes ports. Ports whose
        /// physical address is exactly "" keep it, so disabled axes stay unmapped.
        /// </summary>
        private static void UpdateAxisPort()
        {
            var portDict = PortMappingViewModel.Instance.PortMappings.ToDictionary(p => p.LogicAddress, p => p);
            for (int axisID = 0; axisID < CNC.Instance.AxisList.Count; axisID++)
            {
                //For MCC AXIS situation
                //There is not depended on axisId in the template cfg , but depended on config.json
                var mccAxisIndex = GetMccAxisIndex(axisID);
                foreach (MappingPort item in PortList)
                {
                    string logicAddress = Regex.Replace(item.LogicAddress, @"{ *Axis *}", axisID.ToString());
                    string physicalAddress = item.PhysicalAddress == null ? null : Regex.Replace(item.PhysicalAddress, @"{ *Axis *}", mccAxisIndex.ToString());
                    //PhysicalAddress maybe ""
                    if (physicalAddress != null && portDict.ContainsKey(logicAddress) && portDict[logicAddress].PhysicalAddress != "")
                    {
                        portDict[logicAddress].PhysicalAddress = physicalAddress;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first axis with the given ID, or null when none matches.
        /// </summary>
        public static Axis GetAxis(int axisID)
        {
            Axis axis = null;
            if (CNC.Instance.AxisList.Where(it => it.ID == axisID).FirstOrDefault() != null)
            {
                axis = CNC.Instance.AxisList.Where(it => it.ID == axisID).FirstOrDefault();
            }
            return axis;
        }
    }
}
