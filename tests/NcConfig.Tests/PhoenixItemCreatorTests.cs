/*
 * Writes a mods file with an attached double property whose value is 1.5, parses it with the
 * thread culture set to German, and expects a default of 1.5. Under de-DE a culture-sensitive
 * parse of "1.5" would not give 1.5.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using NcConfig.ConfigHelper;
using Xunit;

namespace NcConfig.Tests
{
    public class PhoenixItemCreatorTests
    {
        [Fact]
        public void AttachedModReadsItsDoubleDefaultOnACommaCulture()
        {
            var file = Path.GetTempFileName();
            // The culture is saved so the finally block can restore it for later tests on this
            // thread.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                File.WriteAllText(file, "<Mods Version=\"2\"><Feed Attach=\"Machine\"><Max Type=\"double\" Value=\"1.5\"/></Feed></Mods>");
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var mods = PhoenixItemCreator.Build().Create(file);

                var max = mods["Feed"].GetItem<IPhoenixObject>().SubItems["Max"].GetItem<IPhoenixProperty>();
                Assert.Equal(1.5, max.DefaultValue);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }
    }
}
