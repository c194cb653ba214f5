/*
 * Tests the circuit database classes on their own, without any form. The tests cover how devices
 * expand into circuits, how out-of-range values are rejected, how a change of HWAT cable clamps
 * the maintain temperature, how DiscardChanges rolls back the device list and how the device list
 * is rebuilt from circuits. Each test builds a fresh database or collection. Only the HWAT test
 * touches the static Constants.CurrentCircuit.
 */
using System.Collections.Generic;
using AccsDatabase;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void DevicesAddTheirCircuits()
        {
            var circuits = new CircuitCollection();
            circuits.Add(new Device(1, DeviceTypes.PCM));
            circuits.Add(new Device(2, DeviceTypes.C910));
            circuits.Add(new Device(100, DeviceTypes.TemperatureMonitor));
            // The PCM gives 5 circuits, the C910 gives 1 and the temperature monitor gives 5,
            // which makes 11, as the main-window list of the sample shows (1-1 to 1-5, 2-1, TM-A
            // to TM-E). The C910 has no circuit 2.
            Assert.Equal(11, circuits.Count);
            Assert.Equal(ControlModes.TempMonitor, circuits.Find(Circuit.CalculateCircuitNumber(100, 5)).ControlMode);
            Assert.Null(circuits.Find(Circuit.CalculateCircuitNumber(2, 2)));

            var db = new AccsCircuitDatabase();
            db.DeviceList.Add(new Device(5, DeviceTypes.PCM));
            // A second device at an address already in the list throws, even though its type
            // differs.
            Assert.Throws<DeviceAlreadyExistsException>(() => db.DeviceList.Add(new Device(5, DeviceTypes.C910)));
        }

        [Fact]
        public void OutOfRangeValueIsReportedAndNotKept()
        {
            var db = new AccsCircuitDatabase();
            db.Circuits.Add(new Device(1, DeviceTypes.PCM));
            Circuit circuit = db.Circuits.Find(Circuit.CalculateCircuitNumber(1, 1));
            circuit.ControlMode = ControlModes.PipeFreeze;
            circuit.MaintainTemperature = 50;
            var errors = new List<string>();
            // The handler is added after the valid 50 is set, so only the rejected 5000 is
            // counted.
            circuit.ErrorBinding += (s, e) => errors.Add(e.Message);

            circuit.MaintainTemperature = 5000;

            Assert.Single(errors);
            Assert.Equal(50, circuit.MaintainTemperature);

            // An RTD address out of range throws instead of raising ErrorBinding, and the old
            // value 0 stays.
            Assert.Throws<RtdOutOfRangeException>(() => circuit.RtdB.Address = 150);
            Assert.Equal(0, circuit.RtdB.Address);
        }

        [Fact]
        public void HwatCableChangeClampsMaintainTemperature()
        {
            var db = new AccsCircuitDatabase();
            db.Circuits.Add(new Device(1, DeviceTypes.PCM));
            Circuit circuit = db.Circuits.Find(Circuit.CalculateCircuitNumber(1, 1));
            circuit.ControlMode = ControlModes.Hwat;
            circuit.HwatCableType = HwatCableTypes.R2;
            Constants.CurrentCircuit = circuit;
            circuit.MaintainTemperature = Constants.MaxMaintain;
            double r2Max = circuit.MaintainTemperature;

            circuit.HwatCableType = HwatCableTypes.Y2;
            Constants.CurrentCircuit = circuit;

            // After the switch to Y2, the maintain temperature must still be within MaxMaintain
            // but differ from the value R2 allowed, so the cable change itself moved it.
            Assert.True(circuit.MaintainTemperature <= Constants.MaxMaintain);
            Assert.NotEqual(r2Max, circuit.MaintainTemperature);
        }

        [Fact]
        public void DiscardChangesUndoesAddsAndRemoves()
        {
            var db = new AccsCircuitDatabase();
            Device kept = new Device(1, DeviceTypes.PCM);
            db.DeviceList.Add(kept);
            db.DeviceList.CommitChanges();

            // Both the removal of a committed device and the addition of an uncommitted one are
            // undone, and the same Device instance comes back.
            db.DeviceList.Remove(kept);
            db.DeviceList.Add(new Device(2, DeviceTypes.C910));
            db.DeviceList.DiscardChanges();

            Assert.Equal(1, db.DeviceList.Count);
            Assert.Same(kept, db.DeviceList.Find(1));
            Assert.Null(db.DeviceList.Find(2));
        }

        [Fact]
        public void GeneratedListCoversTheCircuitsOfALoadedFile()
        {
            var db = new AccsCircuitDatabase();
            db.Circuits.Add(new Device(3, DeviceTypes.C910));
            db.Circuits.Add(new Device(4, DeviceTypes.PCM));
            db.Circuits.Add(new Device(100, DeviceTypes.TemperatureMonitor));

            // With false, the list is built from the circuits' devices but leaves out the
            // temperature monitor at 100; with true, that monitor is included.
            db.DeviceList.GenerateDeviceList(false);
            Assert.Equal(DeviceTypes.C910, db.DeviceList.Find(3).DeviceType);
            Assert.Equal(DeviceTypes.PCM, db.DeviceList.Find(4).DeviceType);
            Assert.Null(db.DeviceList.Find(100));

            db.DeviceList.GenerateDeviceList(true);
            Assert.Equal(DeviceTypes.TemperatureMonitor, db.DeviceList.Find(100).DeviceType);
        }
    }
}
