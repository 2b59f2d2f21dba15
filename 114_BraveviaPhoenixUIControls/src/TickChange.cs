/*
 * Internal signed step with explicit values: Increase is -1, OK is 0 and the default, and Decrease
 * is +1.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    internal enum TickChange
    {
        Increase = -1,
        OK = 0,
        Decrease = 1,
    }
}
