/*
 * Runs one diagnostic scan as an IScanItem and reports the findings as an "Analyze" XML element
 * with two "Option" groups. The first group flags PackUp.cfg and the .mod files listed by
 * CNCDataSource when the two-byte BOM test classes them as Encoding.Default. The second group
 * flags three DLLs in the DAC folder that are older than the files they are built from. Scan fills
 * detail and result and sets progress to 100. Clear resets them, so GetDetail returns null until
 * Scan runs again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System.Windows.Threading;


namespace Diagnosis
{
    public class FileEncodingCheck : IScanItem
    {
        internal string result = string.Empty;
        private XElement detail;
        private int progressValue;

        private const string IO_FILE_PATH = "IOFilePath";

        public XElement GetDetail()
        {
            return detail;
        }

        public string GetResult()
        {
            return result;
        }

        public int Progress()
        {
            return progressValue;
        }

        public void Scan()
        {
            detail = new XElement("Analyze");
            //文件诊断
            detail.SetAttributeValue("Name", Localizer.LS("Diagnosis.FileEncodingCheck", "文件风险"));


            #region PackUp.cfg
            XElement cat = new XElement("Option");
            cat.SetAttributeValue("Name", Localizer.LS("Diagnosis.CheckFileCodeSafe", "检查文件的编码格式安全性"));

            //软件打包制作文件列表
            string packupCfg1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"PackUp\PackUp.cfg"); ;
            

            int errorCount = 0;
            // A missing PackUp.cfg is skipped and not counted.
            if (File.Exists(packupCfg1))
            {
                if (IsAnsi(packupCfg1))
                {
                    //ANSI文件
                    XElement entity = new XElement("Item");
                    entity.SetAttributeValue("Desc", Path.GetFileName(packupCfg1));
                    entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.FileCodeANSI", "文件编码格式为ANSI"));
                    entity.SetAttributeValue("Detail", string.Format("{0} ({1})", Localizer.LS("Diagnosis.FileCodeRisk1", "存在制作安装包失败的风险，建议修改为UTF-8"), packupCfg1));
                    cat.Add(entity);

                    errorCount++;
                }
            }

            // 碰撞配置黑白名单文件
            List<string> entityCfgFiles = CNCDataSource.GetTocFile(".mod");
            foreach (var file in entityCfgFiles)
            {
                if (File.Exists(file))
                {
                    if (IsAnsi(file))
                    {
                        //ANSI文件
                        XElement entity = new XElement("Item");
                        entity.SetAttributeValue("Desc", Path.GetFileName(file));
                        entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.FileCodeANSI", "文件编码格式为ANSI"));
                        entity.SetAttributeValue("Detail", string.Format("{0} ({1})", Localizer.LS("Diagnosis.FileCodeRisk2", "存在软件启动失败的风险，建议修改为UTF-8"), file));
                        cat.Add(entity);

                        errorCount++;
                    }
                }
            }
            // Each Option records its own count; the overall result adds both groups.
            cat.SetAttributeValue("Result", string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), errorCount));
            detail.Add(cat);
            #endregion

            #region DAC版本检测
            string fold = Runtime.Instance.Setting.DAC;
            //单轴 IO文件路径
            var ioFilePath = Runtime.Instance.Setting[IO_FILE_PATH];
            string fileName = Path.GetFileName(ioFilePath.ToString());
            // The file with the same name in the default and OEM config directories also counts as
            // a source for the IO DLL.
            string defaultConfig = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, fileName);
            string oemConfig = Path.Combine(Runtime.Instance.Setting.OEMConfigDir, fileName);

            int errorCount1 = 0;
            cat = new XElement("Option");
            cat.SetAttributeValue("Name", Localizer.LS("Diagnosis.DACUpdate", "DAC 更新"));
            //Motion.dll与IODefine.cfg
            string IOdll = Path.Combine(fold, Path.GetFileName(ioFilePath.ToString()) + ".dll");
            // Flagged when any of the three sources was created or written after the DLL.
            if (IsObsoleteDll(new List<string> { ioFilePath.ToString(), defaultConfig, oemConfig }, IOdll))
            {
                XElement entity = new XElement("Item");
                entity.SetAttributeValue("Desc", Path.GetFileName(IOdll));
                entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.DacUpdateMsg1", "dll文件比配置文件旧"));
                entity.SetAttributeValue("Detail", string.Format("{0} ({1})", Localizer.LS("Diagnosis.DacUpdateMsg2", "删除dll文件，重启软件"), IOdll));
                cat.Add(entity);

                errorCount1++;
            }

            //已使用的mod文件
            string mod = Path.Combine(fold, "Mods.dll");
            if (IsObsoleteDll(CNCDataSource.GetTocFile(".mod"), mod))
            {
                XElement entity = new XElement("Item");
                entity.SetAttributeValue("Desc", Path.GetFileName(mod));
                entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.DacUpdateMsg1", "dll文件比配置文件旧"));
                entity.SetAttributeValue("Detail", string.Format("{0} ({1})", Localizer.LS("Diagnosis.DacUpdateMsg2", "删除dll文件，重启软件"), mod));
                cat.Add(entity);

                errorCount1++;
            }

            //已使用的plc文件
            string plc = Path.Combine(fold, "MelroRix.plc.dll");
            if (IsObsoleteDll(CNCDataSource.GetTocFile(".plc"), plc))
            {
                XElement entity = new XElement("Item");
                entity.SetAttributeValue("Desc", Path.GetFileName(plc));
                entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.DacUpdateMsg1", "dll文件比配置文件旧"));
                entity.SetAttributeValue("Detail", string.Format("{0} ({1})", Localizer.LS("Diagnosis.DacUpdateMsg2", "删除dll文件，重启软件"), plc));
                cat.Add(entity);

                errorCount1++;
            }

            cat.SetAttributeValue("Result", string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), errorCount1));
            detail.Add(cat);
            #endregion

            result = string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), errorCount + errorCount1);
            // Progress goes straight from 0 to 100; no intermediate values are reported.
            progressValue = 100;
        }

        public void Clear()
        {
            progressValue = 0;
            detail = null;
            result = "未分析";
        }

        /// <summary>
        /// 判断文件是否是ANSI文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsAnsi(string fileName)
        {
            // True for any file that lacks one of the three recognised byte-order marks, because
            // GetEncoding falls back to Encoding.Default.
            Encoding encod = GetEncoding(fileName);

            if (encod == Encoding.Default)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取指定的文件的编码格式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Encoding GetEncoding(string fileName)
        {
            // Reads only the first two bytes. A file shorter than two bytes, or one whose first
            // byte is below 0xEF, is classed as Encoding.Default without further checks.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                BinaryReader bRead = new BinaryReader(stream);
                byte[] data = bRead.ReadBytes(2);

                if (data.Length < 2 || data[0] < 0xef)//239
                    return Encoding.Default;
                else
                {
                    // Tests for the UTF-8 (EF BB), UTF-16 big-endian (FE FF) and UTF-16
                    // little-endian (FF FE) byte-order marks; any other pair falls through to
                    // Default.
                    if (data[0].Equals(0xef) && data[1].Equals(0xbb))
                    {
                        return Encoding.UTF8;
                    }
                    else if (data[0].Equals(0xfe) && data[1].Equals(0xff))
                    {
                        return Encoding.BigEndianUnicode;
                    }
                    else if (data[0].Equals(0xff) && data[1].Equals(0xfe))
                    {
                        return Encoding.Unicode;
                    }
                    else
                    {
                        return Encoding.Default;
                    }
                }
            }
        }


        /// <summary>
        /// 判断dll是否过期
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dllPath"></param>
        /// <returns></returns>
        private bool IsObsoleteDll(List<string> list, string dllPath)
        {
            // A DLL that does not exist is never reported as outdated.
            if (!File.Exists(dllPath))
            {
                return false;
            }

            // The 1900 baseline is replaced by any real timestamp. An empty source list keeps the
            // baseline, so nothing is flagged. A missing source file reports a 1601 time and so
            // never raises the maxima.
            DateTime cTime = new DateTime(1900, 01, 01);
            DateTime wTime = new DateTime(1900, 01, 01);

            foreach (var file in list)
            {
                FileInfo fileInfo = new FileInfo(file);
                if (fileInfo.CreationTime.CompareTo(cTime) > 0)
                {
                    cTime = fileInfo.CreationTime;
                }

                if (fileInfo.LastWriteTime.CompareTo(wTime) > 0)
                {
                    wTime = fileInfo.LastWriteTime;
                }
            }

            var dllFileInfo = new FileInfo(dllPath);
            // Compares the newest source creation time and the newest write time with the DLL's.
            // For example, a config written at 10:05 and a DLL written at 10:00 give w > 0 and the
            // DLL is flagged.
            int c = cTime.CompareTo(dllFileInfo.CreationTime);
            int w = wTime.CompareTo(dllFileInfo.LastWriteTime);

            if (c > 0 || w > 0)
            {
                return true;
            }

            return false;
        }
    }
}
