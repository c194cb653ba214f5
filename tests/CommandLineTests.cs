/*
 * Runs the built integrator program as a separate mono process on a database saved to a temp file,
 * then checks the outcome. With -backfill, -redundancy and -quickexit the program must rewrite the
 * file and exit. Without -quickexit it must keep running. Each wait has a timeout, so a hung
 * program fails its test instead of blocking it.
 */
using System.Diagnostics;
using System.IO;
using AccsDatabase;
using AccsXmlIO;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void BackfillAndRedundancyAreWrittenToTheFile()
        {
            var db = new AccsCircuitDatabase();
            db.DeviceList.Add(new Device(1, DeviceTypes.PCM));
            db.DeviceList.Add(new Device(2, DeviceTypes.PCM));
            // Device 2 is only in the device list, and none of its circuits are added to Circuits.
            // Circuit 2-5 can therefore be found, unassigned, in the reloaded file only if
            // -backfill added device 2's circuits.
            db.Circuits.Add(new Device(1, DeviceTypes.PCM));
            db.DeviceList.CommitChanges();
            Circuit circuit = XmlIOTests.Find(db, 1, 3);
            circuit.ControlMode = ControlModes.PipeFreeze;
            circuit.TemperatureControlMode = TemperatureControlModes.AmbientControl;
            // Before the run, slot A holds sensor 5 and slot C holds sensor 3, both of address 1.
            // The assertions expect -redundancy to leave sensor 3 in slot A, in ambient control,
            // and sensor 5 in slot C.
            circuit.RtdA.Address = 1;
            circuit.RtdA.Number = 5;
            circuit.RtdC.Address = 1;
            circuit.RtdC.Number = 3;
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, db);

            // A program of its own too: Application.Exit posts a quit that would end a later test's
            // modal dialog under Mono.
            var start = new ProcessStartInfo("mono", "\"" + typeof(XmlIO).Assembly.Location + "\" \"" + path + "\" -backfill -redundancy -quickexit") { UseShellExecute = false };
            // WaitForExit returns false after 60 s, which fails the assertion if the program does
            // not end by itself.
            using (Process program = Process.Start(start))
                Assert.True(program.WaitForExit(60000));

            AccsCircuitDatabase saved = XmlIO.LoadFromXml(path);
            Assert.Equal(ControlModes.Unassigned, XmlIOTests.Find(saved, 2, 5).ControlMode);
            Circuit moved = XmlIOTests.Find(saved, 1, 3);
            Assert.Equal(3, moved.RtdA.Number);
            Assert.Equal(RtdControlModes.AmbientControl, moved.RtdA.TempControlMode);
            Assert.Equal(5, moved.RtdC.Number);
        }

        [Fact]
        public void FileWithoutQuickExitStaysOpenInTheWindow()
        {
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, XmlIOTests.SampleDatabase());
            // A program of its own, since the end of a main window's message loop reaches the
            // test host's other forms under Mono.
            var start = new ProcessStartInfo("mono", "\"" + typeof(XmlIO).Assembly.Location + "\" \"" + path + "\"") { UseShellExecute = false };
            using (Process program = Process.Start(start))
            {
                // Here ending is the failure: the program must still be running after 5 s. It is
                // then killed so it does not outlive the test.
                bool ended = program.WaitForExit(5000);
                if (!ended)
                    program.Kill();
                Assert.False(ended);
            }
        }
    }
}
