/*
 * Exercises the static Phoenix object store: an object set under a G path is read back through
 * several path forms, and member, index and item steps are walked into it. Spindle, Machine and
 * Sender are small object graphs for those paths. Each test uses its own G name because the store
 * outlives a single test.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Framework.Library;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    /// <summary>
    /// Speed takes writes by path, and Gears gives an index step. ReadOnly has no setter, so a path
    /// write to it must fail.
    /// </summary>
    public class Spindle
    {
        public double Speed { get; set; }
        public int[] Gears { get; set; } = { 1, 2, 3 };
        public string ReadOnly => "fixed";
    }

    public class Machine
    {
        public string Name { get; set; }
        public Spindle Spindle { get; set; } = new Spindle();
        /// <summary>
        /// These are two separate instances, so a write through Spindles[1] can be checked to leave
        /// Spindles[0].Speed at 0.
        /// </summary>
        public Spindle[] Spindles { get; set; } = { new Spindle(), new Spindle() };
    }

    /// <summary>A one-shot command: each write sends once.</summary>
    public class Sender
    {
        public int Sent;
        /// <summary>
        /// The setter counts every call. Writing the same value twice must count twice, so the
        /// store may not skip a repeated write.
        /// </summary>
        public string Send { set { Sent++; } }
    }

    public class PhoenixTests
    {
        [Fact]
        public void ObjectSetThroughPhoenixIsReadBackByPath()
        {
            var machine = new Machine { Name = "M1" };
            Phoenix.SetObject("G.PhxMachine", machine);

            // Assert.Same shows that the path forms reach the stored instance itself, not a copy.
            Assert.Same(machine, Phoenix.GetObject("Phoenix.G.PhxMachine"));
            Assert.Same(machine, Phoenix.GetObject("#PhxMachine"));
            Assert.Equal("M1", Phoenix.GetObject("phoenix.container.G.PhxMachine.Name"));

            // An int written to a double property reads back as 1200.0, so the value is converted
            // to the member's type.
            Phoenix.SetObject("G.PhxMachine.Spindle.Speed", 1200);
            Assert.Equal(1200.0, machine.Spindle.Speed);
            Assert.Equal(1200.0, Phoenix.G.PhxMachine.Spindle.Speed);

            Phoenix.SetObject("G.PhxMachine.Spindles[1].Speed", 55.5);
            Assert.Equal(55.5, Phoenix.GetObject("#PhxMachine.Spindles[1].Speed"));
            Assert.Equal(0.0, machine.Spindles[0].Speed);
            // Gears defaults to {1, 2, 3}, so index 2 reads 3.
            Assert.Equal(3, Phoenix.GetObject("G.PhxMachine.Spindle.Gears[2]"));
        }

        [Fact]
        public void PathReadBeforeItsObjectExistsResolvesOnceItIsSet()
        {
            object value;
            Assert.False(Phoenix.TryGetObject("G.PhxLate.Name", out value));

            Phoenix.SetObject("G.PhxLate", new Machine { Name = "late" });

            // A path that failed before its root existed resolves once the root is set, so the
            // earlier miss does not stick.
            Assert.True(Phoenix.TryGetObject("G.PhxLate.Name", out value));
            Assert.Equal("late", value);
        }

        [Fact]
        public void WritesThatCannotBeMadeFail()
        {
            Phoenix.SetObject("G.PhxRo", new Machine());

            // A getter-only member and an unknown member make TrySetObject return false. A missing
            // root makes SetObject throw. An index past the two-element array reads null.
            Assert.False(Phoenix.TrySetObject("G.PhxRo.Spindle.ReadOnly", "x"));
            Assert.False(Phoenix.TrySetObject("G.PhxRo.NoSuchMember", 1));
            Assert.Throws<InvalidOperationException>(() => Phoenix.SetObject("G.PhxMissing.Name", "x"));
            Assert.Null(Phoenix.GetObject("G.PhxRo.Spindles[5]"));
        }

        [Fact]
        public void AddedObjectIsReachedByItemId()
        {
            Phoenix.AddObject("G.PhxCounter", 1);
            Phoenix.AddObject("G.PhxOther", "a");

            // The test expects sys.items[0] to reach G.PhxCounter and to leave G.PhxOther
            // untouched.
            Phoenix.SetObject("sys.items[0]", 7);

            Assert.Equal(7, Phoenix.GetObject("G.PhxCounter"));
            Assert.Equal("a", Phoenix.GetObject("G.PhxOther"));
        }

        [Fact]
        public void AOneShotWriteToANewPathRunsOnce()
        {
            var sender = new Sender();
            Phoenix.SetObject("G.PhxSender", sender);

            Phoenix.SetObject("G.PhxSender.Send", "a.nc");
            Assert.Equal(1, sender.Sent);
            Phoenix.SetObject("G.PhxSender.Send", "a.nc");
            Assert.Equal(2, sender.Sent);
        }

        [Fact]
        public void AContainerChildsPathEndsWithItsIndex()
        {
            var list = new PhoenixItem(new PhoenixContainer());
            new PhoenixItem(new PhoenixObject()).Link(list);
            var second = new PhoenixItem(new PhoenixObject());
            second.Link(list);

            // Children are numbered from 0 in Link order, so the second one's path is the list's
            // path plus "/1".
            Assert.Equal(list.Path + "/1", second.Path);
        }
    }
}
