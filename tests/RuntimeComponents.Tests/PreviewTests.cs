/*
 * Writes a G-code program to a temporary file, loads it into a Preview engine and collects every
 * record the engine dispatches until the End record arrives. The tests then check the order of
 * record tags and the end and centre points of each move. A second test checks that a missing file
 * and the .nce extension are refused, and that the engine still runs a later file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProgramPreviewEngine;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class PreviewTests
    {
        /// <summary>
        /// Reads every dispatched pointer through the NcArcTo layout, whatever its tag, so Cx and
        /// Cy only mean something on arc records. The Preview is disposed before the temporary file
        /// is deleted, and a record list without an End record fails the wait.
        /// </summary>
        private static unsafe List<(PreviewNcCode Tag, double X, double Y, double Cx, double Cy)> Run(string program, string extension = ".nc")
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(file, program);
            var records = new List<(PreviewNcCode, double, double, double, double)>();
            // LoadFile returning true is not taken as the end of dispatching: the test waits up to
            // 5000 ms for the End record, so records dispatched after LoadFile returns are still
            // collected.
            var done = new System.Threading.ManualResetEventSlim();
            using (var preview = new Preview())
            {
                preview.CodeDispatcher += ptr =>
                {
                    var arc = (NcArcTo*)ptr;
                    records.Add(((PreviewNcCode)arc->nTag, arc->End[0], arc->End[1], arc->Center[0], arc->Center[1]));
                    if (arc->nTag == (int)PreviewNcCode.End) done.Set();
                };
                Assert.True(preview.LoadFile(file));
                Assert.True(done.Wait(5000));
            }
            File.Delete(file);
            return records;
        }

        [Fact]
        public void ReadsAGCodeFileAndYieldsItsPathPoints()
        {
            // Traced: G0 X10 Y5 gives MoveTo (10,5). G1 X20 keeps Y and gives (20,5). G91 Y10 adds
            // 10 and gives (20,15). The G2 arc is centred at its start plus I5 J0, (25,15). The G3
            // arc starts at (30,25) and is centred at (25,25). Nothing is dispatched after M30,
            // and the bracket and semicolon comments yield no records.
            var records = Run("G90 G0 X10 Y5 (start)\nG1 X20\nG91 Y10 ; relative\nG90 G2 X30 Y25 I5 J0\nG3 X20 Y25 I-5\nM30\nG1 X99\n");

            Assert.Equal(new[] { PreviewNcCode.Begin, PreviewNcCode.MoveTo, PreviewNcCode.LineTo, PreviewNcCode.LineTo,
                PreviewNcCode.CwArcTo, PreviewNcCode.CcwArcTo, PreviewNcCode.End }, records.ConvertAll(r => r.Tag).ToArray());
            Assert.Equal((10.0, 5.0), (records[1].X, records[1].Y));
            Assert.Equal((20.0, 5.0), (records[2].X, records[2].Y));
            Assert.Equal((20.0, 15.0), (records[3].X, records[3].Y));
            Assert.Equal((30.0, 25.0, 25.0, 15.0), (records[4].X, records[4].Y, records[4].Cx, records[4].Cy));
            Assert.Equal((20.0, 25.0, 25.0, 25.0), (records[5].X, records[5].Y, records[5].Cx, records[5].Cy));
        }

        [Fact]
        public void AFileItCannotLoadOrAnObsoleteFormatIsRefused()
        {
            using (var preview = new Preview())
            {
                // A fresh GUID path names a file that does not exist, so loading it must fail.
                Assert.False(preview.LoadFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".nc")));
                Assert.False(preview.LoadFile("old.nce"));
                Assert.False(preview.IsBusy);
            }
            // The engine is ready for the next file after a refused one.
            Assert.Equal(3, Run("G1 X1\n", ".txt").Count);
        }
    }
}
