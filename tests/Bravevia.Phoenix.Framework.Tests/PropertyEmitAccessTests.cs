/*
 * Builds an accessor from Spindle's Speed property and uses it to write and read 1200 on a
 * Spindle. The test then expects the same accessor to read a Motor's own Speed, 8000, although
 * Motor is a different type.
 */
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public class PropertyEmitAccessTests
    {
        public class Motor
        {
            public double Speed { get; set; } = 8000;
        }

        [Fact]
        public void PropertyIsReadAndWrittenOnItsOwnTypeAndOnAnotherType()
        {
            var access = new PropertyEmitAccess(typeof(Spindle).GetProperty("Speed"));
            var spindle = new Spindle();

            access.SetValue(spindle, 1200.0);

            Assert.Equal(1200.0, access.GetValue(spindle));
            Assert.Equal(8000.0, access.GetValue(new Motor()));
        }
    }
}
