/*
 * Queues axis enable and disable requests from the UI and applies them when Save is called. If the
 * CNC object reports any axes, the queued lists are handed to AxisEnableSevice_CNC. Otherwise Save
 * runs these steps in order: it rebuilds the per-channel command-name map, prunes the lists to
 * axes whose state really changes and re-enables axes through AxesManager, edits per-axis
 * parameter entries in the OEM ParamView.xml, and adds or clears per-axis IO port mappings. The
 * static constructor loads port and parameter path templates, with {Axis}, {Channel} and {LD}
 * placeholders, from AxisEnable.nccfg. Both lists are cleared after a successful save.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

using Machine;
using LuaNet;
using NLua;
using NcConfig;
using NcConfig.AxesManager;

namespace NcConfig
{
    /// <summary>
    /// Static service whose state (pending axis lists, templates, caches) lives for the whole
    /// process and is shared by every caller.
    /// </summary>
    public static class AxisEnableSevice
    {
        /// <summary>
        /// Axis IDs queued for enabling; AddEnableAxis keeps them free of duplicates, and SaveAxis
        /// later drops entries that need no change.
        /// </summary>
        private static List<int> AddAxes { get; } = new List<int>();

        /// <summary>
        /// Axis IDs queued for disabling; an ID may also be in AddAxes, and SaveAxis then treats it
        /// as an enable.
        /// </summary>
        private static List<int> DeleteAxes { get; } = new List<int>();

        /// <summary>
        /// Port templates from the nccfg file, inputs first and then outputs; their logic, physical
        /// and description strings may contain an {Axis} placeholder that is filled in per axis.
        /// </summary>
        private static List<MappingPort> PortList { get; } = new List<MappingPort>();

        /// <summary>
        /// Parameter path templates from the nccfg ParamView element; null if that element is
        /// absent or any Item fails to parse.
        /// </summary>
        private static List<ParamEntity> ParamList { get; set; } = new List<ParamEntity>();

        /// <summary>
        /// Channel number to axis ID to a text of Lua-style "[cmd] = \"name\"," pairs; created
        /// lazily and filled only for enabled axes by SetCmdAxisNameMap.
        /// </summary>
        private static Dictionary<int, Dictionary<int, string>> channelCmdAxisNameMap;
        /// <summary>
        /// Cache behind DefaultAndOemPortLogicAddressList; null means the IOMap files are read
        /// again on the next access.
        /// </summary>
        private static List<String> _defaultPortLogicAddressList = null;
        /// <summary>
        /// Lua state reused by GetMccAxisIndex, which runs Core.toc.init into it again on every
        /// call.
        /// </summary>
        private static LuaNet.NLua nLuaCNC = new LuaNet.NLua();

        /// <summary>
        /// Placeholder name that BuildComponentMappingPort replaces in physical addresses with a
        /// controller object name.
        /// </summary>
        private static string LDFLAG = "LD";

        /// <summary>
        /// Runs once, on first use of the class, so the templates are loaded before any public
        /// method executes.
        /// </summary>
        static AxisEnableSevice()
        {
            LoadNcCfg();

            // Each data reload drops the cached logic address list so that edited IOMap.cfg files
            // are read again.
            MachineComponentsViewModel.Instance.ReloadData += ReloadData;
        }

        private static void ReloadData(object sender, EventArgs e)
        {
            _defaultPortLogicAddressList = null;
        }

        /// <summary>
        /// A missing file leaves PortList empty and ParamList an empty list; on an error, ports
        /// read before the failure stay in PortList and the error is logged.
        /// </summary>
        private static void LoadNcCfg()
        {
            var cfgfile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "AxisEnable.nccfg");
            if (!File.Exists(cfgfile))
                return;
            try
            {
                var cfg = XElement.Load(cfgfile);
                var io = cfg.Element("IO");
                foreach (var X in io.Elements("I"))
                {
                    PortList.Add(BuildComponentMappingPort(X, PortType.Input));
                }
                foreach (var Y in io.Elements("O"))
                {
                    PortList.Add(BuildComponentMappingPort(Y, PortType.Output));
                }
                ParamList = GetParams(cfg.Element("ParamView"));
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine("Failed to load nccfg " + cfgfile + ": " + e.Message);
            }
        }

        /// <summary>
        /// The L attribute is required, and a missing one throws to the caller. P is optional and
        /// stays null when absent.
        /// </summary>
        private static ComponentMappingPort BuildComponentMappingPort(XElement element, PortType pt)
        {
            var logic = element.Attribute("L").Value;
            var physical = element.Attribute("P")?.Value;
            if (physical != null)
            {
                // Uses the first controller on Link1 whose name starts with "LD"; when there is
                // none, indexing ldName[0] throws and LoadNcCfg logs the failure.
                var ldName = DeviceConfigViewModel.BusLinks[BusLink.Link1].Controllers.Where(item => item.ControllerName.StartsWith(LDFLAG)).ToList();
                var ldaddress = ldName[0].ControllerObjectName;
                // Replaces "{LD}", with or without spaces inside the braces, by that controller's
                // object name.
                physical = Regex.Replace(physical, "{ *" + LDFLAG + " *}", ldaddress);
            }
            // Builds a resource key from the logic address with the "Phoenix.G." prefix removed,
            // e.g. L="Phoenix.G.Foo{Axis}" gives "NcConfigAddins.Port.Foo{Axis}".
            var display = "NcConfigAddins.Port." + logic.Replace("Phoenix.G.", "");

            var map = new ComponentMappingPort(logic, display, pt, physical);
            return map;
        }
        /// <summary>
        /// Returns one ParamEntity per Item child. Any exception, such as an Item without Path,
        /// makes the whole result null instead of a partial list.
        /// </summary>
        private static List<ParamEntity> GetParams(XElement xElement)
        {
            try
            {
                if (xElement == null)
                {
                    return null;
                }
                var list = new List<ParamEntity>();
                // Group-level MainNo used as the default for Items that carry none; it may be
                // null.
                var mainNo = xElement.Attribute("MainNo")?.Value;

                foreach (var element in xElement.Elements("Item"))
                {
                    #region 参数实体
                    var p = new ParamEntity();
                    var path = element.Attribute("Path").Value;
                    p.Path = path;
                    p.MainNo = element.Attribute("MainNo") == null ? mainNo : element.Attribute("MainNo").Value;
                    // Sync is set only when the attribute parses as a bool; otherwise ParamEntity
                    // keeps its default.
                    if (bool.TryParse(element.Attribute("Sync")?.Value, out var isSync))
                    {
                        p.Sync = isSync;
                    }
                    #endregion 参数实体
                    list.Add(p);
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Logic addresses listed in either the default or the OEM IOMap.cfg. Union already removes
        /// duplicates, and the result is cached until ReloadData.
        /// </summary>
        private static List<string> DefaultAndOemPortLogicAddressList
        {
            get
            {
                if (_defaultPortLogicAddressList == null)
                {
                    var defaultIOMapPath =
                        Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "IOMap.cfg");
                    var oemIOMapPath = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "IOMap.cfg");

                    List<string> defaultConfigPortLogicAddressList = GetLogicAddress(defaultIOMapPath);
                    List<string> OEMConfigPortLogicAddressList = GetLogicAddress(oemIOMapPath);
                    _defaultPortLogicAddressList =
                        defaultConfigPortLogicAddressList.Union(OEMConfigPortLogicAddressList).ToList();
                    _defaultPortLogicAddressList.Distinct();
                }

                return _defaultPortLogicAddressList;
            }
        }

        private static List<string> GetLogicAddress(string path)
        {
            var list = new List<string>();
            if (!File.Exists(path))
                return list;

            try
            {
                var xml = new XmlDocument();
                xml.Load(path);
                foreach (var _node in xml["IO"].ChildNodes)
                {
                    var node = _node as XmlNode;
                    if (node.Name == "I" || node.Name == "O")
                    {
                        list.Add(node.Attributes["L"].Value);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show("Class: AxisEnableSevice Func: GetLogicAddress()\n" + e.Message + "\n" + e.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                list.Clear();
            }
            return list;
        }

        /// <summary>
        /// 使能或失能轴
        /// </summary>
        /// <param name="axes"> 轴列表</param>
        /// <param name="isEnable">使能/失能</param>
        public static void AddEnableAxis(List<int> axes, bool isEnable)
        {
            // Only adds to a list and never removes from the opposite one, so an axis toggled both
            // ways ends up in both lists until SaveAxis resolves it.
            foreach (var axis in axes)
            {
                if (isEnable)
                {
                    if (!AddAxes.Contains(axis))
                    {
                        AddAxes.Add(axis);
                    }
                }
                else
                {
                    if (!DeleteAxes.Contains(axis))
                    {
                        DeleteAxes.Add(axis);
                    }
                }
            }
        }

        /// <summary>
        /// 点击保存按钮后执行本方法，保存配置
        /// </summary>
        public static void Save()
        {
            try
            {
                // With CNC axes present, the queued lists go to AxisEnableSevice_CNC, are cleared,
                // and none of the local steps below run.
                if (CNC.Instance.AxisList.Count > 0)
                {
                    AxisEnableSevice_CNC.SaveRotaryAxisName();

                    AxisEnableSevice_CNC.AddEnableAxis(AddAxes, true);
                    AxisEnableSevice_CNC.AddEnableAxis(DeleteAxes, false);
                    AxisEnableSevice_CNC.Save();
                    DeleteAxes.Clear();
                    AddAxes.Clear();
                    return;
                }

                // Runs before SaveAxis, so the map reflects the enable states as they were before
                // this save.
                SetCmdAxisNameMap();
                SaveAxis(); //相当于NcConfig工具的SetAxisEnable开关轴功能
                
                // The parameter and port steps use the lists as SaveAxis pruned them, so only axes
                // that really changed are touched.
                SaveAxisParam();
                SaveAxisPort();
                // Reached only without an exception; if one reaches the catch below, the queued
                // axes stay for the next Save.
                DeleteAxes.Clear();
                AddAxes.Clear();
            }
            catch (Exception e)
            {               
                TaskService.BuildMessageViewCategory.AppendLine("AxisEnableSevice_Save_Error: " + e.Message);
            }
        }

        /// <summary>
        /// 通过NcConfig.AxesManager调用NcConfig底层接口来影响系统轴的使能
        /// </summary>
        private static void SaveAxis()
        {
            // An axis found in both lists counts as an enable. DeleteAxes is then reduced to
            // existing, currently enabled axes, and AddAxes to existing, currently disabled ones.
            // Example: Add={2,3}, Delete={3,5}, with axis 2 off and axes 3 and 5 on. Delete
            // becomes {5} and Add becomes {2}. The set {2,3,5} is passed with false, then {2,3}
            // with true.
            try
            {
                //处理上次删除，本次又加的轴
                foreach (int i in AddAxes.Where(p => DeleteAxes.Contains(p)))
                {
                    DeleteAxes.Remove(i);
                }

                var axesManager = AxesManager.AxesManager.Instance;
                //保留真正要更改的轴
                for (int i = DeleteAxes.Count - 1; i >= 0; i--)
                {
                    int axisID = DeleteAxes[i];
                    if (axesManager.GetAxis(axisID) == null || !axesManager.GetAxis(axisID).IsEnable)
                    {
                        DeleteAxes.Remove(axisID);
                    }
                }

                for (int i = AddAxes.Count - 1; i >= 0; i--)
                {
                    int axisID = AddAxes[i];
                    if (axesManager.GetAxis(axisID) == null || axesManager.GetAxis(axisID).IsEnable)
                    {
                        AddAxes.Remove(axisID);
                    }
                }

                // With nothing left to change, AxesManager is not called at all.
                if (AddAxes.Count < 1 && DeleteAxes.Count < 1) //无变化，直接返回
                {
                    return;
                }

                List<int> newAxeList = new List<int>(AddAxes); //修改使能的只有新加的
                // Reads AxisDictionary by keys 0 to Count-1; a missing key throws and lands in the
                // catch below.
                for (int i = 0; i < axesManager.AxisDictionary.Count; i++)
                {
                    if (axesManager.AxisDictionary[i].IsEnable && !newAxeList.Contains(axesManager.AxisDictionary[i].ID))
                    {
                        newAxeList.Add(axesManager.AxisDictionary[i].ID);
                    }
                }
                // The set of new plus currently enabled axes is passed with false first, and then,
                // without the deleted axes, passed again with true.
                axesManager.SetAxisEnable(newAxeList.ToArray(), false);

                for (int i = DeleteAxes.Count - 1; i >= 0; i--)
                {
                    newAxeList.Remove(DeleteAxes[i]);
                }
                axesManager.SetAxisEnable(newAxeList.ToArray(), true);
                
            }
            catch (Exception e)
            {
                // Errors are shown to the user but not rethrown, so Save continues with the
                // parameter and port steps.
                MessageBox.Show("Class: AxisEnableSevice Func: SaveAxis\n" + e.Message + "\n" + e.StackTrace, "NcConfig", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        #region 保存参数相关

        /// <summary>
        /// 保存参数
        /// </summary>
        private static void SaveAxisParam()
        {
            // Removals run before additions; each call loads, edits and saves the file separately.
            SaveAxisParam(DeleteAxes, false);
            SaveAxisParam(AddAxes, true);
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="axes">轴集合</param>
        /// <param name="isAdd">是否是添加</param>
        private static void SaveAxisParam(List<int> axes, bool isAdd)
        {
            // Works on the OEM ParamView.xml, first copying the default one from ../Data/Parameter
            // when the OEM file is missing; if neither exists, the user is told and nothing
            // changes.
            var pfollowParamPath = Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "ParamView.xml");

            if (!File.Exists(pfollowParamPath))
            {
                var defaultParamViewPath = Path.Combine(ConfigManager.BaseDirectory, "../Data/Parameter/ParamView.xml");
                if (!File.Exists(defaultParamViewPath))
                {
                    MessageBox.Show(string.Format(ResourceService.GetString("NcConfigAddins.Machine.FileIsNotExist"), defaultParamViewPath), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                File.Copy(defaultParamViewPath, pfollowParamPath);
            }

            try
            {
                if (File.Exists(pfollowParamPath))
                {
                    var pfollowParamXML = XElement.Load(pfollowParamPath);
                    var categories = pfollowParamXML.Element("Category");
                    // Maps an axis ID to its channel associations; only the first association is
                    // used below.
                    var assocDictionary = AxesManager.AxesManager.Instance.AxisChannelTable;
                    // The "Distribute" addin, when present, supplies owned axes and, via a dynamic
                    // SyncLuaTable, nested Lua tables whose string values are flattened and
                    // trimmed into syncTable. Without the addin both are empty.
                    var axisChannel = Machine.MachineComponentsViewModel.Instance.Addins.FirstOrDefault(t => t.Name == "Distribute");
                    List<int> OwnerAxes = axisChannel == null ? new List<int>() : axisChannel.OwnerAxes;
                    IEnumerable<string> syncTable = (axisChannel == null ? null : ((dynamic)axisChannel).SyncLuaTable as NLua.LuaTable)?.Values.OfType<NLua.LuaTable>().SelectMany(t => t.Values.OfType<string>().Select(t1 => t1.Trim())) ?? Enumerable.Empty<string>();
                    // Each CategoryOne child whose MainNo equals a template's MainNo gets that
                    // template's path expanded for every axis; axes without a channel association
                    // are skipped.
                    foreach (var category in categories.Elements("CategoryOne"))
                    {
                        foreach (var item in category.Elements())
                        {
                            var itemMainNo = item.Attribute("MainNo")?.Value;
                            foreach (var param in ParamList)
                            {
                                if (param.MainNo != null && itemMainNo == param.MainNo)
                                {
                                    foreach (var axis in axes)
                                    {
                                        var path = param.Path;
                                        //WARNING:并没有支持IgnoreAxis参数
                                        if (assocDictionary.ContainsKey(axis))
                                        {
                                            var assoc = assocDictionary[axis][0];
                                            // {Channel} becomes "Ch" plus the channel. {Axis} gets
                                            // the global AxisID when the path had no channel
                                            // placeholder and the channel-local Index otherwise.
                                            // For example, "Foo[{Axis}]" with AxisID 4 gives
                                            // "Foo[4]", and "{Channel}.Foo[{Axis}]" with channel 1
                                            // and index 0 gives "Ch1.Foo[0]".
                                            var r1 = Regex.Replace(path, "{ *Channel *}", "Ch" + assoc.Channel);
                                            var ppath = Regex.Replace(r1, "{ *Axis *}", (r1 == path ? assoc.AxisID : assoc.Index).ToString()).Trim();
                                            if (isAdd)
                                            {
                                                // An add is skipped when the path already exists, or
                                                // when a Sync parameter belongs to a
                                                // Distribute-owned axis whose path is in the sync
                                                // table.
                                                if ((param.Sync && OwnerAxes.Contains(axis) && syncTable.Contains(ppath)) ||
                                                    item.Elements().Where(p => p.Attribute("Path").Value == ppath).Count() >= 1)
                                                {
                                                    continue;
                                                }

                                                // Falls back to appending at the end when no sorted
                                                // position is found.
                                                if (!SortInsertAxisParam(item, ppath))
                                                {
                                                    item.Add(new XElement("Item", new XAttribute("Path", ppath)));
                                                }
                                            }
                                            else
                                            {
                                                // Removes every child with that path, not just the
                                                // first.
                                                var nodesToBeRemove = item.Elements().Where(p => p.Attribute("Path").Value == ppath);
                                                if (nodesToBeRemove.Count() > 0)
                                                    nodesToBeRemove.Remove();
                                            }
                                        }
                                    }

                                    continue;
                                }

                                // Logs once per item for each template that has no MainNo.
                                if (param.MainNo == null)
                                {
                                    TaskService.BuildMessageViewCategory.AppendLine("ParamMainNumberError");
                                }
                            }
                        }
                    }

                    // Saved once after all edits; any exception before this point is logged and
                    // the file is left unchanged.
                    pfollowParamXML.Save(pfollowParamPath);
                }
            }
            catch (Exception e)
            {
                TaskService.BuildMessageViewCategory.AppendLine(e.Message);
            }
        }

        /// <summary>
        /// 根据group排序
        /// 要插入的项没有比较项 root.group_node.node vs root.group_node.sortBySOne.node
        /// </summary>
        /// <param name="parentXElement">待插入项要插入的父节点</param>
        /// <param name="toInsertItemPath">要插入的项的Path值</param>
        /// <returns> 插入成功则返回True</returns>
        public static bool SortInsertAxisParam(XElement parentXElement, string toInsertItemPath)
        {
            try
            {
                // The last alternative matches anything, so the test passes whenever the path
                // contains a bracketed run of digits, even an empty one; other paths return false
                // and the caller appends them.
                if (!Regex.IsMatch(toInsertItemPath, @"\[(\d*)\]((.*\[(\d*)\])|(\.[A-Z]\d{0,2}$)|(.*))"))
                {
                    return false; //批量添加
                }

                // Removes the rightmost "[n]" index or a trailing ".Letter" plus up to two digits
                // to get the group key. For example, "SlaveDrive[1].BrakePct" gives
                // "SlaveDrive.BrakePct", and "X[1].A" gives "X[1]".
                Regex replaceRegex = new Regex(@"(\[\d*\])|(\.[A-Z]\d{0,2}$)", RegexOptions.RightToLeft);
                var itemToInsert = new XElement("Item", new XAttribute("Path", toInsertItemPath));
                var groupString = replaceRegex.Replace(toInsertItemPath, "", 1);

                // Siblings sharing the group key; a sibling without a Path attribute throws, and
                // the catch returns false.
                var sortedList = parentXElement.Elements().Where(t => replaceRegex.Replace(t.Attribute("Path").Value, "", 1) == groupString).ToList();
                //比如SlaveDrive[1].BrakePct替换之后BrakePct没有找到和自己group相同的节点,比如SlaveDrive[1].UnderVoltageLevel
                if (sortedList.Count == 0)
                {
                    //this is a new group item
                    return false;
                }

                // The new element joins the group only to find its neighbours in string order of
                // Path; it is not yet in the document.
                sortedList.Add(itemToInsert);
                //假设本身两个值SlaveDrive[1].A  SlaveDrive[1].Z插入SlaveDrive[1].I，看似I插在A前，I在末尾
                //前提是sort之后的I是最后一个也是唯一一个I

                var tempList = sortedList.OrderBy(t => t.Attribute("Path").Value).ToList();
                // nextItem is the element sorted just before the new one, and preItem the one just
                // after. The new item goes right after the former or, when it sorts first, right
                // before the latter. Example: inserting "X[2]" among "X[1]" and "X[3]" places it
                // after "X[1]".
                var nextItem = tempList.ElementAtOrDefault(tempList.IndexOf(itemToInsert) - 1);
                var preItem = tempList.ElementAtOrDefault(tempList.IndexOf(itemToInsert) + 1);
                if (nextItem != null)
                {
                    nextItem.AddAfterSelf(itemToInsert);
                    return true;
                }

                if (preItem != null)
                {
                    preItem.AddBeforeSelf(itemToInsert);
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion  保存参数相关

        #region 管理IO口部分
        /// <summary>
        /// 保存port
        /// </summary>
        private static void SaveAxisPort()
        {
            // After removals and additions, UpdateAxisPort rewrites physical addresses for all
            // enabled axes, and only then are the mappings saved and sorted.
            SaveAxisPort(DeleteAxes, false);
            SaveAxisPort(AddAxes, true);
            UpdateAxisPort();
            PortMappingViewModel.Instance.SaveAndSort(ListSortDirection.Ascending);
        }

        /// <summary>
        /// 当轴全局索引和轴序号索引一样时才可以保存端口，因为逻辑地址的端口中有轴序号
        /// </summary>
        private static void SaveAxisPort(List<int> axes, bool isAdd)
        {
            // An empty list returns early, so GenericDescFile is not called for it.
            if (axes.Count <= 0)
            {
                return;
            }
            var pmvm = PortMappingViewModel.Instance;
            var oldPortMap = pmvm.PortMappings;
            var GenericDescFileDictionary = new Dictionary<string, string>();
            foreach (var axis in axes)
            {
                // Rebuilt for every axis because earlier iterations add to or remove from the
                // mapping list; a duplicate LogicAddress would make ToDictionary throw.
                var oldPortMapDic = oldPortMap.ToDictionary(p => p.LogicAddress, p => p);
                var mccAxisIndex = GetMccAxisIndex(axis);
                if (!isAdd)
                {
                    //将PortList中的引脚移除
                    foreach (var port in PortList)
                    {
                        var logicAddress = Regex.Replace(port.LogicAddress, "{ *Axis *}", axis.ToString());
                        if (oldPortMapDic.ContainsKey(logicAddress))
                        {
                            // Ports also declared in the default or OEM IOMap.cfg are kept with an
                            // empty physical address; others are removed from the mapping list.
                            if (DefaultAndOemPortLogicAddressList.Contains(logicAddress))
                            {
                                port.IsPhysicalAddressModified = true;
                                oldPortMapDic[logicAddress].PhysicalAddress = "";
                            }
                            else
                            {
                                oldPortMap.Remove(oldPortMapDic[logicAddress]);   // WARNING: 轴数据单独管理，轴修改造成数据错误
                            }
                        }
                    }
                }
                else
                {
                    //添加PortList中的引脚
                    foreach (var _port in PortList)
                    {
                        var port = _port;
                        var logicAddress = Regex.Replace(port.LogicAddress, "{ *Axis *}", axis.ToString());
                        // The logic address uses the axis ID, but the physical address uses the
                        // index from GetMccAxisIndex, which can differ.
                        var physicalAddress = Regex.Replace(port.PhysicalAddress, "{ *Axis *}", mccAxisIndex.ToString());
                        var desc = Regex.Replace(port.Desc, "{ *Axis *}", axis.ToString());
                        var val = desc;
                        try
                        {
                            // The description is used as a resource key; if the lookup throws, the
                            // raw text is kept and the key is collected so GenericDescFile can
                            // register it.
                            val = ResourceService.GetString(desc); //SharpDevelop标记了需要做资源映射的内容
                        }
                        catch
                        {
                            if (!GenericDescFileDictionary.ContainsKey(desc))
                                GenericDescFileDictionary.Add(desc, "");
                        }

                        // A new mapping is flagged as changed and marks the view model modified.
                        // An existing mapping gets the computed physical address only when its own
                        // is blank, and otherwise stays as it is.
                        if (!oldPortMapDic.ContainsKey(logicAddress))
                        {
                            //WARNING：避免错误数据直接添加入Port列表造成错误, 端口采用数据平行管理的方式不采用条目方式管理
                            var componentMappingPort = new ComponentMappingPort(logicAddress, val, port.PortType, physicalAddress);
                            componentMappingPort.IsLogicAddressModified = true;
                            componentMappingPort.IsPhysicalAddressModified = true;
                            oldPortMap.Add(componentMappingPort);
                            ((NcConfig.Controls.ViewModel)pmvm).IsModified = true;
                        }
                        else if (String.IsNullOrWhiteSpace(oldPortMapDic[logicAddress].PhysicalAddress))
                        {
                            port.IsPhysicalAddressModified = true;
                            oldPortMapDic[logicAddress].PhysicalAddress = physicalAddress;
                        }
                    }
                }

                // Called inside the axis loop, each time with the keys gathered so far across all
                // axes.
                MachineComponentsViewModel.Instance.GenericDescFile(GenericDescFileDictionary);
            }
        }
        /// <summary>
        /// IO模版中轴是按轴序号进行管理的，直流伺服器一个逻辑轴号对应1个mcc轴，直线电机一个逻辑轴号对应2个mcc轴（primary、secondary）
        /// 所以RawPort的Map中有两个轴
        /// </summary>
        /// <param name="logicIndex">逻辑轴</param>
        /// <returns></returns>
        private static int GetMccAxisIndex(int logicIndex)
        {
            // For a non-CAN first controller, runs the OEM Core.toc.init and reads
            // Mcc.Adapter[0].Map, builds a value-to-key table keeping the first key seen for each
            // value, and returns the key whose value equals the input. Example: Map
            // {[0]=0,[1]=0,[2]=1} gives 1→2. With CAN, no file or no match, the input is returned
            // unchanged.
            var index = logicIndex;
            //需要考虑直线电机等情况，直线电机对应2个axis
            if (PortMappingManager.Instance.ControllerConfigs[0].BusType != BusType.CAN)
            {
                var indexregex = new Regex(@"\[(\d+)\] *= *(-?\d+)");
                var path = 
                    Path.Combine(MachineComponentsViewModel.Instance.OEMPath, "Core.toc.init");
                if (File.Exists(path))
                {
                    var IndexDictionary = new Dictionary<int, int>();
                    nLuaCNC.DoFile(path);
                    var Map = ((dynamic)nLuaCNC)["Mcc"]["Adapter"][0]["Map"];
                    foreach (var logic in Map.Keys)
                    {
                        var mcc = Int32.Parse(Map[logic].ToString());
                        if (!IndexDictionary.ContainsKey(mcc))
                            IndexDictionary.Add(mcc, Int32.Parse(logic.ToString()));
                    }
                    if (IndexDictionary.ContainsKey(logicIndex))
                    {
                        return IndexDictionary[logicIndex];
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// For each channel, resets its entry and reads Ch{n}_PE_Default.pmtz from the OEM Pmts
        /// folder, otherwise from the default one. The file body is wrapped as a Lua table
        /// constructor and evaluated.
        /// </summary>
        private static void SetCmdAxisNameMap()
        {
            //从Phoenix.Runtime.Axis对象中获取CmdAxisNameMap
            foreach (var ch in AxesManager.AxesManager.Instance.ChannelTable.Keys)
            {
                if (channelCmdAxisNameMap == null)
                {
                    channelCmdAxisNameMap = new Dictionary<int, Dictionary<int, string>>();
                }

                if (channelCmdAxisNameMap.ContainsKey(ch))
                {
                    channelCmdAxisNameMap[ch] = new Dictionary<int, string>();
                }
                else
                {
                    channelCmdAxisNameMap.Add(ch, new Dictionary<int, string>());
                }

                var fileName = Path.Combine(Phoenix.Instance.OEMConfigDir, "Pmts", $"Ch{ch}_PE_Default.pmtz");
                if (!File.Exists(fileName))
                {
                    fileName = Path.Combine(Phoenix.Instance.DefaultConfigDir, "Pmts", $"Ch{ch}_PE_Default.pmtz");
                }

                var luaSource = "";
                using (var sr = new StreamReader(fileName, Encoding.Default))
                {
                    luaSource = sr.ReadToEnd();
                }

                // The file holds only table fields, so the wrapper turns its contents into one
                // table returned by DoString.
                luaSource = "_param={" + luaSource + "} return _param";
                dynamic pmt = Phoenix.Instance.DoString(luaSource)[0]; //文件读取到内存会生成一个表
                if (pmt["Axis"] != null && pmt["Axis"]["CmdAxisNameMap"] != null)
                {
                    dynamic axesValue = pmt["Axis"]["CmdAxisNameMap"];
                    foreach (var axisIDObj in axesValue.Keys)
                    {
                        AxesManager.Axis axis = GetAxis(Int32.Parse(axisIDObj.ToString()));
                        if (axis != null && axis.IsEnable)
                        {
                            var cmdStr = "";
                            foreach (var cmd in axesValue[axisIDObj].Keys)
                            {
                                // Entries are appended in Keys order, e.g. {1="X",2="Y"} gives "
                                // [1] = \"X\", [2] = \"Y\",".
                                cmdStr = String.Format("{0} [{1}] = \"{2}\",", cmdStr, cmd, axesValue[axisIDObj][cmd]);
                            }

                            channelCmdAxisNameMap[ch].Add(Int32.Parse(axisIDObj.ToString()), cmdStr);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 更新IO的逻辑地址和物理地址
        /// </summary>
        public static void ControllerChange()
        {
            // Only for non-CAN buses: repeats the enable sequence of SaveAxis without pruning or
            // clearing the pending lists, then rewrites the port physical addresses.
            if (PortMappingManager.Instance.ControllerConfigs[0].BusType != BusType.CAN)
            {
                SetCmdAxisNameMap();
                AxesManager.AxesManager axesManager = AxesManager.AxesManager.Instance;
                List<int> newAxeList = new List<int>(AddAxes);
                for (int i = 0; i < axesManager.AxisDictionary.Count; i++)
                {
                    if (axesManager.AxisDictionary[i].IsEnable && !newAxeList.Contains(axesManager.AxisDictionary[i].ID))
                    {
                        newAxeList.Add(axesManager.AxisDictionary[i].ID);
                    }
                }
                axesManager.SetAxisEnable(newAxeList.ToArray(), false);

                for (int i = DeleteAxes.Count - 1; i >= 0; i--)
                {
                    newAxeList.Remove(DeleteAxes[i]);
                }
                axesManager.SetAxisEnable(newAxeList.ToArray(), true);
                UpdateAxisPort();
            }
        }

        /// <summary>
        /// For each enabled axis, recomputes the physical address of its existing mappings from the
        /// templates. Mappings left blank by a disable stay blank, and template ports without a
        /// mapping are ignored.
        /// </summary>
        private static void UpdateAxisPort()
        {
            var portMapDictionary = PortMappingViewModel.Instance.PortMappings.ToDictionary(p => p.LogicAddress, p => p);
            for (int i = 0; i < AxesManager.AxesManager.Instance.AxisDictionary.Count; i++)
            {
                // Assumes axis IDs run from 0 to Count-1; GetAxis returns null for a missing ID,
                // and reading IsEnable then throws.
                if (AxesManager.AxesManager.Instance.GetAxis(i).IsEnable)
                {
                    var mccIndex = GetMccAxisIndex(i);
                    foreach (var port in PortList)
                    {
                        var logicAddress = Regex.Replace(port.LogicAddress, "{ *Axis *}", i.ToString());
                        var physicalAddress = Regex.Replace(port.PhysicalAddress, "{ *Axis *}", mccIndex.ToString());
                        if (portMapDictionary.ContainsKey(logicAddress) && portMapDictionary[logicAddress].PhysicalAddress != "")
                        {
                            portMapDictionary[logicAddress].PhysicalAddress = physicalAddress; //physicalAddress有可能为空
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the ID is not a key of AxisDictionary.
        /// </summary>
        public static AxesManager.Axis GetAxis(int axisID)
        {
            AxesManager.Axis axis = null;
            if (AxesManager.AxesManager.Instance.AxisDictionary.ContainsKey(axisID))
            {
                axis = AxesManager.AxesManager.Instance.AxisDictionary[axisID];
            }
            return axis;
        }
        #endregion 管理IO口部分
    }
}
