using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Packup.Library
{
    /// <summary>
    /// Expands "${TAG}" in a text with the value of the provider registered for TAG (case is
    /// ignored). Tags with no provider, such as "${DATEREGEX:7}", stay as they are.
    /// </summary>
    public static class StringParser
    {
        private static readonly Dictionary<string, Func<string>> providers = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterStringTagProvider(string tag, Func<string> provider)
        {
            lock (providers)
            {
                providers[tag] = provider;
            }
        }

        public static string Parse(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            return Regex.Replace(input, @"\$\{([^}]*)\}", match =>
            {
                Func<string> provider;
                lock (providers)
                {
                    providers.TryGetValue(match.Groups[1].Value, out provider);
                }
                return provider == null ? match.Value : provider();
            });
        }
    }
}
