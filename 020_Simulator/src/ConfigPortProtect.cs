/*
 * Holds a port configuration: a ConfigPortAttribute mode defaulting to PORT_HOLD, plus destination
 * and source bytes starting at 0.
 */
namespace Simulator
{
    public class ConfigPortProtect
    {
        public ConfigPortAttribute Mode;
        public byte Destination;
        public byte Source;

        public ConfigPortProtect()
        {
            Mode = ConfigPortAttribute.PORT_HOLD;
            Destination = 0;
            Source = 0;
        }
    }
}
