/*
 * Drives the static Modbus decoder with hand-built 125-register blocks and checks the fields it
 * derives. Every test goes through Decode, which sets the shared static register arrays and then
 * calls ModbusData_Thread, so the fields reflect the last block decoded. Serial-number slots also
 * persist between decodes, so the slot test clears them first.
 */
using System;
using Benchtop_Tester.Class_Files;
using Xunit;

namespace Benchtop_Tester.Tests
{
    public class Modbus_DataConversionTests
    {
        /// <summary>
        /// Hands one register block to the decoder as the poller does: one array set in both
        /// classes, then ModbusData_Thread.
        /// </summary>
        private static void Decode(ushort[] registers)
        {
            Modbus_Pull_Nmodbus4.Modbus_Register = registers;
            Modbus_DataConversion.Modbus_Register = registers;
            Modbus_DataConversion.ModbusData_Thread();
        }

        [Fact]
        public void OnePollDecodesTheNamedFields()
        {
            ushort[] registers = new ushort[125];
            // Register 117 holds 123, which the decoder turns into firmware 1.23. In 0x6B1A the
            // high byte 0x6B is read as Fahrenheit and the low byte 0x1A as Celsius.
            registers[117] = 123;
            registers[122] = 0x6B1A;
            // 0x03F0 gives function 3 from the high byte. Its low byte 0xF0 = 240 is reported as
            // 24.0 volts.
            registers[124] = 0x03F0;
            registers[26] = 0x3250;
            registers[27] = 0x0208;
            registers[28] = 0x2D71;
            registers[29] = 0x0041;
            registers[33] = 0x1E28;
            registers[36] = 4500;
            // The low byte 5 becomes fault 1 and the high byte 9 becomes fault 2. Register 32
            // splits the same way into faults 3 and 4.
            registers[31] = 0x0905;
            registers[32] = 0x1611;

            Decode(registers);

            Assert.Equal(1.23, Modbus_DataConversion.ModbusFirmware);
            Assert.Equal(0x1A, Modbus_DataConversion.ModbusCPUtempC);
            Assert.Equal(0x6B, Modbus_DataConversion.ModbusCPUtempF);
            Assert.Equal(24.0, Modbus_DataConversion.ModbusSystemVoltage);
            Assert.Equal(3, Modbus_DataConversion.ModbusGALVEFENFunction);
            Assert.Equal(0x50, Modbus_DataConversion.ModbusTurboCommandedPosition);
            Assert.Equal(0x32, Modbus_DataConversion.ModbusTurboFeedbackPosition);
            Assert.Equal(0x08, Modbus_DataConversion.ModbusTurboStatusError);
            Assert.Equal(0x02, Modbus_DataConversion.ModbusTurboStatus);
            Assert.Equal(0x71, Modbus_DataConversion.ModbusTurboTempF);
            Assert.Equal(0x2D, Modbus_DataConversion.ModbusTurboTempC);
            Assert.Equal(0x41, Modbus_DataConversion.ModbusTurboLoadPercent);
            Assert.Equal(0x28, Modbus_DataConversion.ModbusEGRCMDPosition);
            Assert.Equal(0x1E, Modbus_DataConversion.ModbusEGRFBKPosition);
            Assert.Equal(4500, Modbus_DataConversion.ModbusTesterExhuastRpm);
            Assert.Equal(5, Modbus_DataConversion.Modbus_TurboFault_1);
            Assert.Equal(9, Modbus_DataConversion.Modbus_TurboFault_2);
            Assert.Equal(0x11, Modbus_DataConversion.Modbus_TurboFault_3);
            Assert.Equal(0x16, Modbus_DataConversion.Modbus_TurboFault_4);
        }

        [Fact]
        public void SerialNumberSlotsFillOnlySlotsOneToSixteenInOrder()
        {
            // The slots are static and keep digits from earlier runs, so they are zeroed to make
            // the expected string exact.
            Array.Clear(Modbus_DataConversion.Modbus_Quad_SerialNumber, 0, Modbus_DataConversion.Modbus_Quad_SerialNumber.Length);
            ushort[] registers = new ushort[125];

            // The high byte is the digit and the low byte the slot. Slot 1 gets 7, slot 16 gets
            // 12, and the fourteen unset slots join as zeros.
            registers[123] = (7 << 8) | 1;
            Decode(registers);
            registers[123] = (12 << 8) | 16;
            Decode(registers);
            Assert.Equal("7" + new string('0', 14) + "12", Modbus_DataConversion.Quad_SerialNumber);

            // Slots 0 and 17 fall outside 1 to 16, so the string must not change.
            registers[123] = (9 << 8) | 0;
            Decode(registers);
            registers[123] = (9 << 8) | 17;
            Decode(registers);
            Assert.Equal("7" + new string('0', 14) + "12", Modbus_DataConversion.Quad_SerialNumber);
        }

        [Fact]
        public void SerialNumberWithHighBitSetJoinsAsUnsigned()
        {
            ushort[] registers = new ushort[125];
            // Register 38 is the high word and 37 the low word. With bit 31 set, 0x80010002 fits
            // only as unsigned.
            registers[38] = 0x8001;
            registers[37] = 0x0002;

            Decode(registers);

            Assert.Equal(0x80010002u, Modbus_DataConversion.Modbus_Actuator_SerialNumber);
        }
    }
}
