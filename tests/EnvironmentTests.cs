/*
 * Checks the environment data the usage log gathers against registry values that the tests write
 * and remove themselves. One test starts and disposes a UsageLog, then reads back a Startup
 * command and an environment event with machine, version, install time and color scheme. The other
 * test feeds TrialInfo a range of installer times and checks whether the trial has expired and how
 * many days remain. Each test clears InstallTime in a finally block, so a failed assert leaves no
 * value behind for the next test.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Elnerex.UsageLog.Client.Environment;
using Microsoft.Win32;
using Xunit;

namespace Elnerex.UsageLog.Client.Tests
{
    public class EnvironmentTests
    {
        private const string SettingsKey = "Software\\Elnerex\\MindManager\\8\\Settings";
        private const string InstallerKey = "Software\\Elnerex\\MindManager\\8\\Installer";
        private static readonly XNamespace Ns = TestLog.Ns;

        [Fact]
        public void StartLogsTheStartupCommandAndTheMachine()
        {
            TestLog.UseNewFolder();
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(SettingsKey))
            using (RegistryKey userSettings = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                // The version parts are written as DWORDs and expected back as 8.1.345 below;
                // ColorScheme 2 is expected as Black, the MmColorScheme member with that value.
                settings.SetValue("ProductVersionMajor", 8, RegistryValueKind.DWord);
                settings.SetValue("ProductVersionMinor", 1, RegistryValueKind.DWord);
                settings.SetValue("ProductVersionBuild", 345, RegistryValueKind.DWord);
                userSettings.SetValue("ColorScheme", 2, RegistryValueKind.DWord);
            }
            SetInstallTime("2026-12-01 08:30:00");
            try
            {
                UsageLog usageLog = new UsageLog();
                usageLog.Start();
                usageLog.Dispose();
            }
            finally
            {
                // DeleteValue with false does not throw when a value is missing, so the cleanup
                // also works when a value was never written.
                using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(SettingsKey))
                using (RegistryKey userSettings = Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    settings.DeleteValue("ProductVersionMajor", false);
                    settings.DeleteValue("ProductVersionMinor", false);
                    settings.DeleteValue("ProductVersionBuild", false);
                    userSettings.DeleteValue("ColorScheme", false);
                }
                SetInstallTime(null);
            }

            var events = TestLog.ReadEvents();
            // Only the start is driven, so exactly two events are expected: the Startup command
            // first, then the environment.
            Assert.Equal(2, events.Count);
            Assert.Equal("Startup", TestLog.CommandID(events[0]));
            XElement environment = events[1].Element(Ns + "Environment");
            Assert.False(string.IsNullOrEmpty((string)environment.Element(Ns + "OperatingSystem").Element(Ns + "Version")));
            Assert.True((ulong)environment.Element(Ns + "PhysicalMemory").Element(Ns + "Total") > 0);
            Assert.True((ulong)environment.Element(Ns + "HardDisk").Element(Ns + "Total") > 0);
            Assert.NotEmpty(environment.Element(Ns + "Video").Element(Ns + "Displays").Elements(Ns + "Display"));
            XElement mindManager = environment.Element(Ns + "MindManager");
            Assert.Equal("8.1.345", (string)mindManager.Element(Ns + "Version"));
            // The installer time written above is expected back in sortable form ending in Z, so
            // it is read as UTC and not shifted to local time.
            Assert.Equal("2026-12-01T08:30:00Z", (string)mindManager.Element(Ns + "InstallationDate"));
            Assert.Equal("Black", (string)mindManager.Element(Ns + "ColorScheme"));
        }

        [Fact]
        public void TrialFollowsTheInstallTime()
        {
            try
            {
                // Ten days after install the trial is expected to be live with 19 days left;
                // thirty days and an hour after, expired with none; text that does not parse, or
                // no value at all, gives not expired with 0 days.
                Assert.Equal(Tuple.Create(false, 19), ReadTrial(DateTime.UtcNow.AddDays(-10)));
                Assert.Equal(Tuple.Create(true, 0), ReadTrial(DateTime.UtcNow.AddDays(-30).AddHours(-1)));
                Assert.Equal(Tuple.Create(false, 0), ReadTrial("yesterday"));
                Assert.Equal(Tuple.Create(false, 0), ReadTrial(null));
            }
            finally
            {
                SetInstallTime(null);
            }
        }

        private static Tuple<bool, int> ReadTrial(DateTime installTime)
        {
            // Formats with the invariant culture in the yyyy-MM-dd HH:mm:ss pattern that
            // ParseMmRegistryDateTime reads, so the local calendar or separators cannot change the
            // text.
            return ReadTrial(installTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        private static Tuple<bool, int> ReadTrial(string installTime)
        {
            SetInstallTime(installTime);
            TrialInfo trial = new TrialInfo();
            trial.Initialize();
            return Tuple.Create(trial.Expired, trial.DaysRemaining);
        }

        /// <summary>
        /// Writes the installer's InstallTime, or removes it when null.
        /// </summary>
        private static void SetInstallTime(string installTime)
        {
            // CreateSubKey opens the key when it exists and creates it otherwise, so deleting or
            // writing works on a clean registry too.
            using (RegistryKey installer = Registry.LocalMachine.CreateSubKey(InstallerKey))
            {
                if (installTime == null)
                {
                    installer.DeleteValue("InstallTime", false);
                }
                else
                {
                    installer.SetValue("InstallTime", installTime);
                }
            }
        }
    }
}
