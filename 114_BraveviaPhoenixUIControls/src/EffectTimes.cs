/*
 * Four values, from Now through RestartPower, numbered 0 to 3 in order.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum EffectTimes
    {
        Now,
        Reloaded,
        Restart,
        RestartPower,
    }
}
