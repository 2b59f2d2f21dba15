/*
 * Produces an analysis result for one file as a Lua table, reusing a cached result file when it
 * still matches the source file and otherwise running AnalyzeEngine. Analyze first checks the
 * cache through CheckResultFile and LoadResult, then falls back to a fresh analysis whose RunInfo
 * is saved with a timestamp header. AnalyzeSetting must be called beforehand to enable forcing or
 * saving, since both flags default to false. The saved file's first line, "-- yyyy-MM-dd
 * HH:mm:ss", is what GetResultDateTime later parses to decide whether the cache is still valid.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LuaNet;
using Bravevia.Phoenix.MotionControl.Infrastructure;
using Bravevia.Phoenix.MotionControl.ParseEngine;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{

    public class FileAnalyze : IDisposable
    {
        private readonly AnalyzeEngine analyzer;
        /// <summary>
        /// Largest allowed gap, set to 300 in the constructor, between Threshold and the source
        /// file's length before a cached result is rejected.
        /// </summary>
        private readonly long paramThreshold;

        private readonly string resultPath;

        private string fileType;

        /// <summary>
        /// 是否强制分析
        /// </summary>
        private bool isForce;
        /// <summary>
        /// 是否保存分析结果
        /// </summary>
        private bool isSave;
        /// <summary>
        /// 分析进度[0...100]
        /// </summary>
        public IntPtr Progress;
        private LuaNet.CLua md;

        public LuaNet.CLua  Result { get; private set; }

        public string FileName { get; set; }
        private string me;
        private string channelName;

        /// <summary>
        /// Set by LoadResult from LuaBridge.GetFileSize, and read by CheckResultFile when it
        /// compares sizes.
        /// </summary>
        public long Threshold;

        public FileAnalyze(string name, string channelName)
        {
            resultPath = Constants.Folder_CacheAnalysis;
            paramThreshold = 300;
            analyzer = new AnalyzeEngine();
            FileName = name;
            me = Path.GetFileName(FileName);
            this.channelName = channelName;
        }

        public bool Analyze()
        {
            try
            {
                // Short-circuit order matters: the cache file is parsed only after its timestamp
                // and size checks pass, and forcing skips the cache entirely.
                if (!isForce && CheckResultFile() && LoadResult())
                {
                    return true;
                }

                analyzer.Analyze(FileName, Progress);
                Result = analyzer.RunInfo;
                // A fresh result without the CollectResult key counts as failure and is not saved.
                if (!Result.ContainsKey(MLKey.CollectResult))
                    return false;

                // The return value is ignored, so a skipped or empty save still lets Analyze
                // return true.
                SaveResult(Result);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the analysis is reported as failed.
                CLog.Exception(ECHANNEL.CL012, ex);
                return false;
            }
            return true;
        }

        public bool Stop()
        {
            return analyzer.Stop();
        }

        /// <summary>
        /// The flags apply to the next Analyze call.
        /// </summary>
        public void AnalyzeSetting(bool isForce, bool isSave)
        {
            this.isForce = isForce;
            this.isSave = isSave;
        }

        private bool CheckResultFile()
        {
            string resultFile = GetResultFile();
            bool isExists = File.Exists(resultFile);
            if (isExists)
            {
                long fileSize;
                if (!(File.Exists(FileName)))
                    return false;

                var current = new FileInfo(FileName);
                var resultDate = GetResultDateTime(resultFile);
                // The cache is stale unless its header time falls on the same calendar date as the
                // source's last write time and within 60 seconds of it, for example 10:00:30
                // against 10:00:00 passes but 10:01:10 does not.
                if (resultDate == null || resultDate.Value.Date != current.LastWriteTime.Date || resultDate.Value.TimeOfDay.Duration().Subtract(current.LastWriteTime.TimeOfDay.Duration()).Duration().TotalSeconds > 60)
                    return false;

                fileSize = current.Length;
                // With the 300 tolerance, a Threshold of 1000 accepts lengths from 700 to 1300.
                if (Math.Abs(Threshold - fileSize) > paramThreshold)
                    isExists = false;
            }
            return isExists;
        }

        private bool SaveResult(CLua lua)
        {
            // When saving is off, this reports success without writing anything.
            if (!isSave)
                return true;

            string resultFile = GetResultFile();
            string fileContent = AnalyzeResultToString(lua);

            if (string.IsNullOrEmpty(fileContent))
                return false;

            // The second argument false overwrites any earlier cache file.
            using (StreamWriter writer = new StreamWriter(resultFile, false, Encoding.UTF8))
            {
                writer.Write(fileContent);
                return true;
            }
        }

        private bool LoadResult()
        {
            string resultFile = GetResultFile();
            string fileContent = string.Empty;
            CLua resultLua;
            using (StreamReader reader = new StreamReader(resultFile, Encoding.UTF8))
            {
                fileContent = reader.ReadToEnd().Trim();
            }


            if (!CheckHeader(fileContent))
                return false;

            fileContent = RemoveHeader(fileContent);

            Threshold = LuaBridge.GetFileSize(md, FileName);
            if (string.IsNullOrEmpty(fileContent))
                return false;

            // The file type is the upper-cased extension taken from the file name, kept only if
            // it occurs in "M|PC", else ".M".
            var ss = Path.HasExtension(FileName) ? Path.GetExtension(FileName).ToUpper() : string.Empty;
            // The extension keeps its dot, so "file.pc" gives ".PC", which is not a substring of
            // "M|PC" and becomes ".M"; a name without an extension gives the empty string, which
            // Contains accepts.
            fileType = ("M|PC".Contains(ss)) ? ss : ".M";
            resultLua = new CLua();
            // The stored text is run as Lua, and the table it builds is accepted only if it has
            // the ParamCount key.
            resultLua.DoString(fileContent);
            Result = resultLua;
            if (!Result.ContainsKey(MLKey.ParamCount))
                return false;

            return true;
        }

        private string GetResultFile()
        {
            string me = Path.GetFileName(FileName);
            // The cache name comes from the bare file name only, so sources with the same name in
            // different folders share one cache entry.
            return IoTools.GetFullIndex(Constants.Folder_CacheAnalysis, me, "", "FDCache");
        }

        private string AnalyzeResultToString(CLua lua)
        {
            var header = GenerateHeaderInfo(DateTime.Now);
            return header + Environment.NewLine + lua.ToString();
        }

        private string GenerateHeaderInfo(DateTime dateTime)
        {
            return string.Format("-- {0}", dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private static string GetDateInfo(string fileContent)
        {
            // For a header "-- yyyy-MM-dd HH:mm:ss", RemoveEmptyEntries drops the two empty pieces
            // before the year, so index 2 holds "dd HH:mm:ss".
            string[] parts = fileContent.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            string result = string.Empty;
            if (parts.Length > 2)
            {
                result = parts[2];
            }
            return result;
        }

        private static bool CheckHeader(string fileContent)
        {
            return fileContent.Contains(MLKey.ZJCollectResult) == true;
        }

        private static string RemoveHeader(string fileContent)
        {
            int first = fileContent.IndexOf(Environment.NewLine);
            if (first == -1)
                return fileContent;

            // The substring starts at the newline and is then trimmed, so the remaining Lua text
            // has no leading line break.
            return fileContent.Substring(first).Trim();
        }

        private DateTime? GetResultDateTime(string resultFileName)
        {
            using (StreamReader reader = new StreamReader(resultFileName))
            {
                string info = reader.ReadLine();
                // If the file is empty, ReadLine returns null and this line throws, and Analyze
                // catches that and reports failure.
                info = info.TrimStart('-').Trim();
                DateTime temp;
                if (DateTime.TryParse(info, out temp))
                {
                    return temp;
                }
                return null;
            }
        }

        /// <summary>
        /// Only md is released here, and a second call does nothing because of the disposed flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (md != null)
                    md.Dispose();
            }
            disposed = true;
        }

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
