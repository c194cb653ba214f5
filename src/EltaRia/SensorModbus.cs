using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace EltaRia
{
    /// <summary>
    /// Static bridge between the engine and the Modbus transports: native serial driver calls,
    /// TCP/IP client calls, and a shared retry policy for reads and writes.
    /// </summary>
    internal class SensorModbus
    {
        public const int BUFF_SIZE = 512;
        /// <summary>
        /// Every read and write makes at most this many attempts; only a timeout-style failure
        /// (error code 0) is retried.
        /// </summary>
        private const int RETRY_CNT = 3;

        public static bool bModbusScan;
        public static tempUnits hostPortUnits;
        public static bool bTcpIpThreadAborted;
        public static bool systemCommAlarmStatus;
 
      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
       	public static extern bool InitPort([MarshalAs(UnmanagedType.LPStr)]string lpszPortName);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortBaudRate(int baud);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortTimeouts(int readIntervalTimeout, int readTotalTimeoutMultiplier, int readTotalTimeoutConstant, int writeTotalTimeoutMultiplier, int writeTotalTimeoutConstant);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern void PortClose();

      	/// <summary>
      	/// The caller allocates ipResult with room for wQuantity values; the native side fills it
      	/// in place, so an undersized array is not resized here.
      	/// </summary>
      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool GetPortModbusRegisters(UInt16 cModbusAddr, UInt16 function, UInt16 wAddr, UInt16 wQuantity, [In, Out] Int16[] ipResult);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool GetPortModbusCoils(UInt16 cModbusAddr, UInt16 function, UInt16 wAddr, UInt16 wQuantity, [In, Out] Int16[] ipResult);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortModbusRegister(UInt16 cModbusAddr, UInt16 offset, Int16 data);

      	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortModbusCoil(UInt16 cModbusAddr, UInt16 offset, Int16 data);

     	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortModbusRegisters(UInt16 cModbusAddr, UInt16 offset, UInt16 cnt, [In, Out] Int16[] data);

     	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern bool SetPortModbusCoils(UInt16 cModbusAddr, UInt16 offset, UInt16 cnt, [In, Out] Int16[] data);

     	[DllImport("commdll.dll", CharSet=CharSet.Auto)]
        public static extern int GetLastPortModbusError();

        #region Modbus

        // Last Modbus error 
        private static int lastModbusError;

        /// <summary>
        /// Holds the code from the most recent call only; each Set/Get method resets it to 0 first,
        /// so 0 after a false return means no protocol error was reported.
        /// </summary>
        public static int GetLastModbusError()
        {
            return lastModbusError;
        }

        /// <summary>
        /// Codes 0x01 to 0x08 are Modbus exception codes; any other value, including 0 for a plain
        /// timeout, prints nothing.
        /// </summary>
        public void PrintLastError(int error)
        {
            switch (error)
            {
                case 0x01:
                    Print.OutputMsg("Modbus Error: Illegal Function\r\n");
                    break;
                case 0x02:
                    Print.OutputMsg("Modbus Error: Illegal Data Address\r\n");
                    break;
                case 0x03:
                    Print.OutputMsg("Modbus Error: Illegal Data Value\r\n");
                    break;
                case 0x04:
                    Print.OutputMsg("Modbus Error: Slave Device Failure\r\n");
                    break;
                case 0x05:
                    Print.OutputMsg("Modbus Error: Acknowledge\r\n");
                    break;
                case 0x06:
                    Print.OutputMsg("Modbus Error: SlaveDeviceBusy\r\n");
                    break;
                case 0x07:
                    Print.OutputMsg("Modbus Error: Negative Acknowledge\r\n");
                    break;
                case 0x08:
                    Print.OutputMsg("Modbus Error: Mmeory Parity Error\r\n");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This function will send modbus command to set the Holding (40x) registers in the given Modbus device. 
        /// It sends retries if it does not get ok message during the first attempt.
        /// </summary>
        /// <param name="port">which port to use? Ethernet or COM-ports.</param>
        /// <param name="addr">what is the Modbus deivce address?</param>
        /// <param name="offset">what is the starting Modbus register address?</param>
        /// <param name="length">how many registers should be set?</param>
        /// <param name="outData">data is the value to set.</param>
        /// <returns></returns>
        public bool SetDeviceHoldingRegisters(comPort port, int addr, int offset, int length, Int16[] outData)
        {
            // Stays false if every attempt times out, so the caller sees failure after RETRY_CNT
            // tries.
            bool status = false;

            // Cleared before the attempts so a stale code from an earlier call is not reported for
            // this one.
            lastModbusError = 0;
            for (int retryCnt = 0; retryCnt < RETRY_CNT; retryCnt++)
            {
                switch (port)
                {
                    case comPort.Ethernet:
                        // 16 is the Modbus "write multiple registers" function code, matching
                        // SetPortModbusRegisters on the serial path.
                        status = TCPIPClient.SendTCPIPPacket(16, addr, offset, length, outData);
                        if (!status)
                        {
                            lastModbusError = TCPIPClient.GetLastTCPIPModbusError();
                            PrintLastError(lastModbusError);
                            // A nonzero code means the device answered with an exception, so
                            // resending the same request would fail the same way.
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;

                    // Every value other than Ethernet, Com1 through Com9, goes to the native
                    // driver, which uses whichever port InitPort opened rather than this enum
                    // value.
                    default:
                        status = SetPortModbusRegisters((UInt16)addr, (UInt16)offset, (UInt16)length, outData);
                        if (!status)
                        {
                            lastModbusError = GetLastPortModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                }
                // Sleep(0) yields the rest of the time slice to other ready threads between
                // attempts without adding a delay.
                System.Threading.Thread.Sleep(0);
                if (status == true)   // stop trying if we succeeded
                    break;

                // Printed after every failed attempt including the last, so three timeouts print
                // three retry messages.
                Print.OutputMsg("Comm Timeout: Retrying...\r\n");
            }

            return status;
        }

        /// <summary>
        /// This function will send the modbus command to set the Coil in the device. It retries if the first 
        /// attempt fails.
        /// </summary>
        /// <param name="port">which port to use? Ethernet or COM-ports.</param>
        /// <param name="addr">what is the Modbus deivce address?</param>
        /// <param name="offset">what is the starting Modbus register address?</param>
        /// <param name="state">Coils are read and write by bit. So you can
        /// set the Coil ON(state is true) or ff(state is false)
        /// this is the Turning it ON flag.
        /// </param>
        /// <returns></returns>
        public bool SetDeviceCoil(comPort port, int addr, int offset, bool state)
        {
            // A single-element array so the same packet sender that takes an Int16 buffer can
            // carry one coil value.
            Int16[] coilValue = new Int16[1];
            // -256 as Int16 is 0xFF00, the value Modbus function 0x05 uses to switch a coil on;
            // 0x0000 switches it off.
            if (state)
                coilValue[0] = -256;
            else
                coilValue[0] = 0;
            bool status = false;
            lastModbusError = 0;
            for (int retryCnt = 0; retryCnt < RETRY_CNT; retryCnt++)
            {
                switch (port)
                {
                    case comPort.Ethernet:
                        // 0x05 is the Modbus "write single coil" function code, with a quantity of
                        // 1.
                        status = TCPIPClient.SendTCPIPPacket(0x05, addr, offset, 1, coilValue);
                        if (!status)
                        {
                            lastModbusError = TCPIPClient.GetLastTCPIPModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                    default:
                        status = SetPortModbusCoil((UInt16)addr, (UInt16)offset, coilValue[0]);
                        if (!status)
                        {
                            lastModbusError = GetLastPortModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                }
                System.Threading.Thread.Sleep(0);
                if (status == true)   // stop trying if we succeeded
                    break;

                Print.OutputMsg("Comm Timeout: Retrying...\r\n");
            }

            return status;
        }
        /// <summary>
        /// This function will send modbus command to gat the register values in the given modbus device. 
        /// It sends retries if it does not get responce during the first attempt.
        /// </summary>
        /// <param name="port">which port to use? Ethernet or COM-ports.</param>
        /// <param name="addr">what is the Modbus deivce address?</param>
        /// <param name="function">Type could be Input Register(0x04), Holding Register(0x03), etc.</param>
        /// <param name="offset">what is the starting Modbus register address?</param>
        /// <param name="length">how many registers should be set?</param>
        /// <param name="data">data[] will get the register values</param>
        /// <returns></returns>
        public bool GetModbusRegisters(comPort port, int addr, int function, int offset, int length, Int16[] data)
        {
            bool status = false;

            lastModbusError = 0;
            for (int retryCnt = 0; retryCnt < RETRY_CNT; retryCnt++)
            {
                switch (port)
                {
                    case comPort.Ethernet:
                        // On success the reply values are written into data, which the caller must
                        // size for length registers.
                        status = TCPIPClient.SendTCPIPPacket(function, addr, offset, length, data);
                        if (!status)
                        {
                            lastModbusError = TCPIPClient.GetLastTCPIPModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                    default:
                        status = GetPortModbusRegisters((UInt16)addr, (UInt16)function, (UInt16)offset, (UInt16)length, data);
                        if (!status)
                        {
                            lastModbusError = GetLastPortModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                }
                System.Threading.Thread.Sleep(0);
                if (status == true)   // stop trying if we succeeded
                    break;

                Print.OutputMsg("Comm Timeout: Retrying...\r\n");
            }

            return status;
        }

        /// <summary>
        /// This function will send modbus command to gat the coil values in the given modbus device. 
        /// It sends retries if it does not get responce during the first attempt.
        /// </summary>
        /// <param name="port">which port to use? Ethernet or COM-ports.</param>
        /// <param name="addr">what is the Modbus deivce address?</param>
        /// <param name="function">Modbus function code of the read.</param>
        /// <param name="offset">what is the starting Modbus register address?</param>
        /// <param name="length">how many registers should be set?</param>
        /// <param name="data">data[] will get the register values</param>
        /// <returns></returns>
        public bool GetModbusCoils(comPort port, int addr, int function, int offset, int length, Int16[] data)
        {
            bool status = false;

            lastModbusError = 0;
            for (int retryCnt = 0; retryCnt < RETRY_CNT; retryCnt++)
            {
                switch (port)
                {
                    case comPort.Ethernet:
                        status = TCPIPClient.SendTCPIPPacket(function, addr, offset, length, data);
                        if (!status)
                        {
                            lastModbusError = TCPIPClient.GetLastTCPIPModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                    default:
                        status = GetPortModbusCoils((UInt16)addr, (UInt16)function, (UInt16)offset, (UInt16)length, data);
                        if (!status)
                        {
                             lastModbusError = GetLastPortModbusError();
                            PrintLastError(lastModbusError);
                            if (lastModbusError != 0)
                                return false;    // stop retrying when protocol error 
                        }
                        break;
                }
                System.Threading.Thread.Sleep(0);
                if (status == true)   // stop trying if we succeeded
                    break;

                Print.OutputMsg("Comm Timeout: Retrying...\r\n");
            }

            return status;
        }
        #endregion
    }
}
