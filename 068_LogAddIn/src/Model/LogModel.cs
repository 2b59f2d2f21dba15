/*
 * One log record as loaded from the log store. LogViewModel's filter and the icon converter
 * compare the Flag text against EFlagType member names. The other fields are type, state, source,
 * message text and creation time.
 */
using ICSharpCode.SharpDevelop.Workbench;
using Log.AddIn.ViewModel;
using System;

namespace Log.AddIn.Model
{
    public class LogModel
    {
        public int ID
        {
            get;
            set;
        }

        public string Flag
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public string StateID
        {
            get;
            set;
        }

        public string Source
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        public DateTime CreateTime
        {
            get;
            set;
        }
    }
}
