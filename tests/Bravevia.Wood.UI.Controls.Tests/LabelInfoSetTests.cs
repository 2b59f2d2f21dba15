/*
 * Saves the preview label settings through the shared view model and checks that the file lands in
 * the active configuration directory. It then overwrites the values in memory and reads them back.
 * After the file is moved to the OEM directory, reading still restores the values; with no file in
 * either place, the values in memory stay.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    public class LabelInfoSetTests
    {
        [Fact]
        public void LabelSettingsAreSavedToTheActiveConfigurationAndReadFromTheFirstFolderHoldingThem()
        {
            var host = TestHost.Start();
            var set = BreakingLabelInfoSetViewModel.PreviewWindowInstance;
            set.MiddleFontSize = 33;
            set.LeftTopTypefaceBrushString = "#FFFF0000";
            // The two label entries are in the order 9 then 0, and that order must survive the
            // round trip.
            set.LeftTopLabelContents = new List<LabelChooseInfo> { new LabelChooseInfo { ID = 9, Content = "订单号" }, new LabelChooseInfo { ID = 0, Content = "X尺寸" } };
            set.SaveBreakingLabelInfoSet();
            string active = Path.Combine(host.ActiveConfigDir, "PreviewLabelInfoSet.xml");
            Assert.True(File.Exists(active));

            // These values are changed so that only a successful read can bring back 33 and both
            // entries.
            set.MiddleFontSize = 1;
            set.LeftTopLabelContents = new List<LabelChooseInfo>();
            set.ReadBreakingLabelInfoSet();
            Assert.Equal(33, set.MiddleFontSize);
            Assert.Equal("#FFFF0000", set.LeftTopTypefaceBrushString);
            Assert.Equal(new[] { 9, 0 }, set.LeftTopLabelContents.ConvertAll(c => c.ID));
            Assert.Equal("订单号", set.LeftTopLabelContents[0].Content);

            // Without an active file the OEM one is read; without any, the values stay.
            File.Move(active, Path.Combine(host.OEMConfigDir, "PreviewLabelInfoSet.xml"));
            set.MiddleFontSize = 1;
            set.ReadBreakingLabelInfoSet();
            Assert.Equal(33, set.MiddleFontSize);
            File.Delete(Path.Combine(host.OEMConfigDir, "PreviewLabelInfoSet.xml"));
            // With no settings file left, the read keeps 2.
            set.MiddleFontSize = 2;
            set.ReadBreakingLabelInfoSet();
            Assert.Equal(2, set.MiddleFontSize);
        }
    }
}
