/*
 * Builds the sample database that the transfer and print tests also use, and checks that XmlIO
 * writes it to a temporary file and reads it back with the same circuits, settings, schedule,
 * devices and site information. Find looks circuits up by the number computed from a device
 * address and a relay number. Each test saves with SaveToXml and reads with LoadFromXml. A
 * well-formed file with an unexpected root raises XmlException.
 */
using System;
using System.IO;
using System.Xml;
using AccsDatabase;
using AccsXmlIO;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class XmlIOTests
    {
        /// <summary>
        /// A database of a PCM, a C910, an RMM2 and the temperature monitor, with circuits of
        /// four modes (one with a variable schedule) and site information.
        /// </summary>
        internal static AccsCircuitDatabase SampleDatabase()
        {
            var db = new AccsCircuitDatabase();
            // Each of these devices goes into both collections; the temperature monitor at address
            // 100 goes only into Circuits, yet the later tests still find it in DeviceList after a
            // load.
            foreach (var device in new[] { new Device(1, DeviceTypes.PCM), new Device(2, DeviceTypes.C910), new Device(33, DeviceTypes.RMM2) })
            {
                db.DeviceList.Add(device);
                db.Circuits.Add(device);
            }
            db.Circuits.Add(new Device(100, DeviceTypes.TemperatureMonitor));
            db.DeviceList.CommitChanges();

            Circuit hwat = Find(db, 1, 1);
            hwat.ControlMode = ControlModes.Hwat;
            hwat.HwatCableType = HwatCableTypes.Y2;
            hwat.MaintainTemperature = 120;
            hwat.ID = "Kitchen HWAT";

            Circuit pipe = Find(db, 1, 2);
            pipe.ControlMode = ControlModes.PipeFreeze;
            pipe.TemperatureControlMode = TemperatureControlModes.Pasc;
            pipe.PascMinPipeSize = PascPipeSizes.One;
            pipe.MaintainTemperature = 50;
            pipe.Deadband = 4;
            pipe.FailsafeMode = FailsafeModes.FailOff;
            // Sensor A of the pipe circuit refers to the RMM2 at address 33, number 7.
            pipe.RtdA.Address = 33;
            pipe.RtdA.Number = 7;

            Circuit roof = Find(db, 1, 3);
            roof.ControlMode = ControlModes.RoofGutter;
            roof.RgsmControlMode = RgsmControlModes.BracketedAmbient;

            // Floor heating would show its disclaimer (a message box) when the file loads, so the
            // variable schedule rides on greasy waste.
            Circuit floor = Find(db, 2, 1);
            floor.ControlMode = ControlModes.GreasyWaste;
            floor.SetpointMode = SetpointModes.Variable;
            floor.RtdA.Address = 2;
            floor.RtdA.Number = 1;
            // Reads the Monday array, marks slots 10 to 19 as Economy and assigns it back, so the
            // setter receives the change whether or not the getter hands out a copy; slot 15,
            // which is checked after loading, lies in that range.
            ScheduleModes[] monday = floor.MondaySchedule;
            for (int slot = 10; slot < 20; slot++)
                monday[slot] = ScheduleModes.Economy;
            floor.MondaySchedule = monday;

            var site = new SiteDocumentataion();
            site.SiteName = "North Plant";
            site.Address = "1 Mill Road";
            site.Telephone = "5550100";
            site.TelephoneExt = "12";
            site.Supervisor = "J. Doe";
            site.Notes = "Roof loop";
            site.Date = new DateTime(2026, 3, 4);
            db.SiteInfo = site;
            return db;
        }

        internal static Circuit Find(AccsCircuitDatabase db, int address, int relay)
        {
            // Looks the circuit up by the number CalculateCircuitNumber builds from the device
            // address and relay, such as device 2, relay 1 for the greasy-waste circuit.
            return db.Circuits.Find(Circuit.CalculateCircuitNumber(address, relay));
        }

        [Fact]
        public void LoadedC910PipeFreezeKeepsExternalControlOnSensorC()
        {
            AccsCircuitDatabase saved = SampleDatabase();
            // Turns the C910's greasy-waste circuit into pipe freeze with sensor C on the same
            // device, number 3; after loading, that sensor must be under external control.
            Circuit pipe = Find(saved, 2, 1);
            pipe.ControlMode = ControlModes.PipeFreeze;
            pipe.RtdC.Address = 2;
            pipe.RtdC.Number = 3;
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, saved);
            Assert.Equal(RtdControlModes.ExternalControl, Find(XmlIO.LoadFromXml(path), 2, 1).RtdC.TempControlMode);
            File.Delete(path);
        }

        [Fact]
        public void SavedDatabaseLoadsBackTheSame()
        {
            AccsCircuitDatabase saved = SampleDatabase();
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, saved);
            AccsCircuitDatabase loaded = XmlIO.LoadFromXml(path);

            // Checks the counts first, then finds each saved circuit in the loaded copy by address
            // and relay; unassigned circuits are compared only on mode and ID.
            Assert.Equal(saved.Circuits.Count, loaded.Circuits.Count);
            foreach (Circuit a in saved.Circuits)
            {
                Circuit b = Find(loaded, a.Address, a.RelayNumber);
                Assert.Equal(a.ControlMode, b.ControlMode);
                Assert.Equal(a.ID, b.ID);
                if (a.ControlMode == ControlModes.Unassigned)
                    continue;
                Assert.Equal(a.MaintainTemperature, b.MaintainTemperature);
                Assert.Equal(a.EconomyTemperature, b.EconomyTemperature);
                Assert.Equal(a.Deadband, b.Deadband);
                Assert.Equal(a.FailsafeMode, b.FailsafeMode);
                Assert.Equal(a.RtdA.Address, b.RtdA.Address);
                Assert.Equal(a.RtdA.Number, b.RtdA.Number);
            }
            // Values set by SampleDatabase that the loop does not compare, or compares only in
            // general.
            Assert.Equal(HwatCableTypes.Y2, Find(loaded, 1, 1).HwatCableType);
            Assert.Equal(120, Find(loaded, 1, 1).MaintainTemperature);
            Assert.Equal(TemperatureControlModes.Pasc, Find(loaded, 1, 2).TemperatureControlMode);
            Assert.Equal(PascPipeSizes.One, Find(loaded, 1, 2).PascMinPipeSize);
            Assert.Equal(RgsmControlModes.BracketedAmbient, Find(loaded, 1, 3).RgsmControlMode);
            Circuit floor = Find(loaded, 2, 1);
            Assert.Equal(SetpointModes.Variable, floor.SetpointMode);
            Assert.Equal(Find(saved, 2, 1).MondaySchedule, floor.MondaySchedule);
            Assert.Equal(ScheduleModes.Economy, floor.MondaySchedule[15]);

            Assert.Equal(DeviceTypes.PCM, loaded.DeviceList.Find(1).DeviceType);
            Assert.Equal(DeviceTypes.C910, loaded.DeviceList.Find(2).DeviceType);
            Assert.Equal(DeviceTypes.RMM2, loaded.DeviceList.Find(33).DeviceType);
            Assert.Equal("North Plant", loaded.SiteInfo.SiteName);
            Assert.Equal("1 Mill Road", loaded.SiteInfo.Address);
            Assert.Equal("12", loaded.SiteInfo.TelephoneExt);
            Assert.Equal("J. Doe", loaded.SiteInfo.Supervisor);
            Assert.Equal(new DateTime(2026, 3, 4), loaded.SiteInfo.Date);
        }

        [Fact]
        public void TemperatureMonitorStaysOneOverSaveAndOpen()
        {
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, SampleDatabase());
            // Loads the saved file and saves it again over the same path, so the final load shows
            // the monitor after two round trips.
            XmlIO.SaveToXml(path, XmlIO.LoadFromXml(path));
            Assert.Equal(DeviceTypes.TemperatureMonitor, XmlIO.LoadFromXml(path).DeviceList.Find(100).DeviceType);
        }

        [Fact]
        public void ForeignRootIsRefused()
        {
            string path = Path.GetTempFileName();
            // Well-formed XML whose root is not the one the loader expects.
            File.WriteAllText(path, "<?xml version=\"1.0\"?><Other><CircuitData/></Other>");
            Assert.Throws<XmlException>(() => XmlIO.LoadFromXml(path));
        }
    }
}
