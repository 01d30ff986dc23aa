/*
 * Polls a Modbus RTU device over the main window's serial port on a background worker and feeds
 * each read to Modbus_DataConversion. Each pass reads 125 holding registers from slave 0x15 and
 * converts them. Then it switches on the decoded function byte: for value 3 it writes back any
 * setting that differs from the read, and it updates the status text shown by MainWindow. A closed
 * port or any exception clears the register array and reports that nothing is connected.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Modbus.Device;

namespace Benchtop_Tester.Class_Files
{
    class Modbus_Pull_Nmodbus4
    {
        /// <summary>
        /// Shared by every pass of the worker. The constructor assigns it.
        /// </summary>
        public static IModbusSerialMaster master;

        public static ushort[] Modbus_Register = new ushort[125];
        public static ushort Turbo_Selection_Value = 0;
        public static ushort EGR_Selection_Value = 0;
        /// <summary>
        /// Desired value for register 52. It is written only when the value read back differs.
        /// </summary>
        public static ushort Turbo_ManualCommand = 0;
        /// <summary>
        /// Pull_Modbus is static, so this constructor must run only once while the worker is busy;
        /// RunWorkerAsync on a busy BackgroundWorker throws. The three-second delay blocks the
        /// calling thread before polling starts.
        /// </summary>
        public Modbus_Pull_Nmodbus4()
        {
            master = ModbusSerialMaster.CreateRtu(MainWindow.FTDISerialPort);
            // A device that does not answer within 1000 ms makes the call throw, which the loop's
            // catch turns into "Tester Not Detected".
            master.Transport.ReadTimeout = 1000;
            master.Transport.WriteTimeout = 1000;
            master.Transport.WaitToRetryMilliseconds = 10;
            master.Transport.SlaveBusyUsesRetryCount = false;
            Pull_Modbus.DoWork += Pull_Modbus_DoWork;
            Pull_Modbus.WorkerSupportsCancellation = true;

            Task.Delay(3000).Wait();
            Pull_Modbus.RunWorkerAsync();
        }

        /// <summary>
        /// Runs until CancelAsync is called on Pull_Modbus. The flag is checked only between
        /// passes, so a pass in progress finishes first.
        /// </summary>
        public void Pull_Modbus_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            while (!worker.CancellationPending)
            {
                // A short pause between passes. The real period also includes the read time and
                // any write time.
                Task.Delay(10).Wait();

                if (MainWindow.FTDISerialPort.IsOpen)
                {
                    try
                    {
                        // Reads addresses 0 to 124 from slave 0x15. The result is assigned as a
                        // new array, and the conversion then shares it.
                        Modbus_Register = master.ReadHoldingRegisters(0x15, 0, 125);
                        Modbus_DataConversion.Modbus_Register = Modbus_Register;
                        Modbus_DataConversion.ModbusData_Thread();

                        switch (Modbus_DataConversion.ModbusGALVEFENFunction)
                        {
                            case 0:
                                MainWindow.USBStatusText = "Tester Not Detected";
                                break;

                            case 3:
                                // Write values to registers
                                if (Modbus_Register[0] != 3)
                                {
                                    master.WriteSingleRegister(0x15, 0, 3);
                                }
                                // Each write is made only when the read value differs from the
                                // desired one, so a steady state sends no writes. The next pass
                                // reads the new value back.
                                if (Modbus_Register[1] != Turbo_Selection_Value)
                                {
                                    master.WriteSingleRegister(0x15, 1, Turbo_Selection_Value);
                                }
                                if (Modbus_Register[2] != TurboMode)
                                {
                                    master.WriteSingleRegister(0x15, 2, TurboMode);
                                }
                                if (Modbus_Register[3] != EGR_Selection_Value)
                                {
                                    master.WriteSingleRegister(0x15, 3, EGR_Selection_Value);
                                }
                                // Convert.ToUInt16 turns the flag into 1 or 0.
                                if (Modbus_Register[50] != Convert.ToUInt16(SweepEnabled))
                                {
                                    master.WriteSingleRegister(0x15, 50, Convert.ToUInt16(SweepEnabled));
                                }
                                if (Modbus_Register[52] != Turbo_ManualCommand)
                                {
                                    master.WriteSingleRegister(0x15, 52, Turbo_ManualCommand);

                                }
                                // The sweep speed (3) goes in the high byte (0x0300), which is
                                // what the register is compared with.
                                if (Modbus_Register[54] != (Modbus_DataConversion.SweepSpeed << 8))
                                {
                                    master.WriteSingleRegister(0x15, 54, (ushort)(Modbus_DataConversion.SweepSpeed << 8));
                                }
                                MainWindow.USBStatusText = "USB Working!!!";
                                break;

                            // Cases 1 and 2 leave the status text as it was.
                            case 1:
                                
                                break;

                            case 2:
                               
                                break;

                            default:
                                MainWindow.USBStatusText = "Tester Not Detected";
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // After a successful read the array is shared with Modbus_DataConversion,
                        // so this zeroes its registers too. Its decoded fields keep their old
                        // values until the next successful read.
                        MainWindow.USBStatusText = "Tester Not Detected";
                        Array.Clear(Modbus_Register, 0, Modbus_Register.Length);
                    }
                }
                else
                {
                    MainWindow.USBStatusText = "USB Not Connected";
                    Array.Clear(Modbus_Register, 0, Modbus_Register.Length);
                }
            }
        }

  

      public static BackgroundWorker Pull_Modbus = new BackgroundWorker();
      public static bool resetToDefault = false;
      public static bool USBdesynced = false;
      /// <summary>
      /// Written to register 50 as 1 or 0 during function 3.
      /// </summary>
      public static bool SweepEnabled = false;
      public static ushort TurboMode = 0;
    }
}
