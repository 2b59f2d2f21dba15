/*
 * Shared data types for a scan: each IScanItem's DoScan returns ICheckResult objects, and each
 * result has a title and a list of AnalyzeItem rows holding the checked object, result and detail
 * text. GFileInfo records a file and a 1-based line where a path was found. AnalysisStatus names
 * the states of an analysis run.
 */
using ICSharpCode.Core;
using System.Collections.Generic;
using System.IO;

namespace Diagnosis
{
    public enum AnalysisStatus
    {
        Waiting = 0, // 分析未准备（设计文件未加载等原因）
        Ongoing = 1, // 正在进行中
        Completed = 2, // 已完成
        Stopped = 3 // 不能分析（在初始化目录的时候判断：最好在菜单操作的时候进行，还没有想好怎么弄）
    }

    public class GFileInfo
    {
        public int LineNum { get; set; }
        public string Path { get; set; }
        public GFileInfo(int num , string path)
        {
            this.LineNum = num;
            this.Path = path;
        }
        public override string ToString()
        {
            // The localized format string gets Path as {0} and LineNum as {1}.
            return string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.LineNumber"),Path,LineNum);
        }
    }

    /// <summary>
    /// 扫描项接口抽象，所有扫描项都需实现此接口
    /// </summary>
    public interface IScanItem
    {
        List<ICheckResult> DoScan();
    }

    /// <summary>
    /// 检查结果接口
    /// </summary>
    public interface ICheckResult
    {
        string TitleLabel();
        List<AnalyzeItem> GetDetails();
    }

    public class DefaultCheckResult : ICheckResult
    {
        public string Title;
        public List<AnalyzeItem> Details; 
        /// <summary>
        /// Starts with an empty title and list, so GetDetails returns null only if a caller assigns
        /// null to the public field.
        /// </summary>
        public DefaultCheckResult()
        {
            Title = "";
            Details = new List<AnalyzeItem>();

        }
        public List<AnalyzeItem> GetDetails()
        {
            return Details;
        }
        public string TitleLabel()
        {
            return Title;
        }
    }
    public class AnalyzeItem
    {
        /// <summary>
        /// The constructor always creates the three fixed keys, so the property getters below
        /// always find them.
        /// </summary>
        private Dictionary<string, string> Content;
        public AnalyzeItem(string checkObject = "", string ret = "", string detail = "")
        {
            Content = new Dictionary<string, string>();
            Content.Add("object",checkObject);
            Content.Add("result",ret);
            Content.Add("detail",detail);
        }

        public string CheckObject
        {
            get { return Content["object"];}
            set { Content["object"] = value; }
        }
        public string CheckResult
        {
            get { return Content["result"];
            }
            set { Content["result"] = value; }
        }
        public string CheckDetail
        {
            get { return Content["detail"]; }
            set { Content["detail"] = value; }
        }
    }
}
