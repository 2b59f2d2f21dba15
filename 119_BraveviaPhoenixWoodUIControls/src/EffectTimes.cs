/*
 * Defines four values, numbered 0 to 3, from Now to RestartPower.
 */
namespace Bravevia.Phoenix.Wood.UI.Controls
{
    public enum EffectTimes
    {
        Now = 0,
        Reloaded = 1,
        Restart = 2,
        RestartPower = 3,
    }
}
