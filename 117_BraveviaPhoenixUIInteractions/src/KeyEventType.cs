/*
 * Same members and values as Behaviors.KeyEventType, yet a distinct type needing a cast between
 * them.
 */
namespace Bravevia.Phoenix.UI.Interactions
{
    public enum KeyEventType
    {
        KeyDown = 256,
        KeyUp = 257
    }
}
