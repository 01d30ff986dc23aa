/*
 * Runs the tester's main window. A background worker keeps trying to open the FTDI serial port,
 * and a second thread queues a UI refresh onto the dispatcher every 10 ms. Page navigation is
 * driven by shared static strings: the worker writes USBStatusText and App.ViewPage, and the
 * refresh copies the status text into TextboxUSBStatus. That box's TextChanged handler picks the
 * next main page and raises SwitchViewPage, which the next refresh handles by calling Switchpage.
 * The left frame switches between the turbo data view and the Holset error page based on the
 * selected turbo model and fault register 1. Closing the window clears the flags that end both
 * loops.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.ComponentModel;
using System.IO.Ports;

namespace Benchtop_Tester
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs GUIUpdateThread until ProgramRunning goes false; it is a foreground thread, so the
        /// process stays alive while it runs.
        /// </summary>
        Thread MainWindowThread;
        /// <summary>
        /// Static, so the port search loop and its cancellation in Window_Closing use one shared
        /// worker.
        /// </summary>
        public static BackgroundWorker Pull_Comport = new BackgroundWorker();
        /// <summary>
        /// One shared port, opened by SerachComPorts_DoWork and closed on an open failure or when
        /// the window closes.
        /// </summary>
        public static SerialPort FTDISerialPort = new SerialPort();
        /// <summary>
        /// Port name read by the search loop right after FindUSB.MainFTDIPorts; null or empty means
        /// there is nothing to open, and it is reset to null whenever opening fails.
        /// </summary>
        public static string ftdiCOMPort = null;
        /// <summary>
        /// Loop flag for GUIUpdateThread, cleared when the window closes.
        /// </summary>
        public static bool ProgramRunning = true;
        /// <summary>
        /// Copied into TextboxUSBStatus on every refresh; the exact string picks the box colour
        /// and, through TextChanged, the main page, so it must match the case labels in both
        /// switches.
        /// </summary>
        public static string USBStatusText = "USB Not Connected";
        /// <summary>
        /// When true, each refresh picks the left-frame page from the turbo dropdown text.
        /// </summary>
        public static bool Turbocharger_Selected = false;
        public static bool EGR_Selected = false;
        /// <summary>
        /// Starts true so the first refresh shows the page named in App.ViewPage; USBStatusUpdate
        /// sets it, and the refresh loop clears it as soon as it reads it.
        /// </summary>
        public static bool SwitchViewPage = true;
        Class_Files.Modbus_Pull_Nmodbus4 Class_Modbus_Pull_Nmodbus4 = new Class_Files.Modbus_Pull_Nmodbus4();
        Class_Files.FindUSB Class_FindUSB = new Class_Files.FindUSB();
        Class_Files.Actuator_Statusbox_Update_Turbocharger Class_Actuator_Statusbox_Update_Turbocharger = new Class_Files.Actuator_Statusbox_Update_Turbocharger();
        Class_Files.Actuator_Selection_Control_Turbo Class_Actuator_Selection_Control_Turbo = new Class_Files.Actuator_Selection_Control_Turbo();
        Class_Files.Modbus_DataConversion Class_Modbus_DataConversion = new Class_Files.Modbus_DataConversion();

        /// <summary>
        /// Shows the not-connected and welcome pages and records their names. It then sets the port
        /// to 115200 baud, 8 data bits, no parity and one stop bit before starting the refresh
        /// thread and the port search worker.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            App.ViewPage = "Page_USBNotConnected";
            Frame_Mainwindow.Content = new Page_USBNotConnected();
            FrameLeft.Content = new Page_LeftView_Welcome();
            App.ViewLeftPage = "Page_LeftView_Welcome";

            FTDISerialPort.BaudRate = 115200;
            FTDISerialPort.DataBits = 8;
            FTDISerialPort.Parity = Parity.None;
            FTDISerialPort.StopBits = StopBits.One;

            MainWindowThread = new Thread(GUIUpdateThread);
            MainWindowThread.Start();

            Class_Files.Actuator_Selection_Control_Turbo.GetTurbo_Actuator_List();

            Pull_Comport.DoWork += new DoWorkEventHandler(SerachComPorts_DoWork);
            // CancelAsync in Window_Closing throws unless this is set, and CancellationPending is
            // the only way out of the search loop.
            Pull_Comport.WorkerSupportsCancellation = true;
            Pull_Comport.RunWorkerAsync();
        }
        /// <summary>
        /// Never touches controls from its own thread. Each pass queues one closure onto the UI
        /// dispatcher and then sleeps 10 ms, so updates arrive about every 10 ms plus dispatcher
        /// delay. The closure pushes the status box text and colour, runs the turbo helper steps,
        /// and refreshes the USB, version and serial number text. It then handles any page switch.
        /// </summary>
        private void GUIUpdateThread()
        {
            while (ProgramRunning)
            {
                Dispatcher.InvokeAsync(() =>
                {
                    TextBoxDeviceStatus.Text = Class_Files.Actuator_Statusbox_Update_Turbocharger.VGTStatusboxString;
                    TextBoxDeviceStatus.Background = Class_Files.Actuator_Statusbox_Update_Turbocharger.VGTStatusboxColor;

                    Class_Files.Actuator_Selection_Control_Turbo.Turbo_Thread();
                    Class_Files.Actuator_Statusbox_Update_Turbocharger.TurboStatus_Thread();

                    TextboxUSBStatus.Text = USBStatusText;
                    TextBlock_SoftwareVersion.Text = "Software Version: " + App.SoftwareVersion;
                    TextBlock_FirmwareVersion.Text = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.ModbusFirmware);
                    TextBlock_SerialNumber.Text = "Serial Number: " + Class_Files.Modbus_DataConversion.Quad_SerialNumber;
                    // Colour follows the exact status string; text that is not listed keeps its
                    // previous background.
                    switch (TextboxUSBStatus.Text)
                    {
                        case "USB Working!!!":
                        case "USB Connected":
                            TextboxUSBStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                            break;
                        case "USB Connection Lost":
                        case "USB Not Connected":
                            TextboxUSBStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                            break;
                        case "Tester Not Detected":
                            TextboxUSBStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                            break;
                    }
                    // Clearing the flag before calling Switchpage means one request rebuilds the
                    // page once, not on every tick.
                    if (SwitchViewPage)
                    {
                        SwitchViewPage = false;
                        Switchpage();
                    }
                    // Any dropdown text not listed, including the unselected one, gets the data
                    // view. The three listed models get the error page while fault register 1 is
                    // above zero, and the data view otherwise.
                    if (Turbocharger_Selected)
                    {
                        switch (Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText)
                        {
                            default:
                                // The name check stops a page that is already showing from being
                                // rebuilt on each tick. App.ViewLeftPage is set before the new
                                // page is built, so the old page's loop sees a different name and
                                // ends, while the new page's loop, which runs while the name
                                // matches, keeps going.
                                if (App.ViewLeftPage != "Page_LeftView_TurboDataView")
                                {
                                    App.ViewLeftPage = "Page_LeftView_TurboDataView";
                                    Thread.Sleep(10);
                                    FrameLeft.Content = new Page_LeftView_TurboDataView();
                                }
                                break;
                            case "Cummins Holset":
                            case "Cummins HE300VG":
                            case "Cummins HE351VE":
                                if (Class_Files.Modbus_DataConversion.Modbus_TurboFault_1 > 0)
                                {
                                    if (App.ViewLeftPage != "Page_LeftView_Turbo_HolsetErrorCodes")
                                    {
                                        App.ViewLeftPage = "Page_LeftView_Turbo_HolsetErrorCodes";
                                        Thread.Sleep(10);
                                        FrameLeft.Content = new Page_LeftView_Turbo_HolsetErrorCodes();
                                    }
                                }
                                else
                                {
                                    if (App.ViewLeftPage != "Page_LeftView_TurboDataView")
                                    {
                                        App.ViewLeftPage = "Page_LeftView_TurboDataView";
                                        Thread.Sleep(10);
                                        FrameLeft.Content = new Page_LeftView_TurboDataView();
                                    }
                                }
                                break;
                        }

                    }
                });
                // Limits queueing to about one closure every 10 ms.
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// Worker loop that polls every 10 ms. While the port is closed, it asks FindUSB for a port
        /// and opens ftdiCOMPort if a name is set. Once the port is open, it only waits until the
        /// port is closed again or the worker is cancelled.
        /// </summary>
        public void SerachComPorts_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!Pull_Comport.CancellationPending)
            {
                if (!FTDISerialPort.IsOpen)
                {
                    Class_Files.FindUSB.MainFTDIPorts();
                    try
                    {
                        // Null or empty means no device has been found yet, so the next pass
                        // searches again.
                        if (ftdiCOMPort != null && ftdiCOMPort != "")
                        {
                            if (!FTDISerialPort.IsOpen)
                            {
                                FTDISerialPort.PortName = ftdiCOMPort;
                                FTDISerialPort.Open();
                                // The refresh loop carries this text into TextboxUSBStatus, and
                                // its TextChanged handler then moves to the tester-not-detected
                                // page while the port is open.
                                USBStatusText = "USB Connected";
                            }
                        }
                    }
                    catch (ArgumentNullException)
                    {
                        MainWindow.FTDISerialPort.Close();
                        MainWindow.ftdiCOMPort = null;
                        MainWindow.USBStatusText = "USB Connection Lost";
                        App.ViewPage = "Page_USBNotConnected";
                    }
                    catch (System.IO.IOException)
                    {
                        MainWindow.FTDISerialPort.Close();
                        MainWindow.ftdiCOMPort = null;
                        MainWindow.USBStatusText = "USB Connection Lost";
                        App.ViewPage = "Page_USBNotConnected";
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        MainWindow.FTDISerialPort.Close();
                        MainWindow.ftdiCOMPort = null;
                        MainWindow.USBStatusText = "USB Connection Lost";
                        App.ViewPage = "Page_USBNotConnected";
                    }
                    catch (InvalidOperationException)
                    {
                        MainWindow.FTDISerialPort.Close();
                        MainWindow.ftdiCOMPort = null;
                        MainWindow.USBStatusText = "USB Connection Lost";
                        App.ViewPage = "Page_USBNotConnected";
                    }
                }
                Task.Delay(10).Wait();
            }
        }
        /// <summary>
        /// Rebuilds the main frame's page from App.ViewPage; a name that is not listed leaves the
        /// frame unchanged. It is only called from the refresh closure, so it runs on the UI
        /// thread.
        /// </summary>
        public void Switchpage()
        {
            switch (App.ViewPage)
            {
                // Returning to either no-device page also resets the turbo dropdown text to its
                // unselected value.
                case "Page_USBNotConnected": Frame_Mainwindow.Content = new Page_USBNotConnected(); Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText = "Select Turbocharger"; break;
                case "Page_TesterNotDetected":
                    // If the port has closed in the meantime, only the page name falls back; the
                    // frame is rebuilt the next time SwitchViewPage is raised.
                    if (FTDISerialPort.IsOpen)
                    {
                        Frame_Mainwindow.Content = new Page_TesterNotDetected(); Class_Files.Actuator_Selection_Control_Turbo.DropdownTurboText = "Select Turbocharger";
                    }
                    else 
                    {
                        App.ViewPage = "Page_USBNotConnected";
                    }
                    break;
                case "Page_ManuMain": Frame_Mainwindow.Content = new Page_ManuMain(); break;
                case "Page_VGT_Control": Frame_Mainwindow.Content = new Page_VGT_Control(); break;
                case "Page_Calibration_Turbo_Holset": Frame_Mainwindow.Content = new Page_Calibration_Turbo_Holset(); break;
                case "Page_Calibration_Turbo_Hino": Frame_Mainwindow.Content = new Page_Calibration_Turbo_Hino(); break;
            }
        }
        /// <summary>
        /// On each change of the status box text, starts a short-lived thread whose only work is to
        /// queue USBStatusUpdate back onto the dispatcher.
        /// </summary>
        private void TextboxUSBStatus_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Thread USBStatusThread = new Thread(USBStatusUpdate);
            USBStatusThread.Start();
        }
        /// <summary>
        /// Maps the status text to a main page and raises SwitchViewPage for the refresh loop to
        /// act on. It is queued at ContextIdle, so UI work already queued at higher priority runs
        /// first.
        /// </summary>
        private void USBStatusUpdate()
        {
            Dispatcher.InvokeAsync(() =>
            {
                switch (TextboxUSBStatus.Text)
                {
                    case "USB Working!!!":
                        App.ViewPage = "Page_ManuMain";
                        SwitchViewPage = true;
                        break;
                    case "USB Connected":
                    // These states lead to the tester page only while the port is open. Otherwise
                    // the text is changed to the lost state, which fires TextChanged again and
                    // leads to the not-connected page.
                    case "Tester Not Detected":
                        if (FTDISerialPort.IsOpen)
                        {
                            App.ViewPage = "Page_TesterNotDetected";
                            SwitchViewPage = true;
                        }
                        else
                        {
                            TextboxUSBStatus.Text = "USB Connection Lost";
                        }
                        break;
                    case "USB Connection Lost":
                    case "USB Not Connected":
                        App.ViewPage = "Page_USBNotConnected";
                        SwitchViewPage = true;
                        break;
                }
            }, System.Windows.Threading.DispatcherPriority.ContextIdle);
        }
        /// <summary>
        /// Stops both loops before closing the port: clearing ProgramRunning ends the refresh
        /// thread and CancelAsync ends the search worker. It then shuts the application down.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            App.TurboMiniFrameText = "";
            App.ViewPage = "";
            ProgramRunning = false;
            Pull_Comport.CancelAsync();
            Pull_Comport.Dispose();
            FTDISerialPort.Close();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Repeats the cleanup in Window_Closing, apart from the shutdown call.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            App.TurboMiniFrameText = "";
            App.ViewPage = "";
            ProgramRunning = false;
            Pull_Comport.CancelAsync();
            Pull_Comport.Dispose();
            FTDISerialPort.Close();
        }
    }
}
