/*
 * Unpacks one snapshot of 125 Modbus holding registers into named static fields that the rest of
 * the program reads. The poller puts the array it just read into Modbus_Register and then calls
 * ModbusData_Thread. That method copies some registers whole, splits others into a low byte and a
 * high byte, scales a few to decimals and joins register pairs into 32-bit values. The fields keep
 * their last values between calls. The serial-number string is built up across many calls, one
 * slot per call.
 */
using System;

namespace Benchtop_Tester.Class_Files
{
    class Modbus_DataConversion
    {
        //Define public variables for converting data
        #region "Public Variables"
        public static ushort[] Modbus_Register = new ushort[125];
        public static ushort ModbusTurboSelect = 0;
        public static ushort ModbusTurboMode = 0;
        public static ushort ModbusEGRSelect = 0;
        /// <summary>
        /// Decimal value with two places, taken from register 117 divided by 100.
        /// </summary>
        public static double ModbusFirmware = 0;
        public static ushort ModbusGALVEFENFunction = 0;
        public static ushort ModbusCPUtempF = 0;
        public static ushort ModbusCPUtempC = 0;
        public static double ModbusSystemVoltage = 0;
        public static ushort ModbusTesterExhuastRpm = 0;
        public static ushort ModbusTurboCommandedPosition = 0;
        public static ushort ModbusTurboFeedbackPosition = 0;
        public static ushort ModbusTurboStatus = 0;
        public static ushort ModbusTurboStatusError = 0;
        public static ushort ModbusTurboTempF = 0;
        public static ushort ModbusTurboTempC = 0;
        public static ushort ModbusTurboLoadPercent = 0;
        public static ushort ModbusEGRCMDPosition = 0;
        public static ushort ModbusEGRFBKPosition = 0;
        public static ushort ModbusTurboUpdownPosition = 0;
        public static ushort ModbusEGRUpdownPosition = 0;
        public static ushort ModbusSweepSpeed = 0;
        public static ushort ModbusDieselForce_Enabled = 0;
        /// <summary>
        /// Sweep speed that the poller writes into the high byte of register 54 whenever that
        /// register does not already hold it.
        /// </summary>
        public static ushort SweepSpeed = 3;
        public static ushort Turbo_Selection_Value = 0;
        public static ushort EGR_Selection_value = 0;
        public static ushort SweepOption = 0;
        public static ushort VGTCMDPOSUpDown = 0;
        public static ushort EGRCMDPOSUpDown = 0;
        public static uint ModbusTurboError2 = 0;
        public static uint Modbus_Actuator_PartNumber;
        public static uint Modbus_Actuator_SerialNumber;
        public static ushort Modbus_Actuator_Max_Temp;
        public static ushort Modbus_Actuator_Avg_Temp;
        public static ushort Modbus_Actuator_Sensed_Voltage;
        public static uint Modbus_Actuator_Time_Life_Min;
        public static uint Modbus_Actuator_PowerCycleCount;
        public static ushort Modbus_Actuator_Firmware;
        public static ushort TurboSelect_SubOption = 0;
        /// <summary>
        /// Slots 1 to 16 hold the serial-number parts; slot 0 is never written and is left out of
        /// Quad_SerialNumber.
        /// </summary>
        public static ushort[] Modbus_Quad_SerialNumber = new ushort[17];
        public static ushort ModbusSweepOption = 0;
        public static uint Modbus_Actuator_Error_Code;
        public static ushort Modbus_TurboFault_1 = 0;
        public static ushort Modbus_TurboFault_2 = 0;
        public static ushort Modbus_TurboFault_3 = 0;
        public static ushort Modbus_TurboFault_4 = 0;
        public static string Quad_SerialNumber;
        #endregion
        #region "Public function"
        /// <summary>
        /// Does one pass per call, with no loop or wait of its own, so it must run after
        /// Modbus_Register holds a fresh read. Byte fields are masked to 0-255 before
        /// Convert.ToUInt16, so those conversions cannot overflow.
        /// </summary>
        public static void ModbusData_Thread()
        {
            #region "Fix Syntax"
            ModbusTurboSelect = Modbus_Register[1];
            ModbusTurboMode = Modbus_Register[2];
            ModbusEGRSelect = Modbus_Register[3];
            // For example, register 117 = 123 gives 1.23.
            ModbusFirmware = (Convert.ToDouble(Modbus_Register[117]) / 100);
            // Register 122 packs two temperatures: Celsius in the low byte and Fahrenheit in the
            // high byte.
            ModbusCPUtempC = Convert.ToUInt16(Modbus_Register[122] & 0x00FF);
            ModbusCPUtempF = Convert.ToUInt16((Modbus_Register[122] >> 8) & 0x00FF);
            // Only the low byte of register 124 is used, in tenths. For example, 0x038C has a low
            // byte of 140, which gives 14.0.
            ModbusSystemVoltage = Convert.ToDouble(Modbus_Register[124] & 0x00FF) / 10;
            // The high byte of register 124 is the value the poller switches on. A value of 3 is
            // the only case in which it writes settings back.
            ModbusGALVEFENFunction = Convert.ToUInt16((Modbus_Register[124] >> 8) & 0x00FF);
            
            // Register 123 carries one serial-number part per read: the low byte names the slot
            // (1-16) and the high byte is the value. For example, 0x0705 stores 7 in slot 5. A
            // slot of 0 or above 16 changes nothing. Slots not named in this read keep their
            // earlier values.
            switch (Modbus_Pull_Nmodbus4.Modbus_Register[123] & 0x00FF)
            {
                case 1:
                    Modbus_Quad_SerialNumber[1] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 2:
                    Modbus_Quad_SerialNumber[2] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 3:
                    Modbus_Quad_SerialNumber[3] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 4:
                    Modbus_Quad_SerialNumber[4] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 5:
                    Modbus_Quad_SerialNumber[5] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 6:
                    Modbus_Quad_SerialNumber[6] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 7:
                    Modbus_Quad_SerialNumber[7] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 8:
                    Modbus_Quad_SerialNumber[8] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 9:
                    Modbus_Quad_SerialNumber[9] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 10:
                    Modbus_Quad_SerialNumber[10] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 11:
                    Modbus_Quad_SerialNumber[11] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 12:
                    Modbus_Quad_SerialNumber[12] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 13:
                    Modbus_Quad_SerialNumber[13] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 14:
                    Modbus_Quad_SerialNumber[14] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 15:
                    Modbus_Quad_SerialNumber[15] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;
                case 16:
                    Modbus_Quad_SerialNumber[16] = Convert.ToUInt16((Modbus_Pull_Nmodbus4.Modbus_Register[123] >> 8) & 0x00FF);
                    break;

                default:
                    break;
            }
            // Each slot is written as a plain decimal with no padding. An unfilled slot adds "0"
            // and a value of 12 adds "12", so the string's length varies from 16 to 48 characters.
            Quad_SerialNumber = Convert.ToString(Modbus_Quad_SerialNumber[1]) + Convert.ToString(Modbus_Quad_SerialNumber[2]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[3]) + Convert.ToString(Modbus_Quad_SerialNumber[4]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[5]) + Convert.ToString(Modbus_Quad_SerialNumber[6]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[7]) + Convert.ToString(Modbus_Quad_SerialNumber[8]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[9]) + Convert.ToString(Modbus_Quad_SerialNumber[10]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[11]) + Convert.ToString(Modbus_Quad_SerialNumber[12]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[13]) + Convert.ToString(Modbus_Quad_SerialNumber[14]) + 
                                Convert.ToString(Modbus_Quad_SerialNumber[15]) + Convert.ToString(Modbus_Quad_SerialNumber[16]);
            
            // Register 26 packs the turbo commanded position in the low byte and the feedback
            // position in the high byte.
            ModbusTurboCommandedPosition = Convert.ToUInt16(Modbus_Register[26] & 0x00FF);
            ModbusTurboFeedbackPosition = Convert.ToUInt16((Modbus_Register[26] >> 8) & 0x00FF);
            // Register 27 gives the status error in the low byte and the status in the high byte.
            ModbusTurboStatusError = Convert.ToUInt16(Modbus_Register[27] & 0x00FF);

            ModbusTurboStatus = Convert.ToUInt16((Modbus_Register[27] >> 8) & 0x00FF);
            // Register 28 gives Fahrenheit in the low byte and Celsius in the high byte.
            ModbusTurboTempF = Convert.ToUInt16(Modbus_Register[28] & 0x00FF);

            ModbusTurboTempC = Convert.ToUInt16((Modbus_Register[28] >> 8) & 0x00FF);
            ModbusTurboLoadPercent = Convert.ToUInt16(Modbus_Register[29] & 0x00FF);

            ModbusEGRCMDPosition = Convert.ToUInt16(Modbus_Register[33] & 0x00FF);
            ModbusEGRFBKPosition = Convert.ToUInt16((Modbus_Register[28] >> 8) & 0x00FF);

            // Taken as the whole 16-bit register, with no byte split or scaling.
            ModbusTesterExhuastRpm = Modbus_Register[36];

            // Two registers are joined with the higher index as the upper word. For example,
            // [38]=0x0001 and [37]=0x0002 give 0x00010002. The shift is done in uint, so a high
            // word of 0x8000 or more still gives the whole 32-bit value.
            Modbus_Actuator_SerialNumber = ((uint)Modbus_Register[38] << 16) + Modbus_Register[37];
            // Kept as the raw 16-bit register, unlike ModbusFirmware, which is scaled by 100.
            Modbus_Actuator_Firmware = Modbus_Register[39];
            Modbus_Actuator_PartNumber = ((uint)Modbus_Register[44] << 16) + Modbus_Register[43];
            Modbus_Actuator_PowerCycleCount = ((uint)Modbus_Register[46] << 16) + Modbus_Register[45];
            Modbus_Actuator_Time_Life_Min = ((uint)Modbus_Register[48] << 16) + Modbus_Register[47];
            // Register 49 packs the maximum temperature in the low byte and the sensed voltage in
            // the high byte.
            Modbus_Actuator_Max_Temp = Convert.ToUInt16(Modbus_Register[49] & 0x00FF);
            Modbus_Actuator_Sensed_Voltage = Convert.ToUInt16(((Modbus_Register[49] >> 8) & 0x00FF));
            
            // These two assignments give the EGR fields their final values for this call: the
            // command from the low byte and the feedback from the high byte of register 33.
            ModbusEGRCMDPosition = Convert.ToUInt16(Modbus_Register[33] & 0x00FF);
            ModbusEGRFBKPosition = Convert.ToUInt16((Modbus_Register[33] >> 8) & 0x00FF);
            // Reset to 0 on every call, whatever the registers hold.
            ModbusDieselForce_Enabled = 0;
            // Reads the high byte because the poller writes SweepSpeed << 8 into register 54.
            // After a write of 3, this reads back 3.
            ModbusSweepSpeed = Convert.ToUInt16((Modbus_Register[54] >> 8) & 0x00FF);
            // Registers 50, 52 and 53 are copied whole. The poller compares 50 and 52 with its own
            // settings.
            ModbusSweepOption = Modbus_Register[50];
            ModbusTurboUpdownPosition = Modbus_Register[52];
            ModbusEGRUpdownPosition = Modbus_Register[53];
            // Registers 31 and 32 each hold two fault bytes, low byte first.
            Modbus_TurboFault_1 = Convert.ToUInt16(Modbus_Register[31] & 0x00FF);
            Modbus_TurboFault_2 = Convert.ToUInt16((Modbus_Register[31] >> 8) & 0x00FF);
            Modbus_TurboFault_3 = Convert.ToUInt16(Modbus_Register[32] & 0x00FF);
            Modbus_TurboFault_4 = Convert.ToUInt16((Modbus_Register[32] >> 8) & 0x00FF);
            #endregion
        }
        #endregion
    }
}
