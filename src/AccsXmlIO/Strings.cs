/*
 * Defines the literal texts used as XML element names and as element values for the setup,
 * circuit, device list and site documentation sections. Most entries are const, so each value is
 * compiled into every place that uses it, and changing one changes the text expected in, and
 * produced for, XML documents. Several C# names differ from their texts: CircuitMode is
 * "CircuitControl" and PcmAddress is "RelayAddress", so search by value when tracing a tag. The
 * static arrays at the end group the per-RTD element names so callers can loop over the four RTD
 * slots by index.
 */
using System;

namespace AccsXmlIO
{
	/// <summary>Constant strings used in XML parsing.</summary>
	internal static class Strings
	{
		#region ACCS Database constants

		// Constants relating to the ACCS Database element (referencing it, not the element tags itself)

		public const string AccsDatabase			= "ACCSDataBase";

		#endregion

		#region Setup Data constants

		// Setup data constants

		public const string SetupData				= "SetupData";
		/// <summary>
		/// The temperature unit values further down are the single letters F and C.
		/// </summary>
		public const string TempUnits				= "TempUnits";
		public const string StaggerStart			= "ExternalStaggerStart"; // May or may not have this
		/// <summary>
		/// Element for the per-circuit section; the next region names the elements that each
		/// circuit holds.
		/// </summary>
		public const string CircuitData				= "CircuitData";

		#endregion

		#region Circuit Data constants

		// Constants for all circuits

		public const string ID						= "ID";
		/// <summary>
		/// The element text is CircuitControl even though the C# name says mode. Its values are the
		/// texts in CircuitControlList, ordered by CircuitEnable register value.
		/// </summary>
		public const string CircuitMode				= "CircuitControl"; // Control Mode
		public const string CircuitEnabled			= "CircuitEnable";
		/// <summary>
		/// The C# name says PCM but the element text is RelayAddress; it pairs with RelayNumber on
		/// the next line.
		/// </summary>
		public const string PcmAddress				= "RelayAddress";
		public const string RelayNumber				= "RelayNumber";
		public const string ControlMode				= "ControlMode"; // Loop/Resistive/Heat Tape/PASC
		public const string FailSafeEnable  =       "FailSafeEnable";
		public const string HwatCableType			= "HWATCableType";
		public const string HwatPipeType			= "HWATPipeType";
		public const string HwatAmbientTemp			= "HWATAmbientTemp";
		public const string Voltage					= "Voltage";
		public const string TempControlMode			= "TempControl"; // Constant/Variable
		public const string PascMinAmbient			= "PASCMinAmbientTemp";
		public const string PascMinPipeSize			= "PASCMinPipeSize";
		public const string PascPowerAdjust			= "PASCPowerAdjust";
		/// <summary>
		/// Each of the four RTD slots, A to D, has an address, a number and a mode element; the
		/// arrays at the end list them in A-to-D order, so index 0 is slot A.
		/// </summary>
		public const string RtdAAddress				= "RTDAAddress";
		public const string RtdANumber          =       "RTDANumber";
		public const string RtdAMode				= "RTDATempMode";
		public const string RtdBAddress				= "RTDBAddress";
		public const string RtdBNumber          =       "RTDBNumber";
		public const string RtdBMode				= "RTDBTempMode";
		public const string RtdCAddress				= "RTDCAddress";
		public const string RtdCNumber          =       "RTDCNumber";
		public const string RtdCMode				= "RTDCTempMode";
		public const string RtdDAddress				= "RTDDAddress";
		public const string RtdDNumber          =       "RTDDNumber";
		public const string RtdDMode				= "RTDDTempMode";
		public const string MaintainTemp			= "MaintainTemp";
		public const string EconomyTemp				= "EconomyTemp";
		public const string HwatPowerFactor			= "HWATPowerFactor";
		/// <summary>
		/// The element text DeadBand has a capital B, unlike the C# name.
		/// </summary>
		public const string Deadband				= "DeadBand";
		public const string HighTempAlarm			= "HighTempAlarm";
		public const string LowTempAlarm			= "LowTempAlarm";
		/// <summary>
		/// The C# names say HighTempCutout but the element texts say HighLimitCutOut; the enable
		/// flag and the temperature are separate elements.
		/// </summary>
		public const string HighTempCutoutEnabled	= "HighLimitCutOutEnable";
		public const string HighTempCutout			= "HighLimitCutOutTemp";
		public const string TempAlarmFilter  =      "TemperatureAlarmFilter";
		public const string GFCurrentAlarm			= "GroundFaultCurrentAlarm";
		public const string GFTripAlarm				= "GroundFaultTripAlarm";
		public const string SetpointMode			= "SetpointMode";

		#endregion

		#region Circuit Specific constants

		// Constants that only relate to specific circuits

		public const string AmbientOverride			= "AmbientOverride"; // FRST only!
		public const string PowerOffDelay			= "PowerOffDelay"; // RFGT only!

		// Constants relating to power cycling
		public const string PCTestHour				= "PowerCycleStartTimeHour";
		/// <summary>
		/// Hour and minute are stored as two separate elements rather than as one time value.
		/// </summary>
		public const string PCTestMin				= "PowerCycleStartTimeMinute";
		public const string PCTestInterval			= "PowerCycleTestInterval";
		public const string PCTestNever				= "Never";
		public const string PCTestDaily				= "Daily";
		public const string PCTestWeekly			= "Weekly";
		public const string PCTestMonthly			= "Monthly";

		#endregion

		#region Individual constant values (and corresonding text values)

		// Values (and matching text strings) for constants
		public const string ForceOn					= "Force On";
		/// <summary>
		/// Force Off and Force On sit at indices 2 and 3 of CircuitControlList, so register value 3
		/// maps to "Force On".
		/// </summary>
		public const string ForceOff				= "Force Off";
		public const string Unassigned				= "Unassigned";

		// Control Modes
		public const string Hwat					= "HWAT";
		public const string FrostHeave				= "Frost Heave";
		public const string FloorHeating			= "Floor Heating";
		public const string PipeFreeze				= "Pipe Freeze";
		public const string FuelOil					= "Fuel Oil";
		public const string GreasyWaste				= "Greasy Waste";
		public const string RoofGutter				= "Roof and Gutter";
		public const string SnowMelting				= "Snow Melting";
		public const string TempMonitor				= "Temp Monitor";
		public const string Invalid					= "Invalid";

		/// <summary>
		/// The long forms name control or monitoring of ambient, line or external sources; the
		/// short forms Ambient, Line and PASC below are separate values with different text.
		/// </summary>
		public const string AmbientControl			= "Ambient Control";
		public const string AmbientMonitor			= "Ambient Monitor";
		public const string LineControl				= "Line Control";
		public const string LineMonitor				= "Line Monitor";
		public const string ExternalControl			= "External Control";

		public const string AmbientControlCircuit	= "Ambient";
		public const string LineControlCircuit		= "Line";
		public const string PascControlCircuit		= "PASC";

		// SnowIce Control Modes - SMM Only
		public const string RgsmControlMode			= "SnowIceControl";
		/// <summary>
		/// Values for the RgsmControlMode element, whose own text is SnowIceControl.
		/// </summary>
		public const string RgsmAmbientTemp			= "Ambient Temp";
		public const string RgsmBracketedAmbient	= "Bracketed Ambient";
		public const string RgsmSurfaceTemp			= "Surface Temp";
		public const string RgsmExternalDevice		= "External Device";

		// FrostHeave Control Range constants
		public const string RfgtAmbientControlRangeMin = "AmbientControlRangeMin";
		public const string RfgtAmbientControlRangeMax = "AmbientControlRangeMax";
		
		// HWAT Cable Types
		public const string HwatR2					= "R2";
		public const string HwatY2					= "Y2";

		// HWAT PIpe Types
		public const string Plastic					= "Plastic";
		public const string Metal					= "Metal";

		// Voltages
		public const string _120V					= "120V";
		public const string _208V					= "208V";
		public const string _240V					= "240V";
		public const string _277V					= "277V";
		public const string _480V					= "480V";
		public const string _600V					= "600V";
		public const string _480V_3P				= "480V-3Phase";
		public const string _600V_3P				= "600V-3Phase";

		// Temperature Control Modes
		public const string Constant				= "Constant";
		public const string Variable				= "Variable";

		// Scheduler

		public const string SundaySchedule			= "ScheduleSunday";
		public const string MondaySchedule			= "ScheduleMonday";
		public const string TuesdaySchedule			= "ScheduleTuesday";
		public const string WednesdaySchedule		= "ScheduleWednesday";
		public const string ThursdaySchedule		= "ScheduleThursday";
		public const string FridaySchedule			= "ScheduleFriday";
		public const string SaturdaySchedule		= "ScheduleSaturday";
		
		/// <summary>
		/// Declared as char rather than string, so they compare with single characters, not whole
		/// element texts.
		/// </summary>
		public const char ScheduleOffChar			= 'O';
		public const char ScheduleEconChar			= 'E';
		public const char ScheduleMaintChar			= 'M';
		public const char ScheduleHeatChar			= 'H';

		// PASC Pipe Sizes
		public const string PascPipeHalf			= "0.5 Inch";
		public const string PascPipeOne				= "1.0 Inch";
		public const string PascPipeTwoPlus			= "2.0+ Inches";

		// Enable/Disable, On/Off
		public const string True					= "True";
		public const string False					= "False";
		public const string Enable					= "Enable";
		public const string Disable					= "Disable";
		public const string PowerOn					= "Power On";
		public const string PowerOff				= "Power Off";

		// Temperature units
		public const string Fahrenheit				= "F";
		public const string Celsius				    = "C";

		#endregion

		#region Device List constants

		// Device List constants

		public const string DeviceList				= "DeviceList";
		public const string Device					= "Device";
		public const string DeviceAddr				= "Address";
		public const string DeviceType				= "Type";

		/// <summary>
		/// The device type texts are mixed case (Pcm, Rmm), while DeviceListForm shows PCM and RMM2
		/// as labels, so the two sets of text differ.
		/// </summary>
		public const string Pcm						= "Pcm";
		public const string C910						= "C910";
		public const string Rmm						= "Rmm";

		#endregion

		#region Site Documentation constants

		// Site Documentation constants

		public const string SiteDocumentation		= "SiteDocumentation";
		/// <summary>
		/// Free-text fields of the site documentation; DateModified is its own element alongside
		/// Date.
		/// </summary>
		public const string SiteName				= "SiteName";
		public const string Address					= "Address";
		public const string Telephone				= "Telephone";
		public const string Supervisor				= "Supervisor";
		public const string Date					= "Date";
		public const string Notes					= "Notes";
		public const string DateModified            = "DateModified";
		#endregion

		#region Assist constant string arrays

		// These help with iterating through the calls on a RTD address/id/mode basis
		public static string[] RtdAddresses			= {RtdAAddress, RtdBAddress, RtdCAddress, RtdDAddress};
		public static string[] RtdNumbers      =     {RtdANumber, RtdBNumber, RtdCNumber, RtdDNumber};
		public static string[] RtdModes				= {RtdAMode, RtdBMode, RtdCMode, RtdDMode};
		/// <summary>
		/// The CircuitControl texts in the order of the controller's CircuitEnable register values 0 to 3.
		/// </summary>
		public static string[] CircuitControlList	= {Disable, Enable, ForceOff, ForceOn};

		#endregion
	}
}
