/*
 * Chainable settings for a PhoenixModItem: a default value and an optional ID.
 */
namespace Bravevia.Phoenix.Framework.Library
{
    public class PhoenixItemModOption<T>
    {
        internal PhoenixItemModOption(T defaultValue)
        {
            DefaultValue = defaultValue;
        }

        internal int? ID { get; set; }

        /// <summary>
        /// Returns the same instance, so calls chain, as in option.SetId(3).SetDefault(5).
        /// </summary>
        public PhoenixItemModOption<T> SetId(int id)
        {
            this.ID = id;
            return this;
        }


        public PhoenixItemModOption<T> SetDefault(T defaultValue)
        {
            DefaultValue = defaultValue;
            return this;
        }

        internal T DefaultValue { get; private set; }

        internal string Description { get; private set; }
    }
}
