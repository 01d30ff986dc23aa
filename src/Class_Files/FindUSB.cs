using System;
using System.IO.Ports;
using Microsoft.Win32;

namespace Benchtop_Tester.Class_Files
{
    /// <summary>
    /// Looks up the COM port of the tester's FTDI USB serial adapter for MainWindow.
    /// </summary>
    class FindUSB
    {
        /// <summary>
        /// Sets MainWindow.ftdiCOMPort to the PortName of an FTDI device listed under
        /// Enum\FTDIBUS, or to null when none is connected. The registry keeps adapters that were
        /// unplugged, so a name counts only while SerialPort.GetPortNames lists it.
        /// </summary>
        public static void MainFTDIPorts()
        {
            string[] connectedPorts = SerialPort.GetPortNames();
            string ftdiPort = null;
            using (RegistryKey ftdiBus = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\FTDIBUS"))
            {
                if (ftdiBus != null)
                {
                    foreach (string device in ftdiBus.GetSubKeyNames())
                    {
                        using (RegistryKey deviceParameters = ftdiBus.OpenSubKey(device + @"\0000\Device Parameters"))
                        {
                            string portName = deviceParameters?.GetValue("PortName") as string;
                            if (portName != null && Array.IndexOf(connectedPorts, portName) >= 0)
                            {
                                ftdiPort = portName;
                                break;
                            }
                        }
                    }
                }
            }
            MainWindow.ftdiCOMPort = ftdiPort;
        }
    }
}
