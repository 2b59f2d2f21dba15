using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The named form [Attr(Name = ..., Desc = ..., Tag = ...)]: one attribute carrying several
    /// keys, each a constant of this class.
    /// </summary>
    public partial class AttrAttribute
    {
        private readonly Dictionary<string, object> named = new Dictionary<string, object>();

        public AttrAttribute()
        {
        }

        public string Name { get => Get(NAME); set => named[NAME] = value; }
        public string Desc { get => Get(DESC); set => named[DESC] = value; }
        public string Tag { get => Get(TAG); set => named[TAG] = value; }
        public string Unit { get => Get(UNIT); set => named[UNIT] = value; }
        public string Format { get => Get(FORMAT); set => named[FORMAT] = value; }
        public string Check { get => Get(CHECK); set => named[CHECK] = value; }
        public string Multiple { get => Get(MULTIPLE); set => named[MULTIPLE] = value; }
        public string Port { get => Get(PORT); set => named[PORT] = value; }

        private string Get(string key)
        {
            object value;
            if (named.TryGetValue(key, out value) || (Key == key && (value = Value) != null))
                return value?.ToString();
            return null;
        }

        /// <summary>
        /// Every key of this attribute with its value as callers see it (through the key's
        /// provider).
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> GetValues(MemberAccessor accessor)
        {
            if (Key != null)
                yield return new KeyValuePair<string, object>(Key, GetValue(accessor));
            foreach (var pair in named)
                yield return new KeyValuePair<string, object>(pair.Key, new AttrAttribute(pair.Key, pair.Value).GetValue(accessor));
        }
    }

    public partial class ParamAttribute
    {
        public ParamAttribute()
        {
        }

        /// <summary>
        /// The category, as the named form [Param(Tag = "Control")] writes it.
        /// </summary>
        public string Tag
        {
            get { return Type; }
            set { Type = value; }
        }
    }
}
