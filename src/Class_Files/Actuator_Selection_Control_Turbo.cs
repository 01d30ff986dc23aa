/*
 * Turns the turbo chosen in a dropdown into two selection codes for the Modbus poller, plus
 * display strings and brushes for the actuator readouts. GetTurbo_Actuator_List resets every
 * readout to "N/A" on a LightSteelBlue brush and fills TurboComboBoxText with the selectable
 * labels. Turbo_Thread reads DropdownTurboText, which should hold one of those labels, and matches
 * it against its cases. The matching case copies live values from the static fields of
 * Modbus_DataConversion into the VGT text fields and, for some turbos, fills the actuator info
 * strings. At its end, Turbo_Thread hands both codes to Modbus_Pull_Nmodbus4. All state is public
 * static fields, so every caller shares one selection and one set of readouts.
 */
using System;
using System.Windows.Media;

namespace Benchtop_Tester.Class_Files
{
    /// <summary>
    /// Holds no instance state: every member is static, so the selection, the codes and the readout
    /// strings are shared process-wide by whoever reads or writes them.
    /// </summary>
    class Actuator_Selection_Control_Turbo
    {
        /// <summary>
        /// Labels for the turbo dropdown, written by GetTurbo_Actuator_List at indexes 1 to 21;
        /// indexes 0 and 22 are not assigned here and stay null. Each label is also a case string
        /// in Turbo_Thread, so changing a label's text means changing the matching case too, or
        /// that label will match nothing.
        /// </summary>
        public static string[] TurboComboBoxText = new string[23];

        /// <summary>
        /// Display strings for the five VGT readouts, each paired with a brush field below. They
        /// hold "N/A" when the selected turbo does not report that value; otherwise they hold the
        /// Convert.ToString text of the live Modbus value as of the last Turbo_Thread call, so they
        /// do not change between calls.
        /// </summary>
        public static string VGTLoadText;
        public static string VGTCMDPositionText;
        public static string VGTActualPositionText;
        public static string VGTTempFText;
        public static string VGTTempCText;
        /// <summary>
        /// Background brushes for the readouts. LightSteelBlue marks a readout as not available,
        /// and White marks one showing a live value. Turbo_Thread assigns a new brush object rather
        /// than recoloring the existing one, so a reader must fetch the field again after each call
        /// to see the change.
        /// </summary>
        public static System.Windows.Media.SolidColorBrush VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
        public static System.Windows.Media.SolidColorBrush VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
        public static System.Windows.Media.SolidColorBrush VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
        public static System.Windows.Media.SolidColorBrush VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
        public static System.Windows.Media.SolidColorBrush VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
        /// <summary>
        /// Selection code for the chosen turbo. Each case in Turbo_Thread sets it, and it is copied
        /// to Modbus_Pull_Nmodbus4.Turbo_Selection_Value at the end of every call. The placeholder
        /// label and the stepper case both use 16000.
        /// </summary>
        public static ushort Turbo_Selection_Value;
        /// <summary>
        /// Second code, copied to Modbus_Pull_Nmodbus4.EGR_Selection_Value. Every case sets 0
        /// except the one that also sends 16000 for the turbo, which sets 3.
        /// </summary>
        public static ushort Stepper_Turbo_Selection_Value;
        /// <summary>
        /// Label currently chosen in the dropdown, which Turbo_Thread switches on. A null or
        /// unlisted value matches no case and leaves every readout as it was.
        /// </summary>
        public static string DropdownTurboText;

        /// <summary>
        /// Adapter text for the selection: "Turbo Not Selected" for the placeholder, an empty
        /// string for some turbos, and a comma-separated list where three labels share one case.
        /// </summary>
        public static string Turbo_Adapter_Label;
        /// <summary>
        /// Whole hours of actuator life. Since this is a uint assigned straight from the register
        /// divided by 60, that division is integral and the remainder is dropped: 135 minutes gives
        /// 2.
        /// </summary>
        public static uint Holset_Life_Hours;
        /// <summary>
        /// Minutes left over after the whole hours, computed through a fractional hour rounded to
        /// two places; the calculation in Turbo_Thread traces examples.
        /// </summary>
        public static double Holset_Life_Minutes;
        /// <summary>
        /// Prefixed text lines describing the connected actuator. Only the cases sending codes 0,
        /// 1, 4 and 7 write these and the power-cycle and operating-time fields. Every other case
        /// leaves them holding the text from the last such selection.
        /// </summary>
        public static string Turbo_PartNumber;
        public static string Turbo_Serialnumber;
        public static string Turbo_Firmware;
        public static string Turbo_MaxTemp;
        public static string Turbo_SensedVoltage;

        /// <summary>
        /// Operating time joins Holset_Life_Hours and Holset_Life_Minutes as "N (Hrs) : M (Min)".
        /// </summary>
        public static string Turbo_Powercycles;
        public static string Turbo_Operational_Time;
        /// <summary>
        /// Prepares the selector: clears the readouts to their not-available state and writes the
        /// dropdown labels. It touches neither the selection codes nor DropdownTurboText, so a code
        /// already handed to Modbus_Pull_Nmodbus4 stays in place until Turbo_Thread runs again.
        /// </summary>
        public static void GetTurbo_Actuator_List()
        {
            // Same reset that the placeholder case in Turbo_Thread applies, so each readout shows
            // "N/A" on LightSteelBlue until a turbo is chosen.
            VGTCMDPositionText = "N/A";
            VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
            VGTActualPositionText = "N/A";
            VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
            VGTLoadText = "N/A";
            VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
            VGTTempFText = "N/A";
            VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
            VGTTempCText = "N/A";
            VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);

            // The order here is only the order shown in the dropdown. It does not follow the
            // selection codes, which come solely from the case strings in Turbo_Thread.
            TurboComboBoxText[1] = "Cummins HE351VE";
            TurboComboBoxText[2] = "Cummins HE300VG";
            TurboComboBoxText[3] = "Cummins Heavy Duty Holset";
            TurboComboBoxText[4] = "Detroit Holset";
            TurboComboBoxText[5] = "Detroit DD-5 (2019-Present)";
            TurboComboBoxText[6] = "Dodge Ram 1500 3.0 (2015-Present)";
            TurboComboBoxText[7] = "Duramax L5P";
            TurboComboBoxText[8] = "Hella Range 1";
            TurboComboBoxText[9] = "Hella Range 2";
            TurboComboBoxText[10] = "International DT466 I313";
            TurboComboBoxText[11] = "International DT466 I530";
            TurboComboBoxText[12] = "International/Ford 6.4";
            TurboComboBoxText[13] = "Iveco Stralis 2013+";
            TurboComboBoxText[14] = "Izuzu IHI RHF55V";
            TurboComboBoxText[15] = "Jideco/Mitsuba (Hino)";
            TurboComboBoxText[16] = "Jideco/Mitsuba (Toyota Coaster)";
            TurboComboBoxText[17] = "Mitsubishi (Hino)";
            TurboComboBoxText[18] = "John Deere Articulator 13.7";
            TurboComboBoxText[19] = "MAXXFORCE 9 (2005-2010)";
            TurboComboBoxText[20] = "Navistar A26 (2018 +)";
            // Placeholder entry, placed last. Its text is the Turbo_Thread case that resets the
            // readouts and marks no turbo as selected.
            TurboComboBoxText[21] = "Select Turbocharger";

        }//void Actuator_Selection
        //-------Actuator_Selection-------//
        public static void Turbo_Thread()// Selects modbus slave informaiton
        {

            // Each case sets both codes, the adapter label and all five readout pairs. There is no
            // default branch, so a null or unlisted DropdownTurboText skips the switch. The two
            // assignments after it then resend whatever codes the previous match left.
            switch (DropdownTurboText)
            {
                // Reset case: code 16000 with stepper code 0, and every readout back to "N/A" on
                // LightSteelBlue. The actuator info strings are not cleared here, so they keep the
                // last values written.
                case "Select Turbocharger":
                    Turbo_Selection_Value = 16000;
                    Stepper_Turbo_Selection_Value = 0;

                    VGTCMDPositionText = "N/A";
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTActualPositionText = "N/A";
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);

                    // Adapter text for the not-selected state; every other case overwrites it with
                    // its own label or an empty string.
                    Turbo_Adapter_Label = "Turbo Not Selected";
                    break;

                

                // Code 0 case, with all five readouts live plus the actuator info block. The same
                // info block is repeated in the cases for codes 1, 4 and 7, differing only in the
                // serial-number format of code 1. A change to one copy needs the same change in
                // the others.
                case "Cummins HE351VE":
                    Turbo_Selection_Value = 0;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT100 ";

                    // Each live readout is the current value of a Modbus_DataConversion field
                    // turned into text and paired with a White brush; this case reports all five.
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);

                    // Integer division keeps whole hours only: 135 minutes gives 2, and 59 minutes
                    // gives 0.
                    Holset_Life_Hours = (Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min / 60);
                    // The fractional hour is rounded to two decimals, minus the whole hours, times
                    // 60, then rounded to a whole number with banker's rounding. For 135: 2.25 - 2
                    // = 0.25, times 60 = 15. For 100: 1.6667 rounds to 1.67, minus 1 is 0.67,
                    // times 60 is 40.2, giving 40. For 59: 0.98 times 60 is 58.8, giving 59.
                    Holset_Life_Minutes = Math.Round((Math.Round(Convert.ToDouble(Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min) / 60, 2, MidpointRounding.ToEven) - Holset_Life_Hours) * 60, 0, MidpointRounding.ToEven);
                    // Serial number is shown in decimal here; the code 1 case shows it in
                    // hexadecimal instead.
                    Turbo_Serialnumber = "Serial Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_SerialNumber);
                    Turbo_PartNumber = "Part Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PartNumber);
                    // The dotted firmware format needs at least three digits. With two digits,
                    // "12" becomes "1.2", the second Insert at index 4 is past the end, and the
                    // caught ArgumentOutOfRangeException shows "0.0.0" instead.
                    try
                    {
                        // A value not above zero skips the dot insertion and is shown as the plain
                        // number.
                        if (Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware > 0)
                        {
                            // Dots go after the first digit, then after the next two: 12345
                            // becomes "1.2345" and then "1.23.45".
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware).Insert(1, ".").Insert(4, ".");
                        }
                        else
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware);
                        }
                    }//try
                    catch (System.ArgumentOutOfRangeException) { Turbo_Firmware = "Firmware Version: 0.0.0"; }
                    // Max temperature is shown in Fahrenheit and converted to Celsius by (F - 32)
                    // * 5 / 9; a reading of 212 gives 180 * 5 / 9 = 100.
                    Turbo_MaxTemp = "Max Temp: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp) + "°F   |   " + Convert.ToString((Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp - 32) * 5 / 9) + " °C";
                    // The register is converted to double before dividing by 10, so one decimal
                    // place survives: a raw 125 is shown as 12.5.
                    Turbo_SensedVoltage = "Sensed Voltage: " + (Convert.ToString(Convert.ToDouble((Class_Files.Modbus_DataConversion.Modbus_Actuator_Sensed_Voltage)) / 10));

                    Turbo_Powercycles = "Power Cycles: " + (Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PowerCycleCount));
                    // Uses the hours and minutes computed earlier in this same case, so those two
                    // assignments must stay ahead of this line.
                    Turbo_Operational_Time = "Operating Time: " + Convert.ToString(Holset_Life_Hours) + " (Hrs) : " + Convert.ToString(Holset_Life_Minutes) + " (Min)";
                    
                    break;

                // Code 1 case, with the same readouts and actuator info block as code 0 apart from
                // the serial-number format.
                case "Cummins HE300VG":
                    Turbo_Selection_Value = 1;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT101";

                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);

                    Holset_Life_Hours = (Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min / 60);
                    Holset_Life_Minutes = Math.Round((Math.Round(Convert.ToDouble(Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min) / 60, 2, MidpointRounding.ToEven) - Holset_Life_Hours) * 60, 0, MidpointRounding.ToEven);
                    // Serial shown in upper-case hexadecimal: {0:x} produces lower-case hex digits
                    // and ToUpper raises them, so 255 shows as "FF".
                    Turbo_Serialnumber = "Serial Number: " + string.Format("{0:x}", Class_Files.Modbus_DataConversion.Modbus_Actuator_SerialNumber).ToUpper();
                    Turbo_PartNumber = "Part Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PartNumber);
                    try
                    {
                        if (Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware > 0)
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware).Insert(1, ".").Insert(4, ".");
                        }
                        else
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware);
                        }
                    }//try
                    catch (System.ArgumentOutOfRangeException) { Turbo_Firmware = "Firmware Version: 0.0.0"; }
                    Turbo_MaxTemp = "Max Temp: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp) + "°F   |   " + Convert.ToString((Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp - 32) * 5 / 9) + " °C";
                    Turbo_SensedVoltage = "Sensed Voltage: " + (Convert.ToString(Convert.ToDouble((Class_Files.Modbus_DataConversion.Modbus_Actuator_Sensed_Voltage)) / 10));

                    Turbo_Powercycles = "Power Cycles: " + (Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PowerCycleCount));
                    Turbo_Operational_Time = "Operating Time: " + Convert.ToString(Holset_Life_Hours) + " (Hrs) : " + Convert.ToString(Holset_Life_Minutes) + " (Min)";
                    
                    break;

                // Code 11 case: only the commanded and actual positions are live, and the other
                // three readouts show not available.
                case "Dodge Ram 1500 3.0 (2015-Present)":
                    Turbo_Selection_Value = 11;
                    // Sets a sub-option on Modbus_DataConversion to 1. No other case in this
                    // switch writes that field, so it stays 1 after a different turbo is chosen.
                    Class_Files.Modbus_DataConversion.TurboSelect_SubOption = 1;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT501";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    // Not-available readouts get the same LightSteelBlue brush the reset uses, so
                    // in every case the brush tells a live readout from an unavailable one.
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N.A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);

                    break;

                // Code 2 case: positions and load are live, and both temperatures show not
                // available.
                case "Jideco/Mitsuba (Hino)":
                    Turbo_Selection_Value = 2;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT107";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N.A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    
                    break;

                // Code 16 case, with all five readouts live and no actuator info block.
                case "Mitsubishi (Hino)":
                    Turbo_Selection_Value = 16;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT109";

                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    
                    break;
                // Two dropdown labels share this case and send code 3. Load is not available for
                // them, while both positions and both temperatures are live.
                case "International DT466 I530":
                case "MAXXFORCE 9 (2005-2010)":
                    Turbo_Selection_Value = 3;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT106";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);

                    break;

                // Code 4 case: all readouts live, plus the same actuator info block as code 0 with
                // a decimal serial number.
                case "Detroit Holset":
                    Turbo_Selection_Value = 4;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT104";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);

                    Holset_Life_Hours = (Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min / 60);
                    Holset_Life_Minutes = Math.Round((Math.Round(Convert.ToDouble(Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min) / 60, 2, MidpointRounding.ToEven) - Holset_Life_Hours) * 60, 0, MidpointRounding.ToEven);
                    Turbo_Serialnumber = "Serial Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_SerialNumber);
                    Turbo_PartNumber = "Part Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PartNumber);
                    try
                    {
                        if (Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware > 0)
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware).Insert(1, ".").Insert(4, ".");
                        }
                        else
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware);
                        }
                    }//try
                    catch (System.ArgumentOutOfRangeException) { Turbo_Firmware = "Firmware Version: 0.0.0"; }
                    Turbo_MaxTemp = "Max Temp: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp) + "°F   |   " + Convert.ToString((Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp - 32) * 5 / 9) + " °C";
                    Turbo_SensedVoltage = "Sensed Voltage: " + (Convert.ToString(Convert.ToDouble((Class_Files.Modbus_DataConversion.Modbus_Actuator_Sensed_Voltage)) / 10));

                    Turbo_Powercycles = "Power Cycles: " + (Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PowerCycleCount));
                    Turbo_Operational_Time = "Operating Time: " + Convert.ToString(Holset_Life_Hours) + " (Hrs) : " + Convert.ToString(Holset_Life_Minutes) + " (Min)";
                    
                    break;

                // Code 13 case with an empty adapter label: positions and load are live, and
                // temperatures show not available.
                case "Detroit DD-5 (2019-Present)":
                    Turbo_Selection_Value = 13;
                    Stepper_Turbo_Selection_Value = 0;
                    Turbo_Adapter_Label = "";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    break;

                // Code 5 case, with all five readouts live and no info block.
                case "Duramax L5P":
                    Turbo_Selection_Value = 5;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT108";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    
                    break;

                // Code 6 case: it shows the same adapter label as the code 2 case, but only the
                // two positions are live.
                case "Jideco/Mitsuba (Toyota Coaster)":
                    Turbo_Selection_Value = 6;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT107";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N.A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    
                    break;

                // Three labels share code 7 and one combined adapter label. All readouts are live,
                // and the actuator info block is filled.
                case "Mack | Volvo Holset":
                case "Paccar Heavy Duty MX-13":
                case "Cummins Heavy Duty Holset":
                    Turbo_Selection_Value = 7;
                    Stepper_Turbo_Selection_Value = 0;

                    // This label lists all three adapter names, since the three case labels above
                    // resolve to this one branch.
                    Turbo_Adapter_Label = "BT102, BT103, BT105";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);

                    Holset_Life_Hours = (Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min / 60);
                    Holset_Life_Minutes = Math.Round((Math.Round(Convert.ToDouble(Class_Files.Modbus_DataConversion.Modbus_Actuator_Time_Life_Min) / 60, 2, MidpointRounding.ToEven) - Holset_Life_Hours) * 60, 0, MidpointRounding.ToEven);
                    Turbo_Serialnumber = "Serial Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_SerialNumber);
                    Turbo_PartNumber = "Part Number: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PartNumber);
                    try
                    {
                        if (Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware > 0)
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware).Insert(1, ".").Insert(4, ".");
                        }
                        else
                        {
                            Turbo_Firmware = "Firmware Version: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Firmware);
                        }
                    }//try
                    catch (System.ArgumentOutOfRangeException) { Turbo_Firmware = "Firmware Version: 0.0.0"; }
                    Turbo_MaxTemp = "Max Temp: " + Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp) + "°F   |   " + Convert.ToString((Class_Files.Modbus_DataConversion.Modbus_Actuator_Max_Temp - 32) * 5 / 9) + " °C";
                    Turbo_SensedVoltage = "Sensed Voltage: " + (Convert.ToString(Convert.ToDouble((Class_Files.Modbus_DataConversion.Modbus_Actuator_Sensed_Voltage)) / 10));

                    Turbo_Powercycles = "Power Cycles: " + (Convert.ToString(Class_Files.Modbus_DataConversion.Modbus_Actuator_PowerCycleCount));
                    Turbo_Operational_Time = "Operating Time: " + Convert.ToString(Holset_Life_Hours) + " (Hrs) : " + Convert.ToString(Holset_Life_Minutes) + " (Min)";
                    
                    break;

                // Code 8 case with an empty adapter label: load is not available, while positions
                // and temperatures are live.
                case "John Deere Articulator 13.7":
                    Turbo_Selection_Value = 8;
                    Stepper_Turbo_Selection_Value = 0;
                    
                    Turbo_Adapter_Label = "";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    break;

                // Code 9 case, with all five readouts live; it shows the same adapter label as the
                // code 16 case.
                case "Iveco Stralis 2013+":
                    Turbo_Selection_Value = 9;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT109";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    
                    break;

                // Code 12 case: same adapter label and readout pattern as the shared code 3 case,
                // but a different code goes to the poller.
                case "International/Ford 6.4":
                    Turbo_Selection_Value = 12;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT106";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    
                    break;

                // Code 1000 case. For this case and the 2000 and 3000 cases below, only the
                // commanded position is live, and the actual position also shows "N/A".
                case "Hella Range 1":
                    Turbo_Selection_Value = 1000;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT501";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = "N/A";
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    
                    break;

                // Code 2000 case, with the same adapter label and readout pattern as the code 1000
                // case.
                case "Hella Range 2":
                    Turbo_Selection_Value = 2000;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT501";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = "N/A";
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                     
                    break;

                // Code 3000 case with its own adapter label; only the commanded position is live.
                case "International DT466 I313":
                    Turbo_Selection_Value = 3000;
                    Stepper_Turbo_Selection_Value = 0;

                    Turbo_Adapter_Label = "BT110";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = "N/A";
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                     
                    break;

                // The only case with a non-zero stepper code: turbo code 16000, the same value the
                // placeholder sends, together with stepper code 3.
                case "Izuzu IHI RHF55V":
                    Turbo_Selection_Value = 16000;
                    Stepper_Turbo_Selection_Value = 3;

                    Turbo_Adapter_Label = "BT503";
                    // Positions here come from the EGR command and feedback fields of
                    // Modbus_DataConversion, not the turbo position fields that every other live
                    // case reads.
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusEGRCMDPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusEGRFBKPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = "N/A";
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempFText = "N/A";
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    VGTTempCText = "N/A";
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.LightSteelBlue);
                    
                    break;

                // Code 14 case with an empty adapter label and all five readouts live.
                case "Navistar A26 (2018 +)":
                    Turbo_Selection_Value = 14;
                    Stepper_Turbo_Selection_Value = 0;
                    Turbo_Adapter_Label = "";
                    VGTCMDPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboCommandedPosition);
                    VGTCMDPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTActualPositionText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboFeedbackPosition);
                    VGTActualPositionColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTLoadText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboLoadPercent);
                    VGTLoadColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempFText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempF);
                    VGTTempFColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    VGTTempCText = Convert.ToString(Class_Files.Modbus_DataConversion.ModbusTurboTempC);
                    VGTTempCColor = new System.Windows.Media.SolidColorBrush(Colors.White);
                    break;
            }
          

            // Runs after the switch on every call, whether or not a case matched. It is the only
            // place in this class where the codes are passed to Modbus_Pull_Nmodbus4.
            Class_Files.Modbus_Pull_Nmodbus4.Turbo_Selection_Value = Turbo_Selection_Value;
            // The stepper code goes into the field named EGR_Selection_Value: 0 for every case
            // except the one that sends 3.
            Class_Files.Modbus_Pull_Nmodbus4.EGR_Selection_Value = Stepper_Turbo_Selection_Value;
       }
    }
}
