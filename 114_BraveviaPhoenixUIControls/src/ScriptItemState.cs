/*
 * Four states numbered 0 to 3, with ENABLED as the zero default.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum ScriptItemState
    {
        ENABLED,
        DISABLED,
        CHECKED,
        CHECKEDANDDISABLED,
    }
}
