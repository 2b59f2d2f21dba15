/*
 * Expands ${...} placeholders by scanning for each ${ and the next }, splitting the text between
 * them into a tag and an optional argument after the first colon, and asking Expand for a value.
 * Values come from localization, a property of the accessor's owner object, caller-supplied
 * StringTagPair values, providers registered in a shared dictionary, or the replaceable CN, AN,
 * CAN and PARSE delegates. A placeholder that gets null is copied back unchanged. The provider
 * table and the property cache are static and shared by all threads.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Collections.Concurrent;
    using System.Reflection;

    public static class StringParser
    {
        private static ConcurrentDictionary<string, Func<MemberAccessor, string>> stringTagProviders = new ConcurrentDictionary<string, Func<MemberAccessor, string>>();
        private static ConcurrentDictionary<string, PropertyInfo> pis = new ConcurrentDictionary<string, PropertyInfo>();

        static StringParser()
        {
            // By default CN, AN and CAN return null, so their placeholders stay as written until
            // callers assign these properties.
            CN = tag => null;
            AN = tag => null;
            CAN = (tag1, tag2) => null;
            // The cast picks the StringTagPair[] overload, since a bare null would also match the
            // MemberAccessor one. The argument is then parsed again with a TopAccessor and no
            // custom tags.
            PARSE = tag => Parse(tag, (StringTagPair[])null);
        }

        public static string Parse(string input)
        {
            return Parse(input, new TopAccessor());
        }

        public static string Parse(string input, MemberAccessor accessor)
        {
            return Parse(input, accessor, null);
        }

        internal static string Parse(string input, params StringTagPair[] customTags)
        {
            return Parse(input, new TopAccessor(), customTags);
        }

        /// <summary>
        /// Expands the ${TAG} and ${TAG:argument} parts of input: ${LS:key, default} is the
        /// localized text, ${PROP:Name} a property of the object that holds the accessor's member,
        /// a custom tag or a registered provider its value, CN/AN/CAN/PARSE their functions. A part
        /// that gives no value is left as written.
        /// </summary>
        internal static string Parse(string input, MemberAccessor accessor, params StringTagPair[] customTags)
        {
            // Null, empty, or text without ${ comes back as the same reference.
            if (string.IsNullOrEmpty(input) || !input.Contains("${"))
                return input;
            var sb = new System.Text.StringBuilder();
            var pos = 0;
            while (pos < input.Length)
            {
                var start = input.IndexOf("${", pos, StringComparison.Ordinal);
                // The first } after the ${ closes the placeholder, so placeholders cannot nest: in
                // ${PARSE:${LS:k}} the part is PARSE:${LS:k.
                var end = start < 0 ? -1 : input.IndexOf('}', start + 2);
                // With no further ${, or a ${ with no closing }, the rest of the text is copied as
                // it stands.
                if (end < 0)
                {
                    sb.Append(input, pos, input.Length - pos);
                    break;
                }
                sb.Append(input, pos, start - pos);
                // Example: in "Size ${PROP:Width} mm", start is 5 and end is 17, so part is
                // PROP:Width, tag is PROP and argument is Width.
                var part = input.Substring(start + 2, end - start - 2);
                var colon = part.IndexOf(':');
                var tag = (colon < 0 ? part : part.Substring(0, colon)).Trim();
                var argument = colon < 0 ? string.Empty : part.Substring(colon + 1).Trim();
                // A null result keeps the whole ${...} text, braces included; pos then moves past
                // the }.
                sb.Append(Expand(tag, argument, accessor, customTags) ?? input.Substring(start, end - start + 1));
                pos = end + 1;
            }
            return sb.ToString();
        }

        private static string Expand(string tag, string argument, MemberAccessor accessor, StringTagPair[] customTags)
        {
            if (tag == "LS")
            {
                // ${LS:Title, Untitled} passes key Title and default Untitled to Localizer.LS;
                // without a comma, the key is also the default.
                var comma = argument.IndexOf(',');
                return comma < 0
                    ? Bravevia.Phoenix.Localization.Localizer.LS(argument, argument)
                    : Bravevia.Phoenix.Localization.Localizer.LS(argument.Substring(0, comma).Trim(), argument.Substring(comma + 1).Trim());
            }
            if (tag == "PROP")
                return GetKeyValue(argument, accessor, string.Empty);
            // A tag with an argument that is neither a custom tag nor a registered provider is
            // treated as a function call. ${CN:x} gives CN("x"), and any other name gives null.
            if (argument.Length > 0 && (customTags == null || Array.TrueForAll(customTags, t => t.Tag != tag)) && !stringTagProviders.ContainsKey(tag))
                return GetFuncValue(tag, accessor, argument);
            // Here the argument is dropped: custom tags and providers get only the tag name and
            // the accessor.
            return GetValue(tag, accessor, string.Empty, customTags);
        }

        private static string GetValue(string propertyName, MemberAccessor accessor, string path, params StringTagPair[] customTags)
        {
            MemberAccessor accessor2 = null;
            string propertyName2;
            string path2;
            if (customTags != null)
            {
                // Custom tags win over providers, and the first pair with a matching Tag is used.
                for (int i = 0; i < customTags.Length; i++)
                {
                    if (customTags[i].Tag == propertyName)
                    {
                        return customTags[i].Value;
                    }
                }
            }
            if (path.Length > 0)
            {
                string[] strArray = path.Split(new char[] { '.' });
                propertyName2 = strArray[0];
                path2 = path.Substring(propertyName2.Length + 1, path.Length - (propertyName2.Length + 1));
                accessor2 = accessor.Child(new PathItem(propertyName2));
                return GetValue(propertyName, accessor2, path2, customTags);
            }
            // Without a provider, a bare name like ${CN} calls its delegate with an empty string.
            // If that gives null, it falls back to the owner's property of that name.
            if (!stringTagProviders.ContainsKey(propertyName))
            {
                return (GetFuncValue(propertyName, accessor, path) ?? GetKeyValue(propertyName, accessor, path));
            }
            return stringTagProviders[propertyName](accessor);
        }

        private static string GetFuncValue(string propertyName, MemberAccessor accessor, string path)
        {
            if (propertyName == "CN")
            {
                return CN(path);
            }
            if (propertyName == "AN")
            {
                return AN(path);
            }
            if (propertyName == "CAN")
            {
                // Splits at the first dot: a.b.c gives CAN("a", "b.c"), while no dot or an empty
                // first part gives null.
                int length = path.IndexOf(".", 0) + 1;
                if (length > 0)
                {
                    string tag = path.Substring(0, length - 1);
                    string tag2 = path.Substring(length, path.Length - length);
                    if (tag.Length > 0)
                    {
                        return CAN(tag, tag2);
                    }
                }
                return null;
            }
            if (propertyName == "PARSE")
            {
                return PARSE(path);
            }
            return null;
        }

        /// <summary>
        /// The value of property propertyName of the object that holds accessor's member.
        /// </summary>
        private static string GetKeyValue(string propertyName, MemberAccessor accessor, string path)
        {
            object owner;
            if (accessor == null || !accessor.TryGetOwnerObject(out owner))
                return null;
            // Cached per owner type name and property name, so reflection runs once per pair; a
            // missing property is cached as null and yields null.
            var pi = pis.GetOrAdd(owner.GetType().FullName + "." + propertyName, k => owner.GetType().GetProperty(propertyName));
            // A null property value gives null, which keeps the placeholder as written.
            return pi?.GetValue(owner, null)?.ToString();
        }

        public static void RegisterStringTagProvider(string tag, Func<MemberAccessor, string> func)
        {
            // Replaces any provider already registered under the tag.
            stringTagProviders[tag] = func;
        }

        public static Func<string, string> CN { get; set; }

        public static Func<string, string> AN { get; set; }

        public static Func<string, string, string> CAN { get; set; }

        public static Func<string, string> PARSE { get; set; }
    }
}
