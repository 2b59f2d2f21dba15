/*
 * Two key states, where KeyUp is the zero default and KeyDown is 1.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum KeyState
    {
        KeyUp,
        KeyDown,
    }
}
