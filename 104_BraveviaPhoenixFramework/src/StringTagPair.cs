/*
 * An immutable tag and value pair supplied to StringParser.Parse; a placeholder whose name equals
 * Tag is replaced by Value, and a default instance has both null.
 */
namespace Bravevia.Phoenix.Framework
{
    public struct StringTagPair
    {
        private readonly string tag;
        private readonly string value;

        public string Tag
        {
            get
            {
                return this.tag;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
        }

        public StringTagPair(string tag, string value)
        {
            this.tag = tag;
            this.value = value;
        }
    }
}
