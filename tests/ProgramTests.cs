/*
 * Runs the NetLaunch program through its assembly entry point with its console output captured,
 * and checks the help text, argument errors, launching one of two applications, adapter filtering,
 * rejection of an unknown mode, the update version file and the Agent list. A static constructor
 * sets up one shared temp folder, the data-folder variable and the current directory before any
 * test runs. Parallel runs are switched off because the tests share these process-wide settings
 * and Console.Out.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NetLaunch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetLaunch.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits, so each test run starts in a fresh folder.
        /// </summary>
        static readonly string temp = Path.Combine(Path.GetTempPath(), "netlaunch-tests-" + Guid.NewGuid().ToString("N"));

        static ProgramTests()
        {
            Directory.CreateDirectory(temp);
            // UnknownModeIsNotSupported expects the settings folder under this path, which keeps
            // test settings out of the user's real data folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(temp, "xdg"));
            // UpdateWritesVersionFile looks for Netlaunch.dcupdate here, in the current directory.
            Directory.SetCurrentDirectory(temp);
        }

        /// <summary>
        /// Swaps Console.Out for a StringWriter, calls Main by reflection and returns what it
        /// printed; Main's return value is ignored.
        /// </summary>
        static string Run(params string[] args)
        {
            TextWriter old = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The args array is wrapped so that Main receives it as its single string[]
                // parameter.
                typeof(Agent).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps Main's exceptions, so the inner one is rethrown for
                // Assert.Throws to match its type.
                throw e.InnerException;
            }
            finally
            {
                // Restores the console even when Main throws.
                Console.SetOut(old);
            }
            return output.ToString();
        }

        [Fact]
        public void HelpPrintsArguments()
        {
            string output = Run("-?");
            Assert.Contains("Arguments:", output);
            Assert.Contains(" -u <application>", output);
        }

        [Fact]
        public void UpOrDownLaunchesExactlyOneWithArguments()
        {
            string fileA = Path.Combine(temp, "up"), fileB = Path.Combine(temp, "down");
            Run("-u", "/usr/bin/touch", "[" + fileA + "]", "-d", "/usr/bin/touch", "[" + fileB + "]");
            // Polls at most 50 times 100 ms, about 5 seconds, until either file appears.
            for (int i = 0; i < 50 && !File.Exists(fileA) && !File.Exists(fileB); i++)
            {
                Thread.Sleep(100);
            }
            // The extra wait gives a second launch time to show up before the XOR asserts that
            // exactly one file exists.
            Thread.Sleep(500);
            Assert.True(File.Exists(fileA) ^ File.Exists(fileB));
        }

        /// <summary>
        /// Only Name and the address are overridden, so IsPhysicalAdaptor must decide from these
        /// two values.
        /// </summary>
        class Adapter : NetworkInterface
        {
            readonly string name, hwid;
            public Adapter(string name, string hwid) { this.name = name; this.hwid = hwid; }
            public override string Name { get { return name; } }
            public override PhysicalAddress GetPhysicalAddress() { return PhysicalAddress.Parse(hwid); }
        }

        /// <summary>
        /// The second and third cases each differ from the first in just the address or just the
        /// name.
        /// </summary>
        [Theory]
        [InlineData("eth0", "001122334455", true)]
        [InlineData("eth1", "000C29123456", false)]
        [InlineData("Bluetooth Network", "001122334455", false)]
        public void OnlyPhysicalAdaptersCount(string name, string hwid, bool counts)
        {
            Assert.Equal(counts, Prefs.IsPhysicalAdaptor(new Adapter(name, hwid)));
        }

        [Fact]
        public void UnknownModeIsNotSupported()
        {
            Assert.Throws<NotSupportedException>(() => Run("-mode", "1", "-u", "/usr/bin/true"));

            // Deletes the stored settings so loadprefs starts from defaults.
            string settings = Path.Combine(temp, "xdg", "Briteto", "NetLaunch");
            if (Directory.Exists(settings))
            {
                Directory.Delete(settings, true);
            }
            try
            {
                Prefs.loadprefs();
                Prefs.SetInt("defaultMode", 1);
                Assert.Throws<NotSupportedException>(() => Run("-u", "/usr/bin/true"));

                // WriteAllText needs the folder, which loadprefs or SetInt must have recreated.
                File.WriteAllText(Path.Combine(settings, "Settings.xml"), "<Settings><intValue name=\"defaultMode\">1</intValue></Settings>");
                Assert.Throws<NotSupportedException>(() => Run("-u", "/usr/bin/true"));
            }
            finally
            {
                // Removes the mode so later tests read defaults.
                File.Delete(Path.Combine(settings, "Settings.xml"));
            }
        }

        [Fact]
        public void UpdateWritesVersionFile()
        {
            Run("--update");
            string text = File.ReadAllText(Path.Combine(temp, "Netlaunch.dcupdate"));
            string version = typeof(Agent).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            // Only dotted numbers like "1.2.3" pass, so a version with any suffix fails here.
            Assert.Matches(@"^\d+(\.\d+)+$", version);
            Assert.Contains("<Version>" + version + "</Version>", text);
        }

        [Fact]
        public void UnknownArgumentIsReported()
        {
            Assert.Contains("'-x' not a valid argument.", Run("-x"));
        }

        [Fact]
        public void AgentListsAddedApps()
        {
            using (Agent agent = new Agent())
            {
                agent.Show();
                Assert.Equal("Warning, nonfunctional GUI", agent.Controls["lblStatus"].Text);
                Assert.True(agent.addApp("a", "/bin/a", "-x", true));
                Assert.True(agent.addApp("b", "/bin/b", "", false));
                ListView list = (ListView)agent.Controls["lvApps"];
                Assert.Equal(View.Details, list.View);
                // The last cell is the bool passed to addApp, shown as Up or Down.
                Assert.Equal(new[] { "a", "/bin/a", "-x", "Up" }, Cells(list.Items[0]));
                Assert.Equal(new[] { "b", "/bin/b", "", "Down" }, Cells(list.Items[1]));
            }
        }

        static string[] Cells(ListViewItem item)
        {
            string[] cells = new string[item.SubItems.Count];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = item.SubItems[i].Text;
            }
            return cells;
        }
    }
}
