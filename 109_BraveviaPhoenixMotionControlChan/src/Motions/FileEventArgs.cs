/*
 * Event data holding one file name, set in the constructor and still writable afterwards.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public  class FileEventArgs:EventArgs
    {
        public FileEventArgs(string filename)
        {
            FileName = filename;
        }

        public string FileName { get; set; }
    }
}
