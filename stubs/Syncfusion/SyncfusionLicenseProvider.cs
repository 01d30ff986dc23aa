// Licence stand-in for Syncfusion.Licensing, which the NuGet registry here does not serve. It
// accepts no key and keeps none: nothing here counts the program as licensed.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// Takes App's call and does nothing with the key.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
