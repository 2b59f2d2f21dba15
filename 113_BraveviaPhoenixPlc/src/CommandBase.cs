/*
 * Abstract base for commands identified by a Code string that is fixed at construction. Subclasses
 * override the empty Initiate and Process hooks. CloseSocket removes a reply socket from the PLC
 * server's client table, closes it, and logs the result.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public abstract class CommandBase
    {
        #region Construct

        public CommandBase( string code )
        {
            Code = code;
        }

        #endregion Construct

        #region Properties

        public string Code { get; }

        #endregion Properties

        #region Internal Methods

        internal virtual void Initiate() { }

        internal virtual void Process( ReplySocket rSocket, XmlDocument doc ) { }

        /// <summary>
        /// The socket is removed from the client table by its Guid before Close runs. The connected
        /// flag is read only after closing, and it decides which of the two log calls reports
        /// ErrorMessage.
        /// </summary>
        public static void CloseSocket( string ErrorMessage, ReplySocket rSocket )
        {
            PLCExecuter.Instance.PLCServer.ConnectSocket.Clients.Remove( rSocket.Guid );
            rSocket.Close();
            if ( rSocket.connected )
            {
                PLC.Write( "Inner", ErrorMessage + "自动断开连接！" );
            }
            else
            {
                PLC.Information( ErrorMessage + "连接断开不成功" );
            }
        }

        #endregion Internal Methods
    }
}
