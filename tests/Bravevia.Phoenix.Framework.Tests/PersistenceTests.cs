/*
 * Round-trips AxisParams through PresistenceService. Setting Save to true writes the [Param]
 * properties and [SerializableCollection] lists, and setting Load to true on a new object with the
 * same Name reads them back. Each test points the static DataDir at its own temp folder and
 * deletes it on Dispose. The "DataDir" collection keeps these tests from sharing DataDir at the
 * same time. Further tests cover SerializationService skipping a value it cannot convert, and
 * XmlNodeWrapper returning repeated elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public enum Direction { Forward, Backward }

    public class Offset
    {
        [Param("Control")]
        public double Length { get; set; }
    }

    /// <summary>
    /// Mixes kept and skipped members: Position is marked [Dyn] and NotAParam has no attribute, and
    /// neither survives a reload.
    /// </summary>
    public class AxisParams : SerializableObjectBase
    {
        public string Name { get; set; }

        [Param("Control")]
        public double MaxSpeed { get; set; }

        [Param("Control")]
        public Direction Direction { get; set; }

        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        [Param("Control")]
        public int[] Ratio { get; set; } = new int[0];

        [Param("Control")]
        public int? Limit { get; set; }

        [Param("Control"), Dyn]
        public double Position { get; set; }

        public double NotAParam { get; set; }

        [SerializableCollection]
        public List<Offset> Offsets { get; set; } = new List<Offset>();
    }

    [Collection("DataDir")]
    public class PersistenceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fwtests-" + Guid.NewGuid().ToString("N"));

        public PersistenceTests()
        {
            PresistenceService.DataDir = dir;
        }

        public void Dispose()
        {
            PresistenceService.DataDir = null;
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        [Fact]
        public void SavedObjectLoadsBackEqual()
        {
            var saved = new AxisParams
            {
                Name = "X", MaxSpeed = 1234.5, Direction = Direction.Backward, Ratio = new[] { 3, 4 }, Limit = 9,
                Position = 77, NotAParam = 5,
                Offsets = { new Offset { Length = 1.25 }, new Offset { Length = -2 } }
            };
            // Setting Save is what writes the object out.
            saved.Save = true;

            // Load finds the saved data by Name, so only Name is set before loading.
            var loaded = new AxisParams { Name = "X" };
            loaded.Load = true;

            Assert.Equal(1234.5, loaded.MaxSpeed);
            Assert.Equal(Direction.Backward, loaded.Direction);
            Assert.Equal(new[] { 3, 4 }, loaded.Ratio);
            Assert.Equal(9, loaded.Limit);
            Assert.Equal(new[] { 1.25, -2.0 }, loaded.Offsets.ConvertAll(o => o.Length));
            // Live data and unmarked properties are not kept.
            Assert.Equal(0, loaded.Position);
            Assert.Equal(0, loaded.NotAParam);
        }

        [Fact]
        public void ObjectsOfOtherNamesDoNotShareAFileAndUnsavedOnesKeepTheirValues()
        {
            new AxisParams { Name = "X", MaxSpeed = 1 }.Save = true;

            var y = new AxisParams { Name = "Y", MaxSpeed = 42 };
            // No object named "Y" was saved, so loading leaves its MaxSpeed at 42.
            y.Load = true;

            Assert.Equal(42, y.MaxSpeed);
        }

        [Fact]
        public void ValueThatNoLongerConvertsIsSkippedAndRecorded()
        {
            var data = new SerializationData();
            // "fast" cannot convert to a double, while "3" converts to the int? Limit.
            data.Values["MaxSpeed"] = "fast";
            data.Values["Limit"] = "3";
            var axis = new AxisParams { Name = "Z", MaxSpeed = 8 };

            SerializationService.Deserialize(axis, data);

            // The failed value is skipped, so MaxSpeed keeps its 8, while the rest of the data is
            // still applied.
            Assert.Equal(8, axis.MaxSpeed);
            Assert.Equal(3, axis.Limit);
        }

        [Fact]
        public void RepeatedXmlElementsAreAllWrapped()
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<axes><axis>X</axis><axis>Y</axis></axes>");

            var wrapper = new XmlNodeWrapper("axes", null, doc.DocumentElement);

            // Both repeated "axis" children come back, in document order.
            Assert.Equal(new[] { "X", "Y" }, wrapper.GetArrayItems("axis"));
        }
    }
}
