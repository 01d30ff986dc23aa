/*
 * Turns the selected turbocharger model and the latest decoded Modbus actuator values into a
 * status message and a brush color, held in two public static fields for other code to read. A
 * single method reads the dropdown text from Actuator_Selection_Control_Turbo. For models that use
 * controller feedback, it then checks the error code, status and status-error values from
 * Modbus_DataConversion through nested switches. The method only writes the two fields and never
 * reads them, so any combination without a matching case leaves the previous text and color in
 * place. Nothing here loops or schedules itself, so the fields change only when TurboStatus_Thread
 * is called again with newer Modbus values.
 */
using System.Windows.Media;

namespace Benchtop_Tester.Class_Files
{
    /// <summary>
    /// Has no instance state: both fields and the method are static, so the whole program shares
    /// one status text and color.
    /// </summary>
    internal class TurboStatusMonitor
    {
        /// <summary>
        /// Text for the status box. It starts as the not-connected message and keeps it until a
        /// call to TurboStatus_Thread reaches a branch that assigns text. That never happens, for
        /// example, while the dropdown text matches no case.
        /// </summary>
        public static string VGTStatusboxString = "Controller Not Connected";
        /// <summary>
        /// Color paired with the status text. Every branch that sets the text sets this too, so the
        /// two always change together. Each assignment creates a new unfrozen SolidColorBrush, and
        /// WPF ties an unfrozen brush to the thread that created it, so the thread running
        /// TurboStatus_Thread decides where the brush may be used.
        /// </summary>
        public static SolidColorBrush VGTStatusboxColor = new SolidColorBrush(Colors.Red);

        /// <summary>
        /// Runs the decision once per call and returns nothing; the result is visible only through
        /// the two static fields. The outer switch picks a decoding scheme by model name. The three
        /// Holset names use the error code, then status. Heavy Duty Holset and the Dodge entry use
        /// status alone. Jideco/Mitsuba use a whitelist of status values. The remaining models show
        /// a fixed message without looking at Modbus at all.
        /// </summary>
        public static void TurboStatus_Thread()
        {
            // Read once into a local, so every comparison below uses one snapshot of the selection
            // even if the dropdown changes during the call. The Modbus values, by contrast, are
            // read directly at each switch. A null value matches no case, so both fields stay
            // unchanged.
            var dropdownTurboText = Actuator_Selection_Control_Turbo.DropdownTurboText;
            // String cases compare exactly and case-sensitively, so a model name with different
            // spacing or capitalization falls through with no update.
            switch (dropdownTurboText)
            {
                // The placeholder item produces a prompt in OrangeRed, the only place that color
                // is used.
                case "Select Turbocharger":
                    VGTStatusboxString = "Select Turbo";
                    VGTStatusboxColor = new SolidColorBrush(Colors.OrangeRed);
                    break;
                // Three Holset names share one decoder that is keyed first on the actuator error
                // code.
                case "Cummins HE351VE":
                case "Cummins HE300VG":
                case "Cummins Holset":
                    // Only the listed error codes do anything; any other value leaves the previous
                    // text and color. Each code is matched as a whole integer, so 255 and 11255
                    // are separate, unrelated cases.
                    switch (Modbus_DataConversion.Modbus_Actuator_Error_Code)
                    {
                        // When the error code is 0, the status value alone decides the message.
                        case 0:
                            // Unlike the status switches under nonzero error codes, this one has a
                            // default. So status 0, or an unlisted value such as 3, shows Not
                            // Detected here, rather than Not Responding or no change.
                            switch (Modbus_DataConversion.ModbusTurboStatus)
                            {
                                // Within the Holset decoder, status 1 is the only value that gives
                                // green; every other named state is orange.
                                case 1:
                                    VGTStatusboxString = "Operating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                                    break;
                                // Status 8 and status 255 both map to the same Unknown Actuator
                                // Error text.
                                case 8:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 2:
                                    VGTStatusboxString = "Calibrating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 4:
                                    VGTStatusboxString = "Testing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 6:
                                    VGTStatusboxString = "Initializing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 7:
                                    VGTStatusboxString = "Standby";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 10:
                                    VGTStatusboxString = "Internal Actuator Fault";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 16:
                                    VGTStatusboxString = "Turbo Gear Set";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 17:
                                    VGTStatusboxString = "Zeroized";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 255:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                // Example: error code 0 with status 0 lands here and shows yellow
                                // Not Detected.
                                default:
                                    VGTStatusboxString = "Not Detected";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                                    break;
                            }

                            break;
                        // For error code 255, the separate status-error value is checked first,
                        // and only a nonzero value lets the ordinary status mapping run.
                        case 255:
                            switch (Modbus_DataConversion.ModbusTurboStatusError)
                            {
                                // A status-error of 0 overrides whatever the status holds and
                                // shows Boot Fail.
                                case 0:
                                    VGTStatusboxString = "Boot Fail";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                default:
                                    // Worked example: error code 255, status-error 3 and status 6
                                    // give orange Initializing. The same mapping is repeated for
                                    // error codes 11255 and 17255 and for Heavy Duty Holset, so a
                                    // change to one copy needs the same change in the others.
                                    switch (Modbus_DataConversion.ModbusTurboStatus)
                                    {
                                        // Status 0 reads as Not Responding here, whereas under
                                        // error code 0 it falls to the default and shows Not
                                        // Detected.
                                        case 0:
                                            VGTStatusboxString = "Not Responding";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 1:
                                            VGTStatusboxString = "Operating";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                                            break;
                                        case 8:
                                            VGTStatusboxString = "Unknown Actuator Error";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 2:
                                            VGTStatusboxString = "Calibrating";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        // These values are listed only to do nothing. With no
                                        // default in this switch, they and any other unlisted
                                        // status keep the message already shown, which may even
                                        // belong to a previously selected model.
                                        case 3:
                                        case 5:
                                        case 9:
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                            break;
                                        case 4:
                                            VGTStatusboxString = "Testing";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 6:
                                            VGTStatusboxString = "Initializing";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 7:
                                            VGTStatusboxString = "Standby";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 10:
                                            VGTStatusboxString = "Internal Actuator Fault";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 16:
                                            VGTStatusboxString = "Turbo Gear Set";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 17:
                                            VGTStatusboxString = "Zeroized";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                        case 255:
                                            VGTStatusboxString = "Unknown Actuator Error";
                                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                            break;
                                    }

                                    break;
                            }

                            break;
                        // Error codes 11255 and 17255 skip the status-error check and go straight
                        // to the same status mapping used for nonzero status-error under 255.
                        case 11255:
                            switch (Modbus_DataConversion.ModbusTurboStatus)
                            {
                                case 0:
                                    VGTStatusboxString = "Not Responding";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 1:
                                    VGTStatusboxString = "Operating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                                    break;
                                case 8:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 2:
                                    VGTStatusboxString = "Calibrating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 3:
                                case 5:
                                case 9:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                    break;
                                case 4:
                                    VGTStatusboxString = "Testing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 6:
                                    VGTStatusboxString = "Initializing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 7:
                                    VGTStatusboxString = "Standby";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 10:
                                    VGTStatusboxString = "Internal Actuator Fault";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 16:
                                    VGTStatusboxString = "Turbo Gear Set";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 17:
                                    VGTStatusboxString = "Zeroized";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 255:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                            }

                            break;
                        // Some error codes map straight to a fixed message without looking at
                        // status. Codes 5119 and 2309255 give the same cartridge text, and 15255
                        // and 1715255 give the same under-voltage text.
                        case 5119:
                            VGTStatusboxString = "Turbo Cartridge Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 15255:
                            VGTStatusboxString = "Under Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 17255:
                            switch (Modbus_DataConversion.ModbusTurboStatus)
                            {
                                case 0:
                                    VGTStatusboxString = "Not Responding";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 1:
                                    VGTStatusboxString = "Operating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                                    break;
                                case 8:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 2:
                                    VGTStatusboxString = "Calibrating";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 3:
                                case 5:
                                case 9:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                    break;
                                case 4:
                                    VGTStatusboxString = "Testing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 6:
                                    VGTStatusboxString = "Initializing";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 7:
                                    VGTStatusboxString = "Standby";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 10:
                                    VGTStatusboxString = "Internal Actuator Fault";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 16:
                                    VGTStatusboxString = "Turbo Gear Set";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 17:
                                    VGTStatusboxString = "Zeroized";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                                case 255:
                                    VGTStatusboxString = "Unknown Actuator Error";
                                    VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                                    break;
                            }

                            break;
                        // From here on, every remaining error code sets a fixed orange message and
                        // never consults the status value.
                        case 1708255:
                            VGTStatusboxString = "Actuator Gear Set";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 1715255:
                            VGTStatusboxString = "Under Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 1716255:
                            VGTStatusboxString = "Over Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 1723255:
                            VGTStatusboxString = "Memory BIT Failure";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 238:
                            VGTStatusboxString = "Actuator BIT Failure Cycle Power!";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 2309255:
                            VGTStatusboxString = "Turbo Cartridge Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        // 231122 and 2311255 are distinct values with different messages. A code
                        // that differs from the listed ones by a single digit matches nothing and
                        // keeps the old status.
                        case 231122:
                            VGTStatusboxString = "Error Turbo Gear Misaligned";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 2311255:
                            VGTStatusboxString = "Calibration Failure";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 23255:
                            VGTStatusboxString = "Actuator BIT Failure!";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                    }

                    break;
                // The heavy-duty variant ignores the error code entirely and decodes status alone.
                case "Cummins Heavy Duty Holset":
                    // Same mapping as the nonzero-error Holset paths, except that status 255 has
                    // no case here. So 255 keeps the previous message instead of showing Unknown
                    // Actuator Error.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0:
                            VGTStatusboxString = "Not Responding";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 1:
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                        case 8:
                            VGTStatusboxString = "Unknown Actuator Error";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 2:
                            VGTStatusboxString = "Calibrating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        // Listed only to do nothing; with no default, these and any other unlisted
                        // status leave the fields as they were.
                        case 3:
                        case 5:
                        case 9:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                            break;
                        case 4:
                            VGTStatusboxString = "Testing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 6:
                            VGTStatusboxString = "Initializing";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 7:
                            VGTStatusboxString = "Standby";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 10:
                            VGTStatusboxString = "Internal Actuator Fault";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 16:
                            VGTStatusboxString = "Turbo Gear Set";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        case 17:
                            VGTStatusboxString = "Zeroized";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                    }

                    break;
                // Fixed green message with no Modbus check, so it stays the same whatever the
                // controller reports.
                case "International/Ford 6.4":
                    VGTStatusboxString = "International/Ford 6.4 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                // Both Jideco/Mitsuba selections share one decoder whose status values mean
                // different things from the Holset ones.
                case "Jideco/Mitsuba (Hino)":
                case "Jideco/Mitsuba (Toyota Coaster)":
                    // Whitelist of fifteen status values this decoder accepts. Anything else, such
                    // as 3 or 255, short-circuits to the unknown-error message.
                    if (Modbus_DataConversion.ModbusTurboStatus != 0 && Modbus_DataConversion.ModbusTurboStatus != 2 &&
                        Modbus_DataConversion.ModbusTurboStatus != 8 && Modbus_DataConversion.ModbusTurboStatus != 16 &&
                        Modbus_DataConversion.ModbusTurboStatus != 18 && Modbus_DataConversion.ModbusTurboStatus != 48 &&
                        Modbus_DataConversion.ModbusTurboStatus != 64 && Modbus_DataConversion.ModbusTurboStatus != 66 &&
                        Modbus_DataConversion.ModbusTurboStatus != 72 && Modbus_DataConversion.ModbusTurboStatus != 74 &&
                        Modbus_DataConversion.ModbusTurboStatus != 128 && Modbus_DataConversion.ModbusTurboStatus != 130 &&
                        Modbus_DataConversion.ModbusTurboStatus != 136 &&
                        Modbus_DataConversion.ModbusTurboStatus != 146 && Modbus_DataConversion.ModbusTurboStatus != 152)
                    {
                        VGTStatusboxString = "Unknown Error, Click Here";
                        VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                        // This break leaves the outer switch section, so the detailed switch below
                        // never runs for a rejected value.
                        break;
                    }

                    // Values 8, 64, 72 and 152 pass the whitelist but have no case here, so they
                    // keep the status already shown. Example: status 130 passes the check and
                    // shows green Operating, while 64 passes and changes nothing.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0:
                            VGTStatusboxString = "Not Detected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        // Calibrating is yellow in this decoder but orange in the Holset one.
                        case 128:
                            VGTStatusboxString = "Calibrating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Yellow);
                            break;
                        case 2:
                        case 18:
                        case 66:
                        case 130:
                        case 146:
                            // Five different status values all mean Operating for this decoder.
                            VGTStatusboxString = "Operating";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                        case 48:
                        case 74:
                        case 136:
                            VGTStatusboxString = "Standby";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Orange);
                            break;
                        // Under Voltage uses Firebrick here, unlike the orange under-voltage
                        // messages that come from Holset error codes.
                        case 16:
                            VGTStatusboxString = "Under Voltage";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Firebrick);
                            break;
                    }

                    break;
                // Like the other fixed cases, this model shows a green selected message and reads
                // no controller values.
                case "International DT466 I530":
                    VGTStatusboxString = "International DT466 I530 Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
                // The message repeats the model name without the Selected suffix used by the
                // neighbouring fixed cases.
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
                    // Only status 0 or 4 sets the message. Any other status leaves the last text
                    // and color, which can still describe an earlier selection.
                    switch (Modbus_DataConversion.ModbusTurboStatus)
                    {
                        case 0:
                        case 4:
                            VGTStatusboxString = "Dodge Ram 1500 Diesel Selected";
                            VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                            break;
                    }

                    break;
                // The Hella ranges and the models after them use fixed green messages that ignore
                // the Modbus values.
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
                // Last recognised name. A selection text not listed anywhere in this switch
                // produces no update at all.
                case "Izuzu IHI RHF55V":
                    VGTStatusboxString = "Izuzu IHI RHF55V Selected";
                    VGTStatusboxColor = new SolidColorBrush(Colors.Green);
                    break;
            }
        }
    }
}
