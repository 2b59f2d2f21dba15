/*
 * Builds an error reply of any type through reflection, with no compile-time constraint on the
 * type.
 */
using System;

namespace Bravevia.Phoenix.Messaging
{
    internal static class MessageExtensions
    {
        /// <summary>
        /// The type needs a public parameterless constructor. Status is set to -1 and Error to the
        /// text only where those public properties exist; a missing one is skipped. A Status
        /// property that is not an int makes SetValue throw.
        /// </summary>
        public static TOutMessage GenerateErrorResponse<TOutMessage>(string errMessage)
        {
            var inMessages = Activator.CreateInstance<TOutMessage>();

            var type = inMessages.GetType();
            var propStatus = type.GetProperty("Status");
            propStatus?.SetValue(inMessages, -1);
            var propError = type.GetProperty("Error");
            propError?.SetValue(inMessages, errMessage);

            return inMessages;
        }
    }
}
