/*
 * Keeps an in-memory model of motion axes and their channel slots, and writes axis enable or
 * disable changes back to several configuration files. Axes come from regex matches in Core.toc,
 * while channel slots come from Channel.toc.init, which is run through the Lua engine of
 * Phoenix.Instance and read back from a Lua global. An axis counts as enabled when its ID is in
 * the Adapter Map of core.toc.init and every one of its channel slots has a non-empty name in that
 * channel's PE file. SetAxisEnable updates these files in order: the Map table, the servo file
 * (bus controllers only), the PE files, core.toc.init, then the per-axis pmtx files. Lua globals
 * set by DoString are read back by path, so every read must follow the DoString that fills it.
 */
using System;
using System.IO;
using System.Text;
using NLua;
using LuaNet;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpDevelop;

namespace NcConfig.AxesManager
{
    public class AxesManager
    {
        /// <summary>
        /// Created on first read of Instance. The public constructor can still make other
        /// instances, and each one keeps its own caches.
        /// </summary>
        private static AxesManager instance;
        /// <summary>
        /// Axes keyed by axis ID. The AxisDictionary getter rebuilds it whenever the core.toc.init
        /// file it finds is newer than the recorded timestamp.
        /// </summary>
        private Dictionary<int, Axis> axisDictionary;
        /// <summary>
        /// For each axis ID, every channel slot the axis occupies. It holds the same AxisChannel
        /// objects as channelTable, and BuildChannelDictionary fills both at once.
        /// </summary>
        private Dictionary<int, List<AxisChannel>> axisChannelTable;
        /// <summary>
        /// For each channel index, the slots of that channel, ordered as they were read from that
        /// channel's Map.
        /// </summary>
        private Dictionary<int, List<AxisChannel>> channelTable;

        /// <summary>
        /// Search order for files that may be overridden: active, then OEM, then default, then
        /// boot. The field initializer runs at construction, so later changes to the Phoenix
        /// directories are not seen here.
        /// </summary>
        public readonly string[] ConfigDirs = new string[] { Phoenix.Instance.ActiveConfigDir, Phoenix.Instance.OEMConfigDir, Phoenix.Instance.DefaultConfigDir, Phoenix.Instance.BootDir };

        public const string CORE_TOC = "Core.toc";
        public const string CORE_TOC_INIT = "Core.toc.init";
        public const string CONTROLLER_BUSTYPE_CONFIG = "ControllerType.cfg";
        public const string CHANNEL_TOC_INIT = "Channel.toc.init";
        public const string CONNECTION_CFG = "Connection.cfg";
        public const string SERVOMANAGER_PMTX = "ServoManager.pmtx";
        public const string PMTS = "Pmts";

        public AxesManager()
        {
        }

        public static AxesManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AxesManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Last-write time of core.toc.init at the last build. MinValue makes the first comparison
        /// in AxisDictionary always trigger a build.
        /// </summary>
        private DateTime coreFileLastWriteTime = DateTime.MinValue;
        /// <summary>
        /// Rebuilds when the located core.toc.init is newer or the cache is empty. A failed or
        /// empty parse therefore causes a fresh parse of Core.toc on every read.
        /// </summary>
        public Dictionary<int, Axis> AxisDictionary
        {
            get
            {
                FileInfo fileInfo = new FileInfo(CoreTocInitFilePath);
                if (coreFileLastWriteTime < fileInfo.LastWriteTime)
                {
                    axisDictionary = null;
                }
                if (axisDictionary == null || axisDictionary.Count <= 0)
                {
                    BuildAxisList();
                }

                return axisDictionary;
            }
        }

        /// <summary>
        /// Resets the dictionary to empty before parsing, so a failed parse leaves an empty
        /// dictionary rather than null. The timestamp is recorded before the files are read.
        /// </summary>
        public void BuildAxisList()
        {
            axisDictionary = new Dictionary<int, Axis>();

            FileInfo fileInfo = new FileInfo(CoreTocInitFilePath);
            coreFileLastWriteTime = fileInfo.LastWriteTime;

            List<Axis> axisList = GetAxisListFromCoreToc();
            if (axisList != null)
            {
                // ToDictionary throws on a repeated axis ID, and that exception is not caught
                // here.
                axisDictionary = axisList.ToDictionary(item => item.ID, item => item);
            }
        }

        /// <summary>
        /// Parses Core.toc from the boot directory. Returns null when no axis line matches or when
        /// any step, including UpdateAxisIsEnable, throws, so one bad line discards all axes.
        /// </summary>
        private List<Axis> GetAxisListFromCoreToc()
        {
            List<Axis> axisList = null;
            try
            {
                string coreTocSource;

                using (StreamReader reader = new StreamReader(Path.Combine(Phoenix.Instance.BootDir, AxesManager.CORE_TOC)))
                {
                    coreTocSource = reader.ReadToEnd();
                }
                // Matches lines of the form G["Axes"][n] =
                // New("Bravevia.Phoenix.MotionControl.Core.<type>Axis", "<name>", n).
                Regex regex = new Regex("\\s*G\\[\"Axes\"\\]\\[[0-9]\\d*\\]\\s*=\\s*New\\s*[(]\"Bravevia.Phoenix.MotionControl.Core.(.*)Axis\"\\s*,\\s*\"(.*)\"\\s*,\\s*[0-9]\\d*[)]");

                MatchCollection matcheAxisCollection = regex.Matches(coreTocSource);
                if (matcheAxisCollection.Count > 0)
                {
                    axisList = new List<Axis>();
                }

                // Each whole match is taken apart again with lookaround regexes to get the ID, the
                // name and the type text.
                foreach (var matcheItem in matcheAxisCollection)
                {
                    string axisStr = matcheItem.ToString();
                    //Axis idRegex
                    Regex axisIDRegex = new Regex("(?<=\\s*G\\[\"Axes\"\\]\\[)([0-9]\\d*)(?=\\])");
                    // Worked example: for G["Axes"][2] =
                    // New("Bravevia.Phoenix.MotionControl.Core.FooAxis", "Z", 0), this gives ID 2,
                    // the next regex gives name "Z", and the type regex gives "Foo".
                    int id = int.Parse(axisIDRegex.Match(axisStr).Value);

                    Regex axisNameRegex = new Regex("(?<=Bravevia.Phoenix.MotionControl.Core.(.*)Axis\"\\s*,\\s*\")(.*)(?=\"\\s*,\\s*[0-9]\\d*\\s*[)])");
                    string name = axisNameRegex.Match(axisStr).Value;

                    Regex axisTypeRegex = new Regex("(?<=Bravevia.Phoenix.MotionControl.Core.)(.*)(?=Axis\"\\s*,\\s*\"(.*)\"\\s*,\\s*[0-9]\\d*\\s*[)])");
                    string axisType = axisTypeRegex.Match(axisStr).Value;

                    // The type text must be the exact name of an AxisType member. Enum.Parse
                    // otherwise throws, and the catch below turns that into a null list.
                    Axis axis = new Axis() { ID = id, Name = name, AxisType = (AxisType)Enum.Parse(typeof(AxisType), axisType) };

                    axisList.Add(axis);

                    // Reads AxisChannelTable, building it on first use. An axis ID missing from
                    // every channel Map makes the dictionary indexer throw, which empties the
                    // whole result.
                    UpdateAxisIsEnable(axis);
                }
            }
            catch (Exception)
            {
                axisList = null;
            }
            return axisList;
        }

        /// <summary>
        /// Built only once per instance, since no timestamp is checked, so later edits to
        /// Channel.toc.init are not picked up.
        /// </summary>
        public Dictionary<int, List<AxisChannel>> AxisChannelTable
        {
            get
            {
                if (axisChannelTable == null || axisChannelTable.Count <= 0)
                {
                    BuildChannelDictionary();
                }
                return axisChannelTable;
            }
        }

        /// <summary>
        /// Shares its build with AxisChannelTable. Reading either property fills both tables.
        /// </summary>
        public Dictionary<int, List<AxisChannel>> ChannelTable
        {
            get
            {
                if (channelTable == null || channelTable.Count <= 0)
                {
                    BuildChannelDictionary();
                }
                return channelTable;
            }
        }

        /// <summary>
        /// Reads Channel.toc.init from the boot directory, runs it as the body of a Lua table, then
        /// reads back each ChannelN entry. Each entry's Map holds slot position as key and axis ID
        /// as value.
        /// </summary>
        private void BuildChannelDictionary()
        {
            string dicString;

            using (System.IO.StreamReader reader = new System.IO.StreamReader(Path.Combine(Phoenix.Instance.BootDir, CHANNEL_TOC_INIT), System.Text.Encoding.Default))
            {
                dicString = reader.ReadToEnd();
            }
            // The file holds only table fields, so wrapping it in braces makes it a valid table
            // constructor. It is bound to the global __paramAxisChannel, which the lookups below
            // read.
            string refreshLua = "__paramAxisChannel={" + dicString + "} return __paramAxisChannel";
            Phoenix.Instance.DoString(refreshLua);

            // Finds keys written as Channel followed by optional digits, right before "= {".
            // Matching is done on the raw text, because the Lua table is only queried by name.
            Regex chaIndexRegex = new Regex("(?<=\\s*)Channel\\d*(?=\\s*=\\s*{)");
            MatchCollection matcheChannelCollection = chaIndexRegex.Matches(dicString);

            axisChannelTable = new Dictionary<int, List<AxisChannel>>();
            channelTable = new Dictionary<int, List<AxisChannel>>();

            foreach (var matchItem in matcheChannelCollection)
            {
                string channelKey = matchItem.ToString();
                string channelName = "__paramAxisChannel." + channelKey;
                Dictionary<object, object> dictionary = Phoenix.Instance.GetTableItemsByPath(channelName);
                bool indexError = false;
                int index = 0;
                // An explicit Index field takes precedence over the number in the key name.
                if (dictionary.ContainsKey("Index"))
                {
                    if (!int.TryParse(dictionary["Index"].ToString(), out index))
                    {
                        indexError = true;
                    }
                }
                else
                {
                    indexError = true;
                }

                // Fallback to the trailing digits of the key: Channel2 gives 2. For a bare
                // Channel, the match value is empty, TryParse fails, and the index becomes 0.
                if (indexError)
                {
                    try
                    {
                        Regex indexRegex = new Regex("\\d+$");
                        Match match = indexRegex.Match(channelKey);
                        if (match != null)
                        {
                            if (!int.TryParse(match.Value, out index))
                            {
                                index = 0;
                            }
                        }
                    }
                    catch
                    {
                        index = 0;
                    }
                }
                Dictionary<object, object> inDictionary = Phoenix.Instance.GetTableItemsByPath("__paramAxisChannel." + channelKey + ".Map");
                foreach (var item in inDictionary)
                {
                    // The values must be integers. int.Parse throws otherwise, and the exception
                    // leaves this method.
                    int axisID = int.Parse(item.Value.ToString());
                    List<AxisChannel> axisChannelList;

                    if (axisChannelTable.ContainsKey(axisID))
                    {
                        axisChannelList = axisChannelTable[axisID];
                    }
                    else
                    {
                        axisChannelList = new List<AxisChannel>();
                        axisChannelTable.Add(axisID, axisChannelList);
                    }

                    List<AxisChannel> channelList;

                    if (channelTable.ContainsKey(index))
                    {
                        channelList = channelTable[index];
                    }
                    else
                    {
                        channelList = new List<AxisChannel>();
                        channelTable.Add(index, channelList);
                    }

                    // Worked example: Channel1 with Map {[0]=3,[1]=5} creates (Index 0, Channel 1,
                    // AxisID 3) and (Index 1, Channel 1, AxisID 5). axisChannelTable[3] and
                    // axisChannelTable[5] each get one, and channelTable[1] gets both.
                    AxisChannel axisChannel = new AxisChannel() { Index = int.Parse(item.Key.ToString()), Channel = index, AxisID = axisID };
                    axisChannelList.Add(axisChannel);
                    channelList.Add(axisChannel);
                }
            }
        }

        /// <summary>
        /// Sets the axis's channel list and its IsEnable flag. core.toc.init is run again as Lua
        /// for every axis this is called for.
        /// </summary>
        private void UpdateAxisIsEnable(Axis axis)
        {
            List<AxisChannel> axisChannels = AxisChannelTable[axis.ID];
            axis.Channel = axisChannels;
            bool isEnable = false;
            LuaTable coreTable = GetCoreTocInitDictionary()["Adapter"] as LuaTable;
            // Only the first adapter, at index 0, is checked for the axis ID.
            LuaTable table = coreTable[0] as LuaTable;
            LuaTable mapTable = table["Map"] as LuaTable;
            foreach (KeyValuePair<object, object> item in mapTable)
            {
                int id;
                // Map values that are not integers are skipped, not treated as errors.
                if (int.TryParse(item.Value.ToString(), out id))
                {
                    if (axis.ID == id)
                    {
                        isEnable = true;
                        break;
                    }
                }
            }
            if (isEnable)
            {
                // Stops at the first slot whose PE file names no axis. Channels without a PE file
                // count as enabled.
                foreach (AxisChannel axisChannel in axisChannels)
                {
                    isEnable = GetAxisStatusFromPEFile(axisChannel.Channel, axisChannel.Index);
                    if (!isEnable)
                    {
                        break;
                    }
                }
            }
            axis.IsEnable = isEnable;
        }

        /// <summary>
        /// Returns an empty string both for an unknown ID, where GetAxis gives null and .Name
        /// throws, and for any failure while building the axes.
        /// </summary>
        public string GetAxisName(int axisID)
        {
            string axisName = "";
            try
            {
                axisName = GetAxis(axisID).Name;
            }
            catch
            {
                axisName = "";
            }
            return axisName;
        }

        /// <summary>
        /// Goes through AxisDictionary, so a call can trigger a full rebuild. Returns null when the
        /// ID is absent.
        /// </summary>
        public Axis GetAxis(int axisID)
        {
            Axis axis = null;
            if (AxisDictionary.ContainsKey(axisID))
            {
                axis = AxisDictionary[axisID];
            }
            return axis;
        }

        /// <summary>
        /// Regex.Split on the matched text also returns the regex's captured groups as pieces. The
        /// first non-empty piece that contains a double quote is taken, with quotes trimmed from
        /// its ends. Returns an empty string when nothing matches.
        /// </summary>
        private string GetAxisNameFromCoreToc(string axisID)
        {
            string name = "";
            string coreTocSource;

            using (StreamReader reader = new StreamReader(Path.Combine(Phoenix.Instance.BootDir, AxesManager.CORE_TOC)))
            {
                coreTocSource = reader.ReadToEnd();
            }
            Regex regex = new Regex("Bravevia.Phoenix.MotionControl.Core.(.*)Axis\"\\s?,(.*),\\s?" + axisID);

            string param = regex.Match(coreTocSource).Value;

            foreach (string piece in regex.Split(param))
            {
                if (!string.IsNullOrEmpty(piece) && piece.IndexOf('"') >= 0)
                {
                    name = piece.Trim('"');
                    break;
                }
            }

            return name;
        }

        /// <summary>
        /// Looks in the OEM, default and boot directories and returns the first file that exists,
        /// or an empty string when none does. The active directory is not searched.
        /// </summary>
        public static string CoreTocInitFilePath//core.toc.init file path
        {
            get
            {
                string[] filePaths =
                {
                    Path.Combine(Phoenix.Instance.OEMConfigDir,CORE_TOC_INIT),
                    Path.Combine(Phoenix.Instance.DefaultConfigDir,CORE_TOC_INIT),
                    Path.Combine(Phoenix.Instance.BootDir,CORE_TOC_INIT),
                };
                string filePath = "";
                foreach (string item in filePaths)
                {
                    if (File.Exists(item))
                    {
                        filePath = item;
                        break;
                    }
                }

                return filePath;

            }
        }

        /// <summary>
        /// Always the OEM directory, which is first in the lookup order above. A saved file is
        /// therefore the one the next read finds.
        /// </summary>
        public static string CoreTocInitSavePath//core.toc.init file save path
        {
            get
            {
                return Path.Combine(Phoenix.Instance.OEMConfigDir, CORE_TOC_INIT);
            }
        }

        /// <summary>
        /// Runs core.toc.init as Lua, which is expected to set the global Mcc, and returns Mcc's
        /// top-level entries. Errors are passed on to the caller.
        /// </summary>
        private Dictionary<object, object> GetCoreTocInitDictionary()
        {
            Dictionary<object, object> dic = null;
            try
            {
                Phoenix phoenix = Phoenix.Instance;
                phoenix.DoFile(CoreTocInitFilePath);
                dic = phoenix.GetTableItemsByPath("Mcc");
            }
            catch (Exception e)
            {
                throw e;
            }

            return dic;
        }

        /// <summary>
        /// Enables or disables the given axis IDs. IDs that are not known axes are ignored.
        /// Affected names and channels are collected first so that each PE file and each pmtx file
        /// is written once.
        /// </summary>
        public void SetAxisEnable(int[] axesID, bool enable)
        {
            try
            {
                if (AxisDictionary == null || AxisDictionary.Count <= 0)
                {
                    throw new Exception("axis config error.");
                }
                Dictionary<object, object> dic = GetCoreTocInitDictionary();
                LuaTable coreTable = dic["Adapter"] as LuaTable;
                LuaTable table = coreTable[0] as LuaTable;
                LuaTable mapTable = table["Map"] as LuaTable;
                BusType busType = GetBusType();
                List<int> refreshChannel = new List<int>();//Channels involved in the update

                List<string> refreshAxisName = new List<string>();//Axes involved in the update
                // Sorted so that free Map slots are filled in ascending ID order. Example:
                // enabling [5,2] with Map {[0]=0,[1]=-1,[2]=-1} puts 2 in slot 1 and 5 in slot 2.
                List<int> sortedIDs = axesID.ToList();
                sortedIDs.Sort();

                foreach (int id in sortedIDs)
                {
                    if (AxisDictionary.ContainsKey(id))
                    {
                        // The name is recorded here, before the Core.toc fallback below. Empty
                        // names in the list are skipped when pmtx files are updated.
                        string axisName = GetAxisName(id);
                        Axis axis = AxisDictionary[id];
                        refreshAxisName.Add(axisName);

                        if (enable)
                        {
                            if (string.IsNullOrEmpty(axisName))
                            {
                                axisName = GetAxisNameFromCoreToc(id.ToString());
                                axis.Name = axisName;
                            }
                            bool isFind = false;
                            // An ID that is already mapped leaves the Map unchanged.
                            foreach (KeyValuePair<object, object> item in mapTable)
                            {
                                if (int.Parse(item.Value.ToString()) == id)
                                {
                                    isFind = true;
                                    break;
                                }
                            }

                            if (!isFind)
                            {
                                // Takes the lowest-keyed slot holding -1. If none is free, the ID
                                // is not added, but the axis is still flagged as enabled.
                                foreach (KeyValuePair<object, object> item in Phoenix.Instance.GetTableItems(mapTable).OrderBy(kv => kv.Key).ToDictionary(f => f.Key, f => f.Value))
                                {
                                    if (int.Parse(item.Value.ToString()) == -1)
                                    {
                                        mapTable[item.Key] = id;
                                        isFind = true;
                                        break;
                                    }
                                }
                            }
                            axis.IsEnable = true;
                        }
                        else
                        {
                            // For bus controllers the Map is not cleared here, because it is
                            // rewritten below anyway.
                            if (busType == BusType.NonBus)
                            {
                                foreach (KeyValuePair<object, object> item in mapTable)
                                {
                                    if (int.Parse(item.Value.ToString()) == id)
                                    {
                                        mapTable[item.Key] = -1;
                                        break;
                                    }
                                }
                            }
                            axis.IsEnable = false;
                        }

                        // axis.Channel was set by UpdateAxisIsEnable while the axes were being
                        // built.
                        refreshChannel.AddRange(axis.Channel.ConvertAll(c => c.Channel));
                    }
                }

                // On a bus controller, Map entries 0 to Axis-1 become identity (Axis=4 gives
                // Map[0..3]=0..3), which overrides the slot edits above.
                int axisCount = int.Parse((table["Axis"]).ToString());
                if (busType == BusType.Bus)
                {
                    for (int i = 0, j = axisCount; i < j; i++)
                    {
                        mapTable[i] = i;
                    }
                }

                if (busType == BusType.Bus)
                {
                    //Update Servo File
                    UpdateServoFile(axesID.ToList(), enable);
                }

                refreshAxisName = refreshAxisName.Distinct().ToList();
                refreshChannel = refreshChannel.Distinct().ToList();

                //update PE file
                foreach (int item in refreshChannel)
                {
                    List<AxisChannel> axisList = ChannelTable[item];
                    UpdatePEFile(item, axisList);
                }

                //save core toc init file
                string coreTocInitFileText = "Mcc =" + LuaLibrary.LuaTableToString(dic);
                using (MemoryStream memeoryStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(coreTocInitFileText)))
                {
                    NcConfig.ConfigHelper.AtomicFileService.AtomicWriteEx(AxesManager.CoreTocInitSavePath, memeoryStream);
                }
                // Applied to the file after the atomic write, so the encrypted form is what stays
                // on disk.
                LuaLibrary.LuaEncrypt(CoreTocInitSavePath);

                //update axis pmt file
                foreach (string item in refreshAxisName)
                {
                    if (!String.IsNullOrEmpty(item))
                    {
                        UpdateAxisPmtFile(item, enable);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Always writes ActiveConfigDir/Pmts/ServoManager.pmtx. If no copy exists in any
        /// ConfigDirs entry, a skeleton with AddrType 0 and two lists of zeros is created, one
        /// entry per known axis.
        /// </summary>
        private void UpdateServoFile(List<int> axesID, bool enable)
        {
            string servoFullName = Path.Combine(Phoenix.Instance.ActiveConfigDir, AxesManager.PMTS, AxesManager.SERVOMANAGER_PMTX);
            FileInfo fileInfo = new FileInfo(servoFullName);
            if(!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            string fileName = servoFullName;
            if (!File.Exists(fileName))
            {
                // If no candidate exists, fileName ends on the boot path, which fails the
                // existence check below and leads to the skeleton.
                foreach (string path in ConfigDirs)
                {
                    fileName = Path.Combine(path, AxesManager.PMTS, AxesManager.SERVOMANAGER_PMTX);
                    if (File.Exists(fileName))
                    {
                        break;
                    }
                }
            }

            XmlDocument document = new XmlDocument();
            // A null resolver keeps external DTDs and entities from being fetched.
            document.XmlResolver = null;
            if (!File.Exists(fileName))
            {
                XmlDeclaration dec = document.CreateXmlDeclaration("1.0", null, null);
                document.AppendChild(dec);

                XmlElement element = document.CreateElement("Pmt");
                element.SetAttribute("Name", "ServoManager");
                document.AppendChild(element);

                XmlElement addrTypeElement = document.CreateElement("AddrType");
                addrTypeElement.InnerText = "0";
                element.AppendChild(addrTypeElement);

                int axisCounts = AxisDictionary.Count;

                string[] listNames = { "ServoIDBases", "ServoIDs" };
                foreach (string item in listNames)
                {
                    XmlElement listElement = document.CreateElement(item);
                    element.AppendChild(listElement);

                    for (int i = 0; i < axisCounts; ++i)
                    {
                        XmlElement valueElement = document.CreateElement("Value");
                        valueElement.InnerText = "0";
                        listElement.AppendChild(valueElement);
                    }
                }

                document.Save(servoFullName);
                fileName = servoFullName;
            }

            document.Load(fileName);
            // Axis IDs are used as list positions. An ID past the list's end gives null and is
            // skipped. Enabling writes 4 and disabling writes 0.
            XmlNodeList xmlNodeServoIDBases = document.SelectNodes("Pmt/ServoIDBases/Value");
            foreach (int item in axesID)
            {
                if (xmlNodeServoIDBases[item] != null)
                {
                    if (enable)
                    {
                        xmlNodeServoIDBases[item].InnerText = 4.ToString();
                    }
                    else
                    {
                        xmlNodeServoIDBases[item].InnerText = 0.ToString();
                    }
                }
            }

            XmlNodeList xmlNodeServoIDs = document.SelectNodes("Pmt/ServoIDs/Value");
            foreach (int item in axesID)
            {
                if (xmlNodeServoIDBases[item] != null)
                {
                    xmlNodeServoIDs[item].InnerText = 0.ToString();
                }
            }

            // Saved to the active path even when it was loaded from another directory, so the
            // active copy shadows the others afterwards.
            document.Save(servoFullName);
        }

        /// <summary>
        /// Regenerates the CmdAxisNameMap block of a channel's PE file. If the file has no Axis
        /// entry, a new Axis block is put first; if there is no file at all, the block becomes the
        /// whole file. The result always goes to the OEM directory.
        /// </summary>
        private void UpdatePEFile(int channel, List<AxisChannel> axisChannels)
        {
            string peFullName = Path.Combine(Phoenix.Instance.OEMConfigDir, AxesManager.PMTS, string.Format("Ch{0}_PE_Default.pmtz", channel));
            if (!File.Exists(peFullName))
            {
                peFullName = Path.Combine(Phoenix.Instance.DefaultConfigDir, AxesManager.PMTS, string.Format("Ch{0}_PE_Default.pmtz", channel));
            }
            //read default pe file text.
            string defaultPEFileText = BuildPEDefaultFileText(axisChannels);
            string peFileText = "";
            if (File.Exists(peFullName))
            {
                Dictionary<object, object> table = GetPEFileTable(peFullName, out peFileText);

                // Here a new Axis block is put in front of the other entries of the file.
                if (!table.ContainsKey("Axis"))
                {
                    peFileText = "[\"Axis\"] = {" + Environment.NewLine + "\t" + defaultPEFileText + Environment.NewLine + "}," + Environment.NewLine + peFileText;
                }
                else
                {
                    // The .NET balancing groups push on every { and pop on every }, and
                    // (?(Open)(?!)) rejects unbalanced text. This matches the whole nested
                    // ["CmdAxisNameMap"] = {...} block with its optional comma, and every
                    // occurrence is replaced.
                    Regex regex = new Regex("\\[\\\"CmdAxisNameMap\\\"\\]\\s*=\\s*{[^{}]*(((?'Open'{)[^{}]*)+((?'-Open'})[^{}]*)+)*(?(Open)(?!))}\\s*,?");

                    peFileText = regex.Replace(peFileText, defaultPEFileText);
                }
            }
            else
            {
                peFileText = "[\"Axis\"] = {" + Environment.NewLine + "\t" + defaultPEFileText + Environment.NewLine + "}," + Environment.NewLine;
            }

            // Even when the source was the default copy, the OEM copy is written, and it is read
            // first from then on.
            peFullName = Path.Combine(Phoenix.Instance.OEMConfigDir, AxesManager.PMTS, string.Format("Ch{0}_PE_Default.pmtz", channel));
            if (!Directory.Exists(Path.GetDirectoryName(peFullName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(peFullName));
            }
            using (MemoryStream memeoryStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(peFileText)))
            {
                NcConfig.ConfigHelper.AtomicFileService.AtomicWriteEx(peFullName, memeoryStream);
            }
        }

        /// <summary>
        /// Uses the same brace-wrapping trick with the global _param. Returns the top-level keys
        /// and, through peFileText, the raw text.
        /// </summary>
        private Dictionary<object, object> GetPEFileTable(string peFileFullName, out string peFileText)
        {
            using (StreamReader reader = new StreamReader(peFileFullName, System.Text.Encoding.Default))
            {
                peFileText = reader.ReadToEnd();
            }
            string lua = "_param={" + peFileText + "} return _param";
            object[] param = Phoenix.Instance.DoString(lua);
            return Phoenix.Instance.GetTableItems(param[0]);
        }

        /// <summary>
        /// Returns false only when a PE file exists and CmdAxisNameMap[axisIndex][0] is an empty
        /// string. For example, [2] = { [0] = "", } disables slot 2. A missing file or any
        /// exception gives true.
        /// </summary>
        private bool GetAxisStatusFromPEFile(int channel, int axisIndex)//get axisStatus from the parameter
        {
            bool isEnable = true;

            try
            {
                string peFileName = string.Format("Ch{0}_PE_Default.pmtz", channel);
                string peFilePath = Path.Combine(Phoenix.Instance.OEMConfigDir, AxesManager.PMTS, peFileName);

                if (!File.Exists(peFilePath))
                {
                    peFilePath = Path.Combine(Phoenix.Instance.DefaultConfigDir, AxesManager.PMTS, peFileName);
                }

                if (File.Exists(peFilePath))
                {
                    string fileText = "";
                    using (StreamReader reader = new StreamReader(peFilePath, System.Text.Encoding.Default))
                    {
                        fileText = reader.ReadToEnd();
                    }
                    string lua = "_param={" + fileText + "} return _param";
                    Phoenix.Instance.DoString(lua);

                    Dictionary<object, object> dictionary = Phoenix.Instance.GetTableItemsByPath(string.Format("_param.Axis.CmdAxisNameMap[{0}]", axisIndex));
                    // The key is looked up as the double 0.0 to match the numeric [0] written by
                    // BuildPEDefaultFileText. A null dictionary counts as enabled.
                    if (dictionary != null && string.IsNullOrEmpty(dictionary[0.0].ToString()))
                    {
                        isEnable = false;
                    }
                }
            }
            catch
            {
                isEnable = true;
            }

            return isEnable;
        }

        /// <summary>
        /// Copies a table recursively, turning nested LuaTable values into plain dictionaries.
        /// String, int, double and float keys and values are carried over as they are.
        /// </summary>
        Dictionary<object, object> TransferLuaTable(Dictionary<object, object> dictionary)
        {
            Dictionary<object, object> dic = new Dictionary<object, object>();
            foreach (KeyValuePair<object, object> item in dictionary)
            {
                object value = item.Value;
                LuaTable t = item.Value as LuaTable;
                if (t != null)
                {
                    value = TransferLuaTable(t.GetTableDict());
                }
                else
                {
                    string stringValue = item.Value as string;
                    if (stringValue != null)
                    {
                        value = stringValue;
                    }
                    else
                    {
                        if (item.Value is int)
                        {
                            int integer = (int)item.Value;
                            value = integer;
                        }
                        else if (item.Value is double)
                        {
                            double doubleValue = (double)item.Value;
                            value = doubleValue;
                        }
                        else if (item.Value is float)
                        {
                            float floatValue = (float)item.Value;
                            value = floatValue;
                        }
                    }
                }

                object key = item.Key;
                string keyStr = item.Key as string;
                if (keyStr != null)
                {
                    key = keyStr;
                }
                else
                {
                    if (item.Key is int)
                    {
                        int integer = (int)item.Key;
                        key = integer;
                    }
                    else if (item.Key is double)
                    {
                        double doubleValue = (double)item.Key;
                        key = doubleValue;
                    }
                    else if (item.Key is float)
                    {
                        float floatValue = (float)item.Key;
                        key = floatValue;
                    }
                }

                dic[key] = value;
            }

            return dic;
        }

        /// <summary>
        /// Makes sure ActiveConfigDir/Pmts/&lt;name&gt;.pmtx exists, copying it from the default or
        /// boot directory when possible. Then sets Activated and IsCheckLimit to "True" or "False".
        /// </summary>
        private void UpdateAxisPmtFile(string axisName, bool enable)
        {
            string axisFilePath = Path.Combine(Phoenix.Instance.ActiveConfigDir, PMTS, axisName + ".pmtx");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            if (!File.Exists(axisFilePath))
            {
                if (!Directory.Exists(axisFilePath))
                {
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(axisFilePath));
                }

                string tempAxisFileName = Path.Combine(Phoenix.Instance.DefaultConfigDir, PMTS, axisName + ".pmtx");
                if (!File.Exists(tempAxisFileName))
                {
                    tempAxisFileName = Path.Combine(Phoenix.Instance.BootDir, PMTS, axisName + ".pmtx");
                }
                if (File.Exists(tempAxisFileName))
                {
                   File.Copy(tempAxisFileName, axisFilePath);
                }
            }

            XmlElement element;
            if (File.Exists(axisFilePath))
            {
                xmlDoc.Load(axisFilePath);
                // If the root Pmt's Name differs from axisName, element is null and the next
                // SelectSingleNode call throws.
                element = xmlDoc.SelectSingleNode("Pmt[@Name='" + axisName + "']") as XmlElement;
            }
            else
            {
                XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(dec);
                element = xmlDoc.CreateElement("Pmt");
                element.SetAttribute("Name", axisName);
                xmlDoc.AppendChild(element);
            }

              
            XmlNode activatedNode = element.SelectSingleNode("Activated");
            if (activatedNode == null)
            {
                activatedNode = xmlDoc.CreateElement("Activated");
                element.AppendChild(activatedNode);
            }
            activatedNode.InnerText = enable.ToString();

            XmlNode checkLimitNode = element.SelectSingleNode("IsCheckLimit");
            if (checkLimitNode == null)
            {
                checkLimitNode = xmlDoc.CreateElement("IsCheckLimit");
                element.AppendChild(checkLimitNode);
            }
            checkLimitNode.InnerText = enable.ToString();

            xmlDoc.Save(axisFilePath);
        }

        /// <summary>
        /// Worked example: slots {0 to enabled axis "X", 1 to an unknown axis} give [0] = { [0] =
        /// "X", }, and [1] = { [0] = "", }, sorted by slot, followed by a closing brace and comma.
        /// Disabled axes get empty names.
        /// </summary>
        private string BuildPEDefaultFileText(List<AxisChannel> axisList)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[\"CmdAxisNameMap\"] = {");

            Dictionary<int, string> axisIndexNameTable = new Dictionary<int, string>();
            foreach (AxisChannel item in axisList)
            {
                int axisID = item.AxisID;
                Axis axis = GetAxis(axisID);
                string axisName = "";
                if (axis != null)
                {
                    if (axis.IsEnable)
                    {
                        axisName = axis.Name;
                    }
                }

                // A repeated slot Index within one channel makes Add throw.
                axisIndexNameTable.Add(item.Index, axisName);
            }

            List<int> indexArray = axisIndexNameTable.Keys.ToList();
            indexArray.Sort();

            foreach (int item in indexArray)
            {
                string line = string.Format("\t\t[{0}] = {{ [0] = \"{1}\", }},", item, axisIndexNameTable[item]);
                sb.AppendLine(line);
            }

            sb.Append("\t},");
            string fileText =sb.ToString();
            return fileText;
        }

        /// <summary>
        /// Takes the controller name from the first Connection.cfg found in ConfigDirs and looks up
        /// its Type in ControllerType.cfg under the SharpDevelop data directory. Falls back to
        /// NonBus when a file or node is missing or the Type is not a BusType name.
        /// </summary>
        private BusType GetBusType()         //judge CoreType
        {
            BusType busType = BusType.NonBus;

            string busTypeString = "";
            string connectionFileName = "";
            foreach (string path in ConfigDirs)
            {
                connectionFileName = Path.Combine(path, CONNECTION_CFG);
                if (File.Exists(connectionFileName))
                {
                    break;
                }
            }

            if (File.Exists(connectionFileName))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(connectionFileName);
                XmlNode busNode = document.SelectSingleNode("Connection/Bus/Controller");

                if (busNode != null)
                {
                    busTypeString = busNode.Attributes["Type"].Value;

                    string controllerConfigFile = Path.Combine((string)SD.PropertyService.DataDirectory, "NcConfig", CONTROLLER_BUSTYPE_CONFIG);
                    document.Load(controllerConfigFile);
                    System.Xml.XmlNode controllerNode = document.SelectSingleNode("Controllers/Controller[@Name='" + busTypeString + "']");
                    if (controllerNode != null)
                    {
                        string type = controllerNode.Attributes["Type"].Value;
                        try
                        {
                            busType = (BusType)System.Enum.Parse(typeof(BusType), type);
                        }
                        catch
                        {
                            busType = BusType.NonBus;
                        }
                    }
                }
            }
            return busType;
        }

        //Update core toc file
        public void UpdateMccData()
        {
            // Rebuilds the whole Map from scratch. Keys 0 to Count-1 become identity below Axis
            // and -1 from Axis up. For NonBus, each known axis then sets its own slot. Example:
            // Axis=3 and five keys give {0,1,2,-1,-1}; with axis 1 disabled and axis 4 enabled
            // this becomes {0,-1,2,-1,4}.
            try
            {
                if (AxisDictionary == null || AxisDictionary.Count <= 0)
                {
                    throw new Exception("axis config error.");
                }
                Dictionary<object, object> dic = GetCoreTocInitDictionary();
                LuaTable coreTable = dic["Adapter"] as LuaTable;
                LuaTable table = coreTable[0] as LuaTable;
                LuaTable mapTable = table["Map"] as LuaTable;
                BusType busType = GetBusType();
                int axis = int.Parse((table["Axis"]).ToString());
                for (int i = 0, j = mapTable.Keys.Count; i < j; i++)
                {
                    if (i >= axis)
                    {
                        mapTable[i] = -1;
                    }
                    else
                    {
                        mapTable[i] = i;
                    }
                }

                if (busType == BusType.NonBus)
                {
                    foreach (Axis item in AxisDictionary.Values.ToList())
                    {
                        if (item.IsEnable)
                        {
                            mapTable[item.ID] = item.ID;
                        }
                        else
                        {
                            mapTable[item.ID] = -1;
                        }
                    }
                }

                // Saved and encrypted the same way as in SetAxisEnable, so AxisDictionary rebuilds
                // on its next read.
                string coreTocInitFileText = "Mcc =" + LuaLibrary.LuaTableToString(dic);
                using (MemoryStream memeoryStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(coreTocInitFileText)))
                {
                    NcConfig.ConfigHelper.AtomicFileService.AtomicWriteEx(AxesManager.CoreTocInitSavePath, memeoryStream);
                }
                LuaLibrary.LuaEncrypt(CoreTocInitSavePath);

            }   
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
