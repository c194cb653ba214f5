/*
 * Holds one circuit's settings as flat public fields, grouped by topic: addressing, control mode,
 * HWAT power-limit inputs, temperature-control and PASC settings, four RTD slots, temperature and
 * ground-fault limits, a weekly schedule and a power-cycle test. Because it is a struct with no
 * constructor, a default instance has zero in every number, null in ID and in the schedule arrays,
 * and the first member of each enum, such as ControlModes.Unassigned or CircuitModes.Enabled.
 */
using AccsDatabase;

namespace AccsXmlIO
{
    /// <summary>
    /// Maintains a default circuit data package for reset and restore functions.
    /// </summary>
    internal struct CircuitBuffer
    {
        public string ID;

        public AccsDatabase.CircuitModes CircuitMode;
        public int PcmAddress;
        public int RelayNumber;

        public AccsDatabase.ControlModes ControlMode;
        public AccsDatabase.FailsafeModes FailSafeMode;

        public AccsDatabase.HwatCableTypes HwatCableType;
        public AccsDatabase.Voltages Voltage;
        public AccsDatabase.HwatPipeTypes HwatPipeType;
        public int HwatPowerFactor;
        public int HwatAmbientTemp;

        public AccsDatabase.TemperatureControlModes TemperatureControlMode;
        public AccsDatabase.RgsmControlModes RgsmControlMode;

        public int RfgtAmbientControlRangeMin;
        public int RfgtAmbientControlRangeMax;

        public int FlhtAmbientOverride;

        public int PowerOffDelay;

        public AccsDatabase.SetpointModes SetpointMode;

        public int PascMinAmbient;
        public AccsDatabase.PascPipeSizes PascMinPipeSize;
        public int PascPowerAdjust;

        /// <summary>
        /// Each of the four RTD slots, A to D, has the same three fields, one slot per RtdLetters
        /// value, so code that walks the slots has to name each field set separately.
        /// </summary>
        public int RtdAAddress;
        public int RtdANumber;
        public AccsDatabase.RtdControlModes RtdAMode;

        public int RtdBAddress;
        public int RtdBNumber;
        public AccsDatabase.RtdControlModes RtdBMode;

        public int RtdCAddress;
        public int RtdCNumber;
        public AccsDatabase.RtdControlModes RtdCMode;

        public int RtdDAddress;
        public int RtdDNumber;
        public AccsDatabase.RtdControlModes RtdDMode;

        public int MaintainTemp;
        public int EconomyTemp;
        public int Deadband;

        public int HighTemperatureAlarm;
        public int LowTemperatureAlarm;

        public int HighTemperatureCutout;
        public bool HighTempCutoutEnabled;

        public int TemperatureAlarmFilter;

        public int GroundFaultCurrentAlarm;

        public int GroundFaultTripAlarm;

        public int HighTempOverride;
        /// <summary>
        /// The seven day schedules are arrays, so copying the struct copies only their references:
        /// two copies share the same arrays, and an edit through one shows in the other. No array
        /// length is set here.
        /// </summary>
        public AccsDatabase.ScheduleModes[] SundaySchedule;
        public AccsDatabase.ScheduleModes[] MondaySchedule;
        public AccsDatabase.ScheduleModes[] TuesdaySchedule;
        public AccsDatabase.ScheduleModes[] WednesdaySchedule;
        public AccsDatabase.ScheduleModes[] ThursdaySchedule;
        public AccsDatabase.ScheduleModes[] FridaySchedule;
        public AccsDatabase.ScheduleModes[] SaturdaySchedule;
        public int PowerCycleTestHour;
        public int PowerCycleTestMin;
        public AccsDatabase.PowerCycleIntervals PowerCycleTestInterval;
    }
}
