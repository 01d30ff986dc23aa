/*
 * Runs the Holset actuator calibration page. After a warning, the Calibrate button requests turbo
 * mode 2 from the tester through Modbus_Pull_Nmodbus4.TurboMode. A thread started with the page
 * then reads the mode, status and fault values from Modbus_DataConversion every 10 ms while this
 * page is the current view. It shows Calibrating, then Calibrated or Failed, and writes mode 1
 * back when a run ends. The navigation buttons write mode 1 and change App.ViewPage, which also
 * ends the polling loop.
 */
using System;
using System.Threading;
using System.Windows;
using Benchtop_Tester.Class_Files;

namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_Calibration_Turbo_Holset.xaml
    /// </summary>
    public partial class Page_Calibration_Turbo_Holset
    {
        #region Variables

        /// <summary>
        /// Toggled by the Calibrate button and cleared when a run completes or fails, so the next
        /// press starts a new run instead of cancelling. Only the click handler reads it, and every
        /// write happens on the UI thread.
        /// </summary>
        private bool HolsetCalibrating;

        /// <summary>
        /// Set once the actuator reports Calibrating in this run, so that the Operating status it
        /// reports before calibration starts is not taken as Calibrated.
        /// </summary>
        private bool HolsetCalibratingSeen;

        /// <summary>
        /// It ends when App.ViewPage names another page, not when the page is unloaded.
        /// </summary>
        private Thread Holset_CalibrationThread;

        #endregion Variables

        #region Initialize Class

        public Page_Calibration_Turbo_Holset() {
            InitializeComponent();


            // Both boxes start as Waiting in orange. They keep whatever the last run showed until
            // the next run or status update changes them.
            TextboxFinished.Text               = "Waiting";
            TextboxFinished.Background         = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
            TextboxCalibration.Text            = "Waiting";
            TextboxCalibration.Background      = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);


            // The polling thread starts with the page, but acts only once the tester reports the
            // calibration mode that the Calibrate button requests.
            Holset_CalibrationThread = new Thread(Calibration_Thread);
            Holset_CalibrationThread.Start();
        }

        #endregion Initialize Class

        #region Mouse

        #region Click

        private void Button_Calibrate_Click(object sender, RoutedEventArgs e) {
            // As on the Hino page, a second press while calibrating clears the flag and colour
            // and returns the controller to mode 1.
            if (!HolsetCalibrating) {
                string warning = "In Order To Calibrate A Holset Actuator, The Actuator Must Be Installed On The Turbocharger." + Environment.NewLine + Environment.NewLine + "Proceeding Without Installing The Actuator Will Result In A Desynced Error." + Environment.NewLine + Environment.NewLine + "Click Ok To Continue.";
                const string title   = "!!!CALIBRATION WARNING!!!";
                var result = MessageBox.Show(warning, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                switch (result) {
                    case MessageBoxResult.OK: {
                        HolsetCalibrating = true;
                        // Cleared for each run, so an Operating status left from an earlier run
                        // cannot complete this one.
                        HolsetCalibratingSeen = false;
                        Modbus_Pull_Nmodbus4.TurboMode  = 2;

                        TextboxCalibration.Text       = "Waiting";
                        TextboxCalibration.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                        TextboxFinished.Text               = "Working";
                        TextboxFinished.Background         = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);

                        Button_Calibrate.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                        break;
                    }

                    case MessageBoxResult.Cancel: {
                        // Cancel writes mode 0, while every other exit on this page writes mode 1.
                        // HolsetCalibrating stays false in this case.
                        Modbus_Pull_Nmodbus4.TurboMode  = 0;
                        break;
                    }
                }
            }
            else {
                // Only the flag, mode and button colour are reset here. The two text boxes keep
                // their last state.
                HolsetCalibrating = false;
                Modbus_Pull_Nmodbus4.TurboMode = 1;
                Button_Calibrate.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
            }
        }

        private void Button_VGTControl_Click(object sender, RoutedEventArgs e)  {
            // Mode 1 is written before leaving. Once ViewPage changes, the polling loop stops at
            // its next check.
            Modbus_Pull_Nmodbus4.TurboMode = 1;
            App.ViewPage = "Page_VGT_Control";
            MainWindow.SwitchViewPage                      = true;
        }

        private void Button_Menu_Click(object sender, RoutedEventArgs e)
        {
            Modbus_Pull_Nmodbus4.TurboMode = 1;
            // ViewPage is set to the target page before SwitchViewPage is raised.
            App.ViewPage = "Page_ManuMain";
            MainWindow.SwitchViewPage                      = true;
        }

        #endregion

        #endregion Mouse

        #region Functions

        /// <summary>
        /// Polls every 10 ms while this page is the current view. The Holset codes are those of
        /// the status box (0x02 Calibrating, 0x01 Operating) and the error-code page (fault 5,
        /// Actuator Calibration Error).
        /// </summary>
        private void Calibration_Thread() {
            // The loop checks the page name on every pass. Because the navigation buttons change
            // App.ViewPage, the thread ends within about one 10 ms pause after leaving.
            while (App.ViewPage == "Page_Calibration_Turbo_Holset")
            {
                // InvokeAsync queues the work on the UI thread without waiting for it. The text
                // boxes and flags are therefore touched only on that thread, and this thread is
                // paced by its own sleep alone.
                this.Dispatcher.InvokeAsync(() =>
                {
                    // Status is only acted on while the tester reports mode 2, the mode the
                    // Calibrate button requests.
                    if (Modbus_DataConversion.ModbusTurboMode != 2) return;

                    // Any status other than 0x02 and 0x01 changes nothing here. The fault check
                    // below still runs for it.
                    switch (Modbus_DataConversion.ModbusTurboStatus) {
                        //Case "Calibrating": 0x02
                        case 0x02:
                        {
                            HolsetCalibratingSeen                  = true;
                            TextboxCalibration.Text                = "Calibrating";
                            TextboxCalibration.Background          = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                            TextboxFinished.Text                   = "Working";
                            TextboxFinished.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                            break;
                        }

                        //Case "Operating": 0x01, done once Calibrating was seen
                        case 0x01:
                        {
                            // For example, the status sequence Operating, Operating, Calibrating,
                            // Operating completes the run only on the final Operating.
                            if (!HolsetCalibratingSeen) break;
                            HolsetCalibrating                       = false;
                            Modbus_Pull_Nmodbus4.TurboMode          = 1;
                            Button_Calibrate.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
                            TextboxCalibration.Text                 = "Calibrated";
                            TextboxCalibration.Background           = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                            TextboxFinished.Text                    = "Finished";
                            TextboxFinished.Background              = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                            break;
                        }
                    }

                    //Case "Actuator Calibration Error": fault 5 in any slot
                    if (Modbus_DataConversion.Modbus_TurboFault_1 == 5 || Modbus_DataConversion.Modbus_TurboFault_2 == 5 ||
                        Modbus_DataConversion.Modbus_TurboFault_3 == 5 || Modbus_DataConversion.Modbus_TurboFault_4 == 5)
                    {
                        // This check runs after the status switch and does not depend on
                        // HolsetCalibratingSeen. So if one tick brings both Operating after
                        // Calibrating and fault 5 in any slot, the boxes end up showing Failed.
                        TextboxCalibration.Text                 = "Failed";
                        TextboxCalibration.Background           = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                        HolsetCalibrating                       = false;
                        TextboxFinished.Text                    = "Failed";
                        Modbus_Pull_Nmodbus4.TurboMode          = 1;
                        Button_Calibrate.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
                        TextboxFinished.Background              = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                    }
                });


                // This pause also limits how fast work is queued to the dispatcher.
                Thread.Sleep(10);
            }
        }

        #endregion Functions
    }
}
