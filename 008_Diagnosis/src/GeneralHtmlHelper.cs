/*
 * Builds one HTML report in a single static StringBuilder that every caller shares. A report is
 * produced by calling Clear, AddHeader and AddContentTitle, then open and close pairs for tables,
 * rows and cells with AddContent between them, then EndHeader and finally GetContent. The methods
 * only append text, so tag nesting depends wholly on that call order. GeneralDateTime supplies the
 * timestamp printed under the title.
 */
using System;
using System.Text;

namespace Diagnosis
{
    class GeneralHtmlHelper
    {
        //html文档的头部标签
        private static string Header = @"<!DOCTYPE html>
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
        //报告内容
        private static StringBuilder content = new StringBuilder();
        /// <summary>
        /// Stays at the default DateTime value until GeneralDateTime is set, and that default is
        /// what AddContentTitle prints if it is called first.
        /// </summary>
        private static DateTime dateTime = new DateTime();

        //添加html文档头部标签
        internal static void AddHeader()
        {
            // The header ends after </head>, and no method here writes a <body> tag.
            content.AppendLine(Header);
        }

        //添加html文档尾部标签</html>
        internal static void EndHeader()
        {
            content.AppendLine("</html>");
        }

        //添加报告页标题
        internal static void AddContentTitle(string contentTitle)
        {
            // The title sits in a centered cell, with dateTime in 24-hour form right-aligned in
            // the row below.
            content.AppendLine(string.Format(@"<table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"" align=""center"">
  <tr>
    <td align=""center"" class=""biaoti"" height=""60"">{0}</td>
  </tr>
  <tr>
    <td align=""right"" height=""25"">{1}</td>
  </tr>
</table>", contentTitle, dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
        }
        //添加table表格
        internal static void AddTable()
        {
            // Each AddTable needs a matching EndTable after its rows.
            content.AppendLine(@"<table width=""80%"" border=""0"" cellspacing=""1"" cellpadding=""4"" bgcolor=""#cccccc"" class=""tabtop13"" align=""center"" style=""table - layout:fixed"">");
        }
        //添加表格尾部样式
        internal static void EndTable()
        {
            content.AppendLine("</table>");
        }
        //添加tr标签；即table表格行开始样式
        internal static void AddTr()
        {
            content.AppendLine("<tr>");
        }
        //结束tr标签；即table表格行结束样式
        internal static void EndTr()
        {
            content.AppendLine("</tr>");
        }
        //添加td标签；即table表格列开始样式
        internal static void AddTd(int colspan = -1, string clas = null, string width = null)
        {
            // Only a positive colspan or non-blank values are written, so AddTd(2, "btbg") gives
            // `<td colspan="2" class="btbg">` and the defaults give a bare `<td>`. Append keeps
            // the cell's content on the same line.
            content.Append("<td");
            if (colspan > 0)
            {
                content.Append(string.Format(@" colspan=""{0}""", colspan));
            }
            if (!string.IsNullOrWhiteSpace(clas))
            {
                content.Append(string.Format(@" class=""{0}""", clas));
            }
            if (!string.IsNullOrWhiteSpace(width))
            {
                content.Append(string.Format(@" width=""{0}""", width));
            }
            content.Append($">");
        }
        //结束td标签；即table表格列结束样式
        internal static void EndTd()
        {
            content.AppendLine("</td>");
        }
        //添加表格单元格中的内容
        internal static void AddContent(string cont)
        {
            // The text is appended as given, so it must already be valid HTML.
            content.Append(cont);
        }
        //清除所有报告页的内容
        internal static void Clear()
        {
            // Needed between reports, since the buffer is static and otherwise keeps the previous
            // report.
            content.Clear();
        }
        //获取所有报告页的内容
        internal static string GetContent()
        {
            return content.ToString();
        }
        //记录测试开始时间；用在报告中心
        internal static DateTime GeneralDateTime { set { dateTime = value; } get { return dateTime; } }
    }
}
