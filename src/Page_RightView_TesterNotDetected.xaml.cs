/*
 * Code-behind for several right-side view pages, all of which only load their XAML except the
 * Holset actuator data page. That page starts a worker thread in its constructor. For as long as
 * App.TurboMiniFrameText equals the page's own name, the thread copies six actuator values from
 * Class_Files.Actuator_Selection_Control_Turbo into text blocks through the page's Dispatcher,
 * roughly every 10 ms.
 */
using System.Windows;
using System.Windows.Controls;


namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TesterNotDetected.xaml
    /// </summary>
    public partial class Page_TesterNotDetected : Page
    {
        public Page_TesterNotDetected()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester


//-------------------------------------------Turbo-Frames----------------------------------------


//------------------------------------------------------------------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TurbominiFrame_Blank.xaml
    /// </summary>
    public partial class Page_TurbominiFrame_Blank : Page
    {
        public Page_TurbominiFrame_Blank()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester
//------------------------------------------------------------------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TurbominiFrame_HellaRange1.xaml
    /// </summary>
    public partial class Page_TurbominiFrame_HellaRange1 : Page
    {
        public Page_TurbominiFrame_HellaRange1()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester
//------------------------------------------------------------------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TurbominiFrame_HellaRange2.xaml
    /// </summary>
    public partial class Page_TurbominiFrame_HellaRange2 : Page
    {
        public Page_TurbominiFrame_HellaRange2()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester
//------------------------------------------------------------------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TurbominiFrame_HolsetActuatorData.xaml
    /// </summary>
    public partial class Page_HolsetActuatorData : Page
    {
        public Page_HolsetActuatorData()
        {
            InitializeComponent();
            // A new Thread with default settings is a foreground thread, so it keeps running until
            // the loop condition in HolsetUpdate fails, whether or not the page is still
            // displayed.
            System.Threading.Thread HolsetUpdateThread = new System.Threading.Thread(HolsetUpdate);
            HolsetUpdateThread.Start();
        }
        //---
        public void HolsetUpdate()
        {
            // The loop depends only on App.TurboMiniFrameText. If the value is not
            // "Page_HolsetActuatorData" when the thread starts, the method returns at once, and
            // once another frame name is stored the loop ends after its current pass.
            while (App.TurboMiniFrameText == "Page_HolsetActuatorData")
            {
                // The text blocks belong to the UI thread, so updates are queued on the
                // Dispatcher. InvokeAsync does not wait, so the loop queues a new update every
                // pass whether or not earlier ones have run.
                Dispatcher.InvokeAsync(() =>
                {
                    // Each value is shown with a leading space through string concatenation, so a
                    // null source value displays as just the space.
                    Textblock_FirmwareVersion.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_Firmware;
                    Textblock_Maxtime.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_MaxTemp;
                    Textblock_OpTime.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_Operational_Time;                    
                    Textblock_Partnumber.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_PartNumber;
                    Textblock_Powercycles.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_Powercycles;
                    Textblock_SerialNumber.Text = " " + Class_Files.Actuator_Selection_Control_Turbo.Turbo_Serialnumber;
                });
                // The 10 ms sleep caps refreshes at about 100 per second.
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}//namespace Benchtop_Tester
//------------------------------------------------------------------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_TurbominiFrame_SelectTurbo.xaml
    /// </summary>
    public partial class Page_TurbominiFrame_SelectTurbo : Page
    {
        public Page_TurbominiFrame_SelectTurbo()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester
//------------------------------------------------------------------------------------------------    


//-------------------------------------------Turbo-Frames----------------------------------------
namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_USBNotConnected.xaml
    /// </summary>
    public partial class Page_USBNotConnected : Page
    {
        public Page_USBNotConnected()
        {
            InitializeComponent();
        }
    }
}//namespace Benchtop_Tester
