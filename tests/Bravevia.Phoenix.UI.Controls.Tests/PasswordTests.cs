using System;
using Microsoft.Win32;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>The password screen's check and change (kept in the user's registry, Mono's own store here).</summary>
    public class PasswordTests
    {
        [Fact]
        public void DefaultUntilChangedThenOnlyTheNewPasswordPasses()
        {
            var flag = "w7-ui-" + Guid.NewGuid().ToString("N");
            try
            {
                var password = new Password(flag);
                password.InputPassword = "melrorix";
                Assert.True(password.State);

                password.Modify.Value = "Spindle7";
                password.Modify.Start = true;

                // A new check reads the stored password: the default and a case change no longer pass.
                var check = new Password(flag);
                check.InputPassword = "melrorix";
                Assert.False(check.State);
                check.InputPassword = "spindle7";
                Assert.False(check.State);
                check.InputPassword = "Spindle7";
                Assert.True(check.State);

                check.IsIgnoreCase = true;
                check.InputPassword = "SPINDLE7";
                Assert.True(check.State);
            }
            finally
            {
                Registry.CurrentUser.OpenSubKey(@"Software\Phoenix", true)?.DeleteValue(flag, false);
            }
        }
    }
}
