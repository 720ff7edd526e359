using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ZALTADOR.General.Registry;

namespace ZALTADOR.General.Updater.Client
{
    /// <summary>
    /// Checks the update location for a newer version of the product and downloads its installer.
    /// The update location holds a version file, whose text is the newest version, and the
    /// installer.
    /// </summary>
    public class Updater
    {
        private const string VersionFileName = "version.txt";
        private const string TimestampFileName = "LastUpdateCheck.txt";

        /// <summary>
        /// Checks whether the update location has a newer version than the one installed
        /// </summary>
        /// <param name="onlyOncePerDay">True to skip the check when the timestamp file shows a
        /// check today</param>
        /// <param name="showErrors">True to show a failure to reach the update location in a
        /// message box</param>
        /// <returns>True when a newer version is there; false when it isn't, the check is skipped
        /// or it fails</returns>
        public bool CheckForUpdates(bool onlyOncePerDay, bool showErrors)
        {
            if (onlyOncePerDay && CheckedToday())
            {
                return false;
            }
            try
            {
                string newest;
                using (WebClient client = new WebClient())
                {
                    newest = client.DownloadString(GetUpdateUri(VersionFileName));
                }
                return new Version(newest.Trim()) > new Version(ZALTADORRegistry.Version);
            }
            catch (Exception ex)
            {
                if (showErrors)
                {
                    MessageBox.Show("Could not check for " + ZALTADORRegistry.ProductName + " updates at " +
                        ZALTADORRegistry.UpdateLocation + "\r\n\r\n" + ex.Message, "Update Check Failed",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Copies the installer from the update location into AppPath
        /// </summary>
        /// <returns>True when the installer is in AppPath</returns>
        public bool DownloadUpdates()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(GetUpdateUri(ZALTADORRegistry.UpdateExecutableName),
                        Path.Combine(ZALTADORRegistry.AppPath, ZALTADORRegistry.UpdateExecutableName));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the date and time of the check to the timestamp file in AppPath
        /// </summary>
        public void WriteTimestampFile()
        {
            File.WriteAllText(GetTimestampPath(), DateTime.Now.ToString("o"));
        }

        /// <summary>
        /// Whether the timestamp file shows a check today
        /// </summary>
        private static bool CheckedToday()
        {
            DateTime last;
            string path = GetTimestampPath();
            return File.Exists(path) &&
                DateTime.TryParse(File.ReadAllText(path).Trim(), CultureInfo.InvariantCulture,
                    DateTimeStyles.RoundtripKind, out last) &&
                last.Date == DateTime.Now.Date;
        }

        private static string GetTimestampPath()
        {
            return Path.Combine(ZALTADORRegistry.AppPath, TimestampFileName);
        }

        /// <summary>
        /// Gets the address of a file at the update location
        /// </summary>
        private static Uri GetUpdateUri(string fileName)
        {
            string location = ZALTADORRegistry.UpdateLocation;
            return new Uri(new Uri(location.EndsWith("/") ? location : location + "/"), fileName);
        }
    }
}
