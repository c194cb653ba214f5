using System;

namespace EltaRia
{
    /// <summary>
    /// The connection settings of a transfer, filled by the transfer dialog.
    /// </summary>
    internal static class Comm
    {
        public static comPort commPort = comPort.Ethernet;
        public static int modbusAddress = 1;
        public static baudRate baudRate = baudRate.b9600;
        /// <summary>
        /// Dotted address of the controller for comPort.Ethernet.
        /// </summary>
        public static string ipAddress = String.Empty;

        /// <summary>
        /// In baudRate order.
        /// </summary>
        private static readonly int[] _BaudRates = { 2400, 4800, 9600, 19200, 38400, 57600 };

        /// <summary>
        /// Opens the chosen port; on a failure says why through Print and returns false.
        /// </summary>
        public static bool SetRALNONO_UITPort()
        {
            if (commPort == comPort.Ethernet)
            {
                try
                {
                    TCPIPClient.OpenTCPIPPort(ipAddress);
                }
                catch (Exception ex)
                {
                    Print.OutputMsg("Could not connect to " + ipAddress + ": " + ex.Message + "\r\n");
                    return false;
                }
                return true;
            }

            string portName = commPort.ToString().ToUpper();
            if (!SensorModbus.InitPort(portName))
            {
                Print.OutputMsg("Could not open " + portName + ".\r\n");
                return false;
            }
            if (!SensorModbus.SetPortBaudRate(_BaudRates[(int)baudRate]))
            {
                Print.OutputMsg("Could not set the baud rate of " + portName + ".\r\n");
                return false;
            }
            if (!SensorModbus.SetPortTimeouts(50, 10, 1000, 10, 1000))
            {
                Print.OutputMsg("Could not set the timeouts of " + portName + ".\r\n");
                return false;
            }
            return true;
        }
    }
}
