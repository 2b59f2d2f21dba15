/*
 * Logs a parameter change and a CAM parameter change under a GUID-unique key, then reads both back
 * through LogSqlService, once with the key as the first argument over today and once as the second
 * argument over all dates, checking the path, name, before, after and description values split out
 * of each line.
 */
using System;
using System.Linq;
using Bravevia.Phoenix.LogService;
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    public class ParamChangeLogTests
    {
        [Fact]
        public void ParameterChangesWrittenToTheProductLogAreListedByNameOrDescription()
        {
            TestHost.Start();
            // The GUID makes the key unique, so Assert.Single and the Name filter can only see the
            // lines written here.
            string id = "W" + Guid.NewGuid().ToString("N");
            Log.Inner("Update Parameter(#" + id + ".Speed) from 1 to 2");
            Log.Inner("CAMParamUpdated " + id + "@100->120@Feed " + id);
            Log.Query(1);

            var byName = new LogSqlService().Load(id, "", DateTime.Today, DateTime.Today);
            var change = Assert.Single(byName);
            Assert.Equal("#" + id + ".Speed", change.GPath);
            Assert.Equal(new[] { "1", "2" }, new[] { change.Before.Trim(), change.After.Trim() });

            var cam = new LogSqlService().Load("", id, DateTime.MinValue, DateTime.MaxValue).Single(c => c.Name == id);
            Assert.Equal(new[] { "100", "120", "Feed " + id }, new[] { cam.Before, cam.After, cam.Desc });
        }
    }
}
