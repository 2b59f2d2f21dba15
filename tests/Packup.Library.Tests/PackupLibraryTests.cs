/*
 * Exercises Packup.Library's helpers one at a time: whole-string wildcard matching with tag
 * expansion, turning custom page XML into pages with their conditions, culture-keyed strings, the
 * free-path and file-copy helpers, process launching, image deserialization and log renaming.
 * Tests that touch the disk work in a fresh folder under the temp path. The current directory and
 * the log file name, which are process-wide, are put back in finally blocks.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using Packup.Library;
using Packup.Library.Condition;
using Xunit;

namespace Packup.Library.Tests
{
    public class PackupLibraryTests
    {
        [Fact]
        public void WildcardMustMatchToTheEnd()
        {
            // The match ignores case by default and must cover the whole string: '*.log' accepts
            // '.LOG' but fails once '.bak' follows.
            Assert.True(@"C:\Soft\Bin\run.LOG".IsMatchWholeWord("*.log"));
            Assert.False(@"C:\Soft\Bin\run.log.bak".IsMatchWholeWord("*.log"));
            // Passing false makes case count. A list of patterns accepts the string when one of
            // them matches, here 'a?.txt' but not 'b*'.
            Assert.False(@"C:\Soft\Bin\run.LOG".IsMatchWholeWord("*.log", false));
            Assert.True("a1.txt".IsMatchWholeWord(new[] { "b*", "a?.txt" }));
        }

        [Fact]
        public void DateTagKeepsOnlyNamesDatedAWeekAway()
        {
            // The provider is registered globally, and ${DATEREGEX:7} below expands through it
            // into a year-month-day-hour-minute-second pattern.
            StringParser.RegisterStringTagProvider("DATEREGEX", () => @"\b(19|20)[0-9]{2}[-](0[1-9]|1[012])-(0[1-9]|[12][0-9]|3[01])-(2[0-3]|[0-1][0-9])-[0-5][0-9]-[0-5][0-9]\b");
            var pattern = "*${DATEREGEX:7}.zip";
            Assert.True("/b/2020-01-01-10-00-00.zip".IsMatchWholeWord(pattern));
            // A well-formed name dated two days back fails while the 2020 name passes, so the
            // argument after the tag limits the date itself and not only its form.
            Assert.False(("/b/" + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd-HH-mm-ss") + ".zip").IsMatchWholeWord(pattern));
            // A date without its time part does not fit the pattern at all.
            Assert.False("/b/2020-01-01.zip".IsMatchWholeWord(pattern));
        }

        [Fact]
        public void CustomPagesTakeTheConditionsBeforeThem()
        {
            var xml = @"<CustomizePages>
  <Condition name='Machine' model='M1' />
  <ComplexCondition action='Exclude'><Or><Condition name='A' /><Not><Condition name='B' /></Not></Or></ComplexCondition>
  <Page Text='Options' Description='Choose'>
    <List Key='L' Text='List'><Item Key='l1' Text='One' /><Item Key='l2' Text='Two' /></List>
    <DropDown Key='D' Text='Drop'><Item Key='d1' Text='Only' /></DropDown>
  </Page>
  <Page Text='Plain'><Option Key='O' Text='Opt'><Item Key='o1' Text='Yes' /></Option></Page>
</CustomizePages>";
            // CustomPagesInfo is static, so it is cleared before parsing and the assertions see
            // only what this XML yields.
            CustPageHelper.CustomPagesInfo = null;
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                CustPageHelper.GetCustPageList(reader, "CustomizePages");
            }
            var pages = CustPageHelper.CustomPagesInfo.PageList;
            Assert.Equal(new[] { "Options", "Plain" }, pages.Select(p => p.Text));
            // Pages are numbered in document order with consecutive indexes.
            Assert.Equal(pages[0].Index + 1, pages[1].Index);
            // The Condition and ComplexCondition that come before the first Page attach to it. A
            // plain condition is named by its name attribute and keeps its other attributes in
            // Properties, such as model=M1. A complex one is named after its element.
            Assert.Equal(new[] { "Machine", "ComplexCondition" }, pages[0].conditions.Select(c => c.Name));
            Assert.Equal("M1", ((Condition.Condition)pages[0].conditions[0]).Properties["model"]);
            // The ComplexCondition holds a single child, the Or, whose children keep their element
            // order: a named Condition, then a Not.
            var or = (Condition.Condition)((Condition.Condition)pages[0].conditions[1]).Conditions.Single();
            Assert.Equal(new[] { "A", "Not" }, or.Conditions.Select(c => c.Name));
            // The second page gets no conditions because none are written between the two pages.
            Assert.Empty(pages[1].conditions);
            // List, DropDown and Option elements fill separate collections on their page, each
            // keeping its Item children in order.
            Assert.Equal(new[] { "l1", "l2" }, pages[0].List.Single().Items.Select(i => i.Key));
            Assert.Equal("Only", pages[0].DropDowns.Single().Items.Single().Text);
            Assert.Equal("o1", pages[1].Options.Single().Items.Single().Key);
        }

        [Fact]
        public void LocalStringPicksTheCultureEntry()
        {
            // Entries are 'culture:text' pairs split on '|'. The entry for the requested culture
            // is returned, an empty string when no entry matches, and a single entry without any
            // '|' works too.
            Assert.Equal("Machine", PathLib.GetLocalString("zh:机床|en:Machine", PathLib.ENUS));
            Assert.Equal("", PathLib.GetLocalString("zh:机床|ja:機械", PathLib.ENUS));
            Assert.Equal("Machine", PathLib.GetLocalString("en:Machine", PathLib.ENUS));
        }

        [Fact]
        public void UnusedPathFillsTheFirstGap()
        {
            var parent = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackupLibTests-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // With no matching folder the number starts at 0. With OEM_0, OEM_1 and OEM_3
                // present, the lowest missing number, 2, is chosen rather than one past the
                // highest.
                Assert.Equal(Path.Combine(parent, "OEM_0"), PathLib.GetUnUsedPath(parent, "OEM_"));
                foreach (var n in new[] { 0, 1, 3 }) Directory.CreateDirectory(Path.Combine(parent, "OEM_" + n));
                Assert.Equal(Path.Combine(parent, "OEM_2"), PathLib.GetUnUsedPath(parent, "OEM_"));
            }
            finally
            {
                Directory.Delete(parent, true);
            }
        }

        [Fact]
        public void CopyFileReplacesATargetGivenRelativeToTheCurrentFolder()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackupLibTests-" + Guid.NewGuid().ToString("N"))).FullName;
            var cwd = Environment.CurrentDirectory;
            try
            {
                File.WriteAllText(Path.Combine(dir, "new.cfg"), "new");
                File.WriteAllText(Path.Combine(dir, "App.cfg"), "old");
                // The target 'App.cfg' is relative, so it resolves against the current directory,
                // which is switched here and put back in finally.
                Environment.CurrentDirectory = dir;
                PathLib.CopyFile(Path.Combine(dir, "new.cfg"), "App.cfg");
                Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "App.cfg")));
                // The copy overwrites the existing target's content and leaves exactly the two
                // files in the folder.
                Assert.Equal(new[] { "App.cfg", "new.cfg" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CreateProcessReportsFailures()
        {
            // A non-zero exit yields false by default. With the extra argument true it throws
            // BatExitException carrying the exit code, 3 here. A program that cannot be started
            // throws ProcessException naming it.
            Assert.False(PathLib.CreateProcess("/bin/sh", "/", "-c \"exit 3\""));
            var bat = Assert.Throws<BatExitException>(() => PathLib.CreateProcess("/bin/sh", "/", "-c \"exit 3\"", true));
            Assert.Equal(3, bat.ExitCode);
            var missing = Assert.Throws<ProcessException>(() => PathLib.CreateProcess("no-such-program-" + Guid.NewGuid().ToString("N"), "/", ""));
            Assert.StartsWith("no-such-program-", missing.ProcessName);
            Assert.Throws<FileNotFoundException>(() => HandleHelper.GetHandleFile("/tmp", Path.GetTempPath()));
        }

        [Fact]
        public void SerializedImagesReadBackAndOtherTypesAreRefused()
        {
            // Produces the Base64 text of a BinaryFormatter stream, the form that
            // DeserializeObject takes.
            string Serialize(object value)
            {
                using (var stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, value);
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
            var icon = new Icon(SystemIcons.Application, 32, 32);
            Assert.Equal(icon.Size, ((Icon)IconHelper.DeserializeObject(Serialize(icon))).Size);
            Assert.Equal(new Size(3, 2), ((Bitmap)IconHelper.DeserializeObject(Serialize(new Bitmap(3, 2)))).Size);
            // Icons and bitmaps come back with their sizes, while an ArrayList is rejected with
            // SerializationException.
            Assert.Throws<SerializationException>(() => IconHelper.DeserializeObject(Serialize(new ArrayList { 1 })));
        }

        [Fact]
        public void LogRenamesTheLastLogWhenReopened()
        {
            // The stream is closed first so that the new file name takes effect on the next write.
            // The log goes to a fixed folder under the temp path.
            Log.CloseLogStream();
            Log.LogFileName = "PackupLibTests-" + Guid.NewGuid().ToString("N") + ".log";
            var dir = Path.Combine(Path.GetTempPath(), "Bravevia");
            try
            {
                Log.Write("first");
                Log.CloseLogStream();
                // Backdating the closed log by a minute makes the next write move it aside under a
                // longer name and start a new file with the plain name.
                File.SetLastWriteTime(Path.Combine(dir, Log.LogFileName), DateTime.Now.AddMinutes(-1));
                Log.Write("second");
                Log.CloseLogStream();
                // Sorting by path length puts the plain name first (the newer 'second' log) and
                // the renamed file after it (the 'first' log).
                var files = Directory.GetFiles(dir, Log.LogFileName + "*").OrderBy(f => f.Length).ToList();
                Assert.Equal(2, files.Count);
                Assert.EndsWith("second\r\n", File.ReadAllText(files[0]));
                Assert.EndsWith("first\r\n", File.ReadAllText(files[1]));
            }
            finally
            {
                foreach (var f in Directory.GetFiles(dir, Log.LogFileName + "*")) File.Delete(f);
                // The default log name is restored so later writes in the process use it again.
                Log.LogFileName = "PackUp.log";
            }
        }
    }
}
