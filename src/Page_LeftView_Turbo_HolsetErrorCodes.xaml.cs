/*
 * Left-frame page that lists up to four Holset actuator fault messages. While App.ViewLeftPage
 * names this page, a thread queues a refresh every 100 ms. Each refresh turns each of the four
 * Modbus fault registers into text for its own text block. MainWindow shows this page only while
 * fault register 1 is above zero, and ends the loop by changing the page name.
 */
using System.Threading;
using System.Windows.Controls;

namespace Benchtop_Tester
{
    public partial class Page_LeftView_Turbo_HolsetErrorCodes : Page
    {
        /// <summary>
        /// The thread starts after InitializeComponent, so the text blocks exist when the first
        /// queued refresh runs.
        /// </summary>
        public Page_LeftView_Turbo_HolsetErrorCodes()
        {
            InitializeComponent();
            Thread Page_LeftView_Turbo_HolsetErrorCodes_Thread = new Thread(Holset_Error_Thread);
            Page_LeftView_Turbo_HolsetErrorCodes_Thread.Start();
        }
        /// <summary>
        /// Runs on a worker thread, and only the dispatcher closure touches controls. It polls
        /// every 100 ms, slower than the 10 ms loop of the data view.
        /// </summary>
        public void Holset_Error_Thread()
        {
            while (App.ViewLeftPage == "Page_LeftView_Turbo_HolsetErrorCodes")
            {
                Dispatcher.InvokeAsync(() =>
                {
                    // Slot 1 is the only slot with a message for codes 0 and 255; the other slots
                    // stay blank for those. Because MainWindow shows this page when register 1 is
                    // above zero, a value of 255 brings the page up with the no-errors line. A
                    // code that is not listed, such as 3, clears the slot. For example, registers
                    // 0, 5, 9 and 255 show "No Errors Detected", "Actuator Calibration Error",
                    // "Turbo Cartridge Not Detected" and a blank line.
                    switch (Class_Files.Modbus_DataConversion.Modbus_TurboFault_1)
                    {
                        default: TextblockHolsetError1.Text = ""; break;
                        case 0:
                        case 255: TextblockHolsetError1.Text = "No Errors Detected"; break;
                        case 4: TextblockHolsetError1.Text = "Unknown Error"; break;
                        case 5: TextblockHolsetError1.Text = "Actuator Calibration Error"; break;
                        case 8: TextblockHolsetError1.Text = "Unknown Error"; break;
                        // Unlike slots 2 to 4, code 9 leaves slot 1 empty.
                        case 9: TextblockHolsetError1.Text = ""; break;
                        case 11: TextblockHolsetError1.Text = "Actuator Is Not Calibrated"; break;
                        case 15: TextblockHolsetError1.Text = "Actuator Under Voltage"; break;
                        case 16: TextblockHolsetError1.Text = "Actuator Over Voltage"; break;
                        case 17: TextblockHolsetError1.Text = "Actuator Is Not Calibrated"; break;
                        case 22: TextblockHolsetError1.Text = "Turbo Cartridge Gear misaligned"; break;
                        case 23: TextblockHolsetError1.Text = "Actuator BIT Failure (Press Reset, If Fault Doesnt Clear Replace Actuator)"; break;
                    }
                    // Slots 2 to 4 share one table, so the same code shows the same text in each.
                    // A new code has to be added to all three switches, and to slot 1 if it should
                    // show there too.
                    switch (Class_Files.Modbus_DataConversion.Modbus_TurboFault_2)
                    {
                        default: TextblockHolsetError2.Text = ""; break;
                        case 0:
                        case 255: TextblockHolsetError2.Text = ""; break;
                        case 4: TextblockHolsetError2.Text = "Unknown Error"; break;
                        case 5: TextblockHolsetError2.Text = "Actuator Calibration Error"; break;
                        case 8: TextblockHolsetError2.Text = "Unknown Error"; break;
                        case 9: TextblockHolsetError2.Text = "Turbo Cartridge Not Detected"; break;
                        case 11: TextblockHolsetError2.Text = "Actuator Is Not Calibrated"; break;
                        case 15: TextblockHolsetError2.Text = "Actuator Under Voltage"; break;
                        case 16: TextblockHolsetError2.Text = "Actuator Over Voltage"; break;
                        case 17: TextblockHolsetError2.Text = "Actuator Is Not Calibrated"; break;
                        case 22: TextblockHolsetError2.Text = "Turbo Cartridge Gear misaligned"; break;
                        case 23: TextblockHolsetError2.Text = "Actuator BIT Failure (Press Reset, If Fault Doesnt Clear Replace Actuator)"; break;
                    }
                    switch (Class_Files.Modbus_DataConversion.Modbus_TurboFault_3)
                    {
                        default: TextblockHolsetError3.Text = ""; break;
                        case 0:
                        case 255: TextblockHolsetError3.Text = ""; break;
                        case 4: TextblockHolsetError3.Text = "Unknown Error"; break;
                        case 5: TextblockHolsetError3.Text = "Actuator Calibration Error"; break;
                        case 8: TextblockHolsetError3.Text = "Unknown Error"; break;
                        case 9: TextblockHolsetError3.Text = "Turbo Cartridge Not Detected"; break;
                        case 11: TextblockHolsetError3.Text = "Actuator Is Not Calibrated"; break;
                        case 15: TextblockHolsetError3.Text = "Actuator Under Voltage"; break;
                        case 16: TextblockHolsetError3.Text = "Actuator Over Voltage"; break;
                        case 17: TextblockHolsetError3.Text = "Actuator Is Not Calibrated"; break;
                        case 22: TextblockHolsetError3.Text = "Turbo Cartridge Gear misaligned"; break;
                        case 23: TextblockHolsetError3.Text = "Actuator BIT Failure (Press Reset, If Fault Doesnt Clear Replace Actuator)"; break;
                    }
                    switch (Class_Files.Modbus_DataConversion.Modbus_TurboFault_4)
                    {
                        default: TextblockHolsetError4.Text = ""; break;
                        case 0:
                        case 255: TextblockHolsetError4.Text = ""; break;
                        case 4: TextblockHolsetError4.Text = "Unknown Error"; break;
                        case 5: TextblockHolsetError4.Text = "Actuator Calibration Error"; break;
                        case 8: TextblockHolsetError4.Text = "Unknown Error"; break;
                        case 9: TextblockHolsetError4.Text = "Turbo Cartridge Not Detected"; break;
                        case 11: TextblockHolsetError4.Text = "Actuator Is Not Calibrated"; break;
                        case 15: TextblockHolsetError4.Text = "Actuator Under Voltage"; break;
                        case 16: TextblockHolsetError4.Text = "Actuator Over Voltage"; break;
                        case 17: TextblockHolsetError4.Text = "Actuator Is Not Calibrated"; break;
                        case 22: TextblockHolsetError4.Text = "Turbo Cartridge Gear misaligned"; break;
                        case 23: TextblockHolsetError4.Text = "Actuator BIT Failure (Press Reset, If Fault Doesnt Clear Replace Actuator)"; break;
                    }
                });
                // The loop condition is checked after this sleep, so the loop exits within about
                // 100 ms of the page name changing.
                Thread.Sleep(100);
            }
        }
    }
}
