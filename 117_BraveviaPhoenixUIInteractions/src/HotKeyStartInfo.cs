/*
 * Holds, as a mutable value type, the data for one hot key: key and function as strings, trigger,
 * parameter, element and a flag.
 */
using System.Windows;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Interactions
{
    public struct HotKeyStartInfo
    {
        public string Key;
        public string Function;
        /// <summary>
        /// Resolves to the KeyEventType of this namespace, not the Behaviors one, which is not
        /// imported here.
        /// </summary>
        public KeyEventType Trigger;
        public object FunctionParameter;
        public FrameworkElement Elememt;
        public bool CanEffectToSubTable;
    }
}
