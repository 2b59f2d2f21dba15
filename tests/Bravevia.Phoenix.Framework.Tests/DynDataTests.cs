/*
 * Tests that properties marked [Dyn] on registered objects are persisted and restored by
 * DataManager.DynManager, and that SecurityRule changes raise one event. Each DynData test points
 * PresistenceService.DataDir at a fresh temp folder before it runs and clears it afterwards.
 * Objects are registered under names unique to each test because registrations made by earlier
 * tests stay with the manager.
 */
using System;
using System.IO;
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public class Carriage
    {
        /// <summary>
        /// Position and Count are marked [Dyn] and Target is not, so only the first two are saved
        /// and restored.
        /// </summary>
        [Dyn]
        public double Position { get; set; }

        [Dyn]
        public long Count { get; set; }

        public double Target { get; set; }
    }

    /// <summary>
    /// Joins the DataDir collection so that these tests never run alongside other classes that set
    /// the same static folder.
    /// </summary>
    [Collection("DataDir")]
    public class DynDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fwdyn-" + Guid.NewGuid().ToString("N"));

        public DynDataTests()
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
        public void DynValuesOfRegisteredObjectsComeBackAfterARestart()
        {
            var before = new Carriage { Position = 12.5, Count = 3, Target = 9 };
            DataManager.DynManager.RegisteDynInstance("DynCarriage", before);
            DataManager.DynManager.Save(true);

            var after = new Carriage();
            DataManager.DynManager.RegisteDynInstance("DynCarriage", after);
            Assert.Equal(0, after.Position);
            // Registering a new instance under the same name doesn't restore anything; only Load
            // copies the saved 12.5 and 3 into it.
            DataManager.DynManager.Load();

            Assert.Equal(12.5, after.Position);
            Assert.Equal(3, after.Count);
            // Target wasn't saved because it has no [Dyn], so it keeps its default 0.
            Assert.Equal(0, after.Target);
        }

        [Fact]
        public void CheckAndSaveWritesOnlyChanges()
        {
            var carriage = new Carriage { Position = 1 };
            DataManager.DynManager.RegisteDynInstance("DynCheck", carriage);
            DataManager.DynManager.CheckAndSave();
            var file = Path.Combine(dir, DataManager.DynManager.FILE_NAME);
            // Deleting the file lets the next steps show whether CheckAndSave writes again. With
            // nothing changed it must not; after Position goes from 1 to 2 it must.
            File.Delete(file);

            DataManager.DynManager.CheckAndSave();
            Assert.False(File.Exists(file));

            carriage.Position = 2;
            DataManager.DynManager.CheckAndSave();
            Assert.Contains(">2<", File.ReadAllText(file));
        }

        [Fact]
        public void OverlappingSavesLeaveAWholeDocument()
        {
            DataManager.DynManager.RegisteDynInstance("DynOverlap", new Carriage { Position = 4 });
            var file = Path.Combine(dir, DataManager.DynManager.FILE_NAME);
            for (int round = 0; round < 100; round++)
            {
                // Two full saves race in each of the 100 rounds.
                System.Threading.Tasks.Parallel.Invoke(() => DataManager.DynManager.Save(true), () => DataManager.DynManager.Save(true));
                // XDocument.Load throws on a truncated or interleaved file, so this shows that
                // each round leaves a complete document.
                Assert.Contains(">4<", System.Xml.Linq.XDocument.Load(file).ToString());
            }
        }
    }

    public class SecurityTests
    {
        [Fact]
        public void RuleChangeIsReportedOnce()
        {
            var seen = 0;
            SecurityRulesEventArgs last = null;
            EventHandler handler = (s, e) => { seen++; last = (SecurityRulesEventArgs)e; };
            Security.SecurityRuleChanged += handler;
            try
            {
                // Setting the same rule twice must raise the event only for the first change. That
                // change starts from Normal, which the finally block restores.
                Security.SecurityRule = SecurityRules.Expired;
                Security.SecurityRule = SecurityRules.Expired;

                Assert.Equal(SecurityRules.Expired, Security.SecurityRule);
                Assert.Equal(1, seen);
                Assert.Equal(SecurityRules.Normal, last.OldValue);
            }
            finally
            {
                Security.SecurityRuleChanged -= handler;
                // The handler is removed first, so the event that restoring raises isn't counted.
                Security.SecurityRule = SecurityRules.Normal;
            }
        }
    }
}
