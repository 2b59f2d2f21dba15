/*
 * Tests CompensatorALECDatas on two axes, where axis 0 already holds points at nominals 0 and 10.
 * WriteFile puts one X axis of the given CheckPoints into a temporary Compensation XML, and each
 * test deletes it in finally. Import must replace those points, add to them in merge mode, or
 * leave them untouched when the file does not parse. ApplyAll must write them to the file given to
 * Initialize.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>
    /// Import of a compensation file (the grid's Import command) into the per-axis point lists.
    /// </summary>
    public class CompensatorALECDatasTests
    {
        /// <summary>
        /// Axis 1 stays empty, and one IsImported flag is kept per axis.
        /// </summary>
        private static CompensatorALECDatas TwoAxesWithOldPoints()
        {
            var datas = new CompensatorALECDatas
            {
                ALECDatas = new[] { new CompensatorALECParam(0), new CompensatorALECParam(1) },
                IsImported = new bool[2],
            };
            datas.ALECDatas[0].MeasureMents.Add(new MeasureMent(0, 0));
            datas.ALECDatas[0].MeasureMents.Add(new MeasureMent(10, 1));
            return datas;
        }

        private static string WriteFile(string checkPoints)
        {
            // A GUID in the name keeps concurrent or leftover files apart.
            var file = Path.Combine(Path.GetTempPath(), "w4-alec-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<Compensation Count=\"1\"><Axis Name=\"X\">" + checkPoints + "</Axis></Compensation>");
            return file;
        }

        [Fact]
        public void ImportReplacesTheOldPointsOfTheAxis()
        {
            var datas = TwoAxesWithOldPoints();
            var file = WriteFile("<CheckPoint Nominal=\"0\" PositivePhysical=\"1\" NegativePhysical=\"1\"/>"
                + "<CheckPoint Nominal=\"50\" PositivePhysical=\"51\" NegativePhysical=\"51\"/>"
                + "<CheckPoint Nominal=\"100\" PositivePhysical=\"101\" NegativePhysical=\"101\"/>");
            try
            {
                // Each CheckPoint's physical value is 1 above nominal, and that error of 1 is
                // stored as Positive 1000 on every point.
                Assert.True(datas.Import(file, false, false));
                Assert.Equal(new double[] { 0, 50, 100 }, datas.ALECDatas[0].MeasureMents.Select(m => m.Nominal));
                Assert.All(datas.ALECDatas[0].MeasureMents, m => Assert.Equal(1000, m.Positive, 6));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MergeAddsTheFileErrorsToThePointsAtTheSameNominals()
        {
            var datas = TwoAxesWithOldPoints();
            var file = WriteFile("<CheckPoint Nominal=\"0\" PositivePhysical=\"1\" NegativePhysical=\"2\"/>"
                + "<CheckPoint Nominal=\"10\" PositivePhysical=\"11\" NegativePhysical=\"12\"/>");
            try
            {
                // The third argument true merges: the file's nominals 0 and 10 match the old
                // points, so no points are added.
                Assert.True(datas.Import(file, false, true));
                Assert.Equal(new double[] { 0, 10 }, datas.ALECDatas[0].MeasureMents.Select(m => m.Nominal));
                // NegativePhysical is 2 above nominal at both points, which yields Negative 2000
                // on each.
                Assert.All(datas.ALECDatas[0].MeasureMents, m => Assert.Equal(2000, m.Negative, 6));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FailedImportKeepsOnlyTheOldPoints()
        {
            var datas = TwoAxesWithOldPoints();
            // The second nominal "x" is not a number, so the whole import fails even though the
            // first point is valid.
            var file = WriteFile("<CheckPoint Nominal=\"0\" PositivePhysical=\"1\" NegativePhysical=\"1\"/>"
                + "<CheckPoint Nominal=\"x\" PositivePhysical=\"51\" NegativePhysical=\"51\"/>");
            try
            {
                Assert.False(datas.Import(file, false, false));
                Assert.Equal(new double[] { 0, 10 }, datas.ALECDatas[0].MeasureMents.Select(m => m.Nominal));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ApplyAllSavesThePointsToTheInitializedFile()
        {
            var datas = TwoAxesWithOldPoints();
            // An ExpandoObject stands in for the private mcc field through dynamic dispatch, with
            // ALECType 0 and a ReadSetting that always returns true.
            dynamic mcc = new System.Dynamic.ExpandoObject();
            mcc.ALECType = 0;
            mcc.ReadSetting = new Func<IntPtr, bool>(lua => true);
            typeof(CompensatorALECDatas).GetField("mcc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(datas, (object)mcc);
            var file = Path.Combine(Path.GetTempPath(), "w4-alec-" + Guid.NewGuid() + ".xml");
            try
            {
                Assert.True(datas.Initialize(file));
                datas.ApplyAll();
                string text = "";
                // The write can land after ApplyAll returns, so the file is polled every 50 ms, up
                // to 100 times (5 s), until the closing tag shows up. An IOException while the
                // file is still being written is retried.
                for (int i = 0; i < 100 && !text.Contains("</Compensation>"); i++)
                {
                    System.Threading.Thread.Sleep(50);
                    try { text = File.ReadAllText(file); } catch (IOException) { }
                }
                // Nominal 10 is the second of the old points.
                Assert.Contains("Nominal=\"10\"", text);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
