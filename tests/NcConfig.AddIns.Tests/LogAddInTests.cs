using System;
using System.IO;
using System.Linq;
using Log.AddIn.DAL;
using Log.AddIn.Helper;
using Xunit;
using PhoenixLog = Bravevia.Phoenix.LogService.Log;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class LogAddInTests
    {
        [Fact]
        public void LogListShowsTheEntriesOfTheLogServiceStore()
        {
            var text = "Spindle overload " + Guid.NewGuid().ToString("N");
            PhoenixLog.Error(text, "Spindle");
            PhoenixLog.Warning(text + " (warning)");
            PhoenixLog.Query(1); // the store is written before a query

            // The log file chosen in the viewer's settings: the view model points the DAL's connection at it.
            SqliteHelper.Connection = SqliteHelper.FormatConnect(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Log.dat"));
            var logs = new LogDAL().GetLogs();
            var error = logs.Single(l => l.Text == text);
            Assert.Equal(("Error", "Spindle"), (error.Flag, error.Source));
            Assert.True(Math.Abs((DateTime.Now - error.CreateTime).TotalHours) < 1);
            Assert.Contains(logs, l => l.Text == text + " (warning)" && l.Flag == "Warning");
        }
    }
}
