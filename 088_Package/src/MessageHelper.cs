/*
 * Builds a localized error text from the outer exception's message and the source and call stack
 * of its direct inner exception, or of itself if none.
 */
using System;

namespace Package
{
    public static class MessageHelper
    {
        internal static string GetExceptionMessage(Exception e)
        {
            Exception realEx = e;
            if (e.InnerException != null)
            {
                realEx = e.InnerException;
            }

            return ResourceService.GetString("NcConfig.Package.ErrorMessage") + e.Message + "\n"
                 + ResourceService.GetString("NcConfig.Package.ErrorSource") + realEx.Source + "\n"
                 + ResourceService.GetString("NcConfig.Package.CallStack") + realEx.StackTrace + "\n";
        }
    }
}
