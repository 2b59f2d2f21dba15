using System;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Process-wide security level; static, so every form shares one value.
    /// </summary>
    public static class Security
    {
        static SecurityRules securityRule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Security()
        {
            // Starts at Normal before any caller can read or subscribe.
            SecurityRule = SecurityRules.Normal;
        }

        public static SecurityRules SecurityRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return securityRule; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Backing delegate for SecurityRuleChanged.
        /// </summary>
        static EventHandler securityRuleChanged;
        public static event EventHandler SecurityRuleChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        /// <summary>
        /// A separate event from SecurityRuleChanged, with its own backing delegate, so handlers
        /// can subscribe to one without the other.
        /// </summary>
        static EventHandler syncSecurityRuleChanged;
        public static event EventHandler SyncSecurityRuleChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }
    }

    /// <summary>
    /// Carries the level before and after a change.
    /// </summary>
    public class SecurityRulesEventArgs : EventArgs
    {
        SecurityRules oldValue;
        public SecurityRules OldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oldValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        SecurityRules newValue;
        public SecurityRules NewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return newValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityRulesEventArgs()
        {
        }
    }
}
