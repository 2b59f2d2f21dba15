/*
 * Exercises host-level services against a runtime built once per process. The services tested are
 * the screen lock window, the self-test report written when the host finishes loading, the path
 * collection of G, path metadata and log publishing to subscribed clients. HostRuntime creates
 * temp boot, default, oem and active folders and registers an IRunTimeEnv naming them. It then
 * builds a Runtime whose Setting reads that environment. Tests that depend on those folders touch
 * HostRuntime.Root first so this setup has run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework.MessageCenter;
using LogPubMessageEx = Bravevia.Phoenix.Messages.LogPubMessageEx;
using LogNode = Bravevia.Phoenix.Messages.LogNode;
using SubUnSubLogReqMessage = Bravevia.Phoenix.Messages.SubUnSubLogReqMessage;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

// Runtime.Instance, ServiceProducer and G are process-wide: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bravevia.Phoenix.Framework.Tests
{
    public class Tool
    {
        [Attr(Name = "Tool length", Unit = "mm", Check = "L>=0")]
        [Attr("Precision", "3")]
        [Dyn]
        public double Length { get; set; } = 42.5;

        /// <summary>
        /// Returns the same object, giving the collector a cycle to detect.
        /// </summary>
        public Tool Self => this;

        /// <summary>
        /// The test sets one real Tool and one null entry, so the walk meets both.
        /// </summary>
        public Tool[] Pockets { get; set; }
    }

    /// <summary>The runtime a host creates (its Setting over folders of its own), made once per test process.</summary>
    internal static class HostRuntime
    {
        private class TestRuntime : Runtime { }

        /// <summary>
        /// Lazy runs the setup at most once, on the first read of Root, and later tests share the
        /// folders and runtime it makes.
        /// </summary>
        private static readonly Lazy<string> root = new Lazy<string>(() =>
        {
            var dir = Path.Combine(Path.GetTempPath(), "fwhost-" + Guid.NewGuid().ToString("N"));
            var env = new TestEnv();
            env.BootDir = Path.Combine(dir, "boot");
            env.DefaultConfigDir = Path.Combine(dir, "default");
            env.OEMConfigDir = Path.Combine(dir, "oem");
            env.ActiveConfigDir = Path.Combine(dir, "active");
            foreach (var d in new[] { env.BootDir, env.DefaultConfigDir, env.OEMConfigDir, env.ActiveConfigDir })
                Directory.CreateDirectory(d);
            // App.cfg in boot carries version 3.2.1, which the self-test later copies into the
            // active folder's Config.cfg.
            File.WriteAllText(Path.Combine(env.BootDir, "App.cfg"), "<App><Name>MelroRix</Name><Version>3.2.1</Version></App>");
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(env).BuildServiceProvider();
            // The assertion checks that Setting took its folders from the IRunTimeEnv just
            // registered in ServiceProducer.
            var runtime = new TestRuntime { Setting = new Setting() };
            Assert.Equal(env.BootDir, runtime.Setting.BootDir);
            return dir;
        });

        public static string Root => root.Value;
    }

    public class HostJobTests
    {
        /// <summary>
        /// Finds the lock window by its type name and returns null when none is open.
        /// SingleOrDefault throws if two are open at once, so the tests also require a single
        /// window.
        /// </summary>
        private static Form LockWindow => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().Name == "InnerLockForm");

        [Fact]
        public void ScreenLockShowsTheNewestLockUntilEachIsClosed()
        {
            int first = LockForm.Show("Reading absolute positions");
            // This overload's first argument is the unlock key text; null gives a lock with no
            // key.
            int second = LockForm.Show(null, -1, "Updating firmware");

            Assert.NotEqual(first, second);
            // The window shows the newest lock's text and goes back to the older one when the
            // newer is closed.
            Assert.Equal("Updating firmware", LockWindow.Text);
            LockForm.Close(second);
            Assert.Equal("Reading absolute positions", LockWindow.Text);
            // Closing an id that is already closed is expected to do nothing.
            LockForm.Close(second);
            LockForm.Close(first);
            Assert.Null(LockWindow);
        }

        [Fact]
        public void OnlyTheHotKeyOfTheNewestLockUnlocksIt()
        {
            int id = LockForm.Show("Control+L", -1, "Locked");
            // OnKeyUp is protected on Control, so it is called through reflection to simulate a
            // key release on the window.
            var keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);

            keyUp.Invoke(LockWindow, new object[] { new KeyEventArgs(Keys.L) });
            Assert.NotNull(LockWindow);
            // Plain L leaves the lock up, and only Control+L, as given in Show, closes it.
            keyUp.Invoke(LockWindow, new object[] { new KeyEventArgs(Keys.Control | Keys.L) });
            Assert.Null(LockWindow);
            LockForm.Close(id);
        }

        [Fact]
        public void SelfTestEntriesAreReportedOnceTheHostHasLoaded()
        {
            // Reading Root ensures the runtime and its active folder exist before the report is
            // written there.
            var active = Path.Combine(HostRuntime.Root, "active");

            POST.AddSelfTestInfo("Ports", SelfTestLogLevel.Error, new SelfTestLogInfo { Path = "bitport.xml", Context = "root <Ports> missing" });
            POST.AddSelfTestInfo("Ports", SelfTestLogLevel.Warn, new SelfTestLogInfo { Path = "Y1", Context = "mapped twice" });
            // Info entries are recorded but must not reach the report.
            POST.AddSelfTestInfo("Ports", SelfTestLogLevel.Info, new SelfTestLogInfo { Path = "Y2", Context = "not reported" });
            // Sending this message is what makes POST write its report and sync the configuration
            // version.
            Messenger.Default.Send(CoreMessage.HOST_LOAD_COMPLETE);

            var report = File.ReadAllText(Path.Combine(active, "_Diagnostics", "POST.html"));
            // The context text appears HTML-escaped in the report.
            Assert.Contains("root &lt;Ports&gt; missing", report);
            Assert.Contains("mapped twice", report);
            Assert.DoesNotContain("not reported", report);
            // The active configuration had no Config.cfg: it was written with the program's version.
            Assert.Equal("3.2.1", XElement.Load(Path.Combine(active, "Config.cfg")).Element("Version").Value);
            Assert.False(POST.NeedSynVersion);
        }

        [Fact]
        public void CollectWritesEveryAddressablePathOfG()
        {
            var boot = Path.Combine(HostRuntime.Root, "boot");
            var tool = new Tool { Pockets = new[] { new Tool(), null } };
            Phoenix.SetObject("G.GcTool", tool);

            GCollection.Collect();

            // The collected document is written into the boot folder under the name held by
            // GCollection.PhoenixXml.
            var xml = XElement.Load(Path.Combine(boot, GCollection.PhoenixXml));
            // Only elements tagged Property are kept, and their Path attribute is the full dotted
            // path with array indexes.
            var paths = xml.DescendantsAndSelf().Where(e => (string)e.Attribute("Tag") == "Property").Select(e => (string)e.Attribute("Path")).ToList();
            Assert.Contains("Phoenix.G.GcTool.Length", paths);
            Assert.Contains("Phoenix.G.GcTool.Pockets[0].Length", paths);
            // The collected path is accepted back by Phoenix.GetObject and reads the pocket Tool's
            // default 42.5.
            Assert.Equal(42.5, Phoenix.GetObject(paths.Single(p => p.EndsWith("Pockets[0].Length"))));
            // A member that leads back to an object being walked is listed but not walked again.
            Assert.Contains("Phoenix.G.GcTool.Self", paths);
            Assert.DoesNotContain("Phoenix.G.GcTool.Self.Length", paths);
        }

        [Fact]
        public void MetaDataOfAPathComesFromItsAttributes()
        {
            Phoenix.SetObject("G.MetaTool", new Tool());
            // Finds the single type in the Phoenix assembly exposed as the IPhoenix singleton. It
            // is created with non-public constructors allowed.
            var type = typeof(Phoenix).Assembly.GetTypes().Single(t => t.GetCustomAttributes<ExposedSingletonAttribute>(false).Any(a => a.ServiceType == typeof(IPhoenix)));
            var phoenix = (IPhoenix)Activator.CreateInstance(type, true);

            var meta = phoenix.GetMetaData("G.MetaTool.Length");

            Assert.Equal("Tool length", meta.Name);
            Assert.Equal("mm", meta.Unit);
            Assert.Equal("L>=0", meta.CheckStr);
            // Precision is given as the string 3 on the Attr and read back as the number 3. Mode
            // is PPM_DYN because Length is marked [Dyn].
            Assert.Equal(3, meta.Precision);
            Assert.Equal(PhoenixPropertyMode.PPM_DYN, meta.Mode);
            // Unlike AttrService, which returns null for a missing member, metadata lookup throws.
            Assert.Throws<ArgumentException>(() => phoenix.GetMetaData("G.MetaTool.NoSuchMember"));
        }

        [Fact]
        public void LogEntriesArePublishedToASubscribedClientOnly()
        {
            var processor = new SubUnSubLogProcessor(CoreServer.Instance);
            var published = new System.Collections.Generic.List<LogNode>();
            ClientNode node;

            // Subscribing under the topic fwlog registers a client node with CoreServer. The reply
            // carries the request's Id.
            var rep = processor.Process(new SubUnSubLogReqMessage { Id = "s1", Topic = "fwlog" }, null);
            Assert.Equal("s1", rep.Id);
            Assert.True(CoreServer.Instance.FindClient("fwlog", out node));
            node.Published += (s, e) => published.AddRange(((LogPubMessageEx)e.Message).Logs);
            LogService.Log.Warning("spindle overload", "HostJobTests");
            // Entries are published when the node is updated, so Update is called after each
            // write.
            node.Update();
            Assert.Contains(published, l => l.Text == "spindle overload" && l.Source == "HostJobTests");

            published.Clear();
            // Sending the same topic with PublishingLogEnabled false unsubscribes it. The node
            // found earlier is still updated, and it must publish nothing.
            processor.Process(new SubUnSubLogReqMessage { Topic = "fwlog", PublishingLogEnabled = false }, null);
            LogService.Log.Warning("after unsubscribe", "HostJobTests");
            node.Update();
            Assert.Empty(published);
        }
    }
}
