/*
 * Checks how member attributes are expanded into strings for an object path, and how custom ${...}
 * tags are filled. A Slide registered under G.AttrSlide supplies the attributes on its Speed
 * property, and StringParser gets a provider for one extra tag name.
 */
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public class Slide
    {
        public int ID { get; set; } = 7;

        [Param(Tag = "Control")]
        [Attr(Name = "${LS:Test.NoSuchKey, Slide speed}(${PROP:ID})", Unit = "mm/min", Tag = Tags.Manufacturer)]
        [Attr("Desc", "${UNKNOWN} speed")]
        public double Speed { get; set; }
    }

    public class AttrTests
    {
        [Fact]
        public void AttributesOfAMemberAreExpandedForItsPath()
        {
            Phoenix.SetObject("G.AttrSlide", new Slide());

            var attrs = AttrService.GetAttrs("G.AttrSlide.Speed");

            // The LS tag falls back to the text after its comma, and ${PROP:ID} reads the
            // registered object's ID, 7.
            Assert.Equal("Slide speed(7)", attrs[AttributeKeys.Name]);
            Assert.Equal("mm/min", attrs[Params.Unit]);
            // The tag comes out as the Tags.Manufacturer name from Attr, not as the Param
            // attribute's Control.
            Assert.Equal("Manufacturer", attrs[AttrAttribute.TAG]);
            // An unknown tag is left exactly as written rather than emptied.
            Assert.Equal("${UNKNOWN} speed", attrs[AttrAttribute.DESC]);
            Assert.Null(AttrService.GetAttrs("G.AttrSlide.Missing"));
        }

        [Fact]
        public void RegisteredTagProviderFillsItsTag()
        {
            StringParser.RegisterStringTagProvider("AXNAME", accessor => "X");

            // AXNAME is filled by the provider, the LS key falls back to limit, and a trailing ${
            // with no closing brace stays literal.
            Assert.Equal("Axis X, limit ${", StringParser.Parse("Axis ${AXNAME}, ${LS:Test.Other, limit} ${"));
        }
    }
}
