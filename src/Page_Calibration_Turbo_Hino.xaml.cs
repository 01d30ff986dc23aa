/*
 * Runs a turbo actuator calibration from a WPF page by writing a requested mode into
 * Modbus_Pull_Nmodbus4.TurboMode and watching the status values Modbus_DataConversion exposes. The
 * Calibrate button requests mode 2 and resets the per-run flags. A thread started in the
 * constructor polls every 10 ms while App.ViewPage names this page, and it runs each check on the
 * UI thread through the Dispatcher. A Calibrating report followed by Standby ends the run as
 * Calibrated, and any of three status/error pairs ends it as Failed; both outcomes request mode 1
 * again, as do the navigation buttons before switching pages.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Benchtop_Tester.Class_Files;

namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_Calibration_Turbo_Hino.xaml
    /// </summary>
    public partial class Page_Calibration_Turbo_Hino
    {
        #region Variables

        /// <summary>
        /// True from an accepted warning until the run is cancelled, finishes or fails; it decides
        /// whether the Calibrate button starts or cancels a run.
        /// </summary>
        private bool HinoCalibrating;

        /// <summary>
        /// Set once the actuator reports Calibrating in this run, so that the Standby status it
        /// reports before calibration starts is not taken as Calibrated.
        /// </summary>
        private bool HinoCalibratingSeen;

        /// <summary>
        /// The polling thread keeps running only while App.ViewPage equals this page's name, so
        /// changing pages is what stops it.
        /// </summary>
        private Thread Hino_CalibrationThread;

        #endregion Variables

        #region Initialize Class

        public Page_Calibration_Turbo_Hino() {
            InitializeComponent();


            // Both status boxes start as orange "Waiting" until a run is started and the
            // controller reports mode 2.
            TextboxFinished.Text               = "Waiting";
            TextboxFinished.Background         = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
            TextboxCalibration.Text            = "Waiting";
            TextboxCalibration.Background      = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);


            // The polling thread starts with the page, but acts only once the tester reports the
            // calibration mode that the Calibrate button requests.
            Hino_CalibrationThread = new Thread(Calibration_Thread);
            Hino_CalibrationThread.Start();
        }

        #endregion Initialize Class

        #region Mouse

        #region Click

        private void Button_Calibrate_Click(object sender, RoutedEventArgs e) {
            // The same button both starts and cancels: a second press while calibrating clears
            // the flag and colour and returns the controller to mode 1.
            if (!HinoCalibrating) {
                // Shown only when starting a run; pressing OK is the only path on this page that
                // requests mode 2.
                string warning = "In Order To Calibrate A Jideco Or Mitsuba Actuator, The Actuator Must Be Installed On The Turbocharger." + Environment.NewLine + Environment.NewLine + "Proceeding Without Installing The Actuator Will Result In A Desynced Error." + Environment.NewLine + Environment.NewLine + "Click Ok To Continue.";
                const string title   = "!!!CALIBRATION WARNING!!!";
                var result = MessageBox.Show(warning, title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                switch (result) {
                    case MessageBoxResult.OK: {
                        // Clearing HinoCalibratingSeen here makes each run wait for a fresh
                        // Calibrating report before a Standby can count as completion.
                        HinoCalibrating = true;
                        HinoCalibratingSeen = false;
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
                        Modbus_Pull_Nmodbus4.TurboMode  = 0;
                        break;
                    }
                }
            }
            else {
                // Cancelling leaves the status boxes as the last poll wrote them; only the button
                // colour is reset.
                HinoCalibrating = false;
                Modbus_Pull_Nmodbus4.TurboMode = 1;
                Button_Calibrate.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
            }
        }

        private void Button_VGTControl_Click(object sender, RoutedEventArgs e)  {
            // Mode 1 is written before the page changes, so the controller leaves calibration mode
            // even mid-run; the new App.ViewPage value also ends the polling loop at its next
            // check.
            Modbus_Pull_Nmodbus4.TurboMode = 1;
            App.ViewPage = "Page_VGT_Control";
            MainWindow.SwitchViewPage                      = true;
            
        }

        private void Button_Menu_Click(object sender, RoutedEventArgs e)
        {
            // Same order as the VGT button: mode 1 first, then the page switch.
            Modbus_Pull_Nmodbus4.TurboMode = 1;
            App.ViewPage = "Page_ManuMain";
            MainWindow.SwitchViewPage                      = true;
            
        }

        #endregion

        #endregion Mouse

        #region Functions

        private void Calibration_Thread() {
            // App.ViewPage is read on the polling thread on each pass, so a page change stops the
            // loop within about one 10 ms sleep.
            while (App.ViewPage == "Page_Calibration_Turbo_Hino")
            {
                // Controls belong to the UI thread, so each check is queued on the Dispatcher;
                // InvokeAsync does not wait, so the loop goes on without blocking on the UI.
                this.Dispatcher.InvokeAsync(() =>
                {
                    // Status is only acted on while the controller reports mode 2, which is the
                    // mode the Calibrate button requests.
                    if (Modbus_DataConversion.ModbusTurboMode != 2) return;

                    switch (Modbus_DataConversion.ModbusTurboStatus) {
                        //Case "Calibration Standby": 0x30,0x88, done once Calibrating was seen
                        case 0x30:
                        case 0x88:
                        {
                            // Example: right after OK the actuator may still report 0x30 before
                            // entering calibration, and without this check the run would finish at
                            // once as Calibrated; once 0x40 has set the flag, a later 0x30 or 0x88
                            // completes it.
                            if (!HinoCalibratingSeen) break;
                            TextboxCalibration.Text                 = "Standby";
                            TextboxCalibration.Background           = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                            HinoCalibrating                         = false;
                            // Writing mode 1 leaves mode 2, so later polls return at the mode
                            // check and the Finished display stays as set here.
                            Modbus_Pull_Nmodbus4.TurboMode          = 1;
                            Button_Calibrate.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
                            TextboxCalibration.Text                 = "Calibrated";
                            TextboxCalibration.Background           = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                            TextboxFinished.Text                    = "Finished";
                            TextboxFinished.Background              = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                            break;
                        }

                        //Case "Calibration Mode": 0x40
                        case 0x40:
                        {
                            HinoCalibratingSeen                    = true;
                            TextboxCalibration.Text                = "Calibrating";
                            TextboxCalibration.Background          = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                            TextboxFinished.Text                   = "Working";
                            TextboxFinished.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Orange);
                            break;
                        }
                    }

                    // Checked after the switch on every pass in mode 2, whether or not Calibrating
                    // was seen, so a failure pair ends the run at any point; since && binds
                    // tighter than ||, each line is one complete status/error pair.
                    if ((Modbus_DataConversion.ModbusTurboStatus == 0x00) && (Modbus_DataConversion.ModbusTurboStatusError == 0x08) ||    //Case "Status 00 Error 08": 0x00x0x08
                        (Modbus_DataConversion.ModbusTurboStatus == 0x08) && (Modbus_DataConversion.ModbusTurboStatusError == 0x00) ||    //Case "Status 08 Error 00": 0x08x0x00
                        (Modbus_DataConversion.ModbusTurboStatus == 0x08) && (Modbus_DataConversion.ModbusTurboStatusError == 0x08))      //Case "Status 08 Error 08": 0x08x0x08
                    {
                        TextboxCalibration.Text                 = "Failed";
                        TextboxCalibration.Background           = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                        HinoCalibrating                         = false;
                        TextboxFinished.Text                    = "Failed";
                        // Mode 1 stops later polls from acting, so the Failed display remains
                        // until a new run is started.
                        Modbus_Pull_Nmodbus4.TurboMode          = 1;
                        Button_Calibrate.Background             = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray);
                        TextboxFinished.Background              = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                    }
                });


                // The sleep sets the polling rate, and each pass queues one Dispatcher item.
                Thread.Sleep(10);
            }
        }

        #endregion Functions
    }
}
