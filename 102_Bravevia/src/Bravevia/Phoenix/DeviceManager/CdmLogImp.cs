/*
 * Adapts the communication-device library's ILog contract onto the application's static Log,
 * forwarding each of the four levels unchanged with "Cdm" as the default source.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.MotionControl;
using System.Windows.Forms;


namespace Bravevia.Phoenix.DeviceManager
{
    public class CdmLogImp : Bravevia.Phoenix.CommunicationDevice.CmtContract.ILog
    {
        public void Error(string content, string source = "Cdm")
        {
            Log.Error(content, source);
        }

        public void Information(string content, string source = "Cdm")
        {
            Log.Information(content, source);
        }

        public void Inner(string content, string source = "Cdm")
        {
            Log.Inner(content, source);
        }

        public void Warning(string content, string source = "Cdm")
        {
            Log.Warning(content, source);
        }
    }
    
}
