/*
 * Reads and rewrites XML parameter files for machine axes kept in layered configuration folders:
 * Active, OEM, Default and a boot folder. GetBusType finds the first Connection.cfg in that order
 * and maps its controller type to a bus type. SetAxisEnable uses that bus type to decide whether
 * the shared servo manager file is updated before each axis's own .pmtx file gets its enable
 * flags. Writes always go to the Active folder, with content taken from a lower layer or built
 * fresh when the Active copy is missing. ChangeAxisPmtxFileName renames axis files by merging all
 * layers, writing backups, deleting old names and then moving the backups into place.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.Core;
using System.Linq;
using Axes.Constants;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop.Gui;
using System.IO;
using System.Xml;
using NcConfig;

namespace Machine
{
public class AxesManagerEx
{
    private static AxesManagerEx instance = null;

    /// <summary>
    /// Created on first access and then reused; every caller shares this one object and its
    /// ConfigDirs snapshot.
    /// </summary>
    public static AxesManagerEx Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AxesManagerEx();
            }
            return instance;
        }
    }

    /// <summary>
    /// These three read Phoenix on every access, unlike ConfigDirs below, whose strings are
    /// captured once.
    /// </summary>
    public static string ActivePath
    {
        get
        {
            return Phoenix.Instance.ActiveConfigDir;
        }
    }

    public static string OEMPath
    {
        get
        {
            return Phoenix.Instance.OEMConfigDir;
        }
    }

    public static string DefaultPath
    {
        get
        {
            return Phoenix.Instance.DefaultConfigDir;
        }
    }


    /// <summary>
    /// Search order for configuration lookups, highest priority first; the folder strings are read
    /// from Phoenix once, when this instance is constructed.
    /// </summary>
    public readonly string[] ConfigDirs = new string[] { Phoenix.Instance.ActiveConfigDir, Phoenix.Instance.OEMConfigDir, Phoenix.Instance.DefaultConfigDir,Phoenix.Instance.BootDir };



    public const string CONTROLLER_BUSTYPE_CONFIG = "ControllerType.cfg";
    public const string CONNECTION_CFG = "Connection.cfg";
    public const string SERVOMANAGER_PMTX = "ServoManager.pmtx";



    /// <summary>
    /// Subfolder under each configuration folder that holds the .pmtx parameter files.
    /// </summary>
    public const string PMTS = "Pmts";

    /// <summary>
    /// static BusType GetBusType
    /// This method returns a given BusType 
    /// by reading a control file 
    /// </summary>
    /// <returns></returns>
    public NcConfig.BusType GetBusType()
    {
        // Parallel is the result whenever the file chain or lookup fails, including an unparsable
        // bus name.
        BusType bustype = NcConfig.BusType.Parallel;
        string controllerType = "";
        string connectionPath = "";
        // Stops at the first folder that has Connection.cfg; if none has it, connectionPath keeps
        // the boot-folder candidate, which fails the existence check below and leaves Parallel.
        foreach (string configDir in ConfigDirs)
        {
            connectionPath = Path.Combine(configDir, CONNECTION_CFG);
            if (File.Exists(connectionPath))
            {
                break;
            }
        }
        try
        {
            if (File.Exists(connectionPath))
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(connectionPath);
                XmlNode node = xml.SelectSingleNode("Connection/Bus/Controller");

                // A missing Controller element or Type attribute throws here; the outer catch logs
                // it and Parallel is returned.
                controllerType = node.Attributes["Type"].Value;
                // The controller-to-bus table lives in the application data directory, not in the
                // layered folders; loading it into the same XmlDocument replaces the connection
                // file's content, which is no longer needed.
                string controllerConfigPath = Path.Combine((string)SD.PropertyService.DataDirectory, "NcConfig", CONTROLLER_BUSTYPE_CONFIG);
                xml.Load(controllerConfigPath);
                // Example: a Type of X in Connection.cfg selects
                // Controllers/Controller[@Name='X']; when no entry matches, the default stays.
                XmlNode controllerNode = xml.SelectSingleNode("Controllers/Controller[@Name='" + controllerType + "']");
                if (controllerNode != null)
                {
                    string strBusType = controllerNode.Attributes["Type"].Value;
                    try
                    {
                        // Enum.Parse here is case-sensitive and accepts member names or numeric
                        // text; anything else falls back to Parallel.
                        bustype = (BusType)Enum.Parse(typeof(BusType), strBusType);
                    }
                    catch
                    {
                        bustype = BusType.Parallel;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
        }
        return bustype;
    }

    public void UpdateServoFile(List<int> axesID, bool enable)
    {
        // The destination is always the Active copy, while serverManagerFile tracks where existing
        // content is read from, searched through ConfigDirs in priority order when the Active file
        // is absent.
        string serverManagerFilePath = Path.Combine(Phoenix.Instance.ActiveConfigDir, PMTS, SERVOMANAGER_PMTX);
        string serverManagerFile = serverManagerFilePath;
        if (!File.Exists(serverManagerFile))
        {
            foreach (string configDir in ConfigDirs)
            {
                serverManagerFile = Path.Combine(configDir, PMTS, SERVOMANAGER_PMTX);
                if (File.Exists(serverManagerFile))
                {
                    break;
                }
            }
        }

        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Ensures the Active Pmts folder exists before either save below.
            Directory.CreateDirectory(Path.GetDirectoryName(serverManagerFilePath));
            // No layer has the file: build a skeleton with one zeroed Value per axis under both
            // ServoIDBases and ServoIDs, e.g. 3 axes give three Value elements in each list, save
            // it to Active and read it back as the source.
            if (!File.Exists(serverManagerFile))
            {
                //创建ServoManagerPMT文件  PMTX格式之一
                XmlDeclaration declare = xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmlDoc.AppendChild(declare);
                XmlElement pmtTitle = xmlDoc.CreateElement("Pmt");
                pmtTitle.SetAttribute("Name", "ServoManager");
                xmlDoc.AppendChild(pmtTitle);
                XmlElement addrType = xmlDoc.CreateElement("AddrType");
                addrType.InnerText = "0";
                pmtTitle.AppendChild(addrType);
                int totalAxis = CNC.Instance.AxesCount;
                var elementName = new string[] { "ServoIDBases", "ServoIDs" };
                //默认伺服轴设置
                foreach (string servoStr in elementName)
                {
                    XmlElement servoTitle = xmlDoc.CreateElement(servoStr);
                    pmtTitle.AppendChild(servoTitle);
                    for (int i = 0; i < totalAxis; i++)
                    {
                        XmlElement addValue = xmlDoc.CreateElement("Value");
                        addValue.InnerText = "0";
                        servoTitle.AppendChild(addValue);
                    }
                }
                xmlDoc.Save(serverManagerFilePath);
                serverManagerFile = serverManagerFilePath;
            }

            xmlDoc.Load(serverManagerFile);
            // Each axis ID is used as a zero-based position in the Value list; an ID past the end
            // yields null from the node list and is skipped, so the file is never extended.
            XmlNodeList servoIDBases = xmlDoc.SelectNodes("Pmt/ServoIDBases/Value");
            foreach (int item in axesID)
            {
                if (servoIDBases[item] != null)
                {
                    //打开伺服
                    if (enable == true)
                    {
                        servoIDBases[item].InnerText = "15";
                    }
                    //关闭伺服
                    else
                    {
                        servoIDBases[item].InnerText = "0";
                    }
                }
            }

            XmlNodeList servoIDs = xmlDoc.SelectNodes("Pmt/ServoIDs/Value");
            // Every listed axis has its ServoIDs entry reset to 0, whether enabling or disabling.
            foreach (int item in axesID)
            {
                if (servoIDBases[item] != null)
                {
                    servoIDs[item].InnerText = "0";
                }
            }

            // Saving to the Active path means a file read from OEM, Default or boot ends up copied
            // into Active with these edits.
            xmlDoc.Save(serverManagerFilePath);
        }
        catch (Exception ex)
        {
            TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
        }
    }

    public void UpdateAxisPmtFile(string axisName, bool enable)
    {
        // Only the Active copy is edited; when it is missing it is seeded from Default, then from
        // boot, with OEM not consulted.
        string filePath = Path.Combine(Phoenix.Instance.ActiveConfigDir, PMTS, (axisName + ".pmtx"));
        XmlDocument axisXml = new XmlDocument();
        try
        {
            if (!File.Exists(filePath))
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }
                string defaultAxisPmtPath = Path.Combine(Phoenix.Instance.DefaultConfigDir, PMTS, (axisName + ".pmtx"));
                if (!File.Exists(defaultAxisPmtPath))
                {
                    defaultAxisPmtPath = Path.Combine(Phoenix.Instance.BootDir, PMTS, axisName + ".pmtx");
                }
                if (File.Exists(defaultAxisPmtPath))
                {
                    // The target was just found absent, so File.Copy's refusal to overwrite does
                    // not come into play.
                    File.Copy(defaultAxisPmtPath, filePath);
                }
            }
            XmlElement axisEmt;
            if (File.Exists(filePath))
            {
                axisXml.Load(filePath);
                // The root must be a Pmt whose Name equals axisName; otherwise axisEmt is null,
                // the next access throws, the catch logs it and nothing is saved.
                axisEmt = axisXml.SelectSingleNode("Pmt[@Name='" + axisName + "']") as XmlElement;
            }
            else
            {
                // With no source file in any searched folder, a minimal Pmt root named after the
                // axis is created.
                XmlDeclaration declare = axisXml.CreateXmlDeclaration("1.0", null, null);
                axisXml.AppendChild(declare);
                axisEmt = axisXml.CreateElement("Pmt");
                axisEmt.SetAttribute("Name", axisName);
                axisXml.AppendChild(axisEmt);
            }

            // Activated and IsCheckLimit are each created if absent and both set to the same flag,
            // written by bool.ToString as True or False.
            XmlNode activatedNode = axisEmt.SelectSingleNode("Activated");
            if (activatedNode == null)
            {
                activatedNode = axisXml.CreateElement("Activated");
                axisEmt.AppendChild(activatedNode);
            }
            activatedNode.InnerText = enable.ToString();

            XmlNode checkLimitNode = axisEmt.SelectSingleNode("IsCheckLimit");
            if (checkLimitNode == null)
            {
                checkLimitNode = axisXml.CreateElement("IsCheckLimit");
                axisEmt.AppendChild(checkLimitNode);
            }
            checkLimitNode.InnerText = enable.ToString();

            axisXml.Save(filePath);
        }
        catch (Exception ex)
        {
            TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
        }
    }

    public void SetAxisEnable(int[] axesID, bool enable)
    {
        // The bus type is read from disk again on each call.
        NcConfig.BusType busType = GetBusType();
        List<int> axisIdList = axesID.ToList();
        // Sorting only fixes the order in which axes are processed.
        axisIdList.Sort();
        // Only EtherCAT updates the shared servo manager file; the per-axis files below are
        // updated for every bus type.
        if (busType == BusType.EtherCAT)
        {
            UpdateServoFile(axisIdList, enable);
        }
        foreach (var axis in axisIdList)
        {
            // The Any check matches on ID but the lookup then indexes AxisList by that ID, so an
            // axis's ID is expected to equal its list position; a null entry or empty name skips
            // the file update.
            if (CNC.Instance.AxisList.Any(p => p.ID == axis))
            {
                string axisName = CNC.Instance.AxisList[axis]?.Name;
                if (!string.IsNullOrEmpty(axisName))
                {
                    UpdateAxisPmtFile(axisName, enable);
                }
            }
        }
    }

    /// <summary>
    /// Overlays extXml onto targetXml in place: for each direct child of ext's Pmt root, the first
    /// same-named child of target's Pmt takes its InnerText, or a new element is appended. Example:
    /// target Speed=100, ext Speed=200 and Acc=5 give Speed=200 plus a new Acc=5.
    /// </summary>
    private void CombinePmtxFile(XmlDocument targetXml, XmlDocument extXml)
    {
        foreach (var item in extXml["Pmt"].ChildNodes)
        {
            XmlNode xml = item as XmlNode;
            XmlNode target = targetXml.SelectSingleNode("Pmt");
            if (target[xml.Name] != null)
            {
                target[xml.Name].InnerText = xml.InnerText;
            }
            else
            {
                target.AppendChild(targetXml.CreateElement(xml.Name));
                target[xml.Name].InnerText = xml.InnerText;
            }
        }
    }

    /// <summary>
    /// Merges an axis's .pmtx from Default, OEM and Active under the given subfolder, lowest
    /// priority first, so later layers override earlier ones; the first found file becomes the base
    /// and is modified in place. Returns an empty document with no root when no layer has the file
    /// or a file fails to load.
    /// </summary>
    private XmlDocument LoadAxisPmtxFile(string pathPmtsOrMachine, string AxisName)
    {
        XmlDocument ReturnXml = new XmlDocument();
        try
        {
            XmlDocument defaultAxisXml = new XmlDocument();
            // Each of these flags is true when its layer's file was found and loaded.
            bool notLoadDefaultAxisXml = false;
            //加载Default配置文件
            string filePath = DefaultPath + pathPmtsOrMachine + '\\' + AxisName + ".pmtx";
            if (System.IO.File.Exists(filePath))
            {
                defaultAxisXml.Load(filePath); //加载轴参数文件 
                notLoadDefaultAxisXml = true;
            }
            XmlDocument oemAxisXml = new XmlDocument();
            bool notLoadOemAxisXml = false;
            //加载OEM配置文件
            filePath = OEMPath + pathPmtsOrMachine + '\\' + AxisName + ".pmtx";
            if (System.IO.File.Exists(filePath))
            {
                oemAxisXml.Load(filePath); //加载轴参数文件 
                notLoadOemAxisXml = true;
            }
            XmlDocument activeAxisXml = new XmlDocument();
            bool notLoadActiveAxisXml = false;
            //加载Active配置文件
            filePath = ActivePath + pathPmtsOrMachine + '\\' + AxisName + ".pmtx";
            if (System.IO.File.Exists(filePath))
            {
                activeAxisXml.Load(filePath); //加载轴参数文件 
                notLoadActiveAxisXml = true;
            }

            // Example: Default and Active present, OEM absent: Default is the base and Active is
            // overlaid; with only Active present it is returned unmerged.
            if (notLoadDefaultAxisXml)
            {
                ReturnXml = defaultAxisXml;
                if (notLoadOemAxisXml)
                {
                    CombinePmtxFile(ReturnXml, oemAxisXml);
                }
                if (notLoadActiveAxisXml)
                {
                    CombinePmtxFile(ReturnXml, activeAxisXml);
                }
            }
            else if (notLoadOemAxisXml)
            {
                ReturnXml = oemAxisXml;
                if (notLoadActiveAxisXml)
                {
                    CombinePmtxFile(ReturnXml, activeAxisXml);
                }
            }
            else if (notLoadActiveAxisXml)
            {
                ReturnXml = activeAxisXml;
            }
        }
        catch (Exception ex)
        {
            TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
        }
        return ReturnXml;
    }

    /// <summary>
    /// Renames axis parameter files in the Pmts and Machine subfolders of Active for each
    /// old-to-new pair whose names differ, in three full passes: all backups are written from the
    /// merged layers, then all old Active files are deleted, then all backups are moved to the new
    /// names. This order lets pairs swap: with {A: B, B: A}, both B.pmtx.bak and A.pmtx.bak are
    /// built before either original is removed.
    /// </summary>
    public void ChangeAxisPmtxFileName(Dictionary<string, string> changeAxisPmtxFileName)
    {
        // Writes the merged parameters, with the root Name set to the new axis name, as the new
        // name plus .pmtx.bak in Active; skipped when no layer provides a Pmt root, and the save
        // needs the Active subfolder to exist.
        void _createPmtxBak(string pathPmtsOrMachine, string oldAxisName, string newAxisName)
        {
            try
            {
                XmlDocument axisXml = LoadAxisPmtxFile(pathPmtsOrMachine, oldAxisName);

                XmlElement axisEmt = axisXml["Pmt"];
                if (axisEmt != null)
                {
                    axisEmt.SetAttribute("Name", newAxisName);
                    string filePath = ActivePath + pathPmtsOrMachine + '\\' + newAxisName + ".pmtx.bak";
                    axisXml.Save(filePath);
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }

        // Removes only the Active copy under the old name; Default and OEM files are left as they
        // are.
        void _deletePmtxBak(string pathPmtsOrMachine, string oldAxisName, string newAxisName)
        {
            string oldfilePath = ActivePath + pathPmtsOrMachine + '\\' + oldAxisName + ".pmtx";

            try
            {
                if (System.IO.File.Exists(oldfilePath))
                {
                    System.IO.File.Delete(oldfilePath);
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }
        // Any existing Active file under the new name is deleted first because File.Move does not
        // overwrite an existing target.
        void _renamePmtxBak(string pathPmtsOrMachine, string oldAxisName, string newAxisName)
        {
            string directory = ActivePath + pathPmtsOrMachine + '\\';
            string newfilePathpmtxbak = directory + newAxisName + ".pmtx.bak";
            string newfilePath = directory + newAxisName + ".pmtx";
            try
            {
                if (System.IO.File.Exists(newfilePath))
                {
                    System.IO.File.Delete(newfilePath);
                }

                if (System.IO.File.Exists(newfilePathpmtxbak))
                {
                    System.IO.File.Move(newfilePathpmtxbak, newfilePath);
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }

        // A null or empty map does nothing.
        if (changeAxisPmtxFileName == null || !changeAxisPmtxFileName.Any())
        {
            return;
        }
        foreach (KeyValuePair<string, string> item in changeAxisPmtxFileName)
        {
            if (item.Key != item.Value)
            {
                _createPmtxBak(PMTS, item.Key, item.Value);
                _createPmtxBak("Machine", item.Key, item.Value);
            }
        }

        foreach (KeyValuePair<string, string> item in changeAxisPmtxFileName)
        {
            if (item.Key != item.Value)
            {
                _deletePmtxBak(PMTS, item.Key, item.Value);
                _deletePmtxBak("Machine", item.Key, item.Value);
            }
        }

        foreach (KeyValuePair<string, string> item in changeAxisPmtxFileName)
        {
            if (item.Key != item.Value)
            {
                _renamePmtxBak(PMTS, item.Key, item.Value);
                _renamePmtxBak("Machine", item.Key, item.Value);
            }
        }
    }
}
}
