/*
 * Tests how options are built from an interface over a list of configuration directories. Each
 * test writes Settings files into fresh temp folders, hands the folders to
 * ConfigService.Initialize in order, and builds an IPortOptions proxy for App.Port. Reads take the
 * value from the last folder that has it, then the interface's Option default, then the type's
 * default. Writes go to the last folder. The service state is process-wide, so Dispose resets it
 * with Initialize(null).
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.ConfigService;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public interface IUserOptions
    {
        string Level { get; }
    }

    public interface IPortOptions
    {
        [Option(DefaultValue = true)]
        bool Enable { get; set; }

        [Option(DefaultValue = "")]
        string DefaultType { get; set; }

        int Retries { get; }

        IConfigArray<string> Levels { get; }

        IConfigSets<IUserOptions> Users { get; }

        void Execute();
    }

    public class ConfigServiceTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance under xUnit, so each test gets a separate root folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "fwcfg-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Resetting first leaves no later test pointing at folders that are about to be
            // deleted.
            ConfigService.ConfigService.Initialize(null);
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        /// <summary>
        /// The settings fragment is wrapped as Settings/App/Port, which matches the App.Port path
        /// that Build is given. A null fragment leaves an empty folder with no file.
        /// </summary>
        private string Dir(string name, string settings)
        {
            var dir = Path.Combine(root, name);
            Directory.CreateDirectory(dir);
            if (settings != null)
                File.WriteAllText(Path.Combine(dir, ConfigService.ConfigService.FILE_NAME), "<Settings><App><Port>" + settings + "</Port></App></Settings>");
            return dir;
        }

        [Fact]
        public void OptionsComeFromTheLastDirectoryThatHasThemElseFromTheirDefault()
        {
            var boot = Dir("boot", "<Retries>3</Retries><DefaultType>NPN</DefaultType><Levels><L>Manufacturer</L><L>Operator</L></Levels>"
                + "<Users><Admin><Level>Manufacturer</Level></Admin><Op><Level>Operator</Level></Op></Users>");
            var active = Dir("active", "<DefaultType>PNP</DefaultType>");
            // The order is boot, an empty oem folder, then active, and a folder listed later wins
            // over an earlier one.
            ConfigService.ConfigService.Initialize(new[] { boot, Dir("oem", null), active });

            var options = ConfigService.ConfigService.Build<IPortOptions>("App.Port");

            // No folder sets Enable, so it comes from the Option default. DefaultType comes from
            // active (PNP over boot's NPN), and Retries comes from boot (3).
            Assert.True(options.Enable);
            Assert.Equal("PNP", options.DefaultType);
            Assert.Equal(3, options.Retries);
            // Levels are read as the element values in document order, and Users are keyed by the
            // element names Admin and Op.
            Assert.Equal(new[] { "Manufacturer", "Operator" }, options.Levels.ToArray());
            Assert.Equal(new[] { "Admin", "Op" }, options.Users.ToArray());
            Assert.Equal("Operator", options.Users["Op"].Level);
            // A method on the options interface isn't backed by configuration, so calling it
            // throws.
            Assert.Throws<NotSupportedException>(() => options.Execute());
        }

        [Fact]
        public void WrittenOptionGoesToTheLastDirectoryAndReadsBack()
        {
            var boot = Dir("boot", "<Enable>true</Enable>");
            var active = Dir("active", null);
            ConfigService.ConfigService.Initialize(new[] { boot, active });

            ConfigService.ConfigService.Build<IPortOptions>("App.Port").Enable = false;

            Assert.False(ConfigService.ConfigService.Build<IPortOptions>("App.Port").Enable);
            // active had no settings file, so the write creates one. The bool is stored through
            // its ToString as False, and boot keeps its own value.
            Assert.Contains("<Enable>False</Enable>", File.ReadAllText(Path.Combine(active, ConfigService.ConfigService.FILE_NAME)));
            Assert.Contains("<Enable>true</Enable>", File.ReadAllText(Path.Combine(boot, ConfigService.ConfigService.FILE_NAME)));
        }

        [Fact]
        public void WithoutDirectoriesEveryOptionHasItsDefault()
        {
            ConfigService.ConfigService.Initialize(null);

            var options = ConfigService.ConfigService.Build<IPortOptions>("App.Port");

            Assert.True(options.Enable);
            // Retries has no Option default, so it reads as int's 0. The collection is empty
            // rather than null.
            Assert.Equal(0, options.Retries);
            Assert.Equal(0, options.Levels.Count);
            // With no directories there is nowhere to write, so a set throws.
            Assert.Throws<InvalidOperationException>(() => options.Enable = false);
        }
    }
}
