/*
 * Calls AxesManager's private UpdatePEFile through reflection for channel 9 with an empty axis
 * list. It then evaluates the rewritten PE file as the body of a Lua table, to check that the file
 * now holds an Axis entry and still holds its earlier Feed entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NcConfig.AxesManager;
using Xunit;

namespace NcConfig.Tests
{
    [Collection("AddInTree")]
    public class AxesManagerTests
    {
        [Fact]
        public void PeFileWithoutAxisTableKeepsItsOtherParameters()
        {
            var pe = Path.Combine(Phoenix.Instance.OEMConfigDir, AxesManager.AxesManager.PMTS, "Ch9_PE_Default.pmtz");
            var pmts = Path.GetDirectoryName(pe);
            // Records whether the PMTS folder existed, so finally removes the folder only if the
            // test created it.
            var created = !Directory.Exists(pmts);
            Directory.CreateDirectory(pmts);
            File.WriteAllText(pe, "[\"Feed\"] = { [\"Max\"] = 6000, },\n");
            try
            {
                typeof(AxesManager.AxesManager).GetMethod("UpdatePEFile", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new AxesManager.AxesManager(), new object[] { 9, new List<AxisChannel>() });

                // The file holds table fields only, so it is wrapped in return { } to be evaluated
                // as a Lua table.
                var table = Phoenix.Instance.GetTableItems(Phoenix.Instance.DoString("return {" + File.ReadAllText(pe) + "}")[0]);
                Assert.True(table.ContainsKey("Axis"));
                Assert.True(table.ContainsKey("Feed"));
            }
            finally
            {
                File.Delete(pe);
                if (created)
                    Directory.Delete(pmts);
            }
        }
    }
}
