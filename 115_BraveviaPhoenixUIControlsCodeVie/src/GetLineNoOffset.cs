/*
 * Builds a sparse index from line numbers to file offsets by reading a text file one character at
 * a time, so a reader can seek near a wanted line instead of starting at the top. It runs under a
 * BackgroundWorker: a pending cancellation sets e.Cancel and returns the entries found so far.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    class GetLineNoOffset
    {
        const int SPACELENGTH = 3000;
        internal static Dictionary<int, long> GetOffsetDictionary(BackgroundWorker worker, DoWorkEventArgs e, string filePath, out int line)
        {
            line = 1;
            int count = line;
            long offset = 0;

            Dictionary<int, long> lineOffsetDictionary = new Dictionary<int, long>
                {
                    {0,0}
                };
            using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
            {
                int ch;
                while ((ch = sr.Read()) != -1)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (ch > 127)
                    {
                        offset += 2;
                    }
                    else
                    {
                        offset++;
                    }

                    if (ch == 13 || ch == 10)
                    {
                        line++;
                        count++;
                        if (ch == 13 && sr.Peek() == 10)
                        {
                            sr.Read();
                            offset++;
                        }
                    }

                    // Keys fall every 3000 lines (0, 3000, 6000, ...). Each key is paired with the
                    // offset just after the break that made line equal to it. line ends as 1 plus
                    // the number of breaks, with a CR LF pair counting once.
                    if (count != 0 && count % SPACELENGTH == 0)
                    {
                        lineOffsetDictionary.Add(line, offset);
                        count = 0;
                    }

                }
            }

            return lineOffsetDictionary;
        }
    }
}
