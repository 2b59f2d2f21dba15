/*
 * Wraps a single RegisterInfo, built from the registration text, in a list so the about view can
 * bind to it.
 */
using System.Collections.Generic;

namespace NcTune.Option
{
    public class AboutViewModel
    {
        public List<RegisterInfo> Source
        {
            get;
            private set;
        }

        public AboutViewModel(string regInfo)
        {
            Source = new List<RegisterInfo>();
            Source.Add(new RegisterInfo(regInfo));
        }
    }
}
