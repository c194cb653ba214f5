/*
 * Holds the configuration of one heater circuit, addressed by device address and relay number. The
 * control mode drives everything else: changing it runs SetDefaults, which resets the settings for
 * the new mode and rederives the four RTD sensor roles through DetermineDefaultRTDMode. Most
 * setters point Constants.CurrentCircuit at this instance before reading its Min/Max limits.
 * Rejected values are reported through ErrorBinding, and accepted ones mark DataChanged, which
 * also folds in and clears the RTD change flags. The constructor must assign Address before
 * RelayNumber and DeviceType before ControlMode. CopyTo clones only the settings that matter to
 * the source circuit's mode onto another circuit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AccsDatabase
{
    /// <summary>
    /// Ordering comes from an explicit IComparable&lt;Circuit&gt; implementation, so
    /// List&lt;Circuit&gt;.Sort and similar generic sorts use CircuitNumber, but CompareTo can only
    /// be called on a Circuit through the interface.
    /// </summary>
    public class Circuit : IComparable<Circuit>
    {
        /// <summary>
        /// Placeholder {0} takes the address, or "TM" for the temperature-monitoring address, and
        /// {1} takes the relay number or its letter; SetDefaultID and Clear both fill it.
        /// </summary>
        private const string DefaultIDTemplate = "ID {0}-{1}";

        /// <summary>
        /// Raised by OnDisplayErrorMessage whenever a validated setter rejects a value and leaves
        /// the old one in place; the payload carries only a generic out-of-range message.
        /// </summary>
        public event BindingErrorEventHandler ErrorBinding;
        /// <summary>
        /// Raised by the cable type, voltage, pipe type and ambient temperature setters after
        /// CheckMaintainTemp has run, so handlers already see the clamped MaintainTemperature.
        /// HwatPowerFactor does not raise it.
        /// </summary>
        public event HwatParameterChangedEventHandler HwatParameterChanged;
        /// <summary>
        /// Raised only from CheckMaintainTemp when a HWAT parameter change forces
        /// MaintainTemperature back inside its limits, and never while _IgnoreErrors is set.
        /// </summary>
        public event MaintainTempAlteredEventHandler MaintainAltered;
        /// <summary>
        /// Raised by the MaintainTemperature, LowTemperatureAlarm, HighTemperatureAlarm and both
        /// RfgtAmbientControlRange setters once a new value is accepted.
        /// </summary>
        public event KeyTempChangedEventHandler KeyTempChanged;

        // private members

        private ScheduleModes[,] _Schedule = new ScheduleModes[7, 48];
        /// <summary>
        /// This date only carries the time of day for the power-cycle start; SetDefaults reuses the
        /// same date.
        /// </summary>
        private DateTime _PowerCycleStartTime = new DateTime(1985, 10, 5);
        /// <summary>
        /// Each circuit owns four Rtd objects from construction. The parameterized constructor then
        /// copies these same references into Rtds, so a change made through RtdA is visible through
        /// Rtds[0] as well.
        /// </summary>
        private Rtd _RtdA = new Rtd();
        private Rtd _RtdB = new Rtd();
        private Rtd _RtdC = new Rtd();
        private Rtd _RtdD = new Rtd();

        /// <summary>
        /// True only while SetDefaults runs. While it is set, most validated setters drop
        /// out-of-range values without raising ErrorBinding, Address and RelayNumber skip their
        /// exceptions, and MaintainAltered is not raised.
        /// </summary>
        private bool _IgnoreErrors;

        /// <summary>
        /// The circuit's own change flag; the DataChanged getter ORs the four RTD flags into it, so
        /// it can become true without any circuit setter running.
        /// </summary>
        private bool _DataChanged;

        /// <summary>
        /// Has no setter of its own; the RelayNumber setter recomputes it through
        /// CalculateCircuitNumber, and SetDefaults uses it to stagger the default power-cycle
        /// start.
        /// </summary>
        private int _CircuitNumber;
        private int _Address;
        private int _RelayNumber;
        private DeviceTypes _DeviceType;
        private string _ID;
        private CircuitModes _CircuitMode;
        private ControlModes _ControlMode;
        private FailsafeModes _FailsafeMode;

        // fields for derivative modes

        private HwatVoltages _HwatVoltage;
        /// <summary>
        /// The temperature fields hold the value exactly as assigned; rounding to two decimals
        /// happens only inside the range tests.
        /// </summary>
        private double _MaintainTemperature;
        private double _EconomyTemperature;
        private double _Deadband;
        private double _HighTemperatureAlarm;
        private double _LowTemperatureAlarm;
        private double _HighTemperatureCutout;
        private bool _HighTemperatureCutoutEnabled;
        /// <summary>
        /// The integer settings are range-checked directly, with no rounding step.
        /// </summary>
        private int _TemperatureAlarmFilter;
        private int _GroundFaultCurrentAlarm;
        private int _GroundFaultCurrentTrip;
        private SetpointModes _SetpointMode;

        /// <summary>
        /// A change to any of these except the power factor re-checks MaintainTemperature, because
        /// the maintain limits may shift with the HWAT parameters.
        /// </summary>
        private HwatCableTypes _HwatCableType;
        private HwatPipeTypes _HwatPipeType;
        private double _HwatAmbientTemperature;
        private int _HwatPowerFactor;

        private TemperatureControlModes _TemperatureControlMode;
        private double _PascMinAmbient;
        private PascPipeSizes _PascMinPipeSize;
        private int _PascPowerAdjust;

        private RgsmControlModes _RGSMControlMode;
        private double _RGSMHighTempOverride;
        private int _RGSMPowerOffDelay;

        private double _RFGTAmbientControlRangeMin;
        private double _RFGTAmbientControlRangeMax;

        private double _FLHTAmbientOverride;

        private Voltages _Voltage;

        private PowerCycleIntervals _PowerCycleInterval;
        // end fields

        public Rtd[] Rtds = new Rtd[4];
        /// <summary>
        /// Read through the private Parent property, and here only for the ShowFlhtDisclaimer flag
        /// when the mode becomes FloorHeating.
        /// </summary>
        public CircuitCollection _Parent;

        /// <summary>
        /// The array slots stay null here and Parent is unset, so DataChanged, AllowAlarms and a
        /// ControlMode change to FloorHeating will fail on a circuit built this way.
        /// </summary>
        public Circuit()
        {
            
        }

        /// <summary>
        /// SetDefaults runs from the ControlMode assignment only when controlMode differs from the
        /// field's zero-initialised value; otherwise the circuit keeps the plain field defaults
        /// apart from its ID.
        /// </summary>
        public Circuit(int address, int relayNumber, ControlModes controlMode, DeviceTypes deviceType, CircuitCollection parent)
        {
            // Parent is stored first, because the ControlMode assignment below may read
            // Parent.ShowFlhtDisclaimer.
            _Parent = parent;
            // Rtds mirrors the four RtdX fields; the RtdX setters keep both in step, so the array
            // must be filled before anything assigns an RTD.
            Rtds[0] = RtdA;
            Rtds[1] = RtdB;
            Rtds[2] = RtdC;
            Rtds[3] = RtdD;

            // The Address and RelayNumber setters both set DataChanged, which walks Rtds; that is
            // why the array is filled just above. Address also has to come first so RelayNumber
            // computes CircuitNumber from the real address.
            Address = address;
            RelayNumber = relayNumber;
            // The device type is set first, so the mode's defaults are those of this device.
            DeviceType = deviceType;
            // This assignment can run SetDefaults, which reads CircuitNumber for the staggered
            // power-cycle start time, so CircuitNumber must already be final here.
            ControlMode = controlMode;
            // A C910 circuit in a sensing mode gets RTD A mapped to its own address as sensor 1;
            // HWAT and unassigned circuits start with no RTD mapped.
            if (deviceType == DeviceTypes.C910 && controlMode != ControlModes.Hwat && controlMode != ControlModes.Unassigned)
            {
                // The mapping is written after ControlMode because SetDefaults resets every RTD on
                // a C910 device; mapping RTD A earlier would be wiped out.
                RtdA.Address = address;
                RtdA.Number = 1;
            }
            // Runs after SetDefaults so every new circuit gets an ID built from its final address
            // and relay, whatever the mode.
            SetDefaultID();
        }

        /// <summary>
        /// Gives read access to _Parent; no code in this class sets the parent after construction.
        /// </summary>
        private CircuitCollection Parent
        {
            get
            {
                return _Parent;
            }
        }

        /// <summary>
        /// Derived from Address and RelayNumber; for example, address 3 with relay 2 gives circuit
        /// 12.
        /// </summary>
        public int CircuitNumber
        {
            get { return _CircuitNumber; }
        }

        public int Address
        {
            get { return _Address; }
            set
            {
                // Unlike the setpoint setters, an invalid address throws rather than raising
                // ErrorBinding. While errors are ignored, an invalid address is simply dropped and
                // the old one kept.
                if (value >= Constants.MinDeviceAddress && value <= Constants.MaxDeviceAddress)
                {
                    _Address = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    throw new Circuit.ValueOutOfRangeException("Address " + value.ToString() + " not in range");
            }
        }

        /// <summary>
        /// Changing the device type afterwards neither reruns SetDefaults nor rederives RTD modes,
        /// so the C910-specific roles chosen for the earlier device type stay in place.
        /// </summary>
        public DeviceTypes DeviceType  
        {
            get { return _DeviceType;  }
            set
            {
                _DeviceType = value;
            }
        }

        public int RelayNumber
        {
            get { return _RelayNumber; }
            set
            {
                // An out-of-range relay leaves both the relay and CircuitNumber unchanged, and
                // throws unless errors are ignored.
                if (value >= Constants.MinRelayNumber && value <= Constants.MaxRelayNumber)
                {
                    _RelayNumber = value;
                    // CircuitNumber is recomputed only here, so Address must already be set when
                    // RelayNumber is assigned; setting Address later leaves CircuitNumber stale.
                    _CircuitNumber = CalculateCircuitNumber(Address, RelayNumber);
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    throw new Circuit.ValueOutOfRangeException("Relay number " + value.ToString() + " not in range.");
            }
        }

        /// <summary>
        /// The four Rtd setters replace both the named field and the matching Rtds slot, so
        /// DataChanged, AllowAlarms and CopyTo all work on the new object. A replacement does not
        /// by itself mark the circuit changed.
        /// </summary>
        public Rtd RtdA
        {
            get
            {
                return _RtdA;
            }
            set
            {
                _RtdA = value;
                Rtds[0] = value;
            }
        }

        public Rtd RtdB
        {
            get
            {
                return _RtdB;
            }
            set
            {
                _RtdB = value;
                Rtds[1] = value;
            }
        }

        public Rtd RtdC
        {
            get
            {
                return _RtdC;
            }
            set
            {
                _RtdC = value;
                Rtds[2] = value;
            }
        }

        public Rtd RtdD
        {
            get
            {
                return _RtdD;
            }
            set
            {
                _RtdD = value;
                Rtds[3] = value;
            }
        }

        public string ID
        {
            get { return _ID; }
            set
            {
                // The equality test comes first, so assigning the current ID does nothing and does
                // not mark the circuit changed. That includes assigning null while no ID has been
                // set.
                if (value == _ID)
                    return;
                // IDs longer than 40 characters are truncated, not rejected. A null value throws.
                if (value.Length > 40)
                    _ID = value.Remove(40);
                else
                    _ID = value;
                DataChanged = true;
            }
        }

        /// <summary>
        /// CircuitMode is stored as given, with no validation and no effect on other settings.
        /// </summary>
        public CircuitModes CircuitMode
        {
            get { return _CircuitMode; }
            set
            {
                if (value == _CircuitMode)
                    return;
                _CircuitMode = value;
                DataChanged = true;
            }
        }

        public ControlModes ControlMode
        {
            get { return _ControlMode; }
            set
            {
                // Assigning the current mode returns without resetting anything, which CopyTo
                // relies on implicitly when the destination already shares the mode.
                if (_ControlMode != value)
                {
                    _ControlMode = value;
                    // SetDefaults runs only when the mode actually changes, so reassigning the
                    // same mode keeps the user's settings.
                    SetDefaults();
                    DataChanged = true;
                    // The disclaimer is shown from the model itself, so assigning FloorHeating
                    // blocks on a modal dialog; Parent must be non-null here, which the
                    // parameterless constructor does not ensure.
                    if (value == ControlModes.FloorHeating && Parent.ShowFlhtDisclaimer)
                    {
                        // The title and text come from application resources. The call returns
                        // only once the user closes the box, and it happens after the defaults are
                        // already in place.
                        MessageBox.Show(RALNONO_Integrator.Properties.Resources.FlhtDisclaimerMessage,
                            RALNONO_Integrator.Properties.Resources.FlhtDisclaimerCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// FailsafeMode takes any value of the enum; SetDefaults and the Pasc branch of
        /// TemperatureControlMode both reset it to FailOn.
        /// </summary>
        public FailsafeModes FailsafeMode
        {
            get { return _FailsafeMode; }
            set
            {
                if (value == _FailsafeMode)
                    return;
                _FailsafeMode = value;
                DataChanged = true;
            }
        }

        #region derivative mode properties

        /// <summary>
        /// Reassigning the same value returns straight away, so it neither re-clamps the dependent
        /// setpoints nor raises KeyTempChanged.
        /// </summary>
        public double MaintainTemperature
        {
            get { return _MaintainTemperature; }
            set
            {
                if (value == _MaintainTemperature)
                    return;
                // Constants.CurrentCircuit is set before the range check, which suggests the
                // Min/Max limits depend on the current circuit; it must point at this circuit
                // before any limit is read.
                Constants.CurrentCircuit = this;
                // Math.Round with a digit count defaults to round-half-to-even, so the test value
                // can differ slightly from what was typed.
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinMaintain && temp <= Constants.MaxMaintain)
                {
                    // The unrounded value is stored; only the range test uses the value rounded to
                    // two decimals, so 90.004 passes a maximum of 90 and is kept as 90.004.
                    _MaintainTemperature = value;

                    // update the other temperature fields
                    if (EconomyTemperature < Constants.MinEconomy)
                        EconomyTemperature = Constants.MinEconomy;
                    else if (EconomyTemperature > Constants.MaxEconomy)
                        EconomyTemperature = Constants.MaxEconomy;

                    if (LowTemperatureAlarm < Constants.MinLowTemp)
                        LowTemperatureAlarm = Constants.MinLowTemp;
                    else if (LowTemperatureAlarm > Constants.MaxLowTemp)
                        LowTemperatureAlarm = Constants.MaxLowTemp;

                    if (HighTemperatureAlarm < Constants.MinHighTemp)
                        HighTemperatureAlarm = Constants.MinHighTemp;
                    else if (HighTemperatureAlarm > Constants.MaxHighTemp)
                        HighTemperatureAlarm = Constants.MaxHighTemp;

                    if (HighTemperatureCutout < Constants.MinHighTempCutout)
                        HighTemperatureCutout = Constants.MinHighTempCutout;
                    else if (HighTemperatureCutout > Constants.MaxHighTempCutout)
                        HighTemperatureCutout = Constants.MaxHighTempCutout;

                    // Raised after the dependent setpoints have been clamped, so handlers read a
                    // consistent set of temperatures.
                    OnKeyTemperatureChange();
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                {
                    // The stored value stays as it was; only subscribers to ErrorBinding learn of
                    // the rejection.
                    this.OnDisplayErrorMessage();
                }
            }
        }

        /// <summary>
        /// Limited by MinEconomy and MaxEconomy, the same limits the MaintainTemperature setter
        /// uses to clamp this value after the maintain temperature changes.
        /// </summary>
        public double EconomyTemperature
        {
            get { return _EconomyTemperature; }
            set
            {
                if (value == _EconomyTemperature)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinEconomy && temp <= Constants.MaxEconomy)
                {
                    _EconomyTemperature = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// Deadband is range-checked against MinDeadband and MaxDeadband, and a change has no
        /// effect on the other setpoints.
        /// </summary>
        public double Deadband
        {
            get { return _Deadband; }
            set
            {
                if (value == _Deadband)
                    return;
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinDeadband && temp <= Constants.MaxDeadband)
                {
                    _Deadband = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// A change to this alarm raises KeyTempChanged but does not re-check the other
        /// temperatures against it.
        /// </summary>
        public double HighTemperatureAlarm
        {
            get { return _HighTemperatureAlarm; }
            set
            {
                if (value == _HighTemperatureAlarm)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinHighTemp && temp <= Constants.MaxHighTemp)
                {
                    _HighTemperatureAlarm = value;
                    OnKeyTemperatureChange();
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// Like the high alarm, a change here raises KeyTempChanged. No ordering between the low
        /// and high alarms is enforced here.
        /// </summary>
        public double LowTemperatureAlarm
        {
            get { return _LowTemperatureAlarm; }
            set
            {
                if (value == _LowTemperatureAlarm)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinLowTemp && temp <= Constants.MaxLowTemp)
                {
                    _LowTemperatureAlarm = value;
                    OnKeyTemperatureChange();    
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// The cutout value is kept even while HighTemperatureCutoutEnabled is false, and a change
        /// here raises no KeyTempChanged.
        /// </summary>
        public double HighTemperatureCutout
        {
            get { return _HighTemperatureCutout; }
            set
            {
                if (value == _HighTemperatureCutout)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);

                if (temp >= Constants.MinHighTempCutout && temp <= Constants.MaxHighTempCutout)
                {
                    _HighTemperatureCutout = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// Only a flag; the cutout temperature keeps its value whichever way this is set.
        /// </summary>
        public bool HighTemperatureCutoutEnabled
        {
            get { return _HighTemperatureCutoutEnabled; }
            set
            {
                if (value == _HighTemperatureCutoutEnabled)
                    return;
                _HighTemperatureCutoutEnabled = value;
                DataChanged = true;
            }
        }

        /// <summary>
        /// Integer limits are compared directly, so a value equal to MinAlarmFilter or
        /// MaxAlarmFilter is accepted.
        /// </summary>
        public int TemperatureAlarmFilter
        {
            get { return _TemperatureAlarmFilter; }
            set
            {
                if (value == _TemperatureAlarmFilter)
                    return;
                Constants.CurrentCircuit = this;
                if (value >= Constants.MinAlarmFilter && value <= Constants.MaxAlarmFilter)
                {
                    _TemperatureAlarmFilter = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// The alarm and trip ground-fault currents share the MinGF and MaxGF limits. Neither
        /// setter compares the alarm level against the trip level.
        /// </summary>
        public int GroundFaultCurrentAlarm
        {
            get { return _GroundFaultCurrentAlarm; }
            set
            {
                if (value == _GroundFaultCurrentAlarm)
                    return;
                Constants.CurrentCircuit = this;
                if (value >= Constants.MinGF && value <= Constants.MaxGF)
                {
                    _GroundFaultCurrentAlarm = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();

            }
        }

        /// <summary>
        /// Checked against the same limits as GroundFaultCurrentAlarm, independently of it.
        /// </summary>
        public int GroundFaultCurrentTrip
        {
            get { return _GroundFaultCurrentTrip; }
            set
            {
                if (value == _GroundFaultCurrentTrip)
                    return;
                Constants.CurrentCircuit = this;
                if (value >= Constants.MinGF && value <= Constants.MaxGF)
                {
                    _GroundFaultCurrentTrip = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// SetpointMode is copied by CopyTo only for the scheduled modes, where it sits alongside
        /// the economy temperature.
        /// </summary>
        public SetpointModes SetpointMode
        {
            get { return _SetpointMode; }
            set
            {
                if (value == _SetpointMode)
                    return;
                _SetpointMode = value;
                DataChanged = true;
            }
        }

        #region schedule properties

        /// <summary>
        /// The array is handed out and taken by reference, so outside changes to its contents
        /// bypass DataChanged.
        /// </summary>
        public ScheduleModes[,] Schedule
        {
            // Indexed [day, slot] with day taken as (int)DayOfWeek, so row 0 is Sunday and row 6
            // is Saturday, and slot n covers the nth half hour from midnight.
            get { return _Schedule; }
            set
            {
                _Schedule = value;
                DataChanged = true;
            }
        }

        public ScheduleModes[] SundaySchedule
        {
            get {
                // Each day getter returns a fresh 48-slot copy, so editing the returned array
                // changes nothing until it is assigned back.
                return GetDaySchedule(DayOfWeek.Sunday);
            }
            set {
                // Only the length is checked; a null array throws NullReferenceException, not
                // ValueOutOfRangeException.
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Sunday, value);
                // The per-day setters copy the values into the shared 2-D array, so the caller's
                // array can be reused afterwards without affecting this circuit.
                DataChanged = true;
            }
        }

        public ScheduleModes[] MondaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Monday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Monday, value);
                DataChanged = true;
            }
        }

        public ScheduleModes[] TuesdaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Tuesday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Tuesday, value);
                DataChanged = true;
            }
        }

        public ScheduleModes[] WednesdaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Wednesday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Wednesday, value);
                DataChanged = true;
            }
        }

        public ScheduleModes[] ThursdaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Thursday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Thursday, value);
                DataChanged = true;
            }
        }

        public ScheduleModes[] FridaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Friday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Friday, value);
                DataChanged = true;
            }
        }

        public ScheduleModes[] SaturdaySchedule
        {
            get {
                return GetDaySchedule(DayOfWeek.Saturday);
            }
            set {
                if (value.Length != 48)
                    throw new Circuit.ValueOutOfRangeException("Schedule is incorrect size.");
                else
                    this.SetDaySchedule(DayOfWeek.Saturday, value);
                DataChanged = true;
            }
        }

        #endregion schedule properties

        /// <summary>
        /// The order matters here: CheckMaintainTemp clamps before HwatParameterChanged is raised,
        /// so handlers already see the corrected maintain temperature.
        /// </summary>
        public HwatCableTypes HwatCableType
        {
            get { return _HwatCableType; }
            set 
            {
                if (value == _HwatCableType)
                    return;
                _HwatCableType = value;
                CheckMaintainTemp();
                this.OnHwatParameterChange();
                DataChanged = true;
            }
        }

        /// <summary>
        /// Same sequence as the cable type: store, clamp the maintain temperature to the possibly
        /// new limits, notify listeners, then mark changed.
        /// </summary>
        public HwatVoltages HwatVoltage
        {
            get { return _HwatVoltage; }
            set 
            {
                if (value == _HwatVoltage)
                    return;
                _HwatVoltage = value;
                CheckMaintainTemp();
                this.OnHwatParameterChange();
                DataChanged = true;
            }
        }

        /// <summary>
        /// Pipe type follows the same clamp-then-notify sequence as the other HWAT parameters.
        /// </summary>
        public HwatPipeTypes HwatPipeType
        {
            get { return _HwatPipeType; }
            set 
            {
                if (value == _HwatPipeType)
                    return;
                _HwatPipeType = value;
                CheckMaintainTemp();
                this.OnHwatParameterChange();
                DataChanged = true;
            }
        }

        /// <summary>
        /// An out-of-range ambient temperature is rejected before CheckMaintainTemp runs, so the
        /// maintain temperature is re-checked only for ambients that were accepted.
        /// </summary>
        public double HwatAmbientTemperature
        {
            get { return _HwatAmbientTemperature; }
            set 
            {
                if (value == _HwatAmbientTemperature)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);
                
                if (temp >= Constants.MinHwatAmbient && temp <= Constants.MaxHwatAmbient)
                {
                    _HwatAmbientTemperature = value;
                    CheckMaintainTemp();
                    this.OnHwatParameterChange();
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// Range-checked against MinPowerFactor and MaxPowerFactor, but a change neither re-checks
        /// the maintain temperature nor raises HwatParameterChanged.
        /// </summary>
        public int HwatPowerFactor
        {
            get { return _HwatPowerFactor; }
            set 
            {
                if (value == _HwatPowerFactor)
                    return;
                Constants.CurrentCircuit = this;
                if (value >= Constants.MinPowerFactor && value <= Constants.MaxPowerFactor)
                {
                    _HwatPowerFactor = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        public TemperatureControlModes TemperatureControlMode
        {
            get { return _TemperatureControlMode; }
            set 
            {
                if (value == _TemperatureControlMode)
                    return;
                // In TempMonitor mode the assignment is silently ignored.
                if (ControlMode != ControlModes.TempMonitor)
                {
                    _TemperatureControlMode = value;
                    // Selecting Pasc resets the setpoints and alarms to their defaults,
                    // overwriting anything the user entered.
                    if (value == TemperatureControlModes.Pasc)
                    {
                        Constants.CurrentCircuit = this;
                        // These go through the validated setters. When this runs from SetDefaults
                        // errors are already ignored, but a call from user code can raise
                        // ErrorBinding if a default falls outside the current circuit's limits.
                        MaintainTemperature = Constants.DefaultMaintainTemp;
                        EconomyTemperature = Constants.DefaultEconomyTemp;
                        Deadband = Constants.DefaultDeadband;
                        FailsafeMode = FailsafeModes.FailOn;
                        LowTemperatureAlarm = Constants.DefaultLowTempAlarm;
                        HighTemperatureAlarm = Constants.DefaultHighTempAlarm;
                        HighTemperatureCutout = Constants.DefaultHighTempCutout;
                        HighTemperatureCutoutEnabled = true;
                        TemperatureAlarmFilter = Constants.DefaultTempAlarmFilter;
                    }
                    // The RTD roles are rederived on every accepted change, because
                    // DetermineDefaultRTDMode reads TemperatureControlMode for fuel-oil and
                    // pipe-freeze circuits. Any per-RTD mode chosen earlier is overwritten.
                    SetDefaultRtdModes();
                    DataChanged = true;
                }
            }
        }

        /// <summary>
        /// This setting matters to CopyTo only when the source uses Pasc control; it is validated
        /// against the current circuit's limits.
        /// </summary>
        public double PascMinAmbient
        {
            get { return _PascMinAmbient; }
            set 
            {
                if (value == _PascMinAmbient)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);
                if (temp >= Constants.MinPascMinAmbient && temp <= Constants.MaxPascMinAmbient)
                {
                    _PascMinAmbient = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// PascMinPipeSize takes any enum value and is reset to Half by SetDefaults for fuel-oil
        /// and pipe-freeze circuits.
        /// </summary>
        public PascPipeSizes PascMinPipeSize
        {
            get { return _PascMinPipeSize; }
            set 
            {
                if (value == _PascMinPipeSize)
                    return;
                _PascMinPipeSize = value;
                DataChanged = true;
            }
        }

        public RgsmControlModes RgsmControlMode
        {
            get { return _RGSMControlMode; }
            set 
            {
                if (value == _RGSMControlMode)
                    return;
                // Ignored unless the circuit is in RoofGutter or SnowMelting mode.
                if (ControlMode == ControlModes.RoofGutter ||
                    ControlMode == ControlModes.SnowMelting)
                {
                    _RGSMControlMode = value;
                    // Rederiving the RTD roles here is needed because the RoofGutter and
                    // SnowMelting branch of DetermineDefaultRTDMode depends entirely on
                    // RgsmControlMode.
                    SetDefaultRtdModes();
                    DataChanged = true;
                }
            }
        }

        public int RgsmPowerOffDelay
        {
            get { return _RGSMPowerOffDelay; }
            set
            {
                if (value == _RGSMPowerOffDelay)
                    return;
                // The limits here are read without first pointing Constants.CurrentCircuit at this
                // circuit.
                if (value >= Constants.MinPowerOffDelay && value <= Constants.MaxPowerOffDelay)
                {
                    _RGSMPowerOffDelay = value;
                    // Out-of-range values here always raise the error event, even while errors are
                    // ignored.
                    DataChanged = true;
                }
                else
                    this.OnDisplayErrorMessage();
            }
        }

        public double RfgtAmbientControlRangeMin
        {
            get { return _RFGTAmbientControlRangeMin; }
            set
            {
                if (value == _RFGTAmbientControlRangeMin)
                    return;
                // Unlike the other setters, the value is stored even when out of range while
                // errors are ignored, so defaults from SetDefaults are applied whatever the
                // current limits are.
                if ((value >= Constants.MinRfgtAmbientControlRangeMin && value <= Constants.MaxRfgtAmbientControlRangeMin) || _IgnoreErrors)
                {
                    _RFGTAmbientControlRangeMin = value;
                    // KeyTempChanged is raised even when the value was accepted only because
                    // errors were being ignored.
                    OnKeyTemperatureChange();
                    DataChanged = true;
                }
                else if ( !_IgnoreErrors) 
                    this.OnDisplayErrorMessage();
            }
        }

        public double RfgtAmbientControlRangeMax
        {
            get { return _RFGTAmbientControlRangeMax; }
            set
            {
                if (value == _RFGTAmbientControlRangeMax)
                    return;
                // Same rule as the minimum: during SetDefaults any value is stored. No check keeps
                // the maximum above the minimum.
                if ((value >= Constants.MinRfgtAmbientControlRangeMax && value <= Constants.MaxRfgtAmbientControlRangeMax) || _IgnoreErrors)
                {
                    _RFGTAmbientControlRangeMax = value;
                    OnKeyTemperatureChange();
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        /// <summary>
        /// Like RgsmPowerOffDelay, an out-of-range value raises ErrorBinding even while
        /// _IgnoreErrors is set, so a SetDefaults default outside the limits still reaches
        /// subscribers.
        /// </summary>
        public int PascPowerAdjust
        {
            get { return _PascPowerAdjust; }
            set 
            {
                if (value == _PascPowerAdjust)
                    return;
                Constants.CurrentCircuit = this;
                if (value >= Constants.MinPascPowerAdjust && value <= Constants.MaxPascPowerAdjust)
                {
                    _PascPowerAdjust = value;
                    DataChanged = true;
                }
                else
                    this.OnDisplayErrorMessage();     
            }
        }

        /// <summary>
        /// FlhtAmbientOverride is used only for FloorHeating circuits, both in SetDefaults and in
        /// CopyTo.
        /// </summary>
        public double FlhtAmbientOverride 
        {
            get { return _FLHTAmbientOverride; }
            set 
            {
                if (value == _FLHTAmbientOverride)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);
                if (temp >= Constants.MinFlhtAmbientOverride && temp <= Constants.MaxFlhtAmbientOverride)
                {
                    _FLHTAmbientOverride = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        public double RgsmHighTempOverride
        {
            get { return _RGSMHighTempOverride; }
            set
            {
                if (value == _RGSMHighTempOverride)
                    return;
                Constants.CurrentCircuit = this;
                double temp = Math.Round(value, 2);
                double minTemp;
                double maxTemp;

                // The limits depend on ControlMode; any mode other than RoofGutter uses the
                // snow-melting limits.
                if (this.ControlMode == ControlModes.RoofGutter)
                {
                    minTemp = Constants.MinRfgtHighTempOverride;
                    maxTemp = Constants.MaxRfgtHighTempOverride;
                }
                else
                {
                    minTemp = Constants.MinSmltHighTempOverride;
                    maxTemp = Constants.MaxSmltHighTempOverride;
                }

                // For example, a RoofGutter circuit is checked against the Rfgt limits, while the
                // same value on a SnowMelting or any other circuit is checked against the Smlt
                // limits.
                if (temp >= minTemp && temp <= maxTemp)
                {
                    _RGSMHighTempOverride = value;
                    DataChanged = true;
                }
                else if (!_IgnoreErrors)
                    this.OnDisplayErrorMessage();
            }
        }

        #endregion derivative mode properties

        /// <summary>
        /// Roof and snow circuits never allow alarms. Otherwise at least one mapped RTD is needed;
        /// outside line control, that RTD must also be a line monitor, unless the circuit is a
        /// temperature monitor.
        /// </summary>
        public bool AllowAlarms
        {
            get
            {
                // Take a LineControl circuit with RtdA mapped at address 12, number 1: it allows
                // alarms whatever RtdA's role. An AmbientControl circuit whose only mapped RTD is
                // in AmbientControl mode does not, unless it is a TempMonitor circuit.
                if (ControlMode == ControlModes.RoofGutter || ControlMode == ControlModes.SnowMelting)
                    return false;
                else if (TemperatureControlMode == TemperatureControlModes.LineControl)
                {
                    foreach (Rtd rtd in Rtds)
                    {
                        // An RTD counts as mapped only when both address and number are non-zero.
                        if (rtd.Address != 0 && rtd.Number != 0) //means this RTD is mapped to this circuit
                            return true;
                    }
                }
                else
                {
                    foreach (Rtd rtd in Rtds)
                    {
                        if (rtd.Address != 0 && rtd.Number != 0) //means this RTD is mapped to this circuit
                        {
                            if (rtd.TempControlMode == RtdControlModes.LineMonitor || 
                                ControlMode == ControlModes.TempMonitor)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reading folds in the RTD flags, so a change in any RTD latches the circuit as changed
        /// until it is cleared. Setting it is pushed down to all four RTDs.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                // The getter writes into _DataChanged, so once an RTD has reported a change,
                // clearing that RTD's own flag later does not clear the circuit's flag.
                foreach (Rtd rtd in Rtds)
                {
                    // This assumes every Rtds slot is filled; a null slot throws.
                    _DataChanged |= rtd.DataChanged;
                }
                return _DataChanged; 
            }
            set
            {
                // The RTD flags have to be cleared along with the circuit flag; otherwise the next
                // read would OR them back in and report the circuit changed again.
                _DataChanged = value;
                foreach (Rtd rtd in Rtds)
                {
                    rtd.DataChanged = value;
                }
            }
        }

        /// <summary>
        /// Voltage, PowerCycleInterval and PowerCycleStartTime are stored without validation and
        /// without marking DataChanged.
        /// </summary>
        public Voltages Voltage
        {
            get { return _Voltage; }
            set { _Voltage = value; }
        }

        public PowerCycleIntervals PowerCycleInterval
        {
            get { return _PowerCycleInterval; }
            set { _PowerCycleInterval = value; }
        }

        /// <summary>
        /// Only the time of day is meaningful; both SetDefaults and the field initializer use the
        /// same fixed date.
        /// </summary>
        public DateTime PowerCycleStartTime
        {
            get { return _PowerCycleStartTime; }
            set { _PowerCycleStartTime = value; }
        }

        public char TMLetter
        {
            get
            {
                // Address 100 is the temperature-monitoring address; its five relays map to
                // letters A to E.
                if (Address == Constants.TMDeviceNumber)
                {
                    char[] TMLetters = new char[] { 'A', 'B', 'C', 'D', 'E' };
                    // Relay 1 maps to 'A' and relay 3 to 'C'; a relay number above 5 would index
                    // past the end of the array.
                    return TMLetters[RelayNumber - 1];
                }
                // The plain Exception here is thrown for every address other than
                // Constants.TMDeviceNumber, so callers should check Address first.
                throw new Exception("This circuit is not a Temperature Monitoring circuit.");
            }
        }

        /// <summary>
        /// Called after a HWAT parameter changes, because the maintain limits can depend on those
        /// parameters. The value is clamped to the new limits, and listeners are told when it
        /// moved.
        /// </summary>
        private void CheckMaintainTemp()
        {
            // For example, if a new cable type lowered the limit to 60 while the maintain
            // temperature was 65, the value becomes 60 and MaintainAltered is raised. Because the
            // clamp goes through the MaintainTemperature setter, the dependent setpoints are
            // clamped as well.
            Constants.CurrentCircuit = this;
            if (this.MaintainTemperature > Constants.MaxMaintain)
            {
                this.MaintainTemperature = Constants.MaxMaintain;
                this.OnMaintainAltered();
            }
            else if (this.MaintainTemperature < Constants.MinMaintain)
            {
                this.MaintainTemperature = Constants.MinMaintain;
                this.OnMaintainAltered();
            }
        }

        /// <summary>
        /// Returns a copy of one row, so changing the returned array does not change the schedule.
        /// Each day has 48 slots, so one slot is half an hour.
        /// </summary>
        private ScheduleModes[] GetDaySchedule(DayOfWeek day)
        {
            // Reads row (int)day, where Sunday is row 0 and Saturday row 6.
            ScheduleModes[] daySchedule = new ScheduleModes[48];
            for (int slot = 0; slot < 48; slot++ )
            {
                daySchedule[slot] = _Schedule[(int)day, slot];
            }
            return daySchedule;
        }

        /// <summary>
        /// Every half-hour slot of all seven days is reset to Maintain.
        /// </summary>
        private void InitializeSchedule()
        {
            // SetDefaults calls this only for the scheduled modes, so circuits in other modes keep
            // whatever schedule they had before.
            for (int dayCounter = 0; dayCounter < 7; dayCounter++)
            {
                for (int slotCounter = 0; slotCounter < 48; slotCounter++)
                {
                    _Schedule[dayCounter, slotCounter] = ScheduleModes.Maintain;
                }
            }
        }

        /// <summary>
        /// Assumes schedule holds at least 48 entries; the public day setters check the length
        /// before calling.
        /// </summary>
        private void SetDaySchedule(DayOfWeek day, ScheduleModes[] schedule)
        {
            for (int slot = 0; slot < 48; slot++)
            {
                _Schedule[(int)day, slot] = schedule[slot];
            }
        }

        /// <summary>
        /// Only the fields for the new mode and the shared setpoints are reset. Fields belonging to
        /// other modes, such as HWAT parameters after leaving HWAT, keep their previous values.
        /// </summary>
        private void SetDefaults()
        {
            // Errors are suppressed for the whole reset so that the cascade of setters below
            // cannot raise range errors or MaintainAltered events part-way through; it must be
            // cleared again at the end.
            _IgnoreErrors = true;
            Constants.CurrentCircuit = this;

            // For Unassigned circuits the ID goes back to its default form; for every other mode a
            // mode change keeps the user's ID.
            if (ControlMode == ControlModes.Unassigned)
                SetDefaultID();

            // TemperatureControlMode is set before the mode-specific values because its setter,
            // for Pasc, overwrites the setpoints; the common setpoints further down then win.
            this.TemperatureControlMode = ((ControlMode == ControlModes.Hwat) ? TemperatureControlModes.AmbientControl : TemperatureControlModes.LineControl);
            if (ControlMode == ControlModes.Hwat)
            {
                // Each HWAT setter runs CheckMaintainTemp and raises HwatParameterChanged; only
                // MaintainAltered is held back by _IgnoreErrors.
                this.HwatCableType = HwatCableTypes.Y2;
                this.HwatVoltage = HwatVoltages._240V;
                this.HwatPipeType = HwatPipeTypes.Metal;
                this.HwatAmbientTemperature = Constants.DefaultAmbientTemp;
                this.HwatPowerFactor = Constants.HwatPowerFactor;
            }
            else if (ControlMode == ControlModes.RoofGutter || ControlMode == ControlModes.SnowMelting)
            {
                // This assignment is accepted only because ControlMode is already RoofGutter or
                // SnowMelting at this point. The setter also rederives the RTD roles.
                this.RgsmControlMode = RgsmControlModes.AmbientTemp;
                this.RgsmPowerOffDelay = Constants.DefaultRfgtPowerOffDelay;
                this.RgsmHighTempOverride = Constants.DefaultHighTempOverride;
                // These two setters store their defaults even if they fall outside the current
                // limits, because _IgnoreErrors is true here.
                this.RfgtAmbientControlRangeMin = Constants.DefaultRfgtAmbientControlRangeMin;
                this.RfgtAmbientControlRangeMax = Constants.DefaultRfgtAmbientControlRangeMax;
            }
            else if (ControlMode == ControlModes.FloorHeating)
            {
                FlhtAmbientOverride = Constants.DefaultFlhtAmbientOverride;
            }

            // HWAT circuits carry their voltage in HwatVoltage instead, so Voltage is left
            // untouched for them.
            if (ControlMode != ControlModes.Hwat)
                this.Voltage = Voltages._208V;

            if (ControlMode == ControlModes.Hwat ||
                ControlMode == ControlModes.FloorHeating ||
                ControlMode == ControlModes.GreasyWaste ||
                ControlMode == ControlModes.FrostHeave)
            {
                InitializeSchedule();
            }

            // Setpoints are written after the mode-specific block because HWAT setters call
            // CheckMaintainTemp, which may clamp MaintainTemperature; writing the default last
            // leaves the circuit at the default value.
            this.MaintainTemperature = Constants.DefaultMaintainTemp;
            this.EconomyTemperature = Constants.DefaultEconomyTemp;
            this.Deadband = Constants.DefaultDeadband;
            this.FailsafeMode = FailsafeModes.FailOn;
            this.SetpointMode = SetpointModes.Constant;

            // Only these two modes get Pasc defaults; TemperatureControlMode itself was already
            // reset above, to LineControl for every non-HWAT mode.
            if (ControlMode == ControlModes.FuelOil ||
                ControlMode == ControlModes.PipeFreeze)
            {
                this.PascMinAmbient = Constants.DefaultPascMinAmbient;
                this.PascMinPipeSize = PascPipeSizes.Half;
                this.PascPowerAdjust = Constants.DefaultPascPowerAdjust;
            }

            // Resetting removes any sensor mapping on C910 devices; the constructor maps RTD A
            // again after this runs. Other device types keep their RTDs as they were.
            if (DeviceType == DeviceTypes.C910)
            {
                RtdA.Reset();
                RtdB.Reset();
                RtdC.Reset();
                RtdD.Reset();
            }

            // RTD modes are derived after RgsmControlMode and TemperatureControlMode are in place,
            // since DetermineDefaultRTDMode reads both.
            SetDefaultRtdModes();
            
            // The alarm defaults come after MaintainTemperature, because the maintain setter
            // clamps the alarms to the current limits; writing them last leaves the defaults in
            // place.
            this.LowTemperatureAlarm = Constants.DefaultLowTempAlarm;
            this.HighTemperatureAlarm = Constants.DefaultHighTempAlarm;
            this.HighTemperatureCutout = Constants.DefaultHighTempCutout;
            this.HighTemperatureCutoutEnabled = true;
            this.TemperatureAlarmFilter = Constants.DefaultTempAlarmFilter;
            // The ground-fault defaults are checked against MinGF and MaxGF like any assigned
            // value, with errors still ignored.
            this.GroundFaultCurrentAlarm = Constants.DefaultGFAlarm;
            this.GroundFaultCurrentTrip = Constants.DefaultGFTrip;

            // Default power-cycle start is staggered by circuit number from 06:00, one minute per
            // circuit: circuit 1 starts 06:01, circuit 61 starts 07:01. Hour stays valid for
            // circuit numbers up to 1079; the highest reachable here is 500 (address 100, relay
            // 5), giving 14:20.
            int hour = (CircuitNumber/60) + 6;
            int minute = (CircuitNumber % 60);
            PowerCycleStartTime = new DateTime(1985, 10, 5, hour, minute, 0);
            // PowerCycleInterval and PowerCycleStartTime are plain fields, so writing them here
            // does not add to DataChanged.
            PowerCycleInterval = PowerCycleIntervals.Never;

            // Must run on every path out of SetDefaults; an exception above would leave validation
            // switched off for this circuit.
            _IgnoreErrors = false;

        }

        /// <summary>
        /// Temperature-monitoring circuits get a letter-based ID, others get address and relay, for
        /// example "ID 12-3".
        /// </summary>
        private void SetDefaultID()
        {
            // The letter is taken from a resource indexed by RelayNumber - 1, the same position
            // TMLetter uses for its own array.
            if (Address == Constants.TMDeviceNumber)
            {
                ID = String.Format(DefaultIDTemplate, "TM", RALNONO_Integrator.Properties.Resources.TMLetters[this.RelayNumber - 1]);
            }
            else
            {
                ID = String.Format(DefaultIDTemplate, Address, RelayNumber);
            }
        }

        /// <summary>
        /// Each RTD position is passed as its 1-based constant, so DetermineDefaultRTDMode can
        /// single out positions such as C on C910 devices.
        /// </summary>
        private void SetDefaultRtdModes()
        {
            RtdA.TempControlMode = DetermineDefaultRTDMode(this, Rtd.RTDA);
            RtdB.TempControlMode = DetermineDefaultRTDMode(this, Rtd.RTDB);
            RtdC.TempControlMode = DetermineDefaultRTDMode(this, Rtd.RTDC);
            RtdD.TempControlMode = DetermineDefaultRTDMode(this, Rtd.RTDD);
        }

        public void Clear()
        {
            // Switching to Unassigned runs SetDefaults when the mode actually changes, and that
            // also sets a default ID; the line below then replaces it in every case.
            ControlMode = ControlModes.Unassigned;            
            // Unlike SetDefaultID, this always uses the address form, even for
            // temperature-monitoring circuits.
            ID = String.Format(DefaultIDTemplate, Address, RelayNumber);
        }

        /// <summary>
        /// The formula does not check its inputs; callers inside this class pass values the Address
        /// and RelayNumber setters have already validated.
        /// </summary>
        public static int CalculateCircuitNumber(int address, int relayNumber)
        {
            // Five relays per address, numbered from 1: address 1 relay 1 is circuit 1, address 3
            // relay 2 is circuit 12, address 100 relay 5 is circuit 500.
            return ((address - 1) * 5) + relayNumber;
        }
        
        /// <summary>
        /// The destination takes this circuit's mode first, which runs SetDefaults on it, and only
        /// then is overwritten with the values relevant to the mode. Values for other modes keep
        /// their defaults.
        /// </summary>
        public void CopyTo(Circuit destCircuit)
        {            
            // The ID is built from the source circuit's address and relay, for example "Copy of
            // Circuit 12-3", while the destination's own address and relay stay as they were.
            destCircuit.ID = String.Format("Copy of Circuit {0}-{1}", Address, RelayNumber);
            // If the destination already has this mode, SetDefaults does not run and any previous
            // unrelated values remain.
            destCircuit.ControlMode = this.ControlMode;
            destCircuit.CircuitMode = this.CircuitMode;

            // set main mode parameters
            if (ControlMode == ControlModes.Hwat)
            {
                destCircuit.HwatCableType = this.HwatCableType;
                destCircuit.HwatVoltage = this.HwatVoltage;
                destCircuit.HwatPipeType = this.HwatPipeType;
                destCircuit.HwatAmbientTemperature = this.HwatAmbientTemperature;
                destCircuit.HwatPowerFactor = this.HwatPowerFactor;   
            }
            else
            {
                // Non-HWAT circuits carry their supply in Voltage, so only that is copied; the
                // HWAT branch copies HwatVoltage instead.
                destCircuit.Voltage = this.Voltage;
            }

            if (ControlMode == ControlModes.RoofGutter ||
                ControlMode == ControlModes.SnowMelting)
            {
                destCircuit.RgsmControlMode = this.RgsmControlMode;
                destCircuit.RgsmHighTempOverride = this.RgsmHighTempOverride;
                destCircuit.RgsmPowerOffDelay = this.RgsmPowerOffDelay;
                // The ambient range is copied only for BracketedAmbient, the only RGSM mode shown
                // that uses it; otherwise the destination keeps its defaults.
                if (this.RgsmControlMode == RgsmControlModes.BracketedAmbient)
                {
                    destCircuit.RfgtAmbientControlRangeMin = this.RfgtAmbientControlRangeMin;
                    destCircuit.RfgtAmbientControlRangeMax = this.RfgtAmbientControlRangeMax;
                }
            }

            if (ControlMode == ControlModes.FloorHeating)
            {
                destCircuit.FlhtAmbientOverride = this.FlhtAmbientOverride;
            }

            if (this.ControlMode == ControlModes.PipeFreeze ||
                this.ControlMode == ControlModes.FuelOil)
            {
                // Copying Pasc can overwrite the destination's setpoints with defaults, which is
                // why MaintainTemperature and the alarms are copied further down.
                destCircuit.TemperatureControlMode = this.TemperatureControlMode;
            }

            // clear all RTDs
            for (int i = 0; i < 4; i++)
                destCircuit.Rtds[i].Reset();
            
            // Maintain temperature is copied after the HWAT parameters, so the destination clamps
            // against the same limits as this circuit.
            destCircuit.MaintainTemperature = this.MaintainTemperature;

            // Deadband and failsafe mode are copied for every mode.
            destCircuit.Deadband = this.Deadband;
            destCircuit.FailsafeMode = this.FailsafeMode;

            // The Pasc values follow the source's TemperatureControlMode, which the destination
            // received above for the two pipe modes.
            if (TemperatureControlMode == TemperatureControlModes.Pasc)
            {
                destCircuit.PascMinAmbient = this.PascMinAmbient;
                destCircuit.PascMinPipeSize = this.PascMinPipeSize;
                destCircuit.PascPowerAdjust = this.PascPowerAdjust;
            }
            
            if (ControlMode == ControlModes.FloorHeating ||
                ControlMode == ControlModes.GreasyWaste ||
                ControlMode == ControlModes.Hwat ||
                ControlMode == ControlModes.FrostHeave)
            {
                destCircuit.EconomyTemperature = this.EconomyTemperature;
                destCircuit.SetpointMode = this.SetpointMode;
                // Each day getter hands back a copy and each setter copies it in, so source and
                // destination never share schedule storage.
                destCircuit.SundaySchedule = this.SundaySchedule;
                destCircuit.MondaySchedule = this.MondaySchedule;
                destCircuit.TuesdaySchedule = this.TuesdaySchedule;
                destCircuit.WednesdaySchedule = this.WednesdaySchedule;
                destCircuit.ThursdaySchedule = this.ThursdaySchedule;
                destCircuit.FridaySchedule = this.FridaySchedule;
                destCircuit.SaturdaySchedule = this.SaturdaySchedule;
            }

            // The alarms and cutout are copied after MaintainTemperature, because the maintain
            // setter clamps them and would otherwise alter the copied values.
            destCircuit.LowTemperatureAlarm = this.LowTemperatureAlarm;
            destCircuit.HighTemperatureAlarm = this.HighTemperatureAlarm;
            destCircuit.HighTemperatureCutout = this.HighTemperatureCutout;
            destCircuit.HighTemperatureCutoutEnabled = this.HighTemperatureCutoutEnabled;
            destCircuit.TemperatureAlarmFilter = this.TemperatureAlarmFilter;
            destCircuit.GroundFaultCurrentAlarm = this.GroundFaultCurrentAlarm;
            destCircuit.GroundFaultCurrentTrip = this.GroundFaultCurrentTrip;
            destCircuit.PowerCycleInterval = this.PowerCycleInterval;
            // The source's start time is copied as it is, so the destination loses its own
            // circuit-number stagger.
            destCircuit.PowerCycleStartTime = this.PowerCycleStartTime;
        }

        /// <summary>
        /// rtd is the 1-based sensor position, 1 to 4. On C910 devices, position 3 is external
        /// control for floor and pipe circuits, and positions 1 and 2 monitor the line for roof and
        /// snow circuits that use an external device.
        /// </summary>
        public static RtdControlModes DetermineDefaultRTDMode(Circuit circuit, int rtd)
        {
            // LineControl is what any mode not handled below ends up with, including GreasyWaste,
            // FrostHeave and Unassigned.
            RtdControlModes defaultMode = RtdControlModes.LineControl;

            if (circuit.ControlMode == ControlModes.Hwat)
            {
                defaultMode = RtdControlModes.LineMonitor;
            }
            else if (circuit.ControlMode == ControlModes.FloorHeating)
            {
                    // For example, on a C910 FloorHeating circuit position 3 becomes
                    // ExternalControl, while positions 1, 2 and 4 stay LineControl.
                    if (circuit.DeviceType == DeviceTypes.C910 && rtd == Rtd.RTDC)
                    {
                        defaultMode = RtdControlModes.ExternalControl;
                    }
            }
            else if (circuit.ControlMode == ControlModes.RoofGutter ||
                    circuit.ControlMode == ControlModes.SnowMelting)
            {
                if (circuit.RgsmControlMode == RgsmControlModes.AmbientTemp)
                {
                    defaultMode = RtdControlModes.AmbientControl;
                }
                else if (circuit.RgsmControlMode == RgsmControlModes.ExternalDevice)
                {
                    defaultMode = RtdControlModes.ExternalControl;
                    // On a C910 with ExternalDevice, positions 1 and 2 become LineMonitor and
                    // positions 3 and 4 stay ExternalControl.
                    if (circuit.DeviceType == DeviceTypes.C910 && rtd <= Rtd.RTDB)
                    {
                        defaultMode = RtdControlModes.LineMonitor;
                    }
                }
                else if(circuit.RgsmControlMode == RgsmControlModes.SurfaceTemp)
                {
                    defaultMode = RtdControlModes.LineControl;
                }
                else if (circuit.RgsmControlMode == RgsmControlModes.BracketedAmbient)
                {
                    defaultMode = RtdControlModes.AmbientControl;
                }
            }
            else if (circuit.ControlMode == ControlModes.FuelOil ||
                circuit.ControlMode == ControlModes.PipeFreeze)
            {
                if (circuit.TemperatureControlMode == TemperatureControlModes.AmbientControl)
                {
                    defaultMode = RtdControlModes.AmbientControl;
                }
                else if (circuit.TemperatureControlMode == TemperatureControlModes.LineControl)
                {
                    defaultMode = RtdControlModes.LineControl;
                }
                else if (circuit.TemperatureControlMode == TemperatureControlModes.Pasc)
                {
                    defaultMode = RtdControlModes.AmbientControl;
                }

                // Applied after the temperature-control choice, so on a C910 position 3 is
                // ExternalControl whatever TemperatureControlMode is.
                if (circuit.DeviceType == DeviceTypes.C910 && rtd == Rtd.RTDC)
                {
                    defaultMode = RtdControlModes.ExternalControl;
                }
            }

            else if (circuit.ControlMode == ControlModes.TempMonitor)
            {
                // Every RTD of a TempMonitor circuit defaults to LineMonitor; AllowAlarms accepts
                // any mapped RTD on such a circuit anyway.
                defaultMode = RtdControlModes.LineMonitor;
            }

            return defaultMode;
        }

        protected void OnHwatParameterChange()
        {
            // A fresh EventArgs is passed on every raise, unlike KeyTempChanged, which passes
            // null.
            if (HwatParameterChanged != null) HwatParameterChanged(this, new EventArgs());
        }

        protected void OnMaintainAltered()
        {
            // Not raised while errors are ignored, so clamping during SetDefaults stays silent.
            if (MaintainAltered != null)
                if (!this._IgnoreErrors)
                    MaintainAltered(this, new EventArgs());
        }

        protected void OnKeyTemperatureChange()
        {
            // Raised with null arguments, so handlers must not read e.
            if (KeyTempChanged != null) KeyTempChanged(this, null);
        }


        /// <summary>
        /// Out-of-range values are reported through ErrorBinding, not by throwing; with no
        /// subscriber, a rejected value is dropped silently.
        /// </summary>
        protected virtual void OnDisplayErrorMessage()
        {
            // Every setter sends the same resource message, so handlers cannot tell from the
            // payload which field was rejected.
            BindingErrorEventArgs e = new BindingErrorEventArgs(RALNONO_Integrator.Properties.Resources.ValueNotInRangeMessage);

            if (ErrorBinding != null)
                ErrorBinding(this, e);
        }
    



        #region IComparable<Circuit> Members

        /// <summary>
        /// Orders circuits by circuit number, that is by address and then relay. A null other
        /// throws.
        /// </summary>
        int IComparable<Circuit>.CompareTo(Circuit other)
        {
            // Circuits with equal CircuitNumber compare as 0, so two circuits on the same address
            // and relay sort as equal.
            if (this.CircuitNumber > other.CircuitNumber) return 1;
            if (this.CircuitNumber < other.CircuitNumber) return -1;
            return 0;
        }

        #endregion

        #region exceptions

        /// <summary>
        /// Thrown by the Address and RelayNumber setters and by the day schedule setters.
        /// ErrorMessage starts equal to Message, but can be reassigned later without changing
        /// Message.
        /// </summary>
        public class ValueOutOfRangeException : Exception
        {
            private string errorMessage;

            public string ErrorMessage
            {
                get { return errorMessage; }
                set { errorMessage = value; }
            }

            public ValueOutOfRangeException(string errorMessage)
                : base(errorMessage) { this.errorMessage = errorMessage; }

            public ValueOutOfRangeException(string errorMessage, Exception innerEx)
                : base(errorMessage, innerEx) { this.errorMessage = errorMessage; }
        }

        /// <summary>
        /// Carries no data beyond the base Exception message.
        /// </summary>
        public class CircuitAlreadyExistsException : Exception
        {
            public CircuitAlreadyExistsException() { }

            public CircuitAlreadyExistsException(string message) : base(message) { }

        }
        #endregion
    }
}
