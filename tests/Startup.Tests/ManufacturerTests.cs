using Bravevia.Phoenix.UI.Controls;
using Microsoft.Win32;
using NcTune.Delegate;
using Xunit;

namespace Startup.Tests
{
    public partial class StartupTests
    {
        [Fact]
        public void ThePasswordChange_FindsTheManufacturersPassword()
        {
            // NcTune's ModifyPassword (047) looks #Manufacturer up so and hands it to its window, which checks the
            // typed old password against its Value: the password NcTune.exe's login checks too.
            var password = PhoenixDelegate.Get<Password>("#Manufacturer");
            Assert.NotNull(password);
            var stored = Registry.CurrentUser.OpenSubKey(@"Software\Phoenix")?.GetValue("Manufacturer") as string;
            Assert.Equal(stored ?? "melrorix", password.Value);
        }
    }
}
