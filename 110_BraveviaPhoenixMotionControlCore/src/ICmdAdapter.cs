/*
 * Declares an obsolete contract for attaching to or detaching from a command context and for
 * syncing a map between two native pointers.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// The message-only Obsolete form makes every use a compiler warning, not an error.
    /// </summary>
    [Obsolete("ICmdAdapter has been deprecated and is not supported.")]
    public interface ICmdAdapter
    {
        [Obsolete("Attach has been deprecated and is not supported after Phoenix 6.0.")]
        bool Attach(ICmdContext context);

        [Obsolete("Detach has been deprecated and is not supported after Phoenix 6.0.")]
        bool Detach(ICmdContext context);

        [Obsolete("SyncMap has been deprecated and is not supported after Phoenix 6.0.")]
        bool SyncMap(IntPtr lua, IntPtr context);
    }
}
