/*
 * Recognizes paths that start with either of two framework prefixes and strips that prefix off.
 * The Prefix_G test runs first, so it wins when both prefixes match.
 */
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    class GPathParser
    {
        public static bool IsGPath(string path)
        {
            if ( path.StartsWith(Phoenix.Framework.Phoenix.Prefix_G))
                return true;
            else if (path.StartsWith(Phoenix.Framework.Phoenix.Prefix_Sharp))
                return true;
            else
                return false;
        }

        public static string GetGPath(string path)
        {
            if (path.StartsWith(Phoenix.Framework.Phoenix.Prefix_G))
                return path.Substring(Phoenix.Framework.Phoenix.Prefix_G.Length);
            else if (path.StartsWith(Phoenix.Framework.Phoenix.Prefix_Sharp))
                return path.Substring(Phoenix.Framework.Phoenix.Prefix_Sharp.Length);
            else
                return string.Empty;
        }
    }
}
