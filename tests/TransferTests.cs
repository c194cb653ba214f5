/*
 * Drives the program's XML transfer engine and its Modbus client against in-process controllers on
 * the loopback address, checking what reaches the controller and what the program reports. Run
 * starts one transfer on a fresh engine, collects the Print messages and the failure flag from
 * XML's Finished event, and waits for the engine's background thread; the read-back test chains
 * two Runs, a send and then a read. UseTcpIp sets Comm's static settings before a transfer, and
 * they stay set afterwards. The controllers, relays and TCP ports a test opens are stopped or
 * closed in finally blocks, so a failing test does not leave port 502 held for the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using AccsDatabase;
using AccsXmlIO;
using ControllerStandIn;
using EltaRia;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class TransferTests
    {
        /// <summary>
        /// Runs one transfer to its end and gives its messages; failed is what XML reported.
        /// </summary>
        internal static List<string> Run(Action<LoadDataSetXMLData> start, out bool failed)
        {
            var messages = new List<string>();
            // Starts as failed, so a transfer that never raises Finished counts as failed.
            bool result = true;
            // Messages arrive from the engine's background thread, hence the lock.
            TextChangedEventHandler onText = (s, e) => { lock (messages) messages.Add(e.Text); };
            EngineFinishedEventHandler onEnd = (s, e) => result = e.Failed;
            // Print and XML raise static events; the handlers are removed in finally so that a
            // later test's messages do not land in this list.
            Print.TextChanged += onText;
            XML.Finished += onEnd;
            try
            {
                var engine = new LoadDataSetXMLData();
                UseSchemaBesideTests(engine);
                start(engine);
                // A background thread still running after 60 s fails the test rather than hanging
                // it.
                Assert.True(engine.backgroundThread.Join(60000));
            }
            finally
            {
                Print.TextChanged -= onText;
                XML.Finished -= onEnd;
            }
            failed = result;
            return messages;
        }

        /// <summary>
        /// The program finds the schema beside the .exe, which here is the test host's.
        /// </summary>
        internal static void UseSchemaBesideTests(LoadDataSetXMLData engine)
        {
            // Sets the private schemaPath field through reflection, because the path the program
            // would use points at the test host's folder.
            typeof(LoadDataSetXMLData).GetField("schemaPath", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(engine, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XMLSchemaUIT.xsd"));
        }

        /// <summary>
        /// Ethernet to the loopback address at Modbus address 1; these are static settings that
        /// every later transfer in the process sees.
        /// </summary>
        internal static void UseTcpIp()
        {
            Comm.commPort = comPort.Ethernet;
            Comm.ipAddress = "127.0.0.1";
            Comm.modbusAddress = 1;
        }

        /// <summary>
        /// Runs once for each port setting, sending the sample file and reading it back into a
        /// second temporary file.
        /// </summary>
        [Theory]
        [InlineData(comPort.Ethernet)]
        [InlineData(comPort.Com1)]
        public void SentFileReadsBackFromTheController(comPort port)
        {
            AccsCircuitDatabase saved = XmlIOTests.SampleDatabase();
            string sent = Path.GetTempFileName();
            string received = Path.GetTempFileName();
            XmlIO.SaveToXml(sent, saved);
            var controller = new ModbusController(502, 784);
            controller.Start();
            try
            {
                UseTcpIp();
                // Overrides the port UseTcpIp chose, with the baud rate set for the serial case.
                Comm.commPort = port;
                Comm.baudRate = baudRate.b19200;
                Environment.SetEnvironmentVariable("COMMDLL_CONTROLLER", "127.0.0.1:502");
                bool failed;
                List<string> messages = Run(engine => engine.LoadRALNONO_UITXmlDocument(sent), out failed);
                Assert.False(failed, string.Concat(messages));
                Assert.Contains("11 circuits transmitted.\r\n", messages);
                messages = Run(engine => engine.SaveRALNONO_UITXmlDocument(received), out failed);
                Assert.False(failed, string.Concat(messages));
            }
            finally
            {
                controller.Stop();
                Environment.SetEnvironmentVariable("COMMDLL_CONTROLLER", null);
            }

            // Only circuits with a control mode are expected back, so the loaded count is compared
            // with the assigned circuits of the sample and not with all of them.
            AccsCircuitDatabase loaded = XmlIO.LoadFromXml(received);
            Assert.Equal(TemperatureUnits.F, loaded.TemperatureUnits);
            Circuit[] assigned = saved.Circuits.Cast<Circuit>().Where(c => c.ControlMode != ControlModes.Unassigned).ToArray();
            Assert.Equal(assigned.Length, loaded.Circuits.Count);
            foreach (Circuit a in assigned)
            {
                Circuit b = XmlIOTests.Find(loaded, a.Address, a.RelayNumber);
                Assert.Equal(a.ControlMode, b.ControlMode);
                Assert.Equal(a.ID, b.ID);
                Assert.Equal(a.HighTemperatureAlarm, b.HighTemperatureAlarm);
                Assert.Equal(a.Deadband, b.Deadband);
                Assert.Equal(a.RtdA.Address, b.RtdA.Address);
                Assert.Equal(a.RtdA.Number, b.RtdA.Number);
                Assert.Equal(a.RtdA.TempControlMode, b.RtdA.TempControlMode);
            }
            // These spot checks cover values the loop does not compare: the HWAT setpoint and
            // cable type, and the Monday schedule of the variable-setpoint circuit.
            Assert.Equal(120, XmlIOTests.Find(loaded, 1, 1).MaintainTemperature);
            Assert.Equal(HwatCableTypes.Y2, XmlIOTests.Find(loaded, 1, 1).HwatCableType);
            Circuit greasy = XmlIOTests.Find(loaded, 2, 1);
            Assert.Equal(SetpointModes.Variable, greasy.SetpointMode);
            Assert.Equal(XmlIOTests.Find(saved, 2, 1).MondaySchedule, greasy.MondaySchedule);
        }

        [Fact]
        public void CelsiusCircuitWithoutDeadbandGetsTheDefaultDifference()
        {
            AccsCircuitDatabase db = XmlIOTests.SampleDatabase();
            // With °C units, the deadband that circuit 1-3 leaves out of the file must be filled
            // with the default difference on send.
            db.TemperatureUnits = TemperatureUnits.C;
            // Ambient temperature control writes no deadband to the file.
            XmlIOTests.Find(db, 1, 3).RgsmControlMode = RgsmControlModes.AmbientTemp;
            string sent = Path.GetTempFileName();
            XmlIO.SaveToXml(sent, db);
            var controller = new ModbusController(502, 784);
            controller.Start();
            try
            {
                UseTcpIp();
                bool failed;
                List<string> messages = Run(engine => engine.LoadRALNONO_UITXmlDocument(sent), out failed);
                Assert.False(failed, string.Concat(messages));

                // Circuit 1-3's record starts at 1240; its deadband, register 64 of it, holds
                // the 2 °C default as tenths of °F.
                TCPIPClient.OpenTCPIPPort("127.0.0.1");
                short[] deadband = new short[1];
                // Function 3 reads holding register 1304 (1240 + 64) at Modbus address 1; 2 °C as
                // a difference is 3.6 °F, stored as 36 tenths.
                Assert.True(new SensorModbus().GetModbusRegisters(comPort.Ethernet, 1, 3, 1240 + 64, 1, deadband));
                Assert.Equal(36, deadband[0]);
            }
            finally
            {
                TCPIPClient.CloseTCPIPPort();
                controller.Stop();
            }
        }

        [Fact]
        public void RefusedRecordOfAScheduledCircuitAbortsTheSend()
        {
            string sent = Path.GetTempFileName();
            XmlIO.SaveToXml(sent, XmlIOTests.SampleDatabase());
            // Between the program and the controller: refuses the writes of circuit 2-1's record
            // (at 1600), as a controller refuses a value, and passes the rest on.
            var controller = new ModbusController(1502, 784);
            controller.Start();
            var listener = new TcpListener(IPAddress.Loopback, 502);
            // ReuseAddress lets the listener bind 502 again while sockets from earlier tests
            // linger after closing.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            var relay = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var device = new TcpClient("127.0.0.1", 1502))
                    {
                        NetworkStream program = client.GetStream(), standIn = device.GetStream();
                        while (true)
                        {
                            // Reads the 7-byte Modbus TCP header, then the rest of the frame: byte
                            // 5 is the low byte of the length, which counts the unit byte already
                            // read, hence minus 1. A length of 6 leaves 5 more bytes, 12 in all.
                            byte[] request = ModbusController.Read(program, 7);
                            request = request.Concat(ModbusController.Read(program, request[5] - 1)).ToArray();
                            // The refusal keeps the transaction id and unit and sets length 3:
                            // unit, function 16 plus 0x80 (0x90), and exception code 3.
                            byte[] answer = { request[0], request[1], 0, 0, 0, 3, request[6], 0x90, 3 };
                            if (request[7] != 16 || ((request[8] << 8) | request[9]) != 1600)
                            {
                                standIn.Write(request, 0, request.Length);
                                answer = ModbusController.Read(standIn, 7);
                                answer = answer.Concat(ModbusController.Read(standIn, answer[5] - 1)).ToArray();
                            }
                            program.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (Exception)
                {
                    // The program has gone.
                }
            });
            relay.Start();
            try
            {
                UseTcpIp();
                bool failed;
                List<string> messages = Run(engine => engine.LoadRALNONO_UITXmlDocument(sent), out failed);
                Assert.True(failed);
                Assert.Contains("Circuit 2-1 Modbus write fail. Circuit transmit aborted.\r\n", messages);
            }
            finally
            {
                // Stopping the listener also ends a relay still waiting in AcceptTcpClient, so
                // Join returns even if the program never connected.
                listener.Stop();
                controller.Stop();
                relay.Join();
            }
        }

        [Fact]
        public void OtherDeviceTypeIsRefusedAndNotWritten()
        {
            string sent = Path.GetTempFileName();
            XmlIO.SaveToXml(sent, XmlIOTests.SampleDatabase());
            var controller = new ModbusController(502, 500);
            controller.Start();
            try
            {
                UseTcpIp();
                bool failed;
                List<string> messages = Run(engine => engine.LoadRALNONO_UITXmlDocument(sent), out failed);
                Assert.True(failed);
                Assert.Contains("Invalid Device type. Not a RALNONO-UIT.\r\n", messages);
                Assert.Equal(0, controller.WriteCount);
            }
            finally
            {
                controller.Stop();
            }
        }

        [Fact]
        public void ExceptionAnswerIsNotRetriedButLostAnswerIsTriedThreeTimes()
        {
            var messages = new List<string>();
            TextChangedEventHandler onText = (s, e) => messages.Add(e.Text);
            var controller = new ModbusController(502, 784);
            controller.Start();
            Print.TextChanged += onText;
            try
            {
                TCPIPClient.OpenTCPIPPort("127.0.0.1");
                var sensorModbus = new SensorModbus();
                short[] buffer = new short[8];

                // Input register 5000 is outside the controller's map.
                Assert.False(sensorModbus.GetModbusRegisters(comPort.Ethernet, 1, 4, 5000, 1, buffer));
                // Exception code 2 is Modbus's illegal data address; the single message shows that
                // the exception answer was reported once and not retried.
                Assert.Equal(2, SensorModbus.GetLastModbusError());
                Assert.Equal(new[] { "Modbus Error: Illegal Data Address\r\n" }, messages);

                messages.Clear();
                // With the controller stopped nothing answers, so the read times out; the last
                // error reads 0 here, unlike the exception case, and three retry messages are
                // printed.
                controller.Stop();
                Assert.False(sensorModbus.GetModbusRegisters(comPort.Ethernet, 1, 4, 0, 1, buffer));
                Assert.Equal(0, SensorModbus.GetLastModbusError());
                Assert.Equal(3, messages.Count(m => m == "Comm Timeout: Retrying...\r\n"));
            }
            finally
            {
                Print.TextChanged -= onText;
                TCPIPClient.CloseTCPIPPort();
                controller.Stop();
            }
        }

        [Fact]
        public void AnswerAfterTheTimeoutIsNotTakenForTheNextRequest()
        {
            // Answers each one-register read with its start register, and its first answer 1.5 s late.
            var listener = new TcpListener(IPAddress.Loopback, 502);
            // ReuseAddress lets the listener bind 502 again while sockets from earlier tests
            // linger after closing.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            var controller = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        // A one-register read request is 12 bytes: the 7-byte header, the function
                        // code, the start register and the count. The loop ends when a read
                        // returns fewer bytes, as it does when the client closes.
                        byte[] request = new byte[12];
                        for (int count = 0; stream.Read(request, 0, 12) == 12; count++)
                        {
                            Thread.Sleep(count == 0 ? 1500 : 0);
                            // Length 5 covers the unit, function 4, byte count 2 and the
                            // register's two bytes, which echo the request's start register, so
                            // reading register 7 returns 7.
                            byte[] answer = { request[0], request[1], 0, 0, 0, 5, request[6], 4, 2, request[8], request[9] };
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (Exception)
                {
                    // The client has gone.
                }
            });
            controller.Start();
            try
            {
                TCPIPClient.OpenTCPIPPort("127.0.0.1");
                var sensorModbus = new SensorModbus();
                short[] buffer = new short[1];
                // The first answer arrives only after the client has stopped waiting for it; the
                // call must still give 7.
                Assert.True(sensorModbus.GetModbusRegisters(comPort.Ethernet, 1, 4, 7, 1, buffer));
                Assert.Equal(7, buffer[0]);
                // A late answer of 7 can still be waiting in the stream; getting 9 shows the
                // client does not take it as the answer to this request.
                Assert.True(sensorModbus.GetModbusRegisters(comPort.Ethernet, 1, 4, 9, 1, buffer));
                Assert.Equal(9, buffer[0]);
            }
            finally
            {
                TCPIPClient.CloseTCPIPPort();
                listener.Stop();
                // Join returns once the closed connection ends the read loop or the stopped
                // listener ends the accept.
                controller.Join();
            }
        }
    }
}
