// Stand-in for the licence server, which can't be had here: it refuses every key, so the licence
// check always fails.
namespace ZALTADOR.General.Utils
{
    /// <summary>
    /// Stand-in for the licence server: it refuses every key.
    /// </summary>
    internal static class LicenseServer
    {
        /// <summary>
        /// Asks the licence server to confirm a product's licence key
        /// </summary>
        /// <param name="product">The product</param>
        /// <param name="licenseKey">The key</param>
        /// <returns>False: the stand-in refuses every key</returns>
        public static bool Confirm(string product, string licenseKey)
        {
            return false;
        }
    }
}
