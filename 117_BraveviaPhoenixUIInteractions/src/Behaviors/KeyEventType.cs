/*
 * Names the two key transitions, key down and key up, with fixed numeric values.
 */
namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    public enum KeyEventType
    {
        KeyDown = 256,
        KeyUp = 257
    }
}
