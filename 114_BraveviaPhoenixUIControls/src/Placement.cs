/*
 * Five positions valued 0 to 4, ordered differently from AxisOrientation's sides.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum Placement
    {
        Left,
        Top,
        Right,
        Bottom,
        Center
    }
}
