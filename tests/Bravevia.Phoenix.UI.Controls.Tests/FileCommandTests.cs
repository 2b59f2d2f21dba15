/*
 * Runs the file list's create, rename, copy and paste targets directly on a temporary folder and
 * checks the file names left there. Create and rename act when Start is set to true. Copy and
 * paste act as soon as they are constructed with their path or directory. Names lists the folder
 * in ordinal order, so the expected arrays are fixed.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>
    /// The file list's commands (NcExplorerManager's targets, bound by the file pages) on a folder. The list itself
    /// (FileList, a WPF ListView) does not run under Mono.
    /// </summary>
    public class FileCommandTests
    {
        private static string[] Names(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        [Fact]
        public void CreateAndRenameChangeTheFolder()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "w4-ui-files-" + Guid.NewGuid())).FullName;
            try
            {
                var create = new CreateFileTarget { Directory = dir };
                // In a folder with no files, the default name is the first free one, Untitled1.nc.
                Assert.Equal("Untitled1.nc", create.Name);
                create.Start = true;
                Assert.Equal(CreateFileTarget.ResultEnum.Success, create.Result);

                new RenameFileTarget { Path = Path.Combine(dir, "Untitled1.nc"), NewName = "part.nc" }.Start = true;
                Assert.Equal(new[] { "part.nc" }, Names(dir));

                // A second new file gets the free name again; renaming it onto an existing name keeps both files.
                create.Directory = dir;
                create.Start = true;
                new RenameFileTarget { Path = Path.Combine(dir, "Untitled1.nc"), NewName = "part.nc" }.Start = true;
                Assert.Equal(new[] { "Untitled1.nc", "part.nc" }, Names(dir));

                // An existing name is reported, not overwritten; an illegal name is refused.
                create.Directory = dir;
                create.Name = "part.nc";
                create.Start = true;
                Assert.Equal(CreateFileTarget.ResultEnum.FileExist, create.Result);
                create.Name = "a/b.nc";
                create.Start = true;
                // A slash in the name is reported as illegal, and no file is made.
                Assert.Equal(CreateFileTarget.ResultEnum.NameIllegal, create.Result);
                Assert.Equal(new[] { "Untitled1.nc", "part.nc" }, Names(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CopiedFilePastedIntoItsOwnFolderGetsCopyNames()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "w7-ui-paste-" + Guid.NewGuid())).FullName;
            try
            {
                var source = Path.Combine(dir, "part.nc");
                File.WriteAllText(source, "G01 X10\nM30\n");
                new CopyFileToClipboardTarget { Path = source };
                // The first paste into the source's own folder takes the plain copy name. The
                // second finds that name taken and adds (0).
                foreach (var expected in new[] { "part-副本.nc", "part-副本 (0).nc" })
                {
                    new PasteFileTarget { Directory = dir };
                    var target = Path.Combine(dir, expected);
                    // Waits up to 100 × 50 ms = 5 s for the pasted file to exist at the source's
                    // length. This way the next paste sees it and picks the next copy name.
                    for (int i = 0; i < 100 && !(File.Exists(target) && new FileInfo(target).Length == new FileInfo(source).Length); i++)
                        System.Threading.Thread.Sleep(50);
                }
                // Ordinal order compares character codes, and a space sorts before a dot. So
                // "part-副本 (0).nc" comes before "part-副本.nc", which comes before "part.nc".
                Assert.Equal(new[] { "part-副本 (0).nc", "part-副本.nc", "part.nc" }, Names(dir));
                Assert.Equal(File.ReadAllText(source), File.ReadAllText(Path.Combine(dir, "part-副本 (0).nc")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
