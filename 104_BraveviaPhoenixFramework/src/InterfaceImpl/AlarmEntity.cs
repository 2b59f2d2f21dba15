/*
 * Holds one alarm record as four independent string properties, ID, Flag, Source and Text, behind
 * the IAlarmEntity interface, with no logic beyond storing and returning each value.
 */
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework.InterfaceImpl
{
    //告警条目
    internal class AlarmEntity : IAlarmEntity
    {
        /// <summary>
        /// No property validates or defaults its value: each starts null and accepts any string,
        /// including null and empty.
        /// </summary>
        private string __ID;
        public string ID
        {
            get
            {
                return this.__ID;
            }

            set
            {
                this.__ID = value;
            }
        }

        private string __Flag;
        public string Flag
        {
            get
            {
                return this.__Flag;
            }

            set
            {
                this.__Flag = value;
            }
        }

        private string __Source;
        public string Source
        {
            get
            {
                return this.__Source;
            }

            set
            {
                this.__Source = value;
            }
        }

        private string __Text;
        public string Text
        {
            get
            {
                return this.__Text;
            }

            set
            {
                this.__Text = value;
            }
        }
    }
}
