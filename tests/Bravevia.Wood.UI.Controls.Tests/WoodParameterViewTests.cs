/*
 * Builds a ParameterSetContext from small XML layouts whose Item paths point at a W7Spindle
 * published as G.W7Spindle, and checks the rows: one header per CategoryTwo, then one row per Item
 * named by the property's Attr Name. With NumSort set, numeric IDs come first in numeric order and
 * the rest follow in layout order. Each test starts the host and makes sure Scripts holds an NLua
 * before building the set.
 */
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Wood.UI.Controls;
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    /// <summary>
    /// Target of the layouts' Item paths; each property's Attr Name becomes its row's Name.
    /// </summary>
    public class W7Spindle
    {
        [Attr("Name", "主轴转速")]
        public double Speed { get; set; } = 18000;

        [Attr("Name", "延时")]
        public double Delay { get; set; } = 2;

        [Attr("Name", "刀库")]
        public int Magazine { get; set; } = 1;
    }

    /// <summary>119's parameter view layout: an XML ParameterView becomes header rows and parameter rows tagged by their groups.</summary>
    public class WoodParameterViewTests
    {
        [Fact]
        public void XmlLayoutBecomesGroupHeadersAndNumberSortedRows()
        {
            TestHost.Start();
            // The private static lua field is set by reflection only when it is empty, so an
            // instance left by another test is kept.
            var field = typeof(Bravevia.Phoenix.UI.Interactions.Scripts).GetField("lua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (field.GetValue(null) == null)
                field.SetValue(null, new LuaNet.NLua());
            Phoenix.Framework.Phoenix.SetObject("G.W7Spindle", new W7Spindle());
            var file = Path.Combine(Path.GetTempPath(), "w7-ui-view.xml");
            File.WriteAllText(file,
                "<ParameterView NumSort='true'><Category Name='Machine'>" +
                "<CategoryTwo MainNo='1' Name='Spindle'>" +
                "<Item ID='12' Path='Phoenix.G.W7Spindle.Delay'/><Item ID='x' Path='Phoenix.G.W7Spindle.Magazine'/><Item ID='3' Path='Phoenix.G.W7Spindle.Speed'/>" +
                "</CategoryTwo></Category></ParameterView>");

            // Assigning Path is the only load step; the set is read straight after.
            var set = new ParameterSetContext { Path = file };

            // One header plus three items; IDs 12, x, 3 sort to 3, 12, x, which is numeric order,
            // since compared as strings 12 would come before 3.
            Assert.Equal(4, set.Count);
            Assert.True(set[0].IsNode);
            // The header name joins MainNo and Name with a space.
            Assert.Equal("1 Spindle", set[0].Name);
            // Numeric IDs first in ascending order, the others last; the ID becomes the row's number.
            Assert.Equal(new[] { "主轴转速", "延时", "刀库" }, set.Skip(1).Select(c => c.Name));
            Assert.Equal("3", set[1].Number);
            Assert.All(set.Skip(1), c => Assert.Contains("L1", c.ParameterPathInfo.Tags));
            Assert.Equal("Machine", set.ParameterGroupDescriptions.GroupInfo[0].Group);
        }

        [Fact]
        public void RowsWithoutANumericIdKeepTheirLayoutOrderAfterTheNumberedOnes()
        {
            TestHost.Start();
            var field = typeof(Bravevia.Phoenix.UI.Interactions.Scripts).GetField("lua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (field.GetValue(null) == null)
                field.SetValue(null, new LuaNet.NLua());
            Phoenix.Framework.Phoenix.SetObject("G.W7Spindle", new W7Spindle());
            var file = Path.Combine(Path.GetTempPath(), "w7-ui-view-noid.xml");
            File.WriteAllText(file,
                "<ParameterView NumSort='true'><Category Name='Machine'>" +
                "<CategoryTwo MainNo='1' Name='Spindle'>" +
                "<Item ID='3' Path='Phoenix.G.W7Spindle.Speed'/><Item ID='a' Path='Phoenix.G.W7Spindle.Delay'/><Item ID='b' Path='Phoenix.G.W7Spindle.Magazine'/>" +
                "</CategoryTwo></Category></ParameterView>");

            var set = new ParameterSetContext { Path = file };

            // IDs a and b are not numeric, so Delay and Magazine follow Speed in the order the
            // layout lists them.
            Assert.Equal(new[] { "主轴转速", "延时", "刀库" }, set.Skip(1).Select(c => c.Name));
        }
    }
}
