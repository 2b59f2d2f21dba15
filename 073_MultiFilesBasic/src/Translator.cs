/*
 * Turns a label-placement file into NC text in which each emitted label line has the form MCode
 * {P="image", X=, Y=, R=, ID=, NP="next image"}, with ID counting from 1 and NP naming the
 * following label's image. CycTranslateToNC reads the Cycle and Line elements of an XML file,
 * NcTranslateToNC scans a text program for MSG lines paired with coordinate lines, and
 * CycTranslateToNC_Regex pulls Cycle fields out of raw XML text with the static patterns. The
 * static MCode and LineMCode are read as line prefixes on every call. Each method logs a warning
 * and returns false on any exception.
 */
using System;
using System.IO;
using Bravevia.Phoenix.LogService;
using System.Xml.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Localization;
using System.Linq;

namespace MultiFilesBasic
{
    /// <summary>
    /// 实体，用于存放C代码与NC代码的转换参数
    /// </summary>
    public class TranslatorEntity
    {
        public string LabelName { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string R { get; set; }
        public int ID { get; set; }
    }
    /// <summary>
    /// M919 {SP="C:\Users\Administrator\Desktop\24763-2*0.9mm.nc", X=2651.52, Y=1311.35, R=0}
    ///M611 {P1X=-411.6,P1Y=100.72,P2X=-411.6,P2Y=300.39,R=0}
    /// C代码转NC用的方法类
    /// </summary>
    public static class FileTranslator
    {
        /// <summary>
        /// 主程序执行的模组代码
        /// </summary>
        public static string MCode { get; set; }

        /// <summary>
        /// 贴标激光器划线代码
        /// </summary>
        public static string LineMCode { get; set; } = "M611";

        public static bool CycTranslateToNC(string sourceFilePath, string bmpFilePath, out string destFilePath)
        {
            // Starts as the temp folder so the out parameter has a value on every return; after a
            // false return it does not name a written file.
            destFilePath = Path.GetTempPath();
            if (!File.Exists(sourceFilePath)) return false;
            try
            {
                // The parent folder's name becomes the temp subfolder, e.g. "C:\jobs\A\plan.xml"
                // gives "A".
                string sourceName = Path.GetFileName(Path.GetDirectoryName(sourceFilePath));
                StringBuilder sb = new StringBuilder(20);
                // An empty source skips parsing but still writes an output file holding a single
                // space and returns true.
                if (!string.IsNullOrEmpty(File.ReadAllText(sourceFilePath)))
                {
                    XElement root = XElement.Load(sourceFilePath);

                    int ID = 1;//CUiCncLogoCto:用于标示具体的贴标图片在主程序中的变量ID
                    //加工内容
                    var cycleArray = root.Elements("Cycle").ToArray();
                    for (int i = 0; i < cycleArray.Count(); i++)
                    {
                        var cycEle = cycleArray[i];
                        // Each Cycle must carry LabelName, X and Y fields; if one is missing, [0]
                        // throws, which the catch turns into a false return.
                        var labelNameNode = cycEle.Elements("Field").Where(item => item.Attribute("Name").Value == "LabelName").ToArray();
                        var XNode = cycEle.Elements("Field").Where(item => item.Attribute("Name").Value == "X").ToArray();
                        var YNode = cycEle.Elements("Field").Where(item => item.Attribute("Name").Value == "Y").ToArray();
                        var rNode = cycEle.Elements("Field").Where(item => item.Attribute("Name").Value == "R").ToArray();


                        string npName = "";
                        // Only non-last cycles get an NP; the last cycle's NP stays empty.
                        if (i < cycleArray.Count() - 1)
                        {
                            npName = Path.Combine(bmpFilePath, cycleArray[i + 1].Elements("Field").Where(item => item.Attribute("Name").Value == "LabelName").ToArray()[0].Attribute("Value").Value).Replace("\\", "//");
                        }

                        sb.AppendFormat(MCode + " {{P=\"{0}\", X={1}, Y={2}, R={3},ID={4},NP=\"{5}\"}} \n", Path.Combine(bmpFilePath, labelNameNode[0].Attribute("Value").Value).Replace("\\", "//"), XNode[0].Attribute("Value").Value, YNode[0].Attribute("Value").Value, rNode.Count() > 0 ? rNode[0].Attribute("Value").Value : "0", ID++, npName);

                    }

                    //划线
                    var lineArray = root.Elements("Line").ToArray();
                    for (int i = 0; i < lineArray.Count(); i++)
                    {
                        var lineEle = lineArray[i];
                        string stratX = lineEle.Attribute("StartX").Value;
                        string stratY = lineEle.Attribute("StartY").Value;
                        string endX = lineEle.Attribute("EndX").Value;
                        string endY = lineEle.Attribute("EndY").Value;
                        string R = lineEle.Attribute("R").Value;
                        // A blank coordinate stops the whole conversion, so no file is written and
                        // any cycles already built are discarded. A missing attribute instead
                        // throws on .Value and reaches the catch.
                        if (string.IsNullOrWhiteSpace(stratX) || string.IsNullOrWhiteSpace(stratY) || string.IsNullOrWhiteSpace(endX) || string.IsNullOrWhiteSpace(endY) || string.IsNullOrWhiteSpace(R))
                        {
                            Log.Warning(Localizer.LS("MultiFilesTask.LineElementOfFile_Error", "贴标文件中Line元素节点错误，请检查。"));
                            return false;
                        }
                        else
                        {
                            // Line segments are appended after all cycles, each as LineMCode {SPX,
                            // SPY, EPX, EPY, R}.
                            sb.AppendFormat(LineMCode + " {{SPX={0}, SPY={1}, EPX={2}, EPY={3},R ={4}}} \n", stratX, stratY, endX, endY, R);
                        }

                    }
                }
                destFilePath = Path.Combine(destFilePath, sourceName);
                if (!Directory.Exists(destFilePath))
                {
                    Directory.CreateDirectory(destFilePath);
                }
                // The source extension is kept, so "plan.xml" becomes "<temp>\A\plan.xml.nc".
                destFilePath = Path.Combine(destFilePath, Path.GetFileName(sourceFilePath)) + ".nc";
                File.WriteAllText(destFilePath, sb.ToString() + " ", Encoding.Default);
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("MultiFiles.FileInvaild", "文件内容不合法：") + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// UV激光器NC文件
        /// 剪掉了上一个元素拿下一个元素的过程
        /// </summary>
        /// <param name="file"></param>
        /// <param name="sourceFilePath"></param>
        /// <param name="bmpFilePath"></param>
        /// <param name="destFilePath"></param>
        /// <returns></returns>
        public static bool NcTranslateToNC(FileItem file, string sourceFilePath, string bmpFilePath, out string destFilePath)
        {
            // Initialised as in CycTranslateToNC, so a false return leaves no written file path.
            destFilePath = Path.GetTempPath();
            if (!File.Exists(sourceFilePath)) return false;
            try
            {
                string sourceName = Path.GetFileName(Path.GetDirectoryName(sourceFilePath));
                StringBuilder sb = new StringBuilder(20);
                if (!string.IsNullOrEmpty(File.ReadAllText(sourceFilePath)))
                {
                    //MSG"B5000K_LC-IF_3.png"   
                    Regex regexMsg = new Regex("^MSG\"(.*)\"");
                    // Accepts an optional sign and an optional fractional part, so a single-digit
                    // coordinate such as X5 matches.
                    Regex regexX = new Regex(@"X([-+]?\d+(?:\.\d+)?) *");
                    Regex regexY = new Regex(@"Y([-+]?\d+(?:\.\d+)?) *");
                    Regex regexR = new Regex(@"R([-+]?\d+(?:\.\d+)?)");
                    // Only the integer part is captured, so a header like BoardLength "1200.5"
                    // BoardWidth "800" sets PlateType to "1200*800".
                    Regex regexBoardLength = new Regex(@"BoardLength *""(\d+)(?:\.\d+)?"" *");
                    Regex regexBoardWidth = new Regex(@"BoardWidth *""(\d+)(?:\.\d+)?"" *");
                    using (StreamReader sr = new StreamReader(sourceFilePath, Encoding.Default))
                    {
                        string line;
                        string nextLine = string.Empty;
                        int ID = 1;//CUiCncLogoCto:用于标示具体的贴标图片在主程序中的变量ID
                        bool completed = false;//获取机台类型

                        while ((line = sr.ReadLine()) != null)
                        {
                            // Header lines are read only until the first line that lacks
                            // BoardLength or BoardWidth. After that, completed stays true and
                            // later board lines are not parsed as headers.
                            if (!completed && regexBoardLength.IsMatch(line) && regexBoardWidth.IsMatch(line))
                            {
                                file.PlateType = regexBoardLength.Match(line).Groups[1].ToString() + "*" + regexBoardWidth.Match(line).Groups[1].ToString();
                            }
                            else
                            {
                                completed = true;
                                string positionLine = string.Empty;
                                //巨型贴标文件判断
                                if (!string.IsNullOrEmpty(nextLine))
                                {
                                    if (regexMsg.IsMatch(nextLine))
                                    {
                                        positionLine = line;
                                        line = nextLine;
                                    }
                                    // The read-ahead line is consumed here either way; only an MSG
                                    // look-ahead changes what the current line is.
                                    nextLine = string.Empty;
                                }
                                if (regexMsg.IsMatch(line))
                                {
                                    // When no swapped-in position exists, the line right after the
                                    // MSG is taken as its coordinates.
                                    positionLine = string.IsNullOrEmpty(positionLine) ? sr.ReadLine() : positionLine;
                                    if (positionLine != null && regexX.IsMatch(positionLine) && regexY.IsMatch(positionLine))
                                    {
                                        // The extra line read here is not lost, because it is
                                        // handled at the top of the next iteration through
                                        // nextLine.
                                        nextLine = sr.ReadLine();
                                        string npName = string.Empty;
                                        if (nextLine != null && regexMsg.IsMatch(nextLine))
                                        {
                                            // A following MSG that names an .nc or .anc file
                                            // (case-insensitive) is not a label image. Its name is
                                            // stored in the static CutFileName and NP stays empty;
                                            // CutFileName keeps the last such name seen across
                                            // calls.
                                            if (!nextLine.ToLower().Contains(".nc") && !nextLine.ToLower().Contains(".anc"))
                                            {
                                                npName = Path.Combine(bmpFilePath, regexMsg.Match(nextLine).Groups[1].ToString()).Replace("\\", "//");
                                            }
                                            else
                                            {
                                                CutFileName = regexMsg.Match(nextLine).Groups[1].ToString();
                                            }
                                        }

                                        // X and Y come from the position line and R defaults to 0,
                                        // e.g. position "X5 Y-2.5" with MSG"a.png" gives
                                        // P="<bmp>//a.png", X=5, Y=-2.5, R=0.
                                        sb.AppendFormat(MCode + " {{P=\"{0}\", X={1}, Y={2}, R={3},ID={4},NP=\"{5}\"}} \n", Path.Combine(bmpFilePath, regexMsg.Match(line).Groups[1].ToString()).Replace("\\", "//"), regexX.Match(positionLine).Groups[1].ToString(), regexY.Match(positionLine).Groups[1].ToString(), regexR.IsMatch(positionLine) ? regexR.Match(positionLine).Groups[1].ToString() : "0", ID++, npName);
                                    }
                                    else
                                    {
                                        // When the line after an MSG has no X/Y it is kept in nextLine
                                        // and examined as the next current line.
                                        nextLine = positionLine;
                                    }
                                }
                            }
                        }
                    }
                }
                destFilePath = Path.Combine(destFilePath, sourceName);
                if (!Directory.Exists(destFilePath))
                {
                    Directory.CreateDirectory(destFilePath);
                }
                destFilePath = Path.Combine(destFilePath, Path.GetFileName(sourceFilePath)) + ".nc";
                // Written with the same trailing space and Encoding.Default used when reading the
                // source.
                File.WriteAllText(destFilePath, sb.ToString() + " ", Encoding.Default);
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("MultiFiles.FileInvaild", "文件内容不合法：") + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// CUiCncLogoCto:正则匹配
        /// </summary>
        private static string cycleRegex = @"< *?Cycle +[\s\S]*? *?>([\s\S]*?)</Cycle>";
        private static string labelNameRegex = @"< *?Field +Name *= *"" *LabelName *"" +Value *= *"" *([^/>]*) *"" */>";
        private static string xRegex = @"< *?Field +Name *= *"" *X *"" +Value *= *"" *([^/>/S]*) *"" */>";
        private static string yRegex = @"< *?Field +Name *= *"" *Y *"" +Value *= *"" *([^/>/S]*) *"" */>";
        private static string rRegex = @"< *?Field +Name *= *"" *R *"" +Value *= *"" *([^/>/S]*) *"" */>";

        /// <summary>
        /// 获取切割文件名
        /// </summary>
        public static string CutFileName { get; set; } = string.Empty;







        public static bool CycTranslateToNC_Regex(string sourceFilePath, out string destFilePath)
        {
            // Empty on a missing source; otherwise set below before any parsing, so a false return
            // from the catch still carries the intended output path.
            destFilePath = string.Empty;
            if (!File.Exists(sourceFilePath)) return false;
            try
            {
                String sourePath = Path.GetDirectoryName(sourceFilePath);
                // The output goes beside the source, not into the temp folder: "D:\jobs\plan.xml"
                // gives "D:\jobs\plan.xml.nc".
                destFilePath = sourceFilePath + ".nc";

                // The lazy group makes each match stop at the first closing Cycle tag, so every
                // Cycle block is matched separately.
                MatchCollection mc = Regex.Matches(File.ReadAllText(sourceFilePath, Encoding.Default), cycleRegex);

                StringBuilder sb = new StringBuilder(20);

                int ID = 1;//CUiCncLogoCto:用于标示具体的贴标图片在主程序中的变量ID

                for (int i = 0; i < mc.Count; i++)
                {
                    var sValue = mc[i].Value.ToString();
                    // A failed match yields an empty Groups[1].Value rather than an exception, so
                    // a missing X or Y is written as "X=" or "Y=". Only R falls back to 0, through
                    // r.Success.
                    var labelName = Regex.Match(sValue, labelNameRegex);
                    var x = Regex.Match(sValue, xRegex);
                    var y = Regex.Match(sValue, yRegex);
                    var r = Regex.Match(sValue, rRegex);

                    string npName = "";
                    if (i < mc.Count - 1)
                    {
                        var nextEleMatch = Regex.Match(mc[i + 1].Value.ToString(), labelNameRegex);
                        // NP is joined to the source directory without the "//" replacement that P
                        // receives.
                        npName = Path.Combine(sourePath, nextEleMatch.Groups[1].Value);
                    }

                    sb.AppendFormat(MCode + " {{P=\"{0}\", X={1}, Y={2}, R={3},ID={4},NP=\"{5}\"}} \n", Path.Combine(sourePath, labelName.Groups[1].Value).Replace("\\", "//"), x.Groups[1].Value, y.Groups[1].Value, r.Success ? r.Groups[1].Value : "0", ID++, npName);
                }

                // Unlike the other two methods, no trailing space is appended.
                File.WriteAllText(destFilePath, sb.ToString(), Encoding.Default);
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("MultiFiles.FileInvaild", "文件内容不合法：") + ex.Message);
                return false;
            }
            return true;
        }
    }
}
