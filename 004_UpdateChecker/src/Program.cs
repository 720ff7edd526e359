/*
 * Sets the registry license context, shares it with the validator, and goes on only if validation
 * passes. If the update executable already exists in the binary directory, it launches the main
 * product executable from the application path instead of checking for updates. Otherwise an
 * Updater checks for and downloads updates, writes a timestamp file, and offers to start the
 * update executable from the application path. Launch failures are shown in an error box with the
 * full exception text.
 */
using System;
using System.Windows.Forms;
using ZALTADOR.General.Updater.Client;
using ZALTADOR.General.Registry;
using System.Diagnostics;
using System.IO;

namespace UpdateChecker
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ZALTADORRegistry.Context = LicenseContext.SCp21Juniper;

            // The validator gets its context from the registry, so this copy must come after the
            // registry context is set.
            ZALTADOR.General.Utils.Validator.Context = ZALTADORRegistry.Context;
            if (ZALTADOR.General.Utils.Validator.Validate())
            {
                // Nested Combine joins three parts; this path is only tested for existence, never
                // launched.
                string checkPath = Path.Combine(Path.Combine(ZALTADORRegistry.AppPath , ZALTADORRegistry.BinaryDirectory ), ZALTADORRegistry.UpdateExecutableName);
                if (File.Exists(checkPath))
                {
                    try
                    {
                        Process.Start(Path.Combine(ZALTADORRegistry.AppPath, ZALTADORRegistry.ExecutableName));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to run " + ZALTADORRegistry.ProductName + "!\r\n\r\n" + ex.ToString(), "Update Failed",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {

                    bool alwaysShow = true;
                    var upd = new Updater();
                    if (upd.CheckForUpdates(false, true))
                    {
                        if (upd.DownloadUpdates())
                        {
                            // Written after a successful download but before the prompt, so
                            // declining the install still records the timestamp.
                            upd.WriteTimestampFile();
                            if (MessageBox.Show("Updates have been downloaded for MoCura. Close MoCura and install now?",
                                                    "Install Updates", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {
                                    // Main returns right after Process.Start, so this program does
                                    // not wait for the update to finish.
                                    Process.Start(Path.Combine(ZALTADORRegistry.AppPath, ZALTADORRegistry.UpdateExecutableName));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Failed to run " + ZALTADORRegistry.ProductName + " update!\r\n\r\n" + ex.ToString(), "Update Failed",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    else if (alwaysShow)
                    {
                        // The timestamp is also written when no updates are found, so only a
                        // failed download leaves it unwritten.
                        upd.WriteTimestampFile();
                        MessageBox.Show("No MoCura updates are currently available.\r\n\r\nReturning to " + ZALTADORRegistry.ApplicationName + ".",
                                                "MoCura -- No Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
        }
    }
}
