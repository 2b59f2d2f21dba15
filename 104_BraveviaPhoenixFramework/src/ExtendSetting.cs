/*
 * Serves a process-wide string map of extended settings, which code in the assembly fills through
 * the internal static dictionary shared by every instance. Exts copies that map into a new
 * dictionary on each read.
 */
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework {
    [ExposedSingleton(typeof(IExtendSettings))]
    internal class ExtendSetting : IExtendSettings {
        internal static Dictionary<string, string> extSettings = new Dictionary<string, string>();

        public ExtendSetting() {
        }

        public IReadOnlyDictionary<string, string> Exts {
            get {
                // A null value in the shared map makes this read throw, since Clone is called on
                // every value.
                return extSettings.ToDictionary(t => t.Key.Clone() as string, t => t.Value.Clone() as string);
            }
        }
    }
}
