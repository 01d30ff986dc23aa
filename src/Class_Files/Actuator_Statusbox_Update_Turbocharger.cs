/*
 * Turns the chosen turbocharger model and the latest Modbus status code into a status-box message
 * and a brush color. The results go into two public static fields for other code to read.
 * TurboStatus_Thread switches first on the dropdown text. For some models it then switches on
 * Modbus_DataConversion.ModbusTurboStatus, and other models get a fixed label. The fields keep
 * their values between calls, so any branch that assigns nothing leaves the previous message and
 * color showing.
 */
using System;
using System.Windows.Media;

namespace Benchtop_Tester.Class_Files
{
    internal class Actuator_Statusbox_Update_Turbocharger
    {
        /// <summary>
        /// Holds this text until the first call of TurboStatus_Thread that reaches an assignment; a
        /// model that is never matched keeps it indefinitely.
        /// </summary>
        public static string VGTStatusboxString = "Controller Not Connected";
        /// <summary>
        /// Every branch below assigns a new SolidColorBrush instead of changing this one, so code
        /// that kept a reference to the old brush still sees the old color.
        /// </summary>
        public static SolidColorBrush VGTStatusboxColor = new SolidColorBrush(Colors.Red); // Red Color
        /// <summary>
        /// Reads two shared static values and writes both fields one after the other with no
        /// locking; it returns nothing, and the only result is the field contents.
        /// </summary>
        public static void TurboStatus_Thread() // Update the Turbo actuator status box
        {
            // A C# string switch compares exactly and is case-sensitive, so the dropdown text must
            // match a label character for character; text matching no label goes to the empty
            // default and changes nothing.
            switch (Actuator_Selection_Control_Turbo.DropdownTurboText)
            {
                //Case 1: HE351Ve & HE300VG
                case "Select Turbocharger":
                    // Placeholder shown while no model is chosen; the Modbus status is not read in
                    // this branch.
                    VGTStatusboxString = "Select Turbo";
                    VGTStatusboxColor = new SolidColorBrush(Colors.OrangeRed);
                    break;
                // These three labels share one decoding table for the status byte.
                case "Cummins HE351VE":
                case "Cummins HE300VG":
                case "Cummins Holset":
                    // Codes are matched as exact values, not bit flags; a code not listed here,
                    // such as 0x03 or 0x05, falls to the default and shows the same red "Actuator
                    // Error" as 0x08.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0x00:
                            VGTStatusboxString = "Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        case 0x01:
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                        case 0x02:
                            VGTStatusboxString = "Calibrating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x04:
                            VGTStatusboxString = "Testing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x06:
                            VGTStatusboxString = "Initializing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x07:
                            VGTStatusboxString = "Actuator Not Responding";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x08:
                            VGTStatusboxString = "Actuator Error";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Red);
                            break;
                        case 0x0A:
                            VGTStatusboxString = "Internal Actuator Fault";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x10:
                            VGTStatusboxString = "Turbo Gear Set";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x11:
                            VGTStatusboxString = "Actuator Not Calibrated";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        default:
                            VGTStatusboxString = "Actuator Error";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Red);
                            break;
                    }
                    break;
                // The same codes decode differently for this model: 0x00 reads "Not Responding",
                // 0x07 reads "Standby" and 0x08 is shown in orange. There is no default, so an
                // unlisted code such as 0x05 leaves the previous message and color in place.
                case "Cummins Heavy Duty Holset":
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0x00:
                            VGTStatusboxString = "Not Responding";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x01:
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                        case 0x02:
                            VGTStatusboxString = "Calibrating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x04:
                            VGTStatusboxString = "Testing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x06:
                            VGTStatusboxString = "Initializing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x07:
                            VGTStatusboxString = "Standby";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x08:
                            VGTStatusboxString = "Unknown Actuator Error";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x0A:
                            VGTStatusboxString = "Internal Actuator Fault";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x10:
                            VGTStatusboxString = "Turbo Gear Set";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x11:
                            VGTStatusboxString = "Actuator Not Calibrated";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                    }
                    break;
                // Fixed-label models like this one never read the Modbus status, so the box shows
                // the same text whatever the controller reports.
                case "International/Ford 6.4":
                    VGTStatusboxString = "International/Ford 6.4 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                //Case 2: "Jideco/Mitsuba (Hino)","Jideco/Mitsuba (Toyota Coaster)"
                case "Jideco/Mitsuba (Hino)":
                // Both Jideco/Mitsuba labels share one table, and here five different codes all
                // count as operating.
                case "Jideco/Mitsuba (Toyota Coaster)":
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0x00:
                            VGTStatusboxString = "Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        // For example, a status of 0x42 or 0x92 gives the same green "Operating"
                        // as 0x02.
                        case 0x02: case 0x12: case 0x42: case 0x82: case 0x92:
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                        case 0x10:
                            VGTStatusboxString = "Under Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Firebrick);
                            break;
                        // 0x30 and 0x4A both map to Standby.
                        case 0x30: case 0x4A:
                            VGTStatusboxString = "Standby";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 0x80:
                            VGTStatusboxString = "Calibrating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        // These four codes are matched but assign nothing, so the box keeps
                        // whatever it last showed. If it read "Operating" and the status becomes
                        // 0x40, it still reads "Operating".
                        case 0x08: case 0x40: case 0x48: case 0x98:
                            break;
                        default:
                            // Reached only by codes not named in any case above. The text asks the
                            // user to click the box, which this method does not handle.
                            VGTStatusboxString = "Unknown Error, Click Here";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                    }
                    break;
                case "Mitsubishi (Hino)":
                    // Only three codes are decoded for this model; any other value, including ones
                    // that are operating codes for Jideco, leaves the previous message and color
                    // unchanged.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0x00:
                            VGTStatusboxString = "Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        case 0x84:
                            VGTStatusboxString = "Over Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Firebrick);
                            break;
                        case 0x86:
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                    }
                    break;
                case "International DT466 I530":
                    VGTStatusboxString = "International DT466 I530 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                // The label is the model name alone, without the "Selected" suffix that the other
                // fixed-label branches use.
                case "MAXXFORCE 9 (2005-2010)":
                    VGTStatusboxString = "MAXXFORCE 9 (2005-2010)";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "Duramax L5P":
                    VGTStatusboxString = "L5P Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "John Deere Articulator 13.7":
                    VGTStatusboxString = "Articulator 13.7 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "Iveco Stralis 2013+":
                    VGTStatusboxString = "2013 Iveco Stralis Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "Dodge Ram 1500 3.0 (2015-Present)":
                    // Only 0x00 and 0x04 produce a message, and both give the same green text. Any
                    // other code leaves the earlier text, so switching here from another model
                    // while the status is, say, 0x01 keeps that model's last message.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0x00:
                        case 0x04:
                            VGTStatusboxString = "Dodge Ram 1500 Diesel Selected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                    }
                    break;
                case "Hella Range 1":
                    VGTStatusboxString = "Hella Range 1 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "Hella Range 2":
                    VGTStatusboxString = "Hella Range 2 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                case "International DT466 I313":
                    VGTStatusboxString = "International DT466 I313 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                // The label is spelled as it stands and must match the dropdown text exactly for
                // this branch to be reached.
                case "Izuzu IHI RHF55V":
                    VGTStatusboxString = "Izuzu IHI RHF55V Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                // Unrecognized model text leaves both fields exactly as they were.
                default:
                    break;
            }
        }
    }
}
