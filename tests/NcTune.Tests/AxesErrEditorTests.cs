/*
 * Drives the axis error editor view model through a round trip on a temporary XML compensation
 * file. SettingValues and MccValues are registered in Phoenix as G.Setting and G.Mcc: the editor
 * reads the file path from one and records the imported file in the other. WriteFile writes a
 * Count attribute and three check points for each named axis. The test initializes the editor,
 * selects axis Y, checks the computed errors, edits one positive value, saves, and reads the XML
 * back. Last it writes a file whose Count differs from the axis count and expects Restore to leave
 * the edited table as it was.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using NcTune.AxesErrEditor;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The axis error editor: the compensation file of #Setting.AxesErrFilePath is imported, edited and written back.</summary>
    public class AxesErrEditorTests
    {
        public class SettingValues
        {
            public string AxesErrFilePath { get; set; }
        }

        public class AlecDatas
        {
            public string ImportALECFile { get; set; }
        }

        public class MccValues
        {
            public AlecDatas CompensatorALECDatas { get; } = new AlecDatas();
        }

        static void WriteFile(string path, int count, params string[] axes)
        {
            // For check point i the nominal is i*100, the positive physical value is i*100 +
            // 0.001*(i+1) and the negative one is i*100 - 0.002. For i = 2 that gives 200, 200.003
            // and 199.998.
            var root = new XElement("Compensation", new XAttribute("Count", count));
            foreach (string axis in axes)
                root.Add(new XElement("Axis", new XAttribute("Name", axis),
                    Enumerable.Range(0, 3).Select(i => new XElement("CheckPoint", new XAttribute("Nominal", i * 100),
                        new XAttribute("PositivePhysical", i * 100 + 0.001 * (i + 1)), new XAttribute("NegativePhysical", i * 100 - 0.002)))));
            root.Save(path);
        }

        [Fact]
        public void TheCompensationFileIsImportedEditedAndWrittenBack()
        {
            TestHost.Start();
            string dir = Path.Combine(Path.GetTempPath(), "nctune-axeserr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "axeserr.xml");
            var mcc = new MccValues();
            Phoenix.SetObject("G.Setting", new SettingValues { AxesErrFilePath = file });
            Phoenix.SetObject("G.Mcc", mcc);
            var channels = new Channels();
            channels[0] = new Channel("C0");
            // Count equals the real axis count, so this file is accepted; the later file with one
            // more axis is the one refused.
            WriteFile(file, Axes.Instance.Length, "X", "Y");

            AxesErrEditorViewModel vm = AxesErrEditorViewModel.Instance;
            Assert.True(vm.Initialize(channels, Axes.Instance));
            Assert.Equal(file, vm.FilePath);
            vm.Axis = "Y";
            Assert.Equal(3, vm.ShowList.Count);
            Assert.Equal(200.0, vm.ShowList[2].Nominal);
            // The expected errors are the physical values minus the nominal (200.003 - 200 and
            // 199.998 - 200), compared to six places because the double subtraction is inexact.
            Assert.Equal(0.003, vm.ShowList[2].PositiveErr, 6);
            Assert.Equal(-0.002, vm.ShowList[2].NegativeErr, 6);

            vm.ShowList[1].Positive = 100.005;
            vm.SaveCommand.Execute(null);

            XElement y = XElement.Load(file).Elements("Axis").Single(a => (string)a.Attribute("Name") == "Y");
            Assert.Equal(100.005, (double)y.Elements("CheckPoint").ElementAt(1).Attribute("PositivePhysical"), 6);
            // Saving also records the written file in the registered Mcc object's ALEC data.
            Assert.Equal(file, mcc.CompensatorALECDatas.ImportALECFile);

            // A file for another number of axes is refused: restoring it leaves the table as it is.
            WriteFile(file, Axes.Instance.Length + 1, "X");
            vm.RestoreCommand.Execute(null);
            Assert.Equal(3, vm.ShowList.Count);
            Assert.Equal(100.005, vm.ShowList[1].Positive, 6);
            Directory.Delete(dir, true);
        }
    }
}
