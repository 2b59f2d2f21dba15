/*
 * Tests the Log API end to end through its store: callbacks, queries, state entries, history
 * marking, stack-traced sources and archive erasing. The store is shared by all tests and previous
 * runs, so each test writes text made unique with a GUID and then looks only for that. Queries
 * return the newest entries first, which is why the tests reverse them or compare positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.LogService;
using Xunit;

namespace Bravevia.Phoenix.LogService.Tests
{
    public class LogTests
    {
        /// <summary>
        /// A GUID suffix keeps entries from other tests or runs from matching.
        /// </summary>
        static string Unique(string prefix)
        {
            return prefix + "-" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void WrittenEntryReachesSubscriberAndComesBackFromQuery()
        {
            string text = Unique("warning");
            var received = new List<LogItem>();
            Log.LogItemDelegate handler = item => { if (item.Text == text) received.Add(item); };
            // The handler is removed in finally so later tests don't feed the list.
            Log.LogItemCallBack += handler;
            try
            {
                Log.Warning(text, "LogTests");
            }
            finally
            {
                Log.LogItemCallBack -= handler;
            }

            // The filter on text means only this test's entry counts, and it must arrive exactly
            // once.
            Assert.Single(received);
            Assert.Equal("Warning", received[0].Flag);

            // The stored copy matches the callback's: flag Warning, type INFO, the given source,
            // the same ticks, and not yet history.
            LogItem stored = Log.Query(50).Single(i => i.Text == text);
            Assert.Equal("Warning", stored.Flag);
            Assert.Equal(LogType.INFO, stored.Type);
            Assert.Equal("LogTests", stored.Source);
            Assert.Equal(received[0].CreateTicks, stored.CreateTicks);
            Assert.False(stored.IsHistory);
        }

        [Fact]
        public void StateEntriesAndInnerFlagKeepTheirTypeThroughTheStore()
        {
            string id = Unique("state");
            Log.StateIn("Error", id, "in");
            Log.StateOut("Information", id);
            Log.Write("Inner", id);

            // The newest 100 rows, filtered to this test's id, are reversed back into the order
            // they were written.
            List<LogItem> items = Log.Query("select * from Log order by ID desc limit 100")
                .Where(i => i.StateId == id || i.Text == id).Reverse().ToList();

            // StateIn is stored as Status, StateOut as Reset with the same StateId, and the Inner
            // flag as Inner.
            Assert.Equal(new[] { LogType.Status, LogType.Reset, LogType.Inner }, items.Select(i => i.Type).ToArray());
            Assert.Equal(id, items[1].StateId);
            // Stored under the names the viewers show.
            Assert.Contains(Log.Query("select * from Log where Type = 'Status' order by ID desc limit 100"), i => i.StateId == id);
            Assert.Contains(Log.Query("select * from Log where Type = 'Reset' order by ID desc limit 100"), i => i.StateId == id);
        }

        [Fact]
        public void SetHistoryIdMarksEarlierEntriesAsHistory()
        {
            string before = Unique("before");
            Log.Information(before);
            // Entries written before this call are marked history, and those written after are
            // not.
            Log.SetHistoryID();
            string after = Unique("after");
            Log.Information(after);

            List<LogItem> items = Log.Query(200);

            Assert.True(items.Single(i => i.Text == before).IsHistory);
            Assert.False(items.Single(i => i.Text == after).IsHistory);
            // Query returns the newest first, so the later entry has the smaller index.
            Assert.True(items.FindIndex(i => i.Text == after) < items.FindIndex(i => i.Text == before));
        }

        [Fact]
        public void AnEntryWrittenJustBeforeItsDomainIsUnloadedIsKept()
        {
            string text = Unique("unload");
            // A second domain with this domain's setup writes one entry and is unloaded at once.
            // The entry must still be found in the store afterwards.
            AppDomain domain = AppDomain.CreateDomain("log", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("text", text);
            domain.DoCallBack(WriteTheDomainsText);
            AppDomain.Unload(domain);

            Assert.Contains(Log.Query("select * from Log order by ID desc limit 100"), i => i.Text == text);
        }

        /// <summary>
        /// DoCallBack runs this in the other domain, where the text comes from that domain's data
        /// slot. Being static, the delegate carries no test-class instance across.
        /// </summary>
        static void WriteTheDomainsText()
        {
            Log.Information((string)AppDomain.CurrentDomain.GetData("text"));
        }

        [Fact]
        public void FlagWithTraceStackGetsTheCallersStackAsSource()
        {
            string flag = Unique("Traced");
            Log.AddFlag(new LogFlag { Flag = flag, TraceStack = true });

            LogItem traced = Log.Write(flag, "traced");
            LogItem plain = Log.Write(flag, "given", "source");

            // Without a source, a TraceStack flag puts the caller's stack, including this method's
            // name, in Source. A given source is kept as is.
            Assert.Contains(nameof(FlagWithTraceStackGetsTheCallersStackAsSource), traced.Source);
            Assert.Equal("source", plain.Source);
        }

        [Fact]
        public void LogEraseDeletesOnlyArchivesOlderThanTheGivenDays()
        {
            // A first query makes sure the Log folder and its Log.dat exist before the archives
            // are placed there.
            Log.Query(1);
            string folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string old = System.IO.Path.Combine(folder, Unique("Log-old") + ".datsav");
            string recent = System.IO.Path.Combine(folder, Unique("Log-new") + ".datsav");
            System.IO.File.WriteAllText(old, "");
            System.IO.File.WriteAllText(recent, "");
            // old is dated 4 days back and recent keeps today's time, against a limit of 3 days.
            System.IO.File.SetLastWriteTime(old, DateTime.Now.AddDays(-4));
            try
            {
                // LogErase returns true here, deletes only the archive older than 3 days, and
                // leaves the live Log.dat.
                Assert.True(LogHelper.Default.LogErase(3));

                Assert.False(System.IO.File.Exists(old));
                Assert.True(System.IO.File.Exists(recent));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "Log.dat")));
            }
            finally
            {
                System.IO.File.Delete(old);
                System.IO.File.Delete(recent);
            }
        }
    }
}
