using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace EltaRia
{
    /// <summary>
    /// Modbus TCP client on the standard port 502; one connection at a time.
    /// </summary>
    internal static class TCPIPClient
    {
        private const int MODBUS_PORT = 502;
        private const int TIMEOUT_MS = 1000;

        private static TcpClient _Client;
        private static NetworkStream _Stream;
        private static ushort _TransactionId;
        /// <summary>
        /// Exception code of the last answer; 0 after a timeout or a lost connection.
        /// </summary>
        private static int _LastError;

        /// <summary>
        /// Connects to the dotted address; throws when it cannot.
        /// </summary>
        public static void OpenTCPIPPort(string ipAddress)
        {
            CloseTCPIPPort();
            _Client = new TcpClient();
            _Client.ReceiveTimeout = TIMEOUT_MS;
            _Client.SendTimeout = TIMEOUT_MS;
            _Client.Connect(IPAddress.Parse(ipAddress), MODBUS_PORT);
            _Stream = _Client.GetStream();
        }

        public static void CloseTCPIPPort()
        {
            if (_Client != null)
            {
                _Client.Close();
                _Client = null;
                _Stream = null;
            }
        }

        public static int GetLastTCPIPModbusError()
        {
            return _LastError;
        }

        /// <summary>
        /// Functions 1, 3 and 4 read length values into data (one coil per element for 1);
        /// 5 writes data[0] to a coil, 16 writes length registers from data.
        /// </summary>
        public static bool SendTCPIPPacket(int function, int unit, int offset, int length, Int16[] data)
        {
            _LastError = 0;
            try
            {
                int pduLength = function == 16 ? 6 + 2 * length : 5;
                byte[] request = new byte[7 + pduLength];
                _TransactionId++;
                request[0] = Helper.HighByte(_TransactionId);
                request[1] = Helper.LowByte(_TransactionId);
                request[4] = Helper.HighByte((ushort)(pduLength + 1));
                request[5] = Helper.LowByte((ushort)(pduLength + 1));
                request[6] = (byte)unit;
                request[7] = (byte)function;
                request[8] = Helper.HighByte((ushort)offset);
                request[9] = Helper.LowByte((ushort)offset);
                // The quantity, or for function 5 the coil value.
                ushort word = function == 5 ? (ushort)data[0] : (ushort)length;
                request[10] = Helper.HighByte(word);
                request[11] = Helper.LowByte(word);
                if (function == 16)
                {
                    request[12] = (byte)(2 * length);
                    for (int i = 0; i < length; i++)
                    {
                        request[13 + 2 * i] = Helper.HighByte((ushort)data[i]);
                        request[14 + 2 * i] = Helper.LowByte((ushort)data[i]);
                    }
                }
                _Stream.Write(request, 0, request.Length);

                // Answers to earlier requests that came after their timeout are skipped.
                byte[] header, answer;
                do
                {
                    header = ReadBytes(7);
                    answer = ReadBytes(((header[4] << 8) | header[5]) - 1);
                }
                while (header[0] != request[0] || header[1] != request[1]);
                if ((answer[0] & 0x80) != 0)
                {
                    _LastError = answer[1];
                    return false;
                }
                for (int i = 0; function == 1 && i < length; i++)
                {
                    data[i] = (short)((answer[2 + i / 8] >> (i % 8)) & 1);
                }
                for (int i = 0; (function == 3 || function == 4) && i < length; i++)
                {
                    data[i] = (short)((answer[2 + 2 * i] << 8) | answer[3 + 2 * i]);
                }
                return true;
            }
            catch (Exception)
            {
                // A timeout, a lost connection or no connection at all.
                return false;
            }
        }

        private static byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = _Stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("Connection closed.");
                }
                read += n;
            }
            return buffer;
        }
    }
}
