using System.IO;
using System.Linq;
using Bravevia.Phoenix.UI.Controls.CodeView;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>The code viewer's (115) reading of the running NC file.</summary>
    public class CodeFileTests
    {
        [Fact]
        public void NcFileLinesAreReadFromTheStartOrFromAnIndexedOffset()
        {
            var path = Path.Combine(Path.GetTempPath(), "w4-ui-code.nc");
            File.WriteAllText(path, "N1 G00 X0\nN2 G01 X10\nN3 G01 Y10\nN4 M30\n");
            try
            {
                var file = new NcCodeFile { FilePath = path, TotalCount = 4 };
                int to;
                // No index: read from the start; the final line feed gives one more, empty line.
                Assert.Equal(new[] { "N3 G01 Y10", "N4 M30", "" }, file.GetLines(2, 9, out to).Cast<string>());
                Assert.Equal(5, to);

                // Indexed: line 2 starts at byte 21; reading starts there and stops at the end.
                file.LinesDictionary[0] = 0;
                file.LinesDictionary[2] = 21;
                Assert.Equal(new[] { "N4 M30" }, file.GetLines(3, 9, out to).Cast<string>());
                Assert.Equal(3, to);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
