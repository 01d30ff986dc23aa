// Stand-in for the NModbus4 package (namespace Modbus.Device), which the NuGet registry here does
// not serve. It holds only the members that Class_Files/Modbus_Pull_Nmodbus4.cs calls, and does
// the real work: Modbus RTU function 3 and function 6 over the SerialPort that MainWindow opens.
using System;
using System.IO;
using System.IO.Ports;

namespace Modbus.Device
{
    /// <summary>
    /// A Modbus master on a serial line.
    /// </summary>
    public interface IModbusSerialMaster
    {
        ModbusSerialTransport Transport { get; }

        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);
    }

    /// <summary>
    /// The serial line under a master. The timeouts are those of the port; the retry settings are
    /// kept only, since this master sends each request once.
    /// </summary>
    public class ModbusSerialTransport
    {
        private readonly SerialPort Port;

        internal ModbusSerialTransport(SerialPort port)
        {
            Port = port;
        }

        public int ReadTimeout
        {
            get { return Port.ReadTimeout; }
            set { Port.ReadTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return Port.WriteTimeout; }
            set { Port.WriteTimeout = value; }
        }

        public int WaitToRetryMilliseconds { get; set; }

        public bool SlaveBusyUsesRetryCount { get; set; }

        /// <summary>
        /// Sends one request frame (the CRC is appended here) and returns the whole reply of
        /// replyLength bytes. An exception reply, a reply from another unit or function, or a bad
        /// CRC throws IOException; a silent line throws TimeoutException from the port.
        /// </summary>
        internal byte[] Exchange(byte[] request, int replyLength)
        {
            byte[] frame = new byte[request.Length + 2];
            Array.Copy(request, frame, request.Length);
            ushort crc = Crc16(frame, request.Length);
            frame[request.Length] = (byte)(crc & 0xFF);
            frame[request.Length + 1] = (byte)(crc >> 8);

            Port.DiscardInBuffer();
            Port.Write(frame, 0, frame.Length);

            byte[] reply = new byte[replyLength];
            ReadExactly(reply, 0, 2);
            if (reply[0] != request[0])
            {
                throw new IOException("Reply from unit " + reply[0] + ", expected unit " + request[0] + ".");
            }
            if (reply[1] == (request[1] | 0x80))
            {
                ReadExactly(reply, 2, 3);
                CheckCrc(reply, 5);
                throw new IOException("Unit " + reply[0] + " answered function " + request[1] + " with exception code " + reply[2] + ".");
            }
            if (reply[1] != request[1])
            {
                throw new IOException("Reply for function " + reply[1] + ", expected function " + request[1] + ".");
            }
            ReadExactly(reply, 2, replyLength - 2);
            CheckCrc(reply, replyLength);
            return reply;
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = Port.Read(buffer, offset, count);
                offset += read;
                count -= read;
            }
        }

        private static void CheckCrc(byte[] frame, int length)
        {
            ushort crc = Crc16(frame, length - 2);
            if (frame[length - 2] != (crc & 0xFF) || frame[length - 1] != (crc >> 8))
            {
                throw new IOException("Reply failed its CRC check.");
            }
        }

        /// <summary>
        /// Modbus CRC-16: start 0xFFFF, reflected polynomial 0xA001, sent low byte first.
        /// </summary>
        private static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }

    /// <summary>
    /// Modbus RTU master.
    /// </summary>
    public class ModbusSerialMaster : IModbusSerialMaster
    {
        public ModbusSerialTransport Transport { get; private set; }

        private ModbusSerialMaster(SerialPort serialPort)
        {
            Transport = new ModbusSerialTransport(serialPort);
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }

        /// <summary>
        /// Function 3. The reply carries a byte count of 2 per register, then the registers high
        /// byte first.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] request = { slaveAddress, 3, (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints };
            byte[] reply = Transport.Exchange(request, 5 + 2 * numberOfPoints);
            if (reply[2] != 2 * numberOfPoints)
            {
                throw new IOException("Reply holds " + reply[2] + " bytes, expected " + 2 * numberOfPoints + ".");
            }
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                registers[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            }
            return registers;
        }

        /// <summary>
        /// Function 6. The unit answers with the request itself.
        /// </summary>
        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] request = { slaveAddress, 6, (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value };
            byte[] reply = Transport.Exchange(request, 8);
            for (int i = 2; i < request.Length; i++)
            {
                if (reply[i] != request[i])
                {
                    throw new IOException("Write of register " + registerAddress + " was not echoed.");
                }
            }
        }
    }
}
