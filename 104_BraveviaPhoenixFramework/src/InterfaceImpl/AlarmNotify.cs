/*
 * Pairs an alarm record with a notification kind and exposes both as plain settable properties
 * behind IAlarmNotify.
 */
using Bravevia.Phoenix.Extensions.Service;
using System;

namespace Bravevia.Phoenix.Framework.InterfaceImpl
{
    //告警通知对象
    internal class AlarmNotify : IAlarmNotify
    {
        /// <summary>
        /// Type starts as default(AlarmNotifyType) and Entity as null until a caller assigns them;
        /// neither setter checks its value.
        /// </summary>
        private AlarmNotifyType __Type;
        public AlarmNotifyType Type
        {
            get
            {
                return this.__Type;
            }
            set
            {
                this.__Type = value;
            }
        }

        private IAlarmEntity __Entity;
        public IAlarmEntity Entity
        {
            get
            {
                return this.__Entity;
            }

            set
            {
                this.__Entity = value;
            }
        }
    }
}
