using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>Writes a caught exception to the product log.</summary>
    internal static class ExceptionLogger
    {
        public static void Log(Exception ex)
        {
            LogService.Log.Error(ex.Message + (ex.InnerException == null ? string.Empty : ": " + ex.InnerException.Message), ex.ToString());
        }
    }
}
