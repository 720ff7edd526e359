using System;
using Microsoft.Win32;

namespace ZALTADOR.General.Registry
{
    /// <summary>
    /// The licensed products; each has its own registry key.
    /// </summary>
    public enum LicenseContext
    {
        SCp21Juniper
    }

    /// <summary>
    /// Reads what the product's installer wrote to the registry key of the product that Context
    /// names: HKEY_LOCAL_MACHINE\SOFTWARE\ZALTADOR\ followed by the product's name.
    /// </summary>
    public static class ZALTADORRegistry
    {
        private static LicenseContext context;

        /// <summary>
        /// The product whose registry key is read
        /// </summary>
        public static LicenseContext Context
        {
            get { return context; }
            set { context = value; }
        }

        /// <summary>
        /// The folder the product is installed in
        /// </summary>
        public static string AppPath
        {
            get { return Read(context, "AppPath"); }
        }

        /// <summary>
        /// The folder, under AppPath, of the product's binaries
        /// </summary>
        public static string BinaryDirectory
        {
            get { return Read(context, "BinaryDirectory"); }
        }

        /// <summary>
        /// The file name of the main program, in AppPath
        /// </summary>
        public static string ExecutableName
        {
            get { return Read(context, "ExecutableName"); }
        }

        /// <summary>
        /// The file name of the update installer
        /// </summary>
        public static string UpdateExecutableName
        {
            get { return Read(context, "UpdateExecutableName"); }
        }

        /// <summary>
        /// The product's name
        /// </summary>
        public static string ProductName
        {
            get { return Read(context, "ProductName"); }
        }

        /// <summary>
        /// The name of the application that the launcher returns to
        /// </summary>
        public static string ApplicationName
        {
            get { return Read(context, "ApplicationName"); }
        }

        /// <summary>
        /// The installed version, such as 1.2.0
        /// </summary>
        public static string Version
        {
            get { return Read(context, "Version"); }
        }

        /// <summary>
        /// The URL of the folder that updates are published in: an http address or a folder's
        /// file:// address
        /// </summary>
        public static string UpdateLocation
        {
            get { return Read(context, "UpdateLocation"); }
        }

        /// <summary>
        /// Gets the name of a product's key under HKEY_LOCAL_MACHINE
        /// </summary>
        /// <param name="c">The product</param>
        /// <returns>The key's name</returns>
        private static string GetKeyName(LicenseContext c)
        {
            return @"SOFTWARE\ZALTADOR\" + c;
        }

        /// <summary>
        /// Reads a value of a product's key
        /// </summary>
        /// <param name="c">The product</param>
        /// <param name="name">The value's name</param>
        /// <returns>The value, empty when there is none</returns>
        internal static string Read(LicenseContext c, string name)
        {
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKeyName(c)))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }
    }
}
