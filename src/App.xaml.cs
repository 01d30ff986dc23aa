/*
 * Holds the software version string and the page-name strings that the page loops check to decide
 * which page is showing, and registers the Syncfusion license when the application starts.
 */
using System.Windows;
using Syncfusion.Licensing;

namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string SoftwareVersion = "1.04";
        internal static string TurboMiniFrameText;
        internal static string ViewPage;
        internal static string ViewLeftPage;

        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
        }
        /// <summary>
        /// Clearing the page names ends any left-frame page loop, because each one runs only while
        /// App.ViewLeftPage equals its own name.
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            TurboMiniFrameText = "";
            ViewPage = "";
            ViewLeftPage = "";
        }
    }
}
