/*
 * Checks that the "$VALUE" converter handles a fractional input while the thread's culture is
 * German, where 1.5 is written 1,5. Here 1.5 times 2 gives 3, and the culture is restored in
 * finally.
 */
using System.Globalization;
using System.Threading;
using Bravevia.Phoenix.UI.Interactions;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>The "$VALUE" expression converter of the UI interactions (117).</summary>
    public class MathConverterTests
    {
        [Fact]
        public void FractionalValueIsComputedUnderACommaDecimalCulture()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(3d, new MathConverter().Convert(1.5, typeof(double), "$VALUE*2", CultureInfo.CurrentCulture));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
