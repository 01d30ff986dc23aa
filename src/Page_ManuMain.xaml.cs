/*
 * Main manual-mode menu page. Its constructor hides and disables the EGR button, and enables VGT
 * calibration only for six known turbo names read from
 * Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText. The click handlers navigate by
 * writing a page name into App.ViewPage and then setting MainWindow.SwitchViewPage to true. The
 * VGT control and EGR handlers also set MainWindow.Turbocharger_Selected and EGR_Selected, always
 * leaving one true and the other false.
 */
using System.Windows;
using System.Windows.Controls;


namespace Benchtop_Tester 
{
    /// <summary>
    /// Interaction logic for Page_ManuMain.xaml
    /// </summary>
    public partial class Page_ManuMain : Page
    {
        public Page_ManuMain() 
        {
            InitializeComponent();
            // The EGR button starts both disabled and hidden, so Button_EGRControl_Click cannot be
            // reached from this page as built.
            Button_EGRControl.IsEnabled = false;               //--- Set false to disable EGR Control.
            Button_EGRControl.Visibility = Visibility.Hidden;  //--- Hide EGR Control.

            string valueSelectedTurbo_List = Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText;
            string Turbo_Cummins_HE351VE = "Cummins HE351VE";
            string Turbo_Cummins_HE300VG = "Cummins HE300VG";
            string Turbo_Cummins_Heavy_Duty_Holset = "Cummins Heavy Duty Holset";
            string Turbo_Detroit_Holset = "Detroit Holset";
            string Turbo_JidecoMitsuba = "Jideco/Mitsuba (Hino)";
            string Turbo_JidecoMitsuba_Toyota = "Jideco/Mitsuba (Toyota Coaster)";
            // This is an exact, case-sensitive match against the six names, and any other text,
            // including an empty or null value, leaves calibration disabled. The dropdown text is
            // read only once here, and the list must stay in step with the one in
            // Button_VGTCalibration_Click.
            if(valueSelectedTurbo_List == Turbo_Cummins_HE351VE || valueSelectedTurbo_List == Turbo_Cummins_HE300VG || valueSelectedTurbo_List == Turbo_Cummins_Heavy_Duty_Holset || valueSelectedTurbo_List == Turbo_Detroit_Holset || valueSelectedTurbo_List == Turbo_JidecoMitsuba || valueSelectedTurbo_List == Turbo_JidecoMitsuba_Toyota)
            {
                Button_VGTCalibration.IsEnabled = true;
            }
            else
            {
                Button_VGTCalibration.IsEnabled = false;
            }
        }//public Page_ManuMain()

        private void ButtonRTN_VGTControl_Click(object sender, RoutedEventArgs e)
        {
            // Marks the turbocharger, not EGR, as the active device before requesting the VGT
            // control page.
            MainWindow.EGR_Selected = false;
            MainWindow.Turbocharger_Selected = true;
            App.ViewPage = "Page_VGT_Control";
            MainWindow.SwitchViewPage = true;
        }//private void ButtonRTN_VGTControl_Click(object sender, RoutedEventArgs e)

        private void ButtonDeviceInfo_Click(object sender, RoutedEventArgs e)
        {
            App.ViewPage = "Page_MenuDeviceInfo";
            MainWindow.SwitchViewPage = true;
        }//private void ButtonDeviceInfo_Click(object sender, RoutedEventArgs e)

        private void Button_VGTCalibration_Click(object sender, RoutedEventArgs e)
        {
            string valueSelectedTurbo_List = Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText;
            string Turbo_Cummins_HE351VE = "Cummins HE351VE";
            string Turbo_Cummins_HE300VG = "Cummins HE300VG";
            string Turbo_Cummins_Heavy_Duty_Holset = "Cummins Heavy Duty Holset";
            string Turbo_Detroit_Holset = "Detroit Holset";
            string Turbo_JidecoMitsuba = "Jideco/Mitsuba (Hino)";
            string Turbo_JidecoMitsuba_Toyota = "Jideco/Mitsuba (Toyota Coaster)";
            // Re-reads the dropdown at click time and splits the six names between two pages: the
            // four Cummins/Detroit names go to the Holset page and the two Jideco/Mitsuba names go
            // to the Hino page. For example, "Detroit Holset" selects
            // Page_Calibration_Turbo_Holset. Any other name changes nothing.
            if(valueSelectedTurbo_List == Turbo_Cummins_HE351VE || valueSelectedTurbo_List == Turbo_Cummins_HE300VG || valueSelectedTurbo_List == Turbo_Cummins_Heavy_Duty_Holset || valueSelectedTurbo_List == Turbo_Detroit_Holset)
            {
                App.ViewPage = "Page_Calibration_Turbo_Holset";
                MainWindow.SwitchViewPage = true;                
            }
            else if(valueSelectedTurbo_List == Turbo_JidecoMitsuba || valueSelectedTurbo_List == Turbo_JidecoMitsuba_Toyota)
            {
                App.ViewPage = "Page_Calibration_Turbo_Hino";
                MainWindow.SwitchViewPage = true;
            }
        }//private void Button_VGTCalibration_Click(object sender, RoutedEventArgs e)   

        private void Button_EGRControl_Click(object sender, RoutedEventArgs e)
        {
            // Only swaps the selection flags; unlike the VGT control handler, it sets no view page
            // and does not raise MainWindow.SwitchViewPage.
            MainWindow.Turbocharger_Selected = false;
            MainWindow.EGR_Selected = true;
        }//private void Button_EGRControl_Click(object sender, RoutedEventArgs e)
    }//public partial class Page_ManuMain
}//namespace Benchtop_Tester 
