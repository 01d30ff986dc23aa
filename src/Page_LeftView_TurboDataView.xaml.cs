/*
 * Left-frame page that mirrors live turbo actuator and tester readings. Its constructor starts a
 * thread that queues a UI refresh every 10 ms for as long as App.ViewLeftPage names this page.
 * Each refresh copies text and colours from the turbo selection and Modbus conversion classes.
 * MainWindow ends the loop by setting a different page name.
 */
using System;
using System.Threading;
using System.Windows.Controls;

namespace Benchtop_Tester
{
    public partial class Page_LeftView_TurboDataView : Page
    {
        /// <summary>
        /// Tick counter for the 24 V indication; it is static, so every instance of this page
        /// shares it and it survives page rebuilds.
        /// </summary>
        public static int Timer_Voltage;

        public Page_LeftView_TurboDataView()
        {
            InitializeComponent();
            Thread Page_LeftView_TurboDataView_Thread = new Thread(GUIUpdateThread);
            Page_LeftView_TurboDataView_Thread.Start();
        }
        private void GUIUpdateThread()
        {
            while (App.ViewLeftPage == "Page_LeftView_TurboDataView")
            {
                Dispatcher.InvokeAsync(() =>
                {
                    Textbox_CMDPosition.Text = Class_Files.Actuator_Selection_Control_Turbo.VGTCMDPositionText;
                    Textbox_CMDPosition.Background = Class_Files.Actuator_Selection_Control_Turbo.VGTCMDPositionColor;
                    Textbox_FBKPosition.Text = Class_Files.Actuator_Selection_Control_Turbo.VGTActualPositionText;
                    Textbox_FBKPosition.Background = Class_Files.Actuator_Selection_Control_Turbo.VGTActualPositionColor;
                    Textbox_Load.Text = Class_Files.Actuator_Selection_Control_Turbo.VGTLoadText;
                    Textbox_Load.Background = Class_Files.Actuator_Selection_Control_Turbo.VGTLoadColor;
                    Textbox_Temp.Text = Class_Files.Actuator_Selection_Control_Turbo.VGTTempFText + " °F | " + Class_Files.Actuator_Selection_Control_Turbo.VGTTempCText + " °C";
                    Textbox_Temp.Background = Class_Files.Actuator_Selection_Control_Turbo.VGTTempFColor;
                    Textbox_QuadTemp.Text = Class_Files.Modbus_DataConversion.ModbusCPUtempF + " °F | " + Class_Files.Modbus_DataConversion.ModbusCPUtempC + " °C";
                    // Below 18 V the supply is labelled 12 V on white and the counter resets. At
                    // 18 V or more the label becomes 24 V and the box blinks: counts 0 to 9 are
                    // yellow and 10 to 20 are white. At 21 the counter resets to 0 and then steps
                    // to 1, so after the first 10 yellow ticks the cycle is 9 yellow, 12 white.
                    if (Class_Files.Modbus_DataConversion.ModbusSystemVoltage < 18)
                    {
                        Textbox_Powersupplyvoltage.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        TextBlock_PowerSupply.Text = "Supply Voltage (12v):";
                        Timer_Voltage = 0;
                    }
                    else
                    {
                        if (Timer_Voltage < 10)
                        {
                            Textbox_Powersupplyvoltage.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                            TextBlock_PowerSupply.Text = "Supply Voltage (24v):";
                        }
                        else
                        {
                            Textbox_Powersupplyvoltage.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                            if (Timer_Voltage > 20) { Timer_Voltage = 0; }
                        }
                        Timer_Voltage++;
                    }
                    Textbox_Powersupplyvoltage.Text = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusSystemVoltage);
                });
                Thread.Sleep(10);
            }
        }
    }
}
