/*
 * Loads the add-in manifests from the test assembly's directory and builds the DatumDelete command
 * of the Absolute main menu through a menu descriptor. It runs the command on two channels that
 * each hold one axis of the shared Axes instance. Both axes are activated and given encoder type 1
 * and a NonCycle of 5 before the command is asked whether it is enabled. The test then expects the
 * base pulse to be invalid on both axes. The current channel owns only the first axis, so the
 * command must reach the axes of the other channel as well.
 */
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.Core;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The absolute-encoder datum menus (043).</summary>
    public class AbsoluteTests
    {
        /// <summary>A channel over the given axes.</summary>
        class AxesChannel : Channel
        {
            /// <summary>
            /// Index and Axes are set directly, so each channel reports exactly the axes the test
            /// passes in.
            /// </summary>
            public AxesChannel(string name, int index, params Axis[] axes) : base(name)
            {
                Index = index;
                Axes = axes;
            }
        }

        [Fact]
        public void DeleteDatumClearsTheListedAxesOfEveryChannel()
        {
            TestHost.Start();
            // Clearing first means the tree holds only the manifests of this directory.
            AddInTree.Clear();
            AddInTree.LoadDirectory(Path.GetDirectoryName(typeof(AbsoluteTests).Assembly.Location));
            Codon codon = AddInTree.GetTreeNode("/SharpDevelop/Workbench/MainMenu/Absolute").Codons.Single(c => c.Id == "DatumDelete");
            // The descriptor creates the command the way the menu would, so its conditions and
            // class come from the codon.
            var command = (AbstractCheckableMenuCommand)new MenuItemDescriptor(null, codon, new object[0], codon.Conditions).CreateCommand();

            // Two channels, one axis each: axis Y is the first axis of the second channel.
            Axes axes = Axes.Instance;
            Phoenix.SetObject("G.Axes", axes);
            var channels = new Channels();
            channels[0] = new AxesChannel("A0", 0, axes[0]);
            channels[1] = new AxesChannel("A1", 1, axes[1]);
            Phoenix.SetObject("G.Channels", channels);
            NcTune.Delegate.ChannelManager.CurrentChannel = channels[0];
            foreach (Axis axis in new[] { axes[0], axes[1] })
            {
                axis.Activated = true;
                axis.EncoderType = 1;
                axis.NonCycle = 5;
            }

            Assert.True(command.IsEnabled);
            command.Run();
            Assert.False(axes[0].IsBasePulseValid);
            Assert.False(axes[1].IsBasePulseValid);
        }
    }
}
