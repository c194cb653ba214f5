/*
 * Holds fixed limits for device addresses, relays and staggered start, plus the default value and
 * the allowed minimum and maximum for each circuit setting in each control mode. Every temperature
 * constant is stored in Fahrenheit. Three static fields are shared state: CurrentCircuit is the
 * circuit being edited, ControlMode drives the ...Enabled flags, and a Celsius flag is set through
 * TempUnits. The default and limit properties switch on the circuit's own ControlMode, pick a
 * constant and pass it through InCurrentTempUnits, or InCurrentDeltaTempUnits for differences,
 * which rounds Celsius results to two places. Some limits are built from the circuit's current
 * maintain or alarm values, so CurrentCircuit and TempUnits must be set before those properties
 * are read.
 */
using System;
using System.Windows.Forms;
using EltaRia;

namespace AccsDatabase
{
    /// <summary>
    /// Static class, so every value and the three state fields below are shared by all callers in
    /// the process rather than held per form or per circuit.
    /// </summary>
    static class Constants
    {
        # region Private Constants

        /// <summary>
        /// Device addresses run from 1 to 100 inclusive. TMDeviceNumber below uses the same value
        /// as the top of this range.
        /// </summary>
        public const int MinDeviceAddress = 1;
        public const int MaxDeviceAddress = 100;
        /// <summary>
        /// Relay numbers run from 1 to 5 inclusive.
        /// </summary>
        public const int MinRelayNumber = 1;
        public const int MaxRelayNumber = 5;
        public const int TMDeviceNumber = 100;
        /// <summary>
        /// Staggered start is limited to 0 through 30, and the default of 1 lies inside that range.
        /// </summary>
        public const int MinStaggerStart = 0;
        public const int MaxStaggerStart = 30;
        public const int StaggerStart = 1;

        /// <summary>
        /// Per-mode flags come in groups of three: temperature control options, economy input and
        /// deadband input. Each group below follows the same order.
        /// </summary>
        private const bool HwatTempControlOptions = false;
        private const bool HwatEconomyInput = true;
        private const bool HwatDeadbandInput = false;

        private const bool FfhvTempControlOptions = false;
        private const bool FfhvEconomyInput = false;
        private const bool FfhvDeadbandInput = false;

        private const bool FlhtTempControlOptions = false;
        private const bool FlhtEconomyInput = true;
        private const bool FlhtDeadbandInput = true;

        private const bool PfrzTempControlOptions = true;
        private const bool PfrzEconomyInput = false;
        private const bool PfrzDeadbandInput = true;

        private const bool FmfoTempControlOptions = true;
        private const bool FmfoEconomyInput = false;
        private const bool FmfoDeadbandInput = true;

        private const bool FmgwTempControlOptions = false;
        private const bool FmgwEconomyInput = true;
        private const bool FmgwDeadbandInput = true;



        /// <summary>
        /// Temperatures from here on are whole degrees Fahrenheit. Properties convert them on each
        /// read through InCurrentTempUnits, so changing a value here changes both the Fahrenheit
        /// and the Celsius result.
        /// </summary>
        private const int HwatAmbientTemp = 70;

        /// <summary>
        /// DefaultMaintainTemp picks between these two by cable type: Y2 gets 115 and R2 gets 120.
        /// </summary>
        private const int HwatMaintainY2Temp = 115;
        private const int HwatMaintainR2Temp = 120;

        private const int HwatEconomyTemp = 105;
        private const int HwatCutoutTemp = 200;
        private const int HwatHighTemp = 190;
        private const int HwatLowTemp = 40;
        /// <summary>
        /// These enum defaults are public and are used as they are. No unit conversion applies to
        /// them.
        /// </summary>
        public const RtdControlModes DefaultHwatRtdMode = RtdControlModes.LineControl;
        public const HwatCableTypes DefaultHwatCableType = HwatCableTypes.Y2;
        public const HwatVoltages DefaultHwatVoltage = HwatVoltages._240V;
        public const HwatPipeTypes DefaultHwatPipeType = HwatPipeTypes.Metal;

        /// <summary>
        /// The Ffhv defaults keep low 35 &lt; maintain 40 &lt; high 90 &lt; cutout 100. They also
        /// meet the offset limits below: high 90 is at least 40 + 5, and cutout 100 is at least 40
        /// + 10.
        /// </summary>
        private const int FfhvMaintainTemp = 40;
        private const int FfhvCutoutTemp = 100;
        private const int FfhvHighTemp = 90;
        private const int FfhvLowTemp = 35;

        /// <summary>
        /// The Flht economy default of 68 sits below the maintain default of 83, as MaxEconomy
        /// requires. The ambient override default of 75 lies within the 40 to 100 override limits.
        /// </summary>
        private const int FlhtMaintainTemp = 83;
        private const int FlhtEconomyTemp = 68;
        private const int FlhtCutoutTemp = 150;
        private const int FlhtHighTemp = 140;
        private const int FlhtLowTemp = 40;
        private const int FlhtAmbientOverride = 75;

        /// <summary>
        /// PfrzMinAmbient is the default minimum ambient that DefaultPascMinAmbient returns for
        /// PipeFreeze. Its value of 30 lies inside the -40 to 40 limits.
        /// </summary>
        private const int PfrzMaintainTemp = 40;
        private const int PfrzCutoutTemp = 200;
        private const int PfrzHighTemp = 190;
        private const int PfrzLowTemp = 33;
        private const int PfrzMinAmbient = 30;

        /// <summary>
        /// FmfoMinAmbient does the same for FuelOil. The other Fmfo defaults match the Pfrz ones.
        /// </summary>
        private const int FmfoMaintainTemp = 40;
        private const int FmfoCutoutTemp = 200;
        private const int FmfoHighTemp = 190;
        private const int FmfoLowTemp = 33;
        private const int FmfoMinAmbient = 30;

        /// <summary>
        /// High alarm and cutout share 160 here. The high value stays under the 165 limit, and the
        /// cutout clears the maintain + 10 minimum of 120.
        /// </summary>
        private const int FmgwMaintainTemp = 110;
        private const int FmgwEconomyTemp = 90;
        private const int FmgwCutoutTemp = 160;
        private const int FmgwHighTemp = 160;
        private const int FmgwLowTemp = 40;

        /// <summary>
        /// For RoofGutter, DefaultMaintainTemp returns RfgtAmbientTemp (35) in AmbientTemp control
        /// mode and RfgtMaintainTemp (40) in SurfaceTemp mode.
        /// </summary>
        private const int RfgtMaintainTemp = 40;
        private const int RfgtAmbientTemp = 35;
        private const int RfgtLowTemp = 33;
        private const int RfgtHighTemp = 100;
        private const int RfgtHighTempOverride = 55;

        public const RgsmControlModes DefaultRfgtControlMode = RgsmControlModes.AmbientTemp;
        /// <summary>
        /// The power-off delay is a plain count, not a temperature, so it is never converted. Its
        /// limits are 0 to 10.
        /// </summary>
        private const int RfgtPowerOffDelay = 0;
        /// <summary>
        /// Default ambient control range is -5 to 35 °F. In Celsius, -5 reads as (-5 - 32) * 5 / 9
        /// = -20.56 and 35 reads as 1.67.
        /// </summary>
        private const int RfgtAmbientControlRangeMin = -5;
        private const int RfgtAmbientControlRangeMax = 35;

        /// <summary>
        /// Snow melting mirrors roof gutter: ambient 35 or maintain 40, chosen by RgsmControlMode
        /// in DefaultMaintainTemp.
        /// </summary>
        private const int SmltMaintainTemp = 40;
        private const int SmltAmbientTemp = 35;
        private const int SmltLowTemp = 33;
        private const int SmltHighTemp = 100;
        private const int SmltHighTempOverride = 55;
        private const int SmltPowerOffDelay = 0;

        /// <summary>
        /// TempMonitor alarm defaults. -40 is the same in both units, so DefaultLowTempAlarm gives
        /// -40 either way.
        /// </summary>
        private const int TmtrLowTemp = -40;
        private const int TmtrHighTemp = 200;

        /// <summary>
        /// Deadband is a temperature difference, so DefaultDeadband converts it without the
        /// 32-degree offset: 5 °F becomes 2.78 °C, not -15.
        /// </summary>
        private const int Deadband = 5;
        /// <summary>
        /// Default power factor, inside the 40 to 160 limits defined below.
        /// </summary>
        public const int HwatPowerFactor = 100;

        /// <summary>
        /// One maintain default serves both PipeFreeze and FuelOil in PASC mode.
        /// </summary>
        private const int PascMaintainTemp = 40;
        public const PascPipeSizes DefaultPascMinPipeSize = PascPipeSizes.Half;
        public const int DefaultPascPowerAdjust = 100;

        /// <summary>
        /// The ground-fault alarm default of 20 sits below the trip default of 30, and both lie
        /// within MinGF to MaxGF (10 to 200). These values are not temperatures and are never
        /// converted.
        /// </summary>
        public const int DefaultGFAlarm = 20;
        public const int DefaultGFTrip = 30;



        /// <summary>
        /// Hwat limits. The ...Offset constants are differences added to the circuit's current
        /// maintain temperature, not absolute bounds.
        /// </summary>
        private const int HwatAmbientMax = 90;
        private const int HwatAmbientMin = 60;
        private const int HwatMaintainMin = 100;
        private const int HwatEconomyMin = 100;
        private const int HwatLowTempMin = 40;
        /// <summary>
        /// The high alarm must be at least maintain + 5, and the cutout at least maintain + 6, as
        /// computed in MinHighTemp and MinHighTempCutout.
        /// </summary>
        private const int HwatHighTempMinOffset = 5;
        private const int HwatHighTempMax = 190;
        private const int HwatCutoutMinOffset = 6;
        private const int HwatCutoutMax = 200;

        // Default Settings
        public const FailsafeModes DefaultFailSafeMode = FailsafeModes.FailOn;
        /// <summary>
        /// These default enum settings are returned unchanged, with no unit handling.
        /// </summary>
        public const SetpointModes DefaultSetpointMode = SetpointModes.Constant;
        public const TemperatureControlModes DefaultTempControlMode = TemperatureControlModes.LineControl;
        public const bool DefaultHighTempCutoutEnabled = true;
        public const Voltages DefaultVoltage = Voltages._208V;
        public const PowerCycleIntervals PowerCycleTestInterval = PowerCycleIntervals.Never;

        // HWAT Maintain Temp Default Values

        private const int Y26069208 = 115;
        private const int Y27079208 = 120;
        private const int Y28089208 = 125;
        private const int Y29090208 = 125;

        /// <summary>
        /// Each group of four forms one row of HwatY2MaintainMax near the end of the class. The
        /// position within the group is the ambient column, 0 to 3, that MaxMaintain selects.
        /// </summary>
        private const int Y26069240 = 120;
        private const int Y27079240 = 125;
        private const int Y28089240 = 125;
        private const int Y29090240 = 130;

        private const int Y26069277 = 120;
        private const int Y27079277 = 125;
        private const int Y28089277 = 130;
        private const int Y29090277 = 135;


        /// <summary>
        /// Same layout for HwatR2MaintainMax, which MaxMaintain uses for any cable type other than
        /// Y2.
        /// </summary>
        private const int R26069208 = 135;
        private const int R27079208 = 140;
        private const int R28089208 = 140;
        private const int R29090208 = 145;

        private const int R26069240 = 140;
        private const int R27079240 = 140;
        private const int R28089240 = 145;
        private const int R29090240 = 150;

        private const int R26069277 = 140;
        private const int R27079277 = 145;
        private const int R28089277 = 150;
        private const int R29090277 = 150;


        /// <summary>
        /// Frost heave maintain is allowed from 20 to 50. The high and cutout minimums are offsets
        /// from maintain, while their maximums are absolute.
        /// </summary>
        private const int FfhvMaintainMin = 20;
        private const int FfhvMaintainMax = 50;
        private const int FfhvLowTempMin = 0;
        private const int FfhvHighTempMinOffset = 5;
        private const int FfhvHighTempMax = 90;
        private const int FfhvCutoutMinOffset = 10;
        private const int FfhvCutoutMax = 100;

        /// <summary>
        /// Floor heating is the only mode with a fixed maximum low alarm: MaxLowTemp returns 60
        /// here instead of the maintain temperature.
        /// </summary>
        private const int FlhtMaintainMin = 60;
        private const int FlhtMaintainMax = 110;
        private const int FlhtEconomyMin = 60;
        private const int FlhtEconomyMax = 110;
        private const int FlhtLowTempMin = 40;
        private const int FlhtLowTempMax = 60;
        private const int FlhtHighTempMinOffset = 5;
        private const int FlhtHighTempMax = 140;
        private const int FlhtCutoutMinOffset = 10;
        private const int FlhtCutoutMax = 150;
        private const int FlhtAmbientOverrideMin = 40;
        private const int FlhtAmbientOverrideMax = 100;

        /// <summary>
        /// Fuel oil uses absolute minimums for high alarm (100) and cutout (110) rather than
        /// offsets from maintain.
        /// </summary>
        private const int FmfoMaintainMin = 35;
        private const int FmfoMaintainMax = 150;
        private const int FmfoLowTempMin = 33;
        private const int FmfoHighTempMin = 100;
        private const int FmfoHighTempMax = 190;
        private const int FmfoCutoutMin = 110;
        private const int FmfoCutoutMax = 200;
        private const int FmfoMinAmbMin = -40;
        private const int FmfoMinAmbMax = 40;

        /// <summary>
        /// Pipe freeze limits match fuel oil except for the maintain maximum of 50.
        /// </summary>
        private const int PfrzMaintainMin = 35;
        private const int PfrzMaintainMax = 50;
        private const int PfrzLowTempMin = 33;
        private const int PfrzHighTempMin = 100;
        private const int PfrzHighTempMax = 190;
        private const int PfrzCutoutMin = 110;
        private const int PfrzCutoutMax = 200;
        private const int PfrzMinAmbMin = -40;
        private const int PfrzMinAmbMax = 40;

        /// <summary>
        /// Greasy waste uses offsets from maintain for the high and cutout minimums. Only the
        /// economy has an absolute minimum.
        /// </summary>
        private const int FmgwMaintainMin = 70;
        private const int FmgwMaintainMax = 140;
        private const int FmgwEconomyMin = 70;
        private const int FmgwLowTempMin = 40;
        private const int FmgwHighTempMinOffset = 5;
        private const int FmgwHighTempMax = 165;
        private const int FmgwCutoutMinOffset = 10;
        private const int FmgwCutoutMax = 200;

        /// <summary>
        /// Roof gutter limits. There are no cutout limits for this mode, so MinHighTempCutout and
        /// MaxHighTempCutout fall to their sentinels.
        /// </summary>
        private const int RfgtMaintainMin = 30;
        private const int RfgtMaintainMax = 80;
        private const int RfgtAmbientMin = -40;
        private const int RfgtAmbientMax = 50;
        private const int RfgtLowTempMin = 33;
        private const int RfgtHighTempMin = 100;
        private const int RfgtHighTempMax = 190;
        private const int RfgtHighTempOverrideMin = 40;
        private const int RfgtHighTempOverrideMax = 90;
        /// <summary>
        /// The lower end of the ambient control range may be -40 to 30, and the upper end 30 to 50.
        /// The two bands meet at 30, so values within their limits never cross.
        /// </summary>
        private const int RfgtAmbientControlRangeMinMin = -40;
        private const int RfgtAmbientControlRangeMinMax = 30;
        private const int RfgtAmbientControlRangeMaxMin = 30;
        private const int RfgtAmbientControlRangeMaxMax = 50;

        /// <summary>
        /// Snow melting limits. Unlike roof gutter, the ambient limit here is 30 to 50 rather than
        /// -40 to 50.
        /// </summary>
        private const int SmltMaintainMin = 30;
        private const int SmltMaintainMax = 50;
        private const int SmltAmbientMin = 30;
        private const int SmltAmbientMax = 50;
        private const int SmltLowTempMin = 33;
        private const int SmltHighTempMin = 100;
        private const int SmltHighTempMax = 190;
        private const int SmltHighTempOverrideMin = 40;
        private const int SmltHighTempOverrideMax = 90;

        /// <summary>
        /// TempMonitor bounds. In Celsius these read as -72.78 and 204.44.
        /// </summary>
        private const int TmtrLowTempMin = -99;
        private const int TmtrHighTempMax = 400;

        /// <summary>
        /// Ground-fault limits, public and unconverted.
        /// </summary>
        public const int MaxGF = 200;
        public const int MinGF = 10;
        /// <summary>
        /// General ambient limits, converted on read by MaxAmbient and MinAmbient.
        /// </summary>
        private const int AmbientMax = 90;
        private const int AmbientMin = 60;

        /// <summary>
        /// Power factor and power-off delay limits are plain numbers that are returned without
        /// conversion.
        /// </summary>
        private const int PowerFactorMin = 40;
        private const int PowerFactorMax = 160;
        private const int PowerOffDelayMin = 0;
        private const int PowerOffDelayMax = 10;

        /// <summary>
        /// Deadband limits are differences and are converted with the delta formula: 1 to 10 °F
        /// becomes 0.56 to 5.56 °C.
        /// </summary>
        private const int DeadbandMin = 1;
        private const int DeadbandMax = 10;

        /// <summary>
        /// Alarm filter default 15, allowed 0 to 999. These are not temperatures.
        /// </summary>
        public const int DefaultTempAlarmFilter = 15;
        public const int MinAlarmFilter = 0;
        public const int MaxAlarmFilter = 999;

        /// <summary>
        /// PASC minimum ambient limits, read through MaxPascMinAmbient and MinPascMinAmbient.
        /// </summary>
        private const int PascMinAmbientMin = -40;
        private const int PascMinAmbientMax = 40;

        /// <summary>
        /// PASC power adjustment may be 10 to 200, with a default of 100.
        /// </summary>
        public const int MinPascPowerAdjust = 10;
        public const int MaxPascPowerAdjust = 200;

        /// <summary>
        /// Circuit that every default and limit property reads from. It is exposed as
        /// CurrentCircuit.
        /// </summary>
        private static Circuit _WorkingCircuit;
        /// <summary>
        /// Read only by the ...Enabled flags. Defaults and limits switch on the circuit's own
        /// ControlMode instead, so the two sources can differ.
        /// </summary>
        private static ControlModes _ControlMode;

        #endregion

        #region "Public Constants"

        /// <summary>
        /// Replaces the circuit the defaults and limits are computed against. Limits derived from
        /// maintain or alarm values follow the new circuit on the next read.
        /// </summary>
        public static Circuit CurrentCircuit { get { return _WorkingCircuit; } set { _WorkingCircuit = value; } }

        /// <summary>
        /// Setting this changes what every ...Enabled flag returns. It does not touch the circuit's
        /// own mode.
        /// </summary>
        public static ControlModes ControlMode { get { return _ControlMode; } set { _ControlMode = value; } }

        /// <summary>
        /// False for Unassigned and TempMonitor, true for every other mode. CopyButtonEnabled uses
        /// the same test.
        /// </summary>
        public static bool CircuitModeEnabled { get { return _ControlMode != ControlModes.Unassigned && _ControlMode != ControlModes.TempMonitor ? true : false; } }

        public static bool CopyButtonEnabled { get { return _ControlMode != ControlModes.Unassigned && _ControlMode != ControlModes.TempMonitor ? true : false; } }

        /// <summary>
        /// Only TempMonitor disables the control mode selection, while Unassigned leaves it
        /// enabled.
        /// </summary>
        public static bool ControlModeEnabled { get { return _ControlMode != ControlModes.TempMonitor ? true : false; } }

        public static bool HwatOptionsEnabled { get { return _ControlMode == ControlModes.Hwat ? true : false; } }

        /// <summary>
        /// Depends on the circuit's SetpointMode, not on the static ControlMode. Economy input is
        /// enabled only for Variable setpoints.
        /// </summary>
        public static bool EconomyInputEnabled { get { return _WorkingCircuit.SetpointMode == SetpointModes.Variable ? true : false; } }

        public static bool FlhtControlOptionsEnabled { get { return _ControlMode == ControlModes.FloorHeating ? true : false; } }

        /// <summary>
        /// True for RoofGutter or SnowMelting. The non-short-circuit | evaluates both comparisons
        /// but gives the same result as ||.
        /// </summary>
        public static bool RGSMControlOptionsEnabled { get { return _ControlMode == ControlModes.RoofGutter | _ControlMode == ControlModes.SnowMelting ? true : false; } }

        /// <summary>
        /// True only for PipeFreeze and FuelOil.
        /// </summary>
        public static bool TempControlOptionsEnabled { get { return _ControlMode == ControlModes.PipeFreeze || _ControlMode == ControlModes.FuelOil ? true : false; } }

        /// <summary>
        /// True for the five modes listed: FloorHeating, PipeFreeze, FuelOil, RoofGutter and
        /// SnowMelting.
        /// </summary>
        public static bool RTDModesEnabled { get { return _ControlMode == ControlModes.FloorHeating || _ControlMode == ControlModes.PipeFreeze || _ControlMode == ControlModes.FuelOil || _ControlMode == ControlModes.RoofGutter || _ControlMode == ControlModes.SnowMelting ? true : false; } }

        public static bool MaintainInputEnabled { get { return _ControlMode != ControlModes.Unassigned ? true : false; } }

        /// <summary>
        /// Scheduled options apply to Hwat, FrostHeave, FloorHeating and GreasyWaste only.
        /// </summary>
        public static bool ScheduledOptionsEnabled { get { return _ControlMode == ControlModes.Hwat || _ControlMode == ControlModes.FrostHeave || _ControlMode == ControlModes.FloorHeating || _ControlMode == ControlModes.GreasyWaste ? true : false; } }

        /// <summary>
        /// Hwat has no deadband or failsafe input, so both flags exclude it along with Unassigned.
        /// </summary>
        public static bool DeadbandInputEnabled { get { return _ControlMode != ControlModes.Unassigned && _ControlMode != ControlModes.Hwat ? true : false; } }

        public static bool FailSafeOptionsEnabled { get { return _ControlMode != ControlModes.Unassigned && _ControlMode != ControlModes.Hwat ? true : false; } }

        /// <summary>
        /// These four flags share one test: enabled for any assigned mode.
        /// </summary>
        public static bool RtdOptionsEnabled { get { return _ControlMode != ControlModes.Unassigned ? true : false; } }

        public static bool AlarmOptionsEnabled { get { return _ControlMode != ControlModes.Unassigned ? true : false; } }

        public static bool GFAlarmOptionsEnabled { get { return _ControlMode != ControlModes.Unassigned ? true : false; } }

        /// <summary>
        /// Needs both a PipeFreeze or FuelOil static mode and the circuit's TemperatureControlMode
        /// set to Pasc.
        /// </summary>
        public static bool PascOptionsEnabled { get { return (_ControlMode == ControlModes.PipeFreeze || _ControlMode == ControlModes.FuelOil) && _WorkingCircuit.TemperatureControlMode == TemperatureControlModes.Pasc ? true : false; } }



        #region "Defaults"

        /// <summary>
        /// Only Hwat, RoofGutter and SnowMelting have an ambient default. Other modes return 0 with
        /// no conversion, so it reads as 0 in whichever unit is active. Example: Hwat in Celsius
        /// gives (70 - 32) * 5 / 9 = 21.11.
        /// </summary>
        public static double DefaultAmbientTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return InCurrentTempUnits(HwatAmbientTemp);
                    case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtAmbientTemp);
                    case ControlModes.SnowMelting: return InCurrentTempUnits(SmltAmbientTemp);
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Picks the maintain default by mode, then by a second setting for three modes. Unmatched
        /// combinations return 0.
        /// </summary>
        public static double DefaultMaintainTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    // Hwat branches on cable type. Any cable value other than R2 or Y2 yields 0.
                    case ControlModes.Hwat: switch (_WorkingCircuit.HwatCableType)
                        {
                            case HwatCableTypes.R2: return InCurrentTempUnits(HwatMaintainR2Temp);
                            case HwatCableTypes.Y2: return InCurrentTempUnits(HwatMaintainY2Temp);
                            default: return 0;
                        }
                    case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtMaintainTemp);
                    case ControlModes.FrostHeave: return InCurrentTempUnits(FfhvMaintainTemp);
                    case ControlModes.FuelOil: return InCurrentTempUnits(FmfoMaintainTemp);
                    case ControlModes.GreasyWaste: return InCurrentTempUnits(FmgwMaintainTemp);
                    case ControlModes.PipeFreeze: return InCurrentTempUnits(PfrzMaintainTemp);                    
                    // In AmbientTemp control the maintain field takes the ambient default of 35.
                    // In SurfaceTemp control it takes 40, which reads as 4.44 in Celsius.
                    case ControlModes.RoofGutter: switch (_WorkingCircuit.RgsmControlMode)
                        {
                            case RgsmControlModes.AmbientTemp: return InCurrentTempUnits(RfgtAmbientTemp);
                            case RgsmControlModes.SurfaceTemp: return InCurrentTempUnits(RfgtMaintainTemp);
                            default: return 0;
                        }
                    case ControlModes.SnowMelting: switch (_WorkingCircuit.RgsmControlMode)
                        {
                            case RgsmControlModes.AmbientTemp: return InCurrentTempUnits(SmltAmbientTemp);
                            case RgsmControlModes.SurfaceTemp: return InCurrentTempUnits(SmltMaintainTemp);
                            default: return 0;
                        }                                        
                    default: return 0;
                }

            }
        }

        /// <summary>
        /// Only FloorHeating, GreasyWaste and Hwat have an economy setpoint. Any other mode returns
        /// 0.
        /// </summary>
        public static double DefaultEconomyTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtEconomyTemp);
                    case ControlModes.GreasyWaste: return InCurrentTempUnits(FmgwEconomyTemp);
                    case ControlModes.Hwat: return InCurrentTempUnits(HwatEconomyTemp);
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Six modes have a cutout default. RoofGutter, SnowMelting, TempMonitor and Unassigned
        /// return 0.
        /// </summary>
        public static double DefaultHighTempCutout
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtCutoutTemp);
                    case ControlModes.FrostHeave: return InCurrentTempUnits(FfhvCutoutTemp);
                    case ControlModes.FuelOil: return InCurrentTempUnits(FmfoCutoutTemp);
                    case ControlModes.GreasyWaste: return InCurrentTempUnits(FmgwCutoutTemp);
                    case ControlModes.Hwat: return InCurrentTempUnits(HwatCutoutTemp);
                    case ControlModes.PipeFreeze: return InCurrentTempUnits(PfrzCutoutTemp);
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Every mode except Unassigned has a high alarm default.
        /// </summary>
        public static double DefaultHighTempAlarm
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtHighTemp);
                    case ControlModes.FrostHeave: return InCurrentTempUnits(FfhvHighTemp);
                    case ControlModes.FuelOil: return InCurrentTempUnits(FmfoHighTemp);
                    case ControlModes.GreasyWaste: return InCurrentTempUnits(FmgwHighTemp);
                    case ControlModes.Hwat: return InCurrentTempUnits(HwatHighTemp);
                    case ControlModes.PipeFreeze: return InCurrentTempUnits(PfrzHighTemp);
                    case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtHighTemp);
                    case ControlModes.SnowMelting: return InCurrentTempUnits(SmltHighTemp);
                    case ControlModes.TempMonitor: return InCurrentTempUnits(TmtrHighTemp);
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Same nine modes as the high alarm. TempMonitor gives -40, which is equal in both units.
        /// </summary>
        public static double DefaultLowTempAlarm
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtLowTemp);
                    case ControlModes.FrostHeave: return InCurrentTempUnits(FfhvLowTemp);
                    case ControlModes.FuelOil: return InCurrentTempUnits(FmfoLowTemp);
                    case ControlModes.GreasyWaste: return InCurrentTempUnits(FmgwLowTemp);
                    case ControlModes.Hwat: return InCurrentTempUnits(HwatLowTemp);
                    case ControlModes.PipeFreeze: return InCurrentTempUnits(PfrzLowTemp);
                    case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtLowTemp);
                    case ControlModes.SnowMelting: return InCurrentTempUnits(SmltLowTemp);
                    case ControlModes.TempMonitor: return InCurrentTempUnits(TmtrLowTemp);
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Only RoofGutter and SnowMelting have a high temperature override. Both defaults are 55
        /// °F, or 12.78 °C.
        /// </summary>
        public static double DefaultHighTempOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtHighTempOverride); case ControlModes.SnowMelting: return InCurrentTempUnits(SmltHighTempOverride); default: return 0; } } }

        /// <summary>
        /// Both cases return PascMaintainTemp, so the PASC default is changed in that one
        /// constant.
        /// </summary>
        public static double DefaultPascMaintainTemp { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.PipeFreeze: return InCurrentTempUnits(PascMaintainTemp); case ControlModes.FuelOil: return InCurrentTempUnits(PascMaintainTemp); default: return 0; } } }

        /// <summary>
        /// PipeFreeze uses PfrzMinAmbient and FuelOil uses FmfoMinAmbient.
        /// </summary>
        public static double DefaultPascMinAmbient { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.PipeFreeze: return InCurrentTempUnits(PfrzMinAmbient); case ControlModes.FuelOil: return InCurrentTempUnits(FmfoMinAmbient); default: return 0; } } }

        /// <summary>
        /// Returned as an int and never converted, since it is a delay rather than a temperature.
        /// </summary>
        public static int DefaultRfgtPowerOffDelay { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return RfgtPowerOffDelay; default: return 0; } } }

        /// <summary>
        /// The Rfgt-only and Smlt-only defaults below return 0 for every mode except their own,
        /// unlike DefaultHighTempOverride, which covers both.
        /// </summary>
        public static double DefaultRfgtHighTempOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtHighTempOverride); default: return 0; } } }

        public static double DefaultRfgtAmbientControlRangeMin { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtAmbientControlRangeMin); default: return 0; } } }

        public static double DefaultRfgtAmbientControlRangeMax { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return InCurrentTempUnits(RfgtAmbientControlRangeMax); default: return 0; } } }

        public static int DefaultSmltPowerOffDelay { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.SnowMelting: return SmltPowerOffDelay; default: return 0; } } }

        public static double DefaultSmltHighTempOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.SnowMelting: return InCurrentTempUnits(SmltHighTempOverride); default: return 0; } } }

        /// <summary>
        /// Only FloorHeating has an ambient override default. It is 75 °F, or 23.89 °C.
        /// </summary>
        public static double DefaultFlhtAmbientOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.FloorHeating: return InCurrentTempUnits(FlhtAmbientOverride); default: return 0; } } }

        #endregion

        #region Temp Conversion

        /// <summary>
        /// Write-only. C switches every later conversion to Celsius, and any other unit gives
        /// Fahrenheit. Values already read are not recalculated.
        /// </summary>
        public static TemperatureUnits TempUnits { set { _InCelsius = value == TemperatureUnits.C ? true : false; } }

        #region " Temperature Conversion "
        /// <summary>
        /// This method converts a temperature in degrees Fahrenheit to degrees Celsius.
        /// Precision specifies the number of significant digits after the decimal point to be
        /// preserved in Celsius.
        /// </summary>        
        public static double FtoC(double degreesF, int precision) { return System.Math.Round((degreesF - 32) * 5 / 9, precision); }

        /// <summary>
        /// This method converts a temperature in degrees Fahrenheit to degrees Celsius.
        /// </summary>        
        public static double FtoC(double degreesF) { return (degreesF - 32) * 5 / 9; }

        /// <summary>
        /// This method converts a temperature in degrees Celsius to degrees Fahrenheit.
        /// Precision specifies the number of significant digits after the decimal point to be
        /// preserved in Fahrenheit.
        /// </summary>        
        public static double CtoF(double degreesC, int precision) { return System.Math.Round((degreesC * 9 / 5) + 32, precision); }

        /// <summary>
        /// This method converts a temperature in degrees Celsius to degrees Fahrenheit.
        /// </summary>        
        public static double CtoF(double degreesC) { return (degreesC * 9 / 5) + 32; }

        /// <summary>
        /// This method converts a degreeF change (or delta F) to a degreeC change (or delta C). 
        /// Precision specifies the number of significant digits after the decimal point to be
        /// preserved in Celsius
        /// </summary>        
        public static double DeltaFToDeltaC(double degreesF, int precision) { return System.Math.Round(degreesF * 5 / 9, precision); }

        /// <summary>
        /// This method converts a degreeF change (or delta F) to a degreeC change (or delta C) 
        /// </summary>        
        public static double DeltaFToDeltaC(double degreesF) { return (degreesF) * 5 / 9; }

        /// <summary>
        /// This method converts a temperature in degreeC change to a degreeF change. 
        /// Precision specifies the number of significant digits after the decimal point to be
        /// preserved in Fahrenheit
        /// </summary>        
        public static double DeltaCToDeltaF(double degreesC, int precision) { return System.Math.Round(degreesC * 9 / 5, precision); }

        /// <summary>
        /// This method converts a temperature in degreeC change to a degreeF change. 
        /// </summary>        
        public static double DeltaCToDeltaF(double degreesC) { return (degreesC) * 9 / 5; }


        #endregion

        /// <summary>
        /// Turns a stored Fahrenheit temperature into the active unit. It is used for absolute
        /// temperatures only, never for offsets or deadbands.
        /// </summary>
        private static double InCurrentTempUnits(double temperature)
        {
            // Celsius results are rounded to two places: 40 °F gives (40 - 32) * 5 / 9 = 4.444,
            // returned as 4.44. Fahrenheit values pass through unrounded.
            if (_InCelsius)
                return FtoC(temperature, 2);
            else
                return temperature;
        }

        /// <summary>
        /// For temperature differences. It scales by 5/9 without subtracting 32, so a 5 °F offset
        /// becomes 2.78 °C. InCurrentTempUnits would give -15, which is wrong for an offset.
        /// </summary>
        private static double InCurrentDeltaTempUnits(double temperature)
        {
            if (_InCelsius)
                return DeltaFToDeltaC(temperature, 2);
            else
                return temperature;
        }

        #endregion

        #region "Max and Min Values"

        #region Temp Controller Constants

        #region Hwat Max/Min Values

        /// <summary>
        /// Each limit below converts on every read, so it follows the current TempUnits setting.
        /// Example: MaxHwatAmbient is 90 °F, or 32.22 °C.
        /// </summary>
        public static Double MaxHwatAmbient { get { return InCurrentTempUnits(HwatAmbientMax); } }
        public static Double MinHwatAmbient { get { return InCurrentTempUnits(HwatAmbientMin); } }
        
        /// <summary>
        /// Hwat has no fixed maintain maximum. MaxMaintain reads it from the cable table instead,
        /// and MaxEconomy uses the current maintain temperature.
        /// </summary>
        public static Double MinHwatMaintain { get { return InCurrentTempUnits(HwatMaintainMin); } }

        public static Double MinHwatEconomy { get { return InCurrentTempUnits(HwatEconomyMin); } }
        
        public static Double MinHwatLowTemp { get { return InCurrentTempUnits(HwatLowTempMin); } }

        public static Double MaxHwatHighTemp { get { return InCurrentTempUnits(HwatHighTempMax); } }

        public static Double MaxHwatCutout { get { return InCurrentTempUnits(HwatCutoutMax); } }

        #endregion

        #region Ffhv Max/Min Values

        /// <summary>
        /// Frost heave exposes only absolute bounds. Its high and cutout minimums come from offsets
        /// in MinHighTemp and MinHighTempCutout.
        /// </summary>
        public static double MinFfhvMaintain { get { return InCurrentTempUnits(FfhvMaintainMin); } }
        public static double MaxFfhvMaintain { get { return InCurrentTempUnits(FfhvMaintainMax); } }

        public static double MinFfhvLowTemp { get { return InCurrentTempUnits(FfhvLowTempMin); } }

        public static double MaxFfhvHighTemp { get { return InCurrentTempUnits(FfhvHighTempMax); } }

        public static double MaxFfhvCutout { get { return InCurrentTempUnits(FfhvCutoutMax); } }
        #endregion

        #region Flht Max/Min Values

        /// <summary>
        /// Floor heating is the only mode with its own economy maximum and low-alarm maximum
        /// constants. MaxLowTemp uses the latter, but MaxEconomy still uses maintain.
        /// </summary>
        public static double MinFlhtMaintain { get { return InCurrentTempUnits(FlhtMaintainMin); } }
        public static double MaxFlhtMaintain { get { return InCurrentTempUnits(FlhtMaintainMax); } }

        public static double MinFlhtEconomy { get { return InCurrentTempUnits(FlhtEconomyMin); } }
        public static double MaxFlhtEconomy { get { return InCurrentTempUnits(FlhtEconomyMax); } }

        public static double MinFlhtLowTemp { get { return InCurrentTempUnits(FlhtLowTempMin); } }
        public static double MaxFlhtLowTemp { get { return InCurrentTempUnits(FlhtLowTempMax); } }

        public static double MaxFlhtHighTemp { get { return InCurrentTempUnits(FlhtHighTempMax); } }

        public static double MaxFlhtCutout { get { return InCurrentTempUnits(FlhtCutoutMax); } }

        public static double MinFlhtAmbientOverride { get { return InCurrentTempUnits(FlhtAmbientOverrideMin); } }
        public static double MaxFlhtAmbientOverride { get { return InCurrentTempUnits(FlhtAmbientOverrideMax); } }
        #endregion

        #region Fmfo Max/Min Values

        /// <summary>
        /// Fuel oil has absolute minimums for both the high alarm and the cutout, and MinHighTemp
        /// and MinHighTempCutout return them directly.
        /// </summary>
        public static double MinFmfoMaintain { get { return InCurrentTempUnits(FmfoMaintainMin); } }
        public static double MaxFmfoMaintain { get { return InCurrentTempUnits(FmfoMaintainMax); } }

        public static double MinFmfoLowTemp { get { return InCurrentTempUnits(FmfoLowTempMin); } }

        public static double MinFmfoHighTemp { get { return InCurrentTempUnits(FmfoHighTempMin); } }
        public static double MaxFmfoHighTemp { get { return InCurrentTempUnits(FmfoHighTempMax); } }

        public static double MinFmfoCutout { get { return InCurrentTempUnits(FmfoCutoutMin); } }
        public static double MaxFmfoCutout { get { return InCurrentTempUnits(FmfoCutoutMax); } }

        public static double MinFmfoMinAmbient { get { return InCurrentTempUnits(FmfoMinAmbMin); } }
        public static double MaxFmfoMinAmbient { get { return InCurrentTempUnits(FmfoMinAmbMax); } }
        #endregion

        #region Pfrz Max/Min Values

        /// <summary>
        /// Pipe freeze bounds. These match fuel oil except for the maintain maximum.
        /// </summary>
        public static double MinPfrzMaintain { get { return InCurrentTempUnits(PfrzMaintainMin); } }
        public static double MaxPfrzMaintain { get { return InCurrentTempUnits(PfrzMaintainMax); } }

        public static double MinPfrzLowTemp { get { return InCurrentTempUnits(PfrzLowTempMin); } }

        public static double MinPfrzHighTemp { get { return InCurrentTempUnits(PfrzHighTempMin); } }
        public static double MaxPfrzHighTemp { get { return InCurrentTempUnits(PfrzHighTempMax); } }

        public static double MinPfrzCutout { get { return InCurrentTempUnits(PfrzCutoutMin); } }
        public static double MaxPfrzCutout { get { return InCurrentTempUnits(PfrzCutoutMax); } }

        public static double MinPfrzMinAmbient { get { return InCurrentTempUnits(PfrzMinAmbMin); } }
        public static double MaxPfrzMinAmbient { get { return InCurrentTempUnits(PfrzMinAmbMax); } }
        #endregion

        #region Fmgw Max/Min Values

        /// <summary>
        /// Greasy waste has an economy minimum but no economy maximum constant. MaxEconomy caps
        /// economy at the current maintain temperature.
        /// </summary>
        public static double MinFmgwMaintain { get { return InCurrentTempUnits(FmgwMaintainMin); } }
        public static double MaxFmgwMaintain { get { return InCurrentTempUnits(FmgwMaintainMax); } }

        public static double MinFmgwEconomy { get { return InCurrentTempUnits(FmgwEconomyMin); } }

        public static double MinFmgwLowTemp { get { return InCurrentTempUnits(FmgwLowTempMin); } }

        public static double MaxFmgwHighTemp { get { return InCurrentTempUnits(FmgwHighTempMax); } }

        public static double MaxFmgwCutout { get { return InCurrentTempUnits(FmgwCutoutMax); } }
        #endregion

        #region Rfgt Max/Min Values

        /// <summary>
        /// Roof gutter bounds, including the two ambient control range ends.
        /// </summary>
        public static double MinRfgtMaintain { get { return InCurrentTempUnits(RfgtMaintainMin); } }
        public static double MaxRfgtMaintain { get { return InCurrentTempUnits(RfgtMaintainMax); } }

        public static double MinRfgtAmbient { get { return InCurrentTempUnits(RfgtAmbientMin); } }
        public static double MaxRfgtAmbient { get { return InCurrentTempUnits(RfgtAmbientMax); } }

        public static double MinRfgtLowTemp { get { return InCurrentTempUnits(RfgtLowTempMin); } }

        public static double MinRfgtHighTemp { get { return InCurrentTempUnits(RfgtHighTempMin); } }
        public static double MaxRfgtHighTemp { get { return InCurrentTempUnits(RfgtHighTempMax); } }

        public static double MinRfgtHighTempOverride { get { return InCurrentTempUnits(RfgtHighTempOverrideMin); } }
        public static double MaxRfgtHighTempOverride { get { return InCurrentTempUnits(RfgtHighTempOverrideMax); } }

        /// <summary>
        /// The lower range end may be -40 to 30 °F, or -40 to -1.11 °C.
        /// </summary>
        public static double MinRfgtAmbientControlRangeMin { get { return InCurrentTempUnits(RfgtAmbientControlRangeMinMin); } }
        public static double MaxRfgtAmbientControlRangeMin { get { return InCurrentTempUnits(RfgtAmbientControlRangeMinMax); } }

        public static double MinRfgtAmbientControlRangeMax { get { return InCurrentTempUnits(RfgtAmbientControlRangeMaxMin); } }
        public static double MaxRfgtAmbientControlRangeMax { get { return InCurrentTempUnits(RfgtAmbientControlRangeMaxMax); } }
        #endregion

        #region Smlt Max/Min Values

        /// <summary>
        /// Snow melting bounds. There are no ambient control range limits for this mode.
        /// </summary>
        public static double MinSmltMaintain { get { return InCurrentTempUnits(SmltMaintainMin); } }
        public static double MaxSmltMaintain { get { return InCurrentTempUnits(SmltMaintainMax); } }

        public static double MinSmltAmbient { get { return InCurrentTempUnits(SmltAmbientMin); } }
        public static double MaxSmltAmbient { get { return InCurrentTempUnits(SmltAmbientMax); } }

        public static double MinSmltLowTemp { get { return InCurrentTempUnits(SmltLowTempMin); } }

        public static double MinSmltHighTemp { get { return InCurrentTempUnits(SmltHighTempMin); } }
        public static double MaxSmltHighTemp { get { return InCurrentTempUnits(SmltHighTempMax); } }

        public static double MinSmltHighTempOverride { get { return InCurrentTempUnits(SmltHighTempOverrideMin); } }
        public static double MaxSmltHighTempOverride { get { return InCurrentTempUnits(SmltHighTempOverrideMax); } }
        #endregion

        #region Tmtr Max/Min Values

        /// <summary>
        /// TempMonitor has only an outer low bound and an outer high bound. The inner bounds come
        /// from the other alarm in MaxLowTemp and MinHighTemp.
        /// </summary>
        public static double MinTmtrLowTemp { get { return InCurrentTempUnits(TmtrLowTempMin); } }

        public static double MaxTmtrHighTemp { get { return InCurrentTempUnits(TmtrHighTempMax); } }
        #endregion

        #region Common Max/Min Values

        /// <summary>
        /// Chooses the per-mode maintain minimum. TempMonitor and Unassigned get -999, which is
        /// returned unconverted.
        /// </summary>
        public static double MinMaintain
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return MinHwatMaintain;
                    case ControlModes.FrostHeave: return MinFfhvMaintain;
                    case ControlModes.FloorHeating: return MinFlhtMaintain;
                    case ControlModes.FuelOil: return MinFmfoMaintain;
                    case ControlModes.PipeFreeze: return MinPfrzMaintain;
                    case ControlModes.GreasyWaste: return MinFmgwMaintain;
                    case ControlModes.RoofGutter: return MinRfgtMaintain;                    
                    case ControlModes.SnowMelting: return MinSmltMaintain;
                    default: return -999;
                }
            }
        }

        /// <summary>
        /// Chooses the per-mode maintain maximum. For Hwat it is looked up from the ambient, the
        /// voltage and the cable type. Unmatched modes get 999, unconverted.
        /// </summary>
        public static double MaxMaintain
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    // A stored ambient of 0 falls back to the 70 °F default. The circuit value is
                    // compared against HwatAmbientMin without conversion, so it is handled as
                    // Fahrenheit.
                    case ControlModes.Hwat: double ambient = _WorkingCircuit.HwatAmbientTemperature == 0 ? HwatAmbientTemp : _WorkingCircuit.HwatAmbientTemperature;
                                            // Integer truncation groups ambients into 10-degree
                                            // bands from 60: 70 gives column 1, and 95 gives (95 -
                                            // 60) / 10 = 3.5, truncated to 3. Only 60 up to just
                                            // under 100 maps to the valid columns 0 to 3.
                                            int ambientRange = (int)((ambient - HwatAmbientMin) / 10);
                                            // The enum's integer value selects the table row, so
                                            // it must be 0, 1 or 2 to stay inside the three-row
                                            // tables.
                                            int voltage = (int)_WorkingCircuit.HwatVoltage;
                                            // Example: Y2 cable, ambient 70 and voltage row 1 read
                                            // HwatY2MaintainMax[1,1] = 125, which is returned as
                                            // 125 °F or (125 - 32) * 5 / 9 = 51.67 °C.
                                            if (_WorkingCircuit.HwatCableType == HwatCableTypes.Y2) return InCurrentTempUnits(Constants.HwatY2MaintainMax[voltage, ambientRange]);
                                            else return InCurrentTempUnits(Constants.HwatR2MaintainMax[voltage, ambientRange]);
                    case ControlModes.FrostHeave: return MaxFfhvMaintain;
                    case ControlModes.FloorHeating: return MaxFlhtMaintain;
                    case ControlModes.FuelOil: return MaxFmfoMaintain;
                    case ControlModes.PipeFreeze: return MaxPfrzMaintain;
                    case ControlModes.GreasyWaste: return MaxFmgwMaintain;
                    case ControlModes.RoofGutter: return MaxRfgtMaintain;
                    case ControlModes.SnowMelting: return MaxSmltMaintain;
                    default: return 999;
                }
            }
        }

        /// <summary>
        /// Only the three modes with an economy setpoint have a minimum. The rest get -999.
        /// </summary>
        public static double MinEconomy
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return MinHwatEconomy;
                    case ControlModes.FloorHeating: return MinFlhtEconomy;
                    case ControlModes.GreasyWaste: return MinFmgwEconomy;
                    default: return -999;
                }
            }
        }

        /// <summary>
        /// Economy may not exceed the circuit's current maintain temperature. For example, maintain
        /// 120 °F gives a maximum of 120, or 48.89 °C.
        /// </summary>
        public static double MaxEconomy
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    case ControlModes.FloorHeating: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    case ControlModes.GreasyWaste: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    default: return 999;
                }
            }
        }

        /// <summary>
        /// Every mode except Unassigned has a fixed low-alarm minimum.
        /// </summary>
        public static double MinLowTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return MinHwatLowTemp;
                    case ControlModes.FrostHeave: return MinFfhvLowTemp;
                    case ControlModes.FloorHeating: return MinFlhtLowTemp;
                    case ControlModes.FuelOil: return MinFmfoLowTemp;
                    case ControlModes.PipeFreeze: return MinPfrzLowTemp;
                    case ControlModes.GreasyWaste: return MinFmgwLowTemp;
                    case ControlModes.RoofGutter: return MinRfgtLowTemp;
                    case ControlModes.SnowMelting: return MinSmltLowTemp;
                    case ControlModes.TempMonitor: return MinTmtrLowTemp;
                    default: return -999;
                }
            }
        }

        /// <summary>
        /// The low alarm is capped by maintain in most modes and by the circuit's high alarm in
        /// RoofGutter, SnowMelting and TempMonitor, so it must be re-read after those values
        /// change.
        /// </summary>
        public static double MaxLowTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    case ControlModes.FrostHeave: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    // Floor heating uses the fixed 60 °F cap regardless of the maintain
                    // temperature.
                    case ControlModes.FloorHeating: return MaxFlhtLowTemp;
                    case ControlModes.FuelOil: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    case ControlModes.PipeFreeze: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    case ControlModes.GreasyWaste: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2);
                    // In these three modes the current high alarm is the ceiling, so the low alarm
                    // cannot be set above it.
                    case ControlModes.RoofGutter: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.HighTemperatureAlarm), 2);
                    case ControlModes.SnowMelting: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.HighTemperatureAlarm), 2);
                    case ControlModes.TempMonitor: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.HighTemperatureAlarm), 2);
                    default: return 999;
                }
            }
        }

        /// <summary>
        /// The high-alarm floor is either maintain plus a per-mode offset or an absolute constant.
        /// In TempMonitor it is the current low alarm.
        /// </summary>
        public static double MinHighTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    // The rounded maintain plus the offset converted as a difference. Maintain 120
                    // gives 125 °F, or 48.89 + 2.78 = 51.67 °C.
                    case ControlModes.Hwat: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(HwatHighTempMinOffset);
                    case ControlModes.FrostHeave: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FfhvHighTempMinOffset);
                    case ControlModes.FloorHeating: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FlhtHighTempMinOffset);
                    // Fuel oil and pipe freeze ignore maintain here and use the fixed minimum of
                    // 100 °F.
                    case ControlModes.FuelOil: return MinFmfoHighTemp;
                    case ControlModes.PipeFreeze: return MinPfrzHighTemp;
                    case ControlModes.GreasyWaste: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FmgwHighTempMinOffset);
                    case ControlModes.RoofGutter: return MinRfgtHighTemp;
                    case ControlModes.SnowMelting: return MinSmltHighTemp;
                    // For TempMonitor the two alarms bound each other: the high alarm may not go
                    // below the current low alarm.
                    case ControlModes.TempMonitor: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.LowTemperatureAlarm), 2);
                    default: return -999;
                }
            }
        }

        /// <summary>
        /// Upper high-alarm limits are all absolute per-mode constants. Unassigned gets 999.
        /// </summary>
        public static double MaxHighTemp
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return MaxHwatHighTemp;
                    case ControlModes.FrostHeave: return MaxFfhvHighTemp;
                    case ControlModes.FloorHeating: return MaxFlhtHighTemp;
                    case ControlModes.FuelOil: return MaxFmfoHighTemp;
                    case ControlModes.PipeFreeze: return MaxPfrzHighTemp;
                    case ControlModes.GreasyWaste: return MaxFmgwHighTemp;
                    case ControlModes.RoofGutter: return MaxRfgtHighTemp;
                    case ControlModes.SnowMelting: return MaxSmltHighTemp;
                    case ControlModes.TempMonitor: return MaxTmtrHighTemp;
                    default: return 999;
                }
            }
        }

        /// <summary>
        /// The cutout floor is maintain plus an offset for four modes and absolute for fuel oil and
        /// pipe freeze. The RoofGutter, SnowMelting and TempMonitor modes have no cutout and get
        /// -999.
        /// </summary>
        public static double MinHighTempCutout
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    // The Hwat offset is 6. Maintain 120 gives a minimum cutout of 126 °F, or
                    // 48.89 + 3.33 = 52.22 °C.
                    case ControlModes.Hwat: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(HwatCutoutMinOffset);
                    case ControlModes.FrostHeave: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FfhvCutoutMinOffset);
                    case ControlModes.FloorHeating: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FlhtCutoutMinOffset);
                    case ControlModes.FuelOil: return MinFmfoCutout;
                    case ControlModes.PipeFreeze: return MinPfrzCutout;
                    case ControlModes.GreasyWaste: return System.Math.Round(InCurrentTempUnits(_WorkingCircuit.MaintainTemperature), 2) + InCurrentDeltaTempUnits(FmgwCutoutMinOffset);
                    default: return -999;
                }
            }
        }

        /// <summary>
        /// Only the six modes with a cutout have an upper limit. All others get 999.
        /// </summary>
        public static double MaxHighTempCutout
        {
            get
            {
                switch (_WorkingCircuit.ControlMode)
                {
                    case ControlModes.Hwat: return MaxHwatCutout;
                    case ControlModes.FrostHeave: return MaxFfhvCutout;
                    case ControlModes.FloorHeating: return MaxFlhtCutout;
                    case ControlModes.FuelOil: return MaxFmfoCutout;
                    case ControlModes.PipeFreeze: return MaxPfrzCutout;
                    case ControlModes.GreasyWaste: return MaxFmgwCutout;
                    default: return 999;
                }
            }
        }

        /// <summary>
        /// The same converted limits as the Min/MaxRfgtHighTempOverride and
        /// Min/MaxSmltHighTempOverride properties, chosen by the application.
        /// </summary>
        public static double MinHighTempOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return MinRfgtHighTempOverride; case ControlModes.SnowMelting: return MinSmltHighTempOverride; default: return -999; } } }

        /// <summary>
        /// Mirrors MinHighTempOverride for the two modes that have an override, returning the
        /// converted Rfgt or Smlt maximum.
        /// </summary>
        public static double MaxHighTempOverride { get { switch (_WorkingCircuit.ControlMode) { case ControlModes.RoofGutter: return MaxRfgtHighTempOverride; case ControlModes.SnowMelting: return MaxSmltHighTempOverride; default: return -999; } } }

        #endregion

        #endregion Temp Constants

        #region "Common Max/Min Values + Multi- & Single-Threshold Constants"

        /// <summary>
        /// Power factor and power-off delay limits are exposed as doubles and are not converted.
        /// </summary>
        public static double MaxPowerFactor { get { return PowerFactorMax; } }
        public static double MinPowerOffDelay { get { return PowerOffDelayMin; } }
        public static double MaxPowerOffDelay { get { return PowerOffDelayMax; } }
        public static double MinPowerFactor { get { return PowerFactorMin; } }
        /// <summary>
        /// Shared ambient bounds of 60 to 90 °F, converted like absolute temperatures.
        /// </summary>
        public static double MaxAmbient { get { return InCurrentTempUnits(AmbientMax); } }
        public static double MinAmbient { get { return InCurrentTempUnits(AmbientMin); } }
        /// <summary>
        /// The deadband values use the delta formula with two-place rounding in Celsius. This
        /// matches InCurrentDeltaTempUnits, but the test is written inline.
        /// </summary>
        public static double MaxDeadband { get { return _InCelsius ? DeltaFToDeltaC(DeadbandMax, 2) : DeadbandMax; } }
        public static double MinDeadband { get { return _InCelsius ? DeltaFToDeltaC(DeadbandMin, 2) : DeadbandMin; } }
        public static double DefaultDeadband { get { return _InCelsius ? DeltaFToDeltaC(Deadband, 2) : Deadband; } }

        /// <summary>
        /// PASC minimum ambient may range from -40 to 40 °F, or -40 to 4.44 °C.
        /// </summary>
        public static double MaxPascMinAmbient

        {
            get
            {
                return InCurrentTempUnits(PascMinAmbientMax);
            }
        }
        public static double MinPascMinAmbient { get { return InCurrentTempUnits(PascMinAmbientMin); } }

        #endregion 

        #endregion

        #endregion

        #region "Private Variables"

        /// <summary>
        /// Two tables of three rows by four columns: the row comes from the integer value of
        /// HwatVoltage and the column from the ambient band computed in MaxMaintain. Constants are
        /// inlined when compiled, so declaring the tables after their first use in the source is
        /// not a problem.
        /// </summary>
        private static int[,] HwatY2MaintainMax = new int[3, 4] { { Y26069208, Y27079208, Y28089208, Y29090208 }, { Y26069240, Y27079240, Y28089240, Y29090240 }, { Y26069277, Y27079277, Y28089277, Y29090277 } };
        private static int[,] HwatR2MaintainMax = new int[3, 4] { { R26069208, R27079208, R28089208, R29090208 }, { R26069240, R27079240, R28089240, R29090240 }, { R26069277, R27079277, R28089277, R29090277 } };

        /// <summary>
        /// Starts false, so every property reports Fahrenheit until TempUnits is set to C.
        /// </summary>
        private static bool _InCelsius = false;
        #endregion



    }
}
