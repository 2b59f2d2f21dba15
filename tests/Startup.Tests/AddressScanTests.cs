using System.Linq;
using Xunit;

namespace Startup.Tests
{
    /// <summary>The diagnosis address scan over the shipped program folder.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void TheAddressScan_ReportsNoneOfTheMachineTocsLines()
        {
            var address = new Diagnosis.Address();
            address.Scan();
            Assert.DoesNotContain(address.GetDetail().Descendants("Item"), i => ((string)i.Attribute("Detail")).Contains("Machine.lua"));
        }
    }
}
