using Xunit;

namespace Startup.Tests
{
    /// <summary>The diagnosis address scan over the shipped program folder.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void TheAddressScan_OfTheShippedTocs_ReportsNoPendingItem()
        {
            var address = new Diagnosis.Address();
            address.Scan();
            Assert.Empty(address.GetDetail().Descendants("Item"));
        }
    }
}
