/*
 * Checks a file name against the characters the platform forbids in file names. Assigning true to
 * CheckFileName tests the current FileName and stores the outcome in CheckFileNameResult.
 */
using System;
using System.IO;

namespace Bravevia.Phoenix.UI.Controls
{
    public class NcExplorerCheck
    {
        public string FileName { get; set; }


        public bool CheckFileName
        {
            set
            {
                if (!value) { return; }
                // Only a true assignment runs the check, so FileName has to be set before it.
                CheckFileNameResult = CheckFileNameFuc(FileName);
            }
        }

        public bool CheckFileNameResult { get; set; }

        private bool CheckFileNameFuc(string filename)
        {
            if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            { return false; }
            else
            { return true; }
        }
    }
}
