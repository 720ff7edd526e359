using System;
using ZALTADOR.General.Registry;

namespace ZALTADOR.General.Utils
{
    /// <summary>
    /// The licence check.
    /// </summary>
    public static class Validator
    {
        private static LicenseContext context;

        /// <summary>
        /// The product whose licence is checked
        /// </summary>
        public static LicenseContext Context
        {
            get { return context; }
            set { context = value; }
        }

        /// <summary>
        /// Reads the licence key stored for the product and has the licence server confirm it
        /// </summary>
        /// <returns>True when the licence server confirms the key</returns>
        public static bool Validate()
        {
            string key = ZALTADORRegistry.Read(context, "LicenseKey");
            if (key == "")
            {
                return false;
            }
            return LicenseServer.Confirm(context.ToString(), key);
        }
    }
}
