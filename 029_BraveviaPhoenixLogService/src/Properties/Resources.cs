/*
 * Exposes the strings of the assembly's Resources.resx. The ResourceManager is created on first
 * use under the resource name shown and then reused, and R_LogError is read through it.
 */
namespace Bravevia.Phoenix.LogService.Properties
{
    /// <summary>
    /// Strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Bravevia.Phoenix.LogService.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Looked up on every read for the current UI culture; if the table has no such key,
        /// GetString returns null.
        /// </summary>
        internal static string R_LogError
        {
            get { return ResourceManager.GetString("R_LogError"); }
        }
    }
}
