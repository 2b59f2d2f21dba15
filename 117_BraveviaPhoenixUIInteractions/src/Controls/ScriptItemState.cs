/*
 * Gives a script item one of four states, numbered 0 to 3 in declaration order.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public enum ScriptItemState
    {
        ENABLED,
        DISABLED,
        CHECKED,
        /// <summary>
        /// A member of its own, not a combination of bit flags.
        /// </summary>
        CHECKEDANDDISABLED,
    }
}
