/*
 * Holds one process-wide security rule and raises two static events when it changes:
 * SyncSecurityRuleChanged first, then SecurityRuleChanged. Both carry a null sender and the old
 * and new rules.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    public static class Security
    {
        static SecurityRules securityRule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Security()
        {
            // Runs before any add accessor can subscribe, so no handler ever hears this initial
            // assignment.
            SecurityRule = SecurityRules.Normal;
        }

        public static SecurityRules SecurityRule
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return securityRule; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Listeners hear only real changes, with the old and the new rule.
                var old = securityRule;
                // The field is stored before the comparison, so handlers that read SecurityRule
                // already see the new value.
                securityRule = value;
                if (old == value)
                    return;
                var args = new SecurityRulesEventArgs { OldValue = old, NewValue = value };
                // Handlers run synchronously on the setting thread in subscription order. An
                // exception from a sync handler stops the remaining sync handlers and skips
                // SecurityRuleChanged.
                syncSecurityRuleChanged?.Invoke(null, args);
                securityRuleChanged?.Invoke(null, args);
            }
        }

        static EventHandler securityRuleChanged;
        /// <summary>
        /// The custom accessors combine handlers into the static delegate field that the setter
        /// invokes.
        /// </summary>
        public static event EventHandler SecurityRuleChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { securityRuleChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { securityRuleChanged -= value; }
        }

        static EventHandler syncSecurityRuleChanged;
        public static event EventHandler SyncSecurityRuleChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { syncSecurityRuleChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { syncSecurityRuleChanged -= value; }
        }
    }

    /// <summary>
    /// Carries the rule before and after a change, and is sent with both events.
    /// </summary>
    public class SecurityRulesEventArgs : EventArgs
    {
        SecurityRules oldValue;
        public SecurityRules OldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oldValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { oldValue = value; }
        }
        SecurityRules newValue;
        public SecurityRules NewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return newValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { newValue = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecurityRulesEventArgs()
        {
        }
    }
}
