/*
 * Checks that Device.Config.GetAxisNum gives, for a model name, its axis count and three map
 * strings, including a model with no axes and a name it does not know.
 */
using Xunit;

namespace Bravevia.MotionControl.Tests
{
    /// <summary>Device.Config reads the axis count and map descriptors of a model from its dll.</summary>
    public class ConfigTests
    {
        [Fact]
        public void FindsAxisCountOfLambdaModel()
        {
            int axes;
            string inMap, outMap, synOutMap;
            global::Device.Config.GetAxisNum("LD21L-04", out axes, out inMap, out outMap, out synOutMap);

            Assert.Equal(5, axes);
            Assert.Equal("..2#11.......4###......", inMap);
            Assert.Equal("..2#11......2#..", outMap);
            Assert.Equal("11.....", synOutMap);
        }

        [Fact]
        public void PanelAliasAndUnknownModel()
        {
            int axes;
            string inMap, outMap, synOutMap;
            global::Device.Config.GetAxisNum("OP4425", out axes, out inMap, out outMap, out synOutMap);
            Assert.Equal(0, axes);
            Assert.Equal("..........4###..4###............", inMap);
            // OP4425 gives zero axes and an input map, but synOutMap stays null.
            Assert.Null(synOutMap);

            // An unknown model gives zero axes and null maps instead of throwing.
            global::Device.Config.GetAxisNum("ZZ99", out axes, out inMap, out outMap, out synOutMap);
            Assert.Equal(0, axes);
            Assert.Null(inMap);
            Assert.Null(outMap);
        }
    }
}
