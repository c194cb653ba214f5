// Stand-in for the RALNONO-UIT controller (a device, not to be had here); not the real device.
// A Modbus TCP server on loopback that holds coils, holding and input registers as written and
// answers reads from them. Input register 0 answers the device type. Circuit n's first status
// input register (10000 + 8(n-1)) carries in its high byte the CircuitEnable register of circuit
// n's record (holding 1000 + 120(n-1) + 41). Holding 62000 and 62001 select a circuit and a day;
// 62002-62049 hold that circuit's schedule for that day, all Maintain (2) until written.
// An unknown function or an address outside the map answers a Modbus exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ControllerStandIn
{
    public class ModbusController
    {
        private readonly TcpListener _Listener;
        private readonly int _DeviceType;
        private readonly bool[] _Coils = new bool[16];
        private readonly ushort[] _Holding = new ushort[61000];
        private readonly Dictionary<int, ushort[]> _Schedules = new Dictionary<int, ushort[]>();
        private ushort _ScheduleCircuit, _ScheduleDay;
        private readonly List<TcpClient> _Clients = new List<TcpClient>();

        public ModbusController(int port, int deviceType)
        {
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _DeviceType = deviceType;
        }

        /// <summary>
        /// Coils and holding registers written so far.
        /// </summary>
        public int WriteCount { get; private set; }

        public void Start()
        {
            _Listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Listener.Stop();
            lock (_Clients)
                foreach (TcpClient client in _Clients)
                    client.Close();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _Listener.AcceptTcpClient();
                    lock (_Clients)
                        _Clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    byte[] header = Read(stream, 7);
                    byte[] pdu = Read(stream, ((header[4] << 8) | header[5]) - 1);
                    byte[] answer;
                    lock (this)
                        answer = Answer(pdu);
                    byte[] frame = new byte[7 + answer.Length];
                    Array.Copy(header, frame, 7);
                    frame[4] = (byte)((answer.Length + 1) >> 8);
                    frame[5] = (byte)(answer.Length + 1);
                    Array.Copy(answer, 0, frame, 7, answer.Length);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                client.Close();
            }
        }

        internal static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    throw new IOException("closed");
            return buffer;
        }

        private byte[] Answer(byte[] pdu)
        {
            int function = pdu[0];
            int start = (pdu[1] << 8) | pdu[2];
            int word = (pdu[3] << 8) | pdu[4];
            if (function != 1 && function != 3 && function != 4 && function != 5 && function != 16)
                return new byte[] { (byte)(function | 0x80), 1 };
            int count = function == 5 ? 1 : word;
            // Only the map bounds the count here, and a count of 0 answers exception 2. Under the
            // Modbus specification, a quantity of 0, a read of more than 125 registers or a write
            // of more than 123 answers exception 3, and the byte count of a write is checked too.
            if (!InMap(function, start, count))
                return new byte[] { (byte)(function | 0x80), 2 };

            switch (function)
            {
                case 1:
                    byte[] bits = new byte[2 + (count + 7) / 8];
                    bits[0] = 1;
                    bits[1] = (byte)(bits.Length - 2);
                    for (int i = 0; i < count; i++)
                        if (_Coils[start + i])
                            bits[2 + i / 8] |= (byte)(1 << (i % 8));
                    return bits;
                case 3:
                case 4:
                    byte[] registers = new byte[2 + 2 * count];
                    registers[0] = (byte)function;
                    registers[1] = (byte)(2 * count);
                    for (int i = 0; i < count; i++)
                    {
                        ushort value = function == 3 ? GetHolding(start + i) : GetInput(start + i);
                        registers[2 + 2 * i] = (byte)(value >> 8);
                        registers[3 + 2 * i] = (byte)value;
                    }
                    return registers;
                case 5:
                    // Any value other than 0xFF00 turns the coil off here. Under the Modbus
                    // specification, only 0x0000 turns it off, and any other value answers
                    // exception 3 and leaves the coil as it was.
                    _Coils[start] = word == 0xFF00;
                    WriteCount++;
                    return new byte[] { 5, pdu[1], pdu[2], pdu[3], pdu[4] };
                default:
                    for (int i = 0; i < count; i++)
                        SetHolding(start + i, (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]));
                    WriteCount += count;
                    return new byte[] { 16, pdu[1], pdu[2], pdu[3], pdu[4] };
            }
        }

        private static bool InMap(int function, int start, int count)
        {
            int end = start + count;
            if (count < 1)
                return false;
            if (function == 1 || function == 5)
                return end <= 16;
            if (function == 4)
                return end <= 3 || (start >= 10000 && end <= 14000);
            return end <= 61000 || (start >= 62000 && end <= 62050);
        }

        private ushort[] Schedule(bool create)
        {
            ushort[] day;
            int key = _ScheduleCircuit * 7 + _ScheduleDay;
            if (!_Schedules.TryGetValue(key, out day) && create)
            {
                day = new ushort[48];
                for (int i = 0; i < 48; i++)
                    day[i] = 2;
                _Schedules[key] = day;
            }
            return day;
        }

        private ushort GetHolding(int address)
        {
            if (address == 62000)
                return _ScheduleCircuit;
            if (address == 62001)
                return _ScheduleDay;
            if (address > 62001)
                return Schedule(false) == null ? (ushort)2 : Schedule(false)[address - 62002];
            return _Holding[address];
        }

        private void SetHolding(int address, ushort value)
        {
            if (address == 62000)
                _ScheduleCircuit = value;
            else if (address == 62001)
                _ScheduleDay = value;
            else if (address > 62001)
                Schedule(true)[address - 62002] = value;
            else
                _Holding[address] = value;
        }

        private ushort GetInput(int address)
        {
            if (address == 0)
                return (ushort)_DeviceType;
            if (address >= 10000 && (address - 10000) % 8 == 0)
                return (ushort)(_Holding[1000 + 120 * ((address - 10000) / 8) + 41] << 8);
            return 0;
        }
    }
}
