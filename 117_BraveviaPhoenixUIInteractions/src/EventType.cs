/*
 * Numbers mouse and toggle events from None at zero; the Obsolete attribute makes compilers warn
 * wherever it is used.
 */
using System;

namespace Bravevia.Phoenix.UI.Interactions
{
    [Obsolete("已过时")]
    public enum EventType
    {
        None=0,
        /// <summary>
        /// Each later member counts up by one from Click at 1, so MouseRightButtonUp is 9.
        /// </summary>
        Click,
        Checked,
        Unchecked,
        PreviewMouseLeftButtonDown,
        PreviewMouseLeftButtonUp,
        PreviewMouseRightButtonDown,
        PreviewMouseRightButtonUp,
        MouseRightButtonDown,
        MouseRightButtonUp

    }
}
