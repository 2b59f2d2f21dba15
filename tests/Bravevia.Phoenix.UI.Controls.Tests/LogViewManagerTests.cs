using System;
using System.Linq;
using Bravevia.Phoenix.LogService;
using Xunit;

// LogViewManagerTests attaches a handler to the process-wide Log for a moment: no other test writes meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    public class LogViewManagerTests
    {
        /// <summary>
        /// Detaches the manager from Log: its live path (and Dispose) posts to the WPF dispatcher, whose
        /// BeginInvoke(Delegate, ...) Mono's WindowsBase does not implement.
        /// </summary>
        private static void Detach(LogViewManager manager)
        {
            Log.LogItemCallBack -= (Log.LogItemDelegate)Delegate.CreateDelegate(typeof(Log.LogItemDelegate), manager, "CaseLog");
        }

        [Fact]
        public void EntryWrittenThroughLogIsShownAndOtherFlagsAreNot()
        {
            var text = "w4-ui spindle overheated " + Guid.NewGuid();
            Log.Warning(text);
            Log.Information("w4-ui information " + text);

            var manager = new LogViewManager();
            manager.Initialize(new[] { "Warning" });
            Detach(manager);

            var shown = manager.DefaultView.Cast<LogElement>().Select(l => l.Text).ToList();
            Assert.Contains(text, shown);
            Assert.DoesNotContain("w4-ui information " + text, shown);
        }

        [Fact]
        public void FlagListWithSpacesHidesAndShowsEveryListedFlag()
        {
            var text = "w4-ui feed hold " + Guid.NewGuid();
            Log.Warning(text);

            var manager = new LogViewManager();
            manager.Initialize(new[] { "Information", "Warning" });
            Detach(manager);

            manager.RemoveDisplay("Information, Warning");
            Assert.DoesNotContain(text, manager.DefaultView.Cast<LogElement>().Select(l => l.Text));

            manager.AddDisplay("Information, Warning");
            Assert.True(manager.IsDisplay("Warning"));
            Assert.Contains(text, manager.DefaultView.Cast<LogElement>().Select(l => l.Text));
        }
    }
}
