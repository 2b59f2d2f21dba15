/*
 * Carries an alarm change for one key, with the key and its new on/off value.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    using System;

    public class AlarmEventArgs : EventArgs
    {
        public AlarmEventArgs(bool value, string key)
        {
            this.Value = value;
            this.Key = key;
        }

        public string Key { get; set; }

        public bool Value { get; set; }
    }
}
