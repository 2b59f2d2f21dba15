/*
 * Builds the UI's parameter set from a Lua file that lists object paths under Users.ParameterView.
 * Each path resolves to a property of an object registered under G, and its Attr attributes are
 * read. One test checks name, unit, split tags and a range check on writes. The other checks that
 * a list mostly carrying Number attributes is sorted by Number.
 */
using System.IO;
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    public class W4Feed
    {
        [Attr("Name", "进给速度")]
        [Attr("Unit", "mm/min")]
        [Attr("Tag", "Operator, OT")]
        [Attr("Check", "{LE = 0, GE = 5000}")]
        public double Speed { get; set; } = 100;

        [Attr("Name", "刀号")]
        public int Tool { get; set; } = 1;
    }

    public class W4Axis
    {
        [Attr("Number", "1")]
        public double Speed { get; set; } = 100;

        [Attr("Number", "2")]
        public double Acceleration { get; set; } = 500;

        [Attr("Number", "3")]
        public double Jerk { get; set; } = 5000;

        /// <summary>
        /// This is the one property without a Number, so the list is only mostly numbered.
        /// </summary>
        [Attr("Name", "备注")]
        public int Note { get; set; }
    }

    public class ParameterSetContextTests
    {
        /// <summary>
        /// The UI's Lua state (117 Scripts.Lua) without its dialog functions: registering those reflects over WPF
        /// types, which Mono does not have.
        /// </summary>
        internal static void GiveUiLua()
        {
            var field = typeof(Bravevia.Phoenix.UI.Interactions.Scripts).GetField("lua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The state is set only when the static field is still null, so a state made earlier
            // in the process is kept.
            if (field.GetValue(null) == null)
            {
                field.SetValue(null, new LuaNet.NLua());
            }
        }

        [Fact]
        public void LuaParameterTableBecomesItemsAndSetValueWritesItsGPath()
        {
            GiveUiLua();
            var feed = new W4Feed();
            // Registering the object under G.W4Feed lets the listed paths Phoenix.G.W4Feed.Speed
            // and .Tool resolve to its properties.
            Framework.Phoenix.SetObject("G.W4Feed", feed);
            var file = Path.Combine(Path.GetTempPath(), "w4-ui-parameters.lua");
            File.WriteAllText(file, "Users = { ParameterView = { 'Phoenix.G.W4Feed.Speed', 'Phoenix.G.W4Feed.Tool' } }");

            var set = new ParameterSetContext { Path = file };


            Assert.Equal(2, set.Count);
            // Items are picked by name, so the test does not depend on their order.
            var speed = set[0].Name == "进给速度" ? set[0] : set[1];
            Assert.Equal("mm/min", speed.Unit);
            // The Tag text "Operator, OT" is split at the comma, with the space trimmed.
            Assert.Equal(new[] { "Operator", "OT" }, speed.Tags);
            string error = null;
            Assert.True(speed.SetValue("1500", ref error), error);
            Assert.Equal(1500.0, feed.Speed);
            // 6000 fails the Check attribute, so SetValue returns false and the property keeps
            // 1500.
            Assert.False(speed.SetValue("6000", ref error));
            Assert.Equal(1500.0, feed.Speed);
        }

        [Fact]
        public void ListMostlyNumberedIsSortedByNumberOnEveryRead()
        {
            GiveUiLua();
            Framework.Phoenix.SetObject("G.W4Axis", new W4Axis());
            var file = Path.Combine(Path.GetTempPath(), "w4-ui-axis-parameters.lua");
            File.WriteAllText(file, "Users = { ParameterView = { 'Phoenix.G.W4Axis.Note', 'Phoenix.G.W4Axis.Jerk', 'Phoenix.G.W4Axis.Speed', 'Phoenix.G.W4Axis.Acceleration' } }");

            var set = new ParameterSetContext { Path = file };

            Assert.Equal(4, set.Count);
            Assert.Equal("Number", Assert.Single(set.CollectionView.SortDescriptions).PropertyName);
            // Reads the sort descriptions a second time to show that a further read does not add a
            // second one.
            Assert.Equal("Number", Assert.Single(set.CollectionView.SortDescriptions).PropertyName);
        }
    }
}
