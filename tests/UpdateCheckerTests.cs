/*
 * Exercises the update checker against a product installed in a fresh temporary folder. Its
 * registry key points at a local updates folder that holds version.txt and a Setup.exe whose text
 * is "installer". One test runs UpdateChecker.exe under mono as a separate process. The others
 * call Updater directly and use LastUpdateCheck.txt in the app folder to see whether a check was
 * recorded.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;
using ZALTADOR.General.Registry;
using ZALTADOR.General.Updater.Client;

namespace Tests
{
    /// <summary>
    /// Each test installs the product in a new folder, as its installer would, with an update
    /// location in a folder of this machine, and removes the product's registry key afterwards.
    /// </summary>
    public class UpdateCheckerTests : IDisposable
    {
        private const string Key = @"SOFTWARE\ZALTADOR\SCp21Juniper";
        private string appPath;
        private string updates;

        public UpdateCheckerTests()
        {
            // A GUID-named root keeps each test's app and updates folders apart.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            appPath = Directory.CreateDirectory(Path.Combine(root, "app")).FullName;
            updates = Directory.CreateDirectory(Path.Combine(root, "updates")).FullName;
            File.WriteAllText(Path.Combine(updates, "Setup.exe"), "installer");
            // The update location is the file URI of the updates folder.
            Install("1.2.0", new Uri(updates).AbsoluteUri);
            ZALTADORRegistry.Context = LicenseContext.SCp21Juniper;
        }

        private void Install(string version, string updateLocation)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
            {
                key.SetValue("AppPath", appPath);
                key.SetValue("BinaryDirectory", "bin");
                key.SetValue("ExecutableName", "Main.exe");
                key.SetValue("UpdateExecutableName", "Setup.exe");
                key.SetValue("ProductName", "Product");
                key.SetValue("ApplicationName", "Application");
                key.SetValue("Version", version);
                key.SetValue("UpdateLocation", updateLocation);
                key.Flush();
            }
        }

        public void Dispose()
        {
            // Passing false makes the call succeed silently if the key is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
        }

        private bool Checked()
        {
            return File.Exists(Path.Combine(appPath, "LastUpdateCheck.txt"));
        }

        [Fact]
        public void StartEndsAtTheRefusedLicenceCheck()
        {
            File.WriteAllText(Path.Combine(updates, "version.txt"), "2.0.0");
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateChecker.exe") + "\"");
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                bool ended = process.WaitForExit(60000);
                // A process still running after 60 seconds is killed before the assertion fails,
                // so it does not outlive the test.
                if (!ended)
                    process.Kill();
                Assert.True(ended);
                Assert.Equal(0, process.ExitCode);
            }
            // Even with version 2.0.0 on offer, the run exits with code 0 but records no check and
            // copies no installer.
            Assert.False(Checked());
            Assert.False(File.Exists(Path.Combine(appPath, "Setup.exe")));
        }

        [Fact]
        public void NoNewerVersionGivesFalse()
        {
            // An equal version followed by a trailing newline counts as not newer.
            File.WriteAllText(Path.Combine(updates, "version.txt"), "1.2.0\n");
            Updater updater = new Updater();
            Assert.False(updater.CheckForUpdates(false, false));
            updater.WriteTimestampFile();
            Assert.True(Checked());
        }

        [Fact]
        public void NewerVersionIsDownloaded()
        {
            // 1.10.0 must rank above 1.2.0, so the parts are compared as numbers; compared as
            // text, "1.10" would sort below "1.2".
            File.WriteAllText(Path.Combine(updates, "version.txt"), "1.10.0");
            Updater updater = new Updater();
            Assert.True(updater.CheckForUpdates(false, false));
            Assert.True(updater.DownloadUpdates());
            updater.WriteTimestampFile();
            // Downloading copies Setup.exe into the app folder.
            Assert.Equal("installer", File.ReadAllText(Path.Combine(appPath, "Setup.exe")));
            Assert.True(Checked());

            // Right after the timestamp is written, a call with true as the first argument reports
            // no update, while a call with false still reports one.
            Assert.False(updater.CheckForUpdates(true, false));
            Assert.True(updater.CheckForUpdates(false, false));
        }

        [Fact]
        public void UnreachableUpdateLocationGivesFalse()
        {
            // Rewriting the key points the location at a folder that does not exist; both calls
            // then return false rather than throwing.
            Install("1.2.0", new Uri(Path.Combine(updates, "missing")).AbsoluteUri);
            Updater updater = new Updater();
            Assert.False(updater.CheckForUpdates(false, false));
            Assert.False(updater.DownloadUpdates());
        }
    }
}
