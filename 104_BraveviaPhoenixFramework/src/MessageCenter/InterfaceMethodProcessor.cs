using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class InterfaceMethodProcessor:IProcessor
    {
        public InterfaceMethodProcessor()
        {
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get { return null; }
        }

        public string Indentity
        {
            get { return "InterfaceMethod"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            return null;
        }

        #endregion
    }
}
