/*
 * Builds an HTML system examination report in one shared static StringBuilder. Callers append the
 * header, a title, and tables of rows and cells in document order, then read the result with
 * GetContent. Clear must run before a new report, because nothing else empties the buffer.
 * GeneralDateTime supplies the timestamp that both the title line and the file name under
 * SaveFilePathDir use.
 */
using ICSharpCode.Core;
using System;
using System.Linq;
using System.Text;
using System.IO;
using Diagnosis;
using ICSharpCode.SharpDevelop;
using Diagnosis.ViewModel;

namespace Diagnosis
{
    internal class GeneralHtmlHelper
    {
        /// <summary>
        /// File dialog filter in "description|pattern" form.
        /// </summary>
        internal const string REPORTSUFFIX = "(*.html;)|*.html;";
        internal static string REPORTNAME=ResourceService.GetString("NcConfig.HealthAnalyze.SystemExaminationReport");

        static string initSaveFileDir;
        /// <summary>
        /// The "HealthAnalyze" folder inside the configuration directory of SharpDevelop's property
        /// service.
        /// </summary>
        internal static string SaveFilePathDir= Path.Combine((string)SD.PropertyService.ConfigDirectory, "HealthAnalyze");
        /// <summary>
        /// Holds DateTime's default value until GeneralDateTime is assigned.
        /// </summary>
        static DateTime dateTime=new DateTime();


        /// <summary>
        /// Opens &lt;html&gt; and a complete &lt;head&gt;; AddTd refers to its style classes
        /// (biaoti, titfont, btbg and so on) by name.
        /// </summary>
        private static string Header =
            @"<!DOCTYPE html>
<html>
<head>
<meta charset=""utf-8""> 
  <title>系统体检报告</title>
  <style type = ""text/css"">
   h1{ color: red; }
            p { color: blue; }

.tabtop13 {
                margin-top: 13px;
            }
.tabtop13 td{
                background-color:#ffffff;
	height: 25px;
                line-height:150 %;
            }
.font-center{ text-align:center}
.btbg{
                background:#e9faff !important;}
.btbg1{
                    background:#f2fbfe !important;}
.btbg2{
                        background:#f3f3f3 !important;}
.biaoti{
                            font-family: 微软雅黑;
                            font-size: 26px;
                            font-weight: bold;
                            border-bottom:1px dashed #CCCCCC;
	color: #255e95;
}
.titfont{

                            font-family: 微软雅黑;
                            font-size: 16px;
                            font-weight: bold;
                            color: #255e95;
                            background-color:#e9faff;
}
td {
  word-wrap:break-word;word-break:break-all;
}
</style>
</head>";

        /// <summary>
        /// Shared by every caller and never reset automatically.
        /// </summary>
        private static StringBuilder content = new StringBuilder();

        internal static void AddHeader()
        {
            content.AppendLine(Header);
        }
        internal static void EndHeader()
        {
            content.AppendLine("</html>");
        }
        internal static void AddContentTitle(string contentTitle)
        {
            // {0} is the title and {1} the report time formatted as "yyyy-MM-dd HH:mm:ss".
            content.AppendLine(string.Format(@"<table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"" align=""center"">
  <tr>
    <td align=""center"" class=""biaoti"" height=""60"">{0}</td>
  </tr>
  <tr>
    <td align=""right"" height=""25"">{1}</td>
  </tr>
</table>", contentTitle, dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
        }
        internal static void AddTable()
        {
            content.AppendLine(@"<table width=""80%"" border=""0"" cellspacing=""1"" cellpadding=""4"" bgcolor=""#cccccc"" class=""tabtop13"" align=""center"" style=""table - layout:fixed"">");
        }
        internal static void EndTable()
        {
            content.AppendLine("</table>");
        }
        internal static void AddTr()
        {
            content.AppendLine("<tr>");
        }
        internal static void EndTr()
        {
            content.AppendLine("</tr>");
        }
        /// <summary>
        /// Attributes are written only for colspan &gt; 0 and non-blank strings; for example
        /// AddTd(2, "titfont", null) writes &lt;td colspan="2" class="titfont"&gt;. Values go in
        /// without HTML encoding, and the cell stays open for AddContent until EndTd.
        /// </summary>
        internal static void AddTd(int colspan, string clas, string width)
        {
            content.Append("<td");
            if (colspan > 0)
            {
                content.Append($" colspan=\"{colspan}\"");
            }
            if (!string.IsNullOrWhiteSpace(clas))
            {
                content.Append($" class=\"{clas}\"");
            }
            if (!string.IsNullOrWhiteSpace(width))
            {
                content.Append($" width=\"{width}\"");
            }
            content.Append(">");
        }

        internal static void EndTd()
        {
            content.AppendLine("</td>");
        }
        internal static void AddContent(string cont)
        {
            content.Append(cont);
        }

        internal static void Clear()
        {
            content.Clear();
        }
        internal static string InitSaveFileDir
        {
            get
            {
                // A null or empty value, whether never set or assigned, falls back to the desktop
                // folder when read.
                if(string.IsNullOrEmpty(initSaveFileDir))
                {
                    initSaveFileDir=Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                }
                return initSaveFileDir;
            }
            set
            {
                initSaveFileDir = value;
            }
        }
        internal static string SaveFilePath
        {
            // The file name is the report time in the "yyyy-MM-dd-HH-mm-ss" pattern plus ".html",
            // under SaveFilePathDir.
            get{return Path.Combine(SaveFilePathDir, string.Format("{0}{1}",
                    GeneralDateTime.ToString(CNCData.DateTimeFormat), ".html"));}
        }

        internal static string GetContent()
        {
            return content.ToString();
        }
        internal static DateTime GeneralDateTime
        {
            get
            {
               return dateTime;
            }
            set
            {
                dateTime=value;
            }
        }
    }
}
