/*
 * Defines four side values, Left, Right, Top and Bottom, numbered 0 to 3.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum AxisOrientation
    {
        Left,
        Right,
        Top,
        Bottom,
    }
}
