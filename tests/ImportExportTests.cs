using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccsDatabase;
using AccsXmlIO;
using ControllerStandIn;
using EltaRia;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class ImportExportTests
    {
        [Fact]
        public void ReadingTheControllerGivesAFileToOpen()
        {
            string received = Path.GetTempFileName();
            var controller = new ModbusController(502, 784);
            controller.Start();
            try
            {
                using (var form = new ImportExport(null, tempUnits.DegreesC))
                {
                    var engine = (LoadDataSetXMLData)typeof(ImportExport)
                        .GetField("_Transfer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    TransferTests.UseSchemaBesideTests(engine);
                    form.Show();
                    ((ComboBox)form.Controls["cbxPort"]).SelectedIndex = (int)comPort.Ethernet;
                    form.Controls["txtIPAddress"].Text = "127.0.0.1";
                    form.Controls["txtFileName"].Text = received;
                    Button btnReceive = (Button)form.Controls["btnReceive"];
                    Assert.False(form.Controls["btnSend"].Enabled);

                    btnReceive.PerformClick();
                    Assert.False(btnReceive.Enabled);
                    var clock = Stopwatch.StartNew();
                    // Receive stays disabled while the transfer runs. DoEvents lets the form's
                    // updates run on this thread, and the loop gives up after 60 s.
                    while (!btnReceive.Enabled && clock.ElapsedMilliseconds < 60000)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    // Joining ensures the transfer has finished before LoadFile and FilePath are
                    // read.
                    engine.backgroundThread.Join();

                    Assert.True(form.LoadFile, form.Controls["txtOutput"].Text);
                    Assert.Equal(received, form.FilePath);
                }
            }
            finally
            {
                // Stopping in finally frees port 502 even when an assertion failed.
                controller.Stop();
            }
            // The form was opened with tempUnits.DegreesC, and the file it saved keeps Celsius.
            Assert.Equal(TemperatureUnits.C, XmlIO.LoadFromXml(received).TemperatureUnits);
        }
    }
}
