/*
 * Supplies text lines of a task file by line range for the code view. TaskFile holds the path, the
 * line count and an optional map from line numbers to stream offsets. It offers two readers: one
 * that reads from the file start and one that seeks to a stored offset first. NcCodeFile chooses
 * between them using that map, and NoNcCodeFile returns only empty lines. The LuaStateCodeFile
 * types fill and cache a whole collection once, which for each of its four subclasses is a single
 * notice line. Entity is a plain record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Linq;
using Bravevia.Phoenix.LogService;


namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    public abstract class TaskFile
    {
        bool isPrompt = false;
        /// <summary>
        /// Returns lines with indexes from through to, inclusive, and sets realto to how far
        /// reading got. Each subclass defines realto in its own way.
        /// </summary>
        public abstract StringCollection GetLines(int from, int to, out int realto);
        /// <summary>
        /// Keys are line numbers and values are positions passed to Stream.Seek, in the shape
        /// GetOffsetDictionary builds. An empty map makes NcCodeFile read from the start.
        /// </summary>
        public Dictionary<int, long> LinesDictionary { get; set; }
        public string FilePath { get; set; }
        public int TotalCount { get; set; }

        protected StringCollection GetReadlines(int from, int to, out int realto)
        {
            StringCollection returnLines = new StringCollection();
            realto = 0;
            if (!CheckFile())
            {
                return returnLines;
            }
            try
            {
                // to is clamped to TotalCount only when an offset map exists.
                if (LinesDictionary.Count > 0)
                {
                    if (to > TotalCount)
                    {
                        to = TotalCount;
                    }
                }

                using (StreamReader sr = new StreamReader(this.FilePath, Encoding.Default))
                {
                    System.IO.Stream stream = sr.BaseStream;
                    // Lines before from are read and dropped, so a request near the end of a large
                    // file reads the whole file up to that point.
                    for (int i = 0; i <= to; i++)
                    {
                        if (i < from)
                        {
                            sr.ReadLine();
                        }
                        else
                        {
                            string s = sr.ReadLine();
                            // At end of file, the last byte decides the result: a final LF adds an
                            // empty last line. For "a\nb\n" and range 0..5 the result is a, b, ""
                            // with realto 3. For "a\nb" it is a, b with realto 2.
                            if (s == null)
                            {
                                stream.Seek(-1, SeekOrigin.End);
                                if (stream.ReadByte() == 10)
                                {
                                    returnLines.Add("");
                                    realto = i + 1;
                                    break;
                                }
                                else
                                {
                                    realto = i;
                                    break;
                                }
                            }
                            realto = i;
                            returnLines.Add(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the lines read so far are returned rather than null.
                Log.Warning(string.Format("CurrentFileView:{0}", ex.Message));
            }
            return returnLines;
        }



        StringCollection ReadLastLine(string fileName, int from, int to)
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.Default))
            {
                System.IO.Stream stream = sr.BaseStream;

                int lineCount = TotalCount - from;
                byte[] buffer = new byte[4096];
                int countRead = 0;
                int newLineFound = 0;
                int totalRead = 0;
                int startPos = 0;

                long currentPos = 0;

                do
                {
                    currentPos = buffer.Length * (++totalRead);
                    int padding = 0;
                    if (currentPos >= stream.Length)
                    {
                        padding = (int)(currentPos - stream.Length);
                        currentPos = stream.Length;
                    }
                    stream.Seek(-currentPos, SeekOrigin.End);
                    countRead = stream.Read(buffer, 0, buffer.Length - padding);

                    for (int i = countRead - 1; i >= 0; i--)
                    {
                        if (buffer[i] == 10)
                        {
                            if (startPos > 0)
                            {
                                newLineFound++;
                            }
                            if (newLineFound >= lineCount)
                            {
                                break;
                            }
                        }
                        startPos++;

                    }
                } while (countRead >= buffer.Length && currentPos < stream.Length && newLineFound < lineCount);
                StringCollection returnLines = new StringCollection();
                stream.Seek(-startPos, SeekOrigin.End);

                for (int i = from; i <= to; i++)
                {
                    string s = sr.ReadLine();
                    if (s == null)
                    {
                        stream.Seek(-1, SeekOrigin.End);
                        if (stream.ReadByte() != 10)
                        {
                            break;
                        }
                        else
                        {
                            returnLines.Add("");
                            break;
                        }
                    }
                    returnLines.Add(s);
                }

                return returnLines;
            }
        }

        /// <summary>
        /// offset must be the position where line offsetline starts, because counting begins there.
        /// Unlike the other overload, this one returns null on any exception. realto stays 0 when
        /// no line is read.
        /// </summary>
        protected StringCollection GetReadlines(long offset, int offsetline, int from, int to, out int realto)
        {
            StringCollection returnLines = new StringCollection();
            realto = 0;
            if (!CheckFile())
            {
                return returnLines;
            }
            try
            {
                using (StreamReader sr = new StreamReader(this.FilePath, Encoding.Default))
                {
                    // Seeks before the first read, so the reader's buffer starts at offset.
                    sr.BaseStream.Seek(offset, SeekOrigin.Begin);
                    for (int i = offsetline; i <= to; i++)
                    {
                        if (i < from)
                        {
                            sr.ReadLine();
                        }
                        else
                        {
                            // A negative Peek means end of data, which ends the range without
                            // adding an empty line.
                            if (sr.Peek() < 0)
                            {
                                break;
                            }
                            realto = i;
                            string s = sr.ReadLine();
                            returnLines.Add(s.ToString());
                        }
                    }
                }
                return returnLines;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("CurrentFileView:{0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Both readers return an empty collection with realto 0 when the file does not exist.
        /// </summary>
        bool CheckFile()
        {
            if (!System.IO.File.Exists(this.FilePath))
            {
                if (isPrompt)
                {
                    isPrompt = false;
                }
                return false;
            }
            else
            {
                isPrompt = true;
                return true;
            }
        }
    }

    public class NcCodeFile : TaskFile
    {
        public NcCodeFile()
        {
            LinesDictionary = new Dictionary<int, long>();
        }

        public override StringCollection GetLines(int from, int to, out int realto)
        {
            StringCollection returnLines = new StringCollection();

            int rt1 = 0;

            // With no offset map, reads from the file start.
            if (LinesDictionary.Count <= 0)
            {
                returnLines = GetReadlines(from, to, out rt1);
                realto = rt1;
            }
            else
            {
                int max = 0;
                // Keeps the last key not above from and stops at the first larger key, which
                // assumes keys are enumerated in ascending order. Keys 0, 3000 and 6000 with from
                // 4500 give 3000, so reading seeks to that key's offset and counts lines from
                // 3000.
                foreach (int currentLine in LinesDictionary.Select(item => item.Key))
                {
                    if (from < currentLine)
                    {
                        break;
                    }
                    max = currentLine;
                }

                // False only when no key is at or below from and 0 is not a key. The full read
                // from the start is used then.
                if (LinesDictionary.ContainsKey(max))
                {
                    returnLines = GetReadlines(LinesDictionary[max], max, from, to, out rt1);
                }
                else
                {
                    returnLines = GetReadlines(from, to, out rt1);
                }
                realto = rt1;
            }

            return returnLines;
        }
    }

    public class NoNcCodeFile : TaskFile
    {
        /// <summary>
        /// Adds one empty string for each index below TotalCount and always ends with realto = to.
        /// TotalCount 3 with range 0..9 gives three items and realto 9.
        /// </summary>
        public override StringCollection GetLines(int from, int to, out int realto)
        {
            StringCollection returnLines = new StringCollection();
            for (int i = from; i <= to; i++)
            {
                if (i < TotalCount)
                {
                    returnLines.Add("");
                    realto = i + 1;
                }
                else
                {
                    realto = i;
                    break;
                }
            }
            realto = to;
            return returnLines;
        }

    }

    public abstract class LuaStateCodeFile : TaskFile
    {
        protected const int MaxLine = 100000;
        /// <summary>
        /// Filled on the first successful read and returned for every later call, whatever range is
        /// asked for.
        /// </summary>
        StringCollection totalContent;

        public override StringCollection GetLines(int from, int to, out int realto)
        {
            realto = to;
            try
            {
                // Here realto is the item count, not an index, whether the content comes from the
                // cache or from a fresh read.
                if (totalContent != null)
                {
                    realto = totalContent.Count;
                    return totalContent;
                }

                var l_Lines = GetFileLines();
                // A null result is logged and not cached, so the next call tries again.
                if (l_Lines == null)
                {
                    LogService.Log.Warning(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.CodeView.xxFileIsWrong", "文件解析失败！"));
                    return null;
                }
                else
                {
                    totalContent = l_Lines;
                    realto = l_Lines.Count;
                    return l_Lines;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("LuaStateCodeFile:{0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// totalLineNo is TotalCount capped at MaxLine. EngCodeFile, DxfCodeFile, NceCodeFile and
        /// NcexCodeFile all ignore it and return the unsupported-format notice.
        /// </summary>
        public abstract StringCollection GetFileLines(int totalLineNo);

        protected StringCollection GetFileLines()
        {
            // At most MaxLine lines are taken.
            if (TotalCount > MaxLine)
            {
                Log.Warning(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.CodeView.xxFileLineTooMuch", "为了加快传输速度，当前行数超过100000行的Nce、dxf等文件的行数将取前100000行显示"));
            }
            return GetFileLines(Math.Min(TotalCount, MaxLine));
        }

        /// <summary>
        /// The content of these formats is read by the parse engine, not here: the viewer shows the notice of an
        /// unsupported format, as CodeView does for them.
        /// </summary>
        protected static StringCollection UnsupportedLines()
        {
            return new StringCollection { Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.CodeView.xxUnsupportedShowData", "不支持当前格式数据显示") };
        }
    }

    public class EngCodeFile : LuaStateCodeFile
    {
        public override StringCollection GetFileLines(int totalLineNo)
        {
            return UnsupportedLines();
        }
    }

    public class DxfCodeFile : LuaStateCodeFile
    {
        public override StringCollection GetFileLines(int totalLineNo)
        {
            return UnsupportedLines();
        }
    }

    public class NceCodeFile : LuaStateCodeFile
    {
        public override StringCollection GetFileLines(int totalLineNo)
        {
            return UnsupportedLines();
        }

    }

    public class NcexCodeFile : LuaStateCodeFile
    {
        public override StringCollection GetFileLines(int totalLineNo)
        {
            return UnsupportedLines();
        }

    }


    public class Entity
    {
        public int CurrentNum { get; set; }
        public string Type { get; set; }
        //上一layer
        public int FatherNum { get; set; }
        //在layer集合中第几位
        public int Order { get; set; }

        /// <summary>
        /// CurrentNum then Type, separated by a space: 5 and LINE give "5 LINE".
        /// </summary>
        public override string ToString()
        {
            return CurrentNum.ToString() + " " + Type;
        }
    }
}
