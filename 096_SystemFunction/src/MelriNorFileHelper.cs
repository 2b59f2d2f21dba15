/*
 * Copies an NC text file while expanding encoded tool calls. Each match of T followed by a number
 * starting with 1 whose value exceeds 100000 is read as a bitmask offset from TBaseNo and replaced
 * by one T word per set bit. Assigning Start runs the conversion from SourcePath to DestPath and
 * stores the ConvertResult as an int in Result.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SystemFunction
{
    public class MelriNorFileHelper
    {
        /// <summary>
        /// Added to the 1-based bit position. With 10, bit 0 becomes T11 and bit 2 becomes T13.
        /// </summary>
        public int StartToolNo { get; set; } = 10;

        private const int TBaseNo = 100000;

        /// <summary>
        /// Captures the digits after T only when they begin with 1. T2 is never matched, and
        /// matches of 100000 or less are left unchanged by the evaluator.
        /// </summary>
        private const string MatchStr = @"T(1[0-9]*)";

        #region 变量

        //源文件路径
        public string SourcePath { get; set; }

        //目标文件路径
        public string DestPath { get; set; }
        #endregion

        //结果
        public int Result { get; set; }


        public bool Start
        {
            set
            {
                Result = (int)FileConvert_T(SourcePath, DestPath);
            }
        }

        /// <summary>
        /// 常规D刀路文件转化为快刀文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="destPath"></param>
        /// <returns></returns>
        private ConvertResult FileConvert_T(string sourcePath, string destPath)
        {
            try
            {
                //1、只有程序段为常规D刀路文件才进行转换处理,*.ncex为套料文件不进行转换
                if (Path.GetExtension(sourcePath).ToLower() == ".ncex")
                {
                    return ConvertResult.Exception;
                }
                //2、源文件不存在
                if (!File.Exists(sourcePath))
                {
                    return ConvertResult.SourceFileNotExist;
                }
                // The whole file is read into memory and converted in one Regex.Replace pass.
                string str_T = File.ReadAllText(sourcePath);
                //3、转换文件
                string str_npc = Regex.Replace(str_T, MatchStr, new MatchEvaluator(MatchEvaluator_T));

                //4、创建文件
                try
                {
                    // Overwrites any existing file at destPath.
                    using (StreamWriter sw = new StreamWriter(destPath))
                    {
                        sw.Write(str_npc);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(destPath + "创建失败，失败原因：" + e.Message);
                    return ConvertResult.DestFileCreatFailed;
                }
                return ConvertResult.Success;
            }
            catch (Exception e)
            {
                Console.WriteLine("快克刀路文件转换失败，失败原因：" + e.Message);
            }
            return ConvertResult.Exception;
        }

        private string MatchEvaluator_T(Match match)
        {
            try
            {
                // For example, T100005 gives mask 5. Digits too long for an int throw, and the
                // catch keeps the original text.
                int toolMask = int.Parse(match.Groups[1].ToString()) - TBaseNo;
                if (toolMask <= 0)
                {
                    return match.Value;
                }
                return GetToolNOs(toolMask);
            }
            catch
            {
                return match.Value;
            }
        }

        /// <summary>
        /// TNum=T*+T*
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetToolNOs(int num)
        {
            // Builds the tool list from the mask's bits, lowest bit first. n ends as the bit
            // length of num. If num is exactly the highest power of two, one tool is emitted;
            // otherwise the remainder is expanded first and the highest bit's tool is appended.
            // For mask 5 (binary 101): n reaches 3, 4 is not 5, so the recursion handles 1 and
            // gives "T11", then "T13" is appended, giving "T11T13".
            int n = 0;
            while (Math.Pow(2, n) <= num)
            {
                n++;
            }

            if (Math.Pow(2, n - 1) == num)
            {
                return ("T" + (n + StartToolNo));
            }
            return (GetToolNOs((int)(num - Math.Pow(2, n - 1))) + "T" + (n + StartToolNo));
        }
    }
}
