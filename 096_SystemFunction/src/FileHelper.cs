/*
 * A property-driven file helper. Callers set FileName or NewDirectory, then read or assign other
 * properties that act as operations: toggling the read-only and hidden attributes, creating a
 * directory, checking a zip entry, and writing a UI language into two XML property files under
 * roaming AppData. Assigning to a write-only property performs its action, and the assigned value
 * is often ignored. Operations on a file that does not exist do nothing in setters and report
 * false in getters. IsZipContainsFile is used in two steps: set the entry name, then read the
 * result as the string "true" or "false".
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Xml;

namespace SystemFunction
{
    /// <summary>
    /// 文件操作类
    /// 此脚本主要处理以下功能：
    /// 1.文件全名（或路径全名）为空，则直接返回（文件属性查询默认返回FALSE）
    /// </summary>
    public class FileHelper
    {
        #region 变量
        /// <summary>
        /// Every attribute and zip operation reads this value. It starts empty, and File.Exists("")
        /// is false, so those operations report false or do nothing until it is set.
        /// </summary>
        private string fileName = string.Empty;

        private string newDirectory = string.Empty;

        /// <summary>
        /// Set only through the IsZipContainsFile setter, which trims it.
        /// </summary>
        private string zipEntryName = string.Empty;
        #endregion

        #region 属性
        /// <summary>
        /// 文件全名（包括路径）
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 新建目录名称
        /// </summary>
        public string NewDirectory
        {
            get { return newDirectory; }
            set { newDirectory = value; }
        }

        /// <summary>
        /// 设置文件是否只读
        /// </summary>
        public bool IsReadOnly
        {
            // True only when the file exists and has the ReadOnly flag set; a missing file or an
            // empty name gives false.
            get
            {
                if (File.Exists(FileName))
                {
                    FileInfo file = new FileInfo(FileName);
                    // 判断文件属性是否包含只读
                    if ((file.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        return true;
                    }
                }

                return false;
            }

            set
            {
                if (!File.Exists(FileName))
                {
                    return;
                }

                FileInfo file = new FileInfo(FileName);
                if (value)
                {
                    // OR-ing keeps every other attribute flag the file already has.
                    file.Attributes |= FileAttributes.ReadOnly;
                }
                else
                {
                    // Clears only the ReadOnly bit and leaves other flags unchanged.
                    file.Attributes &= (~FileAttributes.ReadOnly);
                }
            }
        }

        /// <summary>
        /// 设置文件是否隐藏
        /// </summary>
        public bool IsHidden
        {
            // Same pattern as IsReadOnly, but for the Hidden flag.
            get
            {
                if (File.Exists(FileName))
                {
                    FileInfo file = new FileInfo(FileName);
                    // 判断文件属性是否包含隐藏
                    if ((file.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        return true;
                    }
                }

                return false;
            }

            set
            {
                if (!File.Exists(FileName))
                {
                    return;
                }

                FileInfo file = new FileInfo(FileName);
                if (value)
                {
                    file.Attributes |= FileAttributes.Hidden;
                }
                else
                {
                    file.Attributes &= (~FileAttributes.Hidden);
                }
            }
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        public bool CreateDirectory
        {
            // The assigned bool is ignored: any assignment creates NewDirectory, including missing
            // parent folders, if it does not already exist. An empty NewDirectory is not caught
            // and makes Directory.CreateDirectory throw.
            set
            {
                if (!Directory.Exists(NewDirectory))
                {
                    Directory.CreateDirectory(NewDirectory);
                }
            }
        }

        /// <summary>
        /// 判断zip文件中是否包含文件
        /// </summary>
        public string IsZipContainsFile
        {
            // Opens FileName as a zip archive on each read and disposes it afterwards. A missing
            // file, an unreadable archive or an absent entry all give "false".
            get
            {
                try
                {
                    using (ZipFile zipFile = new ZipFile(FileName))
                    {
                        ZipEntry entry = zipFile.GetEntry(zipEntryName);
                        return entry == null ? "false" : "true";
                    }
                }
                catch
                {
                    return "false";
                }
            }

            // The assigned name must not be null, because Trim is called on it.
            set { zipEntryName = value.Trim(); }
        }

        /// <summary>
        /// Write-only. Assigning a language id writes it into the CoreProperties.UILanguage entry
        /// of the NcConfig properties file. Every failure is swallowed, so the caller gets no
        /// feedback.
        /// </summary>
        public string SetNcConfigLanguageID
        {
            set
            {
                try
                {
                    XmlDocument xml = new XmlDocument();
                    string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ICSharpCode\NcConfig\NcConfigProperties.xml");

                    if (File.Exists(filePath))
                    {
                        xml.Load(filePath);
                    }
                    else
                    {
                        // When the file is absent, a new document is built with a Properties root.
                        // The declaration is then inserted before that root so it becomes the
                        // first node.
                        XmlElement rootElement = xml.CreateElement("Properties");//创建根节点（根标签）

                        xml.AppendChild(rootElement);

                        XmlDeclaration xmldecl = xml.CreateXmlDeclaration("1.0", "utf-8", null);//添加第一行XML的声明  

                        xml.InsertBefore(xmldecl, xml.DocumentElement);
                    }

                    // If an existing file's root is not Properties, this returns null, the next
                    // lookup throws, and the empty catch ends the setter without saving.
                    XmlNode root = xml.SelectSingleNode("Properties");   // 查找node

                    // The Property child whose key is the language setting; other keys are left alone.
                    XmlElement property = (XmlElement)root.SelectSingleNode("Property[@key='CoreProperties.UILanguage']");

                    // The entry is created only when missing, so repeated assignments overwrite
                    // one element rather than adding duplicates.
                    if (property == null)
                    {
                        property = xml.CreateElement("Property");
                        property.SetAttribute("key", "CoreProperties.UILanguage");
                        root.AppendChild(property);
                    }

                    property.InnerText = value;

                    // If the NcConfig folder does not exist, the save fails and the empty catch
                    // hides the failure.
                    xml.Save(filePath);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Performs the same steps as SetNcConfigLanguageID, but on the NcTune
        /// SharpDevelopProperties file.
        /// </summary>
        public string SetNcTuneLanguageID
        {
            set
            {
                try
                {
                    XmlDocument xml = new XmlDocument();

                    string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"ICSharpCode\NcTune\SharpDevelopProperties.xml"); ;

                    if (File.Exists(filePath))
                    {
                        xml.Load(filePath);
                    }
                    else
                    {
                        XmlElement rootElement = xml.CreateElement("Properties");//创建根节点（根标签）

                        xml.AppendChild(rootElement);

                        XmlDeclaration xmldecl = xml.CreateXmlDeclaration("1.0", "utf-8", null);//添加第一行XML的声明  

                        xml.InsertBefore(xmldecl, xml.DocumentElement);
                    }

                    XmlNode root = xml.SelectSingleNode("Properties");   // 查找node

                    XmlElement property = (XmlElement)root.SelectSingleNode("Property[@key='CoreProperties.UILanguage']");

                    if (property == null)
                    {
                        property = xml.CreateElement("Property");
                        property.SetAttribute("key", "CoreProperties.UILanguage");
                        root.AppendChild(property);
                    }

                    property.InnerText = value;

                    xml.Save(filePath);
                }
                catch
                {

                }
            }
        }
        #endregion
    }
}
