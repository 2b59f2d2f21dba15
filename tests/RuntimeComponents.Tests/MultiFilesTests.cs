/*
 * Drives the multi-file task components against real files in a fresh temp folder per test. The
 * folder holds label programs P1_L and P2_L with their front (_Z) and back (_F) cut programs; P2
 * has no back program. The constructor registers a channel object Ch0 whose Auto is an expando. A
 * test sets auto.FilePath to the program it treats as running, then pushes a state name through
 * UpdateCurFileState, and the task picks which file stage changes from that program. Other tests
 * cover the add limits, saving and loading task files, and translating label layout and laser
 * files into NC text.
 */
using System;
using System.Collections;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Bravevia.Phoenix.Framework;
using MultiFilesBasic;
using MultiFilesTask;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class MultiFilesTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, which Dispose deletes with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mf" + Guid.NewGuid().ToString("N"));
        private readonly dynamic auto = new ExpandoObject();

        public MultiFilesTests()
        {
            Directory.CreateDirectory(dir);
            foreach (var name in new[] { "P1_L.nc", "P1_Z.nc", "P1_F.nc", "P2_L.nc", "P2_Z.nc" })
                File.WriteAllText(Path.Combine(dir, name), "G0 X10 Y10\n");
            // Stands in for a channel object under the name Ch0. Only its Auto member is
            // populated, an expando whose FilePath Run sets.
            dynamic ch0 = new ExpandoObject();
            ch0.Auto = auto;
            G.AddObject("Ch0", ch0);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The view model is fetched by channel number, and each test passes a different one (11,
        /// 12). The suffixes tell label (_L) from front (_Z) and back (_F) programs, and adding the
        /// two label files pairs each with the cut programs of the same prefix.
        /// </summary>
        private LabelTask NewLabelTask(int channel)
        {
            var vm = MultiTaskManageProxy.GetMultiTaskManageLabelViewModel(channel);
            vm.LableSign = "_L";
            vm.PositiveFlag = "_Z";
            vm.NegativeFlag = "_F";
            vm.FlagPlace = 1;
            vm.CurrentTask.AddFiles = new[] { Path.Combine(dir, "P1_L.nc"), Path.Combine(dir, "P2_L.nc") };
            return vm.CurrentTask;
        }

        /// <summary>
        /// The program path must be set before the state, because the state is applied to whichever
        /// stage owns the running program.
        /// </summary>
        private void Run(LabelTask task, string program, string state)
        {
            auto.FilePath = program;
            task.UpdateCurFileState = state;
        }

        [Fact]
        public void ATaskListOrdersItsFilesAndRunsTheirStates()
        {
            var task = NewLabelTask(11);
            var files = task.Files.Cast<LabelFileItem>().ToList();
            // Files are listed with 1-based indexes. P2 has no _F file beside it, so its back-cut
            // name stays empty.
            Assert.Equal(new[] { "P1_L.nc", "P2_L.nc" }, files.Select(f => f.Name));
            Assert.Equal(new[] { 1, 2 }, files.Select(f => f.Index));
            Assert.Equal(("P1_Z.nc", "P1_F.nc"), (files[0].PositiveCutName, files[0].NegativeCutName));
            Assert.Equal("", files[1].NegativeCutName);

            // First file: label, front, then back program; each stage reports its own state.
            task.CurProcessIndex = task.NextWaitFileIndex;
            // NextWaitFileIndex is 0-based, unlike Index, and points at the first file not yet
            // finished.
            Assert.Equal(0, task.CurProcessIndex);
            Run(task, files[0].LabelPath, "Processing");
            Assert.Equal(StateType.LabelProcessing, files[0].CurState);
            Run(task, files[0].LabelPath, "Completed");
            Assert.Equal(StateType.LabelCompleted, files[0].CurState);
            // A finished stage does not finish the file, so NextWaitFileIndex still points at it.
            Assert.Equal(0, task.NextWaitFileIndex);
            Run(task, files[0].PositiveCutPath, "Completed");
            Assert.Equal(StateType.FrontCompleted, files[0].CurState);
            Assert.Equal(0, task.NextWaitFileIndex);
            // An abnormal back stage can be run again, and the later Completed replaces
            // BackAbnormal.
            Run(task, files[0].NegativeCutPath, "Abnormal");
            Assert.Equal(StateType.BackAbnormal, files[0].CurState);
            Run(task, files[0].NegativeCutPath, "Completed");
            Assert.Equal(StateType.BackCompleted, files[0].CurState);

            // Once its cycles are done the file is completed and the next waiting file follows.
            files[0].ProcessedTimes = files[0].CycleTimes;
            // Raising ProcessedTimes to CycleTimes marks the file Completed and moves the next
            // waiting file to index 1.
            Assert.Equal(1, task.NextWaitFileIndex);
            Assert.Equal(StateType.Completed, files[0].CurState);
            task.CurProcessIndex = 1;
            // A program that is none of the file's stage paths gives the plain Processing state.
            Run(task, "other.nc", "Processing");
            Assert.Equal(StateType.Processing, files[1].CurState);

            // A state name set directly applies to the running file whatever program runs; an unknown one is ignored.
            task.UpdateCurFileState = "PauseProcess";
            // State names map onto StateType members. An unrecognised name changes nothing, so
            // PauseProcess remains.
            task.UpdateCurFileState = "NoSuchState";
            Assert.Equal(StateType.PauseProcess, files[1].CurState);
            files[1].ProcessedTimes = 1;
            // With both files done, no file is waiting and the index is -1.
            Assert.Equal(-1, task.NextWaitFileIndex);
        }

        [Fact]
        public void RepeatedNamesAndTheFileLimitAreRefused()
        {
            var task = NewLabelTask(12);
            // A name already in the list is not added again, so the count stays 2.
            task.AddFiles = new[] { Path.Combine(dir, "P1_L.nc") };
            Assert.Equal(2, task.Files.Count);

            // With the limit at 3, a batch of two that would bring the total to 4 is refused as a
            // whole, and neither file is added.
            task.FilesCountUpperLimit = 3;
            File.WriteAllText(Path.Combine(dir, "P3_L.nc"), "");
            File.WriteAllText(Path.Combine(dir, "P4_L.nc"), "");
            task.AddFiles = new[] { Path.Combine(dir, "P3_L.nc"), Path.Combine(dir, "P4_L.nc") };
            Assert.Equal(2, task.Files.Count);

            // Inserted after the current file, indexes renumbered.
            task.CurIndex = 0;
            // With CurIndex at 0 the new file goes right after the first file, and the indexes are
            // renumbered 1 to 3.
            task.AddFiles = new[] { Path.Combine(dir, "P3_L.nc") };
            Assert.Equal(new[] { "P1_L.nc", "P3_L.nc", "P2_L.nc" }, task.Files.Select(f => f.Name));
            Assert.Equal(new[] { 1, 2, 3 }, task.Files.Select(f => f.Index));
        }

        [Fact]
        public void ASavedTaskFileLoadsAndAFileOfAnotherTypeIsRefused()
        {
            // The current task is filled, saved and loaded back, and the loaded task takes its
            // name from the file name without the extension.
            var handling = new TaskHandling();
            handling.CurrentTask.AddFiles = new[] { Path.Combine(dir, "P1_L.nc"), Path.Combine(dir, "P2_L.nc") };
            string taskFile = Path.Combine(dir, "Saved.tsk"), otherFile = Path.Combine(dir, "Other.tsk");
            Assert.True(handling.SaveTaskFile(handling.CurrentTask, taskFile));

            handling.LoadTaskFile(taskFile);
            Assert.Equal("Saved", handling.CurrentTask.Name);
            Assert.Equal(new[] { "P1_L.nc", "P2_L.nc" }, handling.CurrentTask.Files.Select(f => f.Name));

            // A file holding another type is refused; the loaded task stays.
            using (var stream = File.Create(otherFile))
                new BinaryFormatter().Serialize(stream, new ArrayList { "P3_L.nc" });
            var loaded = handling.CurrentTask;
            // The file deserializes to an ArrayList, not a task, so loading it leaves the very
            // same CurrentTask object in place.
            handling.LoadTaskFile(otherFile);
            Assert.Same(loaded, handling.CurrentTask);
        }

        [Fact]
        public void ALabelLayoutFileIsTranslatedIntoLabelAndLineCalls()
        {
            // The output goes to a folder of the temp folder named after the source's folder.
            string folder = Path.Combine(dir, "lb" + Guid.NewGuid().ToString("N")), output = Path.Combine(Path.GetTempPath(), Path.GetFileName(folder));
            // The output folder carries the source folder's name but sits directly under the temp
            // path, outside dir, so it is deleted separately.
            Directory.CreateDirectory(folder);
            string source = Path.Combine(folder, "door.cyc");
            File.WriteAllText(source, "<Root><Cycle><Field Name=\"LabelName\" Value=\"a.bmp\"/><Field Name=\"X\" Value=\"10\"/><Field Name=\"Y\" Value=\"20\"/></Cycle>" +
                "<Cycle><Field Name=\"LabelName\" Value=\"b.bmp\"/><Field Name=\"X\" Value=\"30\"/><Field Name=\"Y\" Value=\"40\"/><Field Name=\"R\" Value=\"90\"/></Cycle>" +
                "<Line StartX=\"0\" StartY=\"0\" EndX=\"5\" EndY=\"5\" R=\"1\"/></Root>");
            // MCode is static and supplies the code written for each label call.
            FileTranslator.MCode = "M600";

            // Each Cycle becomes one label call. P joins the picture folder and LabelName, R is 0
            // when absent, and ID counts from 1. NP names the next label's picture and is empty
            // for the last label. Each Line becomes an M611 call with its start, end and R.
            Assert.True(FileTranslator.CycTranslateToNC(source, "bmp", out string nc));
            // Each label names the picture of the next one (NP); the lines follow the labels.
            Assert.Equal("M600 {P=\"bmp/a.bmp\", X=10, Y=20, R=0,ID=1,NP=\"bmp/b.bmp\"} \nM600 {P=\"bmp/b.bmp\", X=30, Y=40, R=90,ID=2,NP=\"\"} \n" +
                "M611 {SPX=0, SPY=0, EPX=5, EPY=5,R =1} \n ", File.ReadAllText(nc));
            // The NC file is the source file name plus '.nc', placed in that output folder.
            Assert.Equal(Path.Combine(output, "door.cyc.nc"), nc);

            // A line without its end is refused and nothing is written; so is a label without its place.
            File.Delete(nc);
            File.WriteAllText(source, "<Root><Line StartX=\"0\" StartY=\"0\" EndX=\"\" EndY=\"5\" R=\"1\"/></Root>");
            // An empty EndX makes the translation fail and leaves no output file. A Cycle without
            // its Y fails as well.
            Assert.False(FileTranslator.CycTranslateToNC(source, "bmp", out nc));
            Assert.False(File.Exists(Path.Combine(output, "door.cyc.nc")));
            File.WriteAllText(source, "<Root><Cycle><Field Name=\"LabelName\" Value=\"a.bmp\"/><Field Name=\"X\" Value=\"10\"/></Cycle></Root>");
            Assert.False(FileTranslator.CycTranslateToNC(source, "bmp", out nc));
            Directory.Delete(output, true);
        }

        [Fact]
        public void ALaserNcFileKeepsItsCoordinatesAndTheCyclesAfterAComment()
        {
            string folder = Path.Combine(dir, "uv" + Guid.NewGuid().ToString("N")), output = Path.Combine(Path.GetTempPath(), Path.GetFileName(folder));
            Directory.CreateDirectory(folder);
            string source = Path.Combine(folder, "door.nc");
            File.WriteAllText(source, "BoardLength \"2440\" BoardWidth \"1220\"\nMSG\"a.png\"\nX10.25 Y-20.5 R-90\n(next)\nMSG\"b.png\"\nX5 Y7\n");
            FileTranslator.MCode = "M600";
            var file = new FileItem();

            // BoardLength and BoardWidth become the plate type 'length*width'. Each MSG names a
            // picture, and the coordinate line after it gives X, Y and an optional R, with values
            // such as 10.25 and -20.5 kept as written.
            Assert.True(FileTranslator.NcTranslateToNC(file, source, "bmp", out string nc));
            Assert.Equal("2440*1220", file.PlateType);
            // Here NP stays empty for both labels, and the parenthesised comment line does not
            // stop the second cycle from being read.
            Assert.Equal("M600 {P=\"bmp/a.png\", X=10.25, Y=-20.5, R=-90,ID=1,NP=\"\"} \nM600 {P=\"bmp/b.png\", X=5, Y=7, R=0,ID=2,NP=\"\"} \n ", File.ReadAllText(nc));
            Directory.Delete(output, true);
        }
    }
}
