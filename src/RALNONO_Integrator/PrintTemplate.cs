/*
 * Turns a circuit database into a printed report. It feeds a print engine a fixed sequence of
 * headings, label and value rows, page breaks and column switches. BuildPrintDocument walks the
 * database in three passes, one each for the device list, the circuit summary and the per-circuit
 * pages. CircuitName, Temperature and EnumToString format the values. The engine lays out content
 * in the order the calls are made, so each SetColumnOne or SetColumnTwo applies to the rows that
 * follow it until SetColumnNone returns to full width.
 */
using System;
using System.Collections.Generic;
using AccsDatabase;
using Printing;

namespace RALNONO_Integrator
{
    internal static class PrintTemplate
    {
        /// <summary>
        /// Fills the engine with the report of the database: the site information, the device
        /// list, the circuit summary, then a page of settings for each assigned circuit. Only the
        /// settings that the circuit's mode uses are printed, the same ones XmlIO.SaveToXml writes,
        /// and temperatures are printed in the database's units.
        /// </summary>
        public static void BuildPrintDocument(AccsCircuitDatabase database, PrintEngine engine)
        {
            // Both values are read once. SiteInfo is a struct, so site is a copy taken at this
            // point.
            TemperatureUnits units = database.TemperatureUnits;
            SiteDocumentataion site = database.SiteInfo;

            // The engine keeps what was added before, so the report starts empty.
            engine.Clear();
            // Mono's preview and print dialogs leave their controller on the document, and the next
            // preview keeps it; a plain one lets each preview or print send the report where asked.
            engine.PrintController = new System.Drawing.Printing.StandardPrintController();

            engine.AddHeader("Site Documentation");
            engine.AddData("Site Name", site.SiteName);
            engine.AddData("Address", site.Address);
            engine.AddData("Telephone", site.Telephone);
            engine.AddData("Extension", site.TelephoneExt);
            engine.AddData("Supervisor", site.Supervisor);
            // An unset Date is default(DateTime), and it prints as the minimum DateTime value.
            engine.AddData("Date", site.Date.ToShortDateString());
            engine.AddData("Notes", site.Notes);
            // The units enum name follows the degree sign, for example "°C".
            engine.AddData("Temperature Units", "°" + units);
            engine.AddData("External Stagger Start", database.StaggerStart.ToString());
            engine.AddBlankLine();

            // Relays used are the device's assigned circuits; RTDs used are the sensors at the
            // device's address that any circuit reads.
            engine.AddSubHeading("Device List");
            engine.AddDeviceListHeadingLine();
            // For each device every circuit is scanned, so the cost grows with devices × circuits
            // × sensor slots.
            foreach (Device device in database.DeviceList)
            {
                List<string> relays = new List<string>();
                List<string> rtds = new List<string>();
                foreach (Circuit circuit in database.Circuits)
                {
                    // Relays are listed in circuit-collection order. Unassigned relays count as
                    // unused.
                    if (circuit.Address == device.Address && circuit.ControlMode != ControlModes.Unassigned)
                        relays.Add(circuit.RelayNumber.ToString());
                    foreach (Rtd rtd in circuit.Rtds)
                    {
                        // A sensor number of 0 marks an empty slot and is skipped.
                        if (rtd.Address == device.Address && rtd.Number != 0)
                            rtds.Add(rtd.Number.ToString());
                    }
                }
                // The numbers are sorted as strings, so sensors 2 and 10 print as "10, 2".
                rtds.Sort();
                // The device type needs no application mode, so Unassigned is passed and only
                // serves to fill the parameter.
                engine.AddDeviceListLine(device.Address.ToString(), EnumToString(device.DeviceType, ControlModes.Unassigned), string.Join(", ", relays), string.Join(", ", rtds));
            }
            engine.AddBlankLine();

            engine.AddSubHeading("Circuit Summary");
            engine.AddSummaryHeadingLine();
            // Every circuit gets a summary row, including unassigned ones. Only assigned circuits
            // get a settings page below.
            foreach (Circuit circuit in database.Circuits)
            {
                List<string> rtds = new List<string>();
                // Assumes Rtds has at least four slots. A slot counts only if both its address and
                // its number are nonzero. For example, slot 1 holding address 3 and sensor 2
                // prints as its RtdLetters name followed by ": 3-2".
                for (int i = 0; i < 4; ++i)
                {
                    if (circuit.Rtds[i].Address != 0 && circuit.Rtds[i].Number != 0)
                        rtds.Add((RtdLetters)i + ": " + circuit.Rtds[i].Address + "-" + circuit.Rtds[i].Number);
                }
                engine.AddSummaryListLine(CircuitName(circuit), circuit.ID, EnumToString(circuit.ControlMode, circuit.ControlMode), string.Join(", ", rtds));
            }

            // Second pass over the circuits: a settings page for each assigned circuit.
            foreach (Circuit circuit in database.Circuits)
            {
                ControlModes mode = circuit.ControlMode;
                if (mode == ControlModes.Unassigned)
                    continue;

                bool isHwat = mode == ControlModes.Hwat;
                bool isPipeOrOil = mode == ControlModes.PipeFreeze || mode == ControlModes.FuelOil;
                bool isRoofAndGutter = mode == ControlModes.RoofGutter || mode == ControlModes.SnowMelting;
                // The three roof and gutter sub-flags can only be true when the mode is RoofGutter
                // or SnowMelting.
                bool isExtDevMode = isRoofAndGutter && circuit.RgsmControlMode == RgsmControlModes.ExternalDevice;
                bool isBracketedAmb = isRoofAndGutter && circuit.RgsmControlMode == RgsmControlModes.BracketedAmbient;
                bool isAmbTmpMode = isRoofAndGutter && circuit.RgsmControlMode == RgsmControlModes.AmbientTemp;
                // Only these four modes print an economy temperature and can print a weekly
                // schedule.
                bool isScheduled = mode == ControlModes.FloorHeating || mode == ControlModes.GreasyWaste || isHwat
                                   || mode == ControlModes.FrostHeave;

                // The break comes before each page, so the summary also ends with a page break.
                engine.AddPageBreak();
                engine.AddSubHeading("Circuit " + CircuitName(circuit) + ": " + circuit.ID);
                engine.AddHorizontalRule();

                // Column one: the circuit's modes and sensors.
                engine.SetColumnOne();
                engine.AddData("Control Mode", EnumToString(mode, mode));
                engine.AddData("ID", circuit.ID);
                engine.AddData("Circuit Mode", EnumToString(circuit.CircuitMode, mode));
                // Hwat circuits and roof circuits driven by an external device print no failsafe
                // row.
                if (!isHwat && !isExtDevMode)
                    engine.AddData("Failsafe Mode", EnumToString(circuit.FailsafeMode, mode));
                if (isPipeOrOil)
                    engine.AddData("Temperature Control", EnumToString(circuit.TemperatureControlMode, mode));
                if (isRoofAndGutter)
                    engine.AddData("Control Type", EnumToString(circuit.RgsmControlMode, mode));
                // Bracketed ambient control prints its ambient range here, and the Maintain
                // Temperature row below is skipped for it.
                if (isBracketedAmb)
                {
                    engine.AddData("Ambient Range Min", Temperature(circuit.RfgtAmbientControlRangeMin, units, false));
                    engine.AddData("Ambient Range Max", Temperature(circuit.RfgtAmbientControlRangeMax, units, false));
                }
                for (int i = 0; i < 4; ++i)
                {
                    Rtd rtd = circuit.Rtds[i];
                    // Each filled sensor slot prints as address-number followed by the sensor's
                    // role. Its wording depends on the circuit's mode.
                    if (rtd.Address != 0 && rtd.Number != 0)
                        engine.AddData("RTD " + (RtdLetters)i, rtd.Address + "-" + rtd.Number + " " + EnumToString(rtd.TempControlMode, mode));
                }
                // Adds the PASC minimum ambient, power adjustment percentage and minimum pipe size
                // rows.
                if (circuit.TemperatureControlMode == TemperatureControlModes.Pasc)
                {
                    engine.AddData("PASC Min Ambient", Temperature(circuit.PascMinAmbient, units, false));
                    engine.AddData("PASC Power Adjust", circuit.PascPowerAdjust + "%");
                    engine.AddData("PASC Min Pipe Size", EnumToString(circuit.PascMinPipeSize, mode));
                }
                // Hwat prints its own cable, voltage, ambient and power factor settings. Every
                // page has exactly one Voltage row, taken from HwatVoltage for Hwat and from
                // Voltage otherwise.
                if (isHwat)
                {
                    engine.AddData("Cable Type", EnumToString(circuit.HwatCableType, mode));
                    engine.AddData("Voltage", EnumToString(circuit.HwatVoltage, mode));
                    engine.AddData("Ambient Temperature", Temperature(circuit.HwatAmbientTemperature, units, false));
                    engine.AddData("Power Factor", circuit.HwatPowerFactor + "%");
                }
                else
                    engine.AddData("Voltage", EnumToString(circuit.Voltage, mode));

                // Column two: temperatures, alarms and the power-cycle test.
                engine.SetColumnTwo();
                if (!isBracketedAmb)
                    engine.AddData("Maintain Temperature", Temperature(circuit.MaintainTemperature, units, false));
                if (isScheduled)
                    engine.AddData("Economy Temperature", Temperature(circuit.EconomyTemperature, units, false));
                // A deadband is a temperature difference, so it converts without the 32° offset.
                // Ambient-temperature roof control prints no deadband.
                if (!isAmbTmpMode)
                    engine.AddData("Deadband", Temperature(circuit.Deadband, units, true));
                engine.AddData("High Temp Alarm", Temperature(circuit.HighTemperatureAlarm, units, false));
                engine.AddData("Low Temp Alarm", Temperature(circuit.LowTemperatureAlarm, units, false));
                // Non-roof modes print cutout, cutout enable and alarm filter rows. Roof and
                // snow-melting modes print the high temperature override row instead.
                if (!isRoofAndGutter)
                {
                    engine.AddData("High Temp Cutout", Temperature(circuit.HighTemperatureCutout, units, false));
                    engine.AddData("High Temp Cutout Enable", circuit.HighTemperatureCutoutEnabled ? Properties.Resources.Enabled : Properties.Resources.Disabled);
                    engine.AddData("Temp Alarm Filter", circuit.TemperatureAlarmFilter + " " + Properties.Resources.MinutesUnit);
                }
                else
                    engine.AddData("High Temp Override", Temperature(circuit.RgsmHighTempOverride, units, false));
                engine.AddData("Ground Fault Alarm", circuit.GroundFaultCurrentAlarm + " " + Properties.Resources.MilliampereUnit);
                engine.AddData("Ground Fault Trip", circuit.GroundFaultCurrentTrip + " " + Properties.Resources.MilliampereUnit);
                if (mode == ControlModes.FloorHeating)
                    engine.AddData("Ambient Override", Temperature(circuit.FlhtAmbientOverride, units, false));
                if (isExtDevMode)
                    engine.AddData("Power Off Delay", circuit.RgsmPowerOffDelay + " " + Properties.Resources.HourUnit);
                // The "HH:mm" format is 24-hour, so a start at half past two in the afternoon
                // prints as "14:30".
                engine.AddData("Power Cycle Start", circuit.PowerCycleStartTime.ToString("HH:mm"));
                engine.AddData("Power Cycle Test", EnumToString(circuit.PowerCycleInterval, mode));
                // Returns to full width so the schedule heading and the next page do not land in a
                // column.
                engine.SetColumnNone();

                // A variable setpoint prints the week, two days to a row.
                if (isScheduled && circuit.SetpointMode == SetpointModes.Variable)
                {
                    // Index 0 is Monday and index 6 is Sunday, matching the mapping to DayOfWeek
                    // below.
                    ScheduleModes[][] week = { circuit.MondaySchedule, circuit.TuesdaySchedule, circuit.WednesdaySchedule,
                                               circuit.ThursdaySchedule, circuit.FridaySchedule, circuit.SaturdaySchedule, circuit.SundaySchedule };
                    engine.AddBlankLine();
                    engine.AddSubHeading("Schedule");
                    for (int day = 0; day < 7; ++day)
                    {
                        // Even indexes go in column one and odd ones in column two. Monday sits
                        // beside Tuesday, Wednesday beside Thursday, Friday beside Saturday, and
                        // Sunday sits alone in column one.
                        if (day % 2 == 0)
                            engine.SetColumnOne();
                        else
                            engine.SetColumnTwo();
                        // DayOfWeek numbers Sunday as 0, so (day + 1) % 7 shifts the index. Day 0
                        // gives 1 (Monday) and day 6 gives 0 (Sunday).
                        engine.AddText(((DayOfWeek)((day + 1) % 7)).ToString());
                        engine.AddSchedule(week[day]);
                    }
                    engine.SetColumnNone();
                }
            }
        }

        /// <summary>
        /// The circuit's name as the circuit list shows it: address-relay, or TM-letter for the
        /// temperature monitor.
        /// </summary>
        private static string CircuitName(Circuit circuit)
        {
            // Every address other than the temperature monitor's prints as address-relay, for
            // example "4-2".
            if (circuit.Address != Constants.TMDeviceNumber)
                return circuit.Address + "-" + circuit.RelayNumber;
            // RelayNumber - 1 indexes the TMLetters string, so relay 1 takes its first character.
            // The relay number must be at least 1 and no larger than the string's length.
            return "TM-" + Properties.Resources.TMLetters[circuit.RelayNumber - 1];
        }

        /// <summary>
        /// A stored °F value in the database's units, rounded to whole degrees as the editor shows
        /// it. A deadband is a difference, so it converts without the 32° offset.
        /// </summary>
        private static string Temperature(double degreesF, TemperatureUnits units, bool isDifference)
        {
            double value = degreesF;
            // Only the C setting converts. Any other unit prints the stored °F value rounded.
            if (units == TemperatureUnits.C)
                value = isDifference ? Constants.DeltaFToDeltaC(degreesF) : Constants.FtoC(degreesF);
            // Math.Round rounds halves to the even integer by default, so 21.5 prints as 22 and
            // 22.5 also prints as 22, followed by " °" and the unit name.
            return Math.Round(value) + " °" + units;
        }

        /// <summary>
        /// Maps a setting enum value to its localized display text for printouts. controlMode is
        /// the circuit's application mode and only changes the wording of RtdControlModes values.
        /// Any type or value not matched here yields an empty string, so a newly added enum member
        /// prints blank until it gets a case.
        /// </summary>
        private static string EnumToString(Enum enumeration, AccsDatabase.ControlModes controlMode)
        {
            // Branches compare the exact runtime enum type, so each branch handles exactly one
            // enum type.
            Type type = enumeration.GetType();

            if (type == typeof(AccsDatabase.ControlModes))
            {
                switch ((AccsDatabase.ControlModes)enumeration)
                {
                    case AccsDatabase.ControlModes.FloorHeating: return Properties.Resources.FloorHeating;
                    case AccsDatabase.ControlModes.FrostHeave: return Properties.Resources.FrostHeave;
                    case AccsDatabase.ControlModes.FuelOil: return Properties.Resources.FuelOil;
                    case AccsDatabase.ControlModes.GreasyWaste: return Properties.Resources.GreasyWaste;
                    case AccsDatabase.ControlModes.Hwat: return Properties.Resources.Hwat;
                    case AccsDatabase.ControlModes.PipeFreeze: return Properties.Resources.PipeFreeze;
                    case AccsDatabase.ControlModes.RoofGutter: return Properties.Resources.RoofGutter;
                    case AccsDatabase.ControlModes.SnowMelting: return Properties.Resources.SnowMelting;
                    case AccsDatabase.ControlModes.TempMonitor: return Properties.Resources.TempMonitor;
                    case AccsDatabase.ControlModes.Unassigned: return Properties.Resources.Unassigned;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.CircuitModes))
            {
                switch ((AccsDatabase.CircuitModes)enumeration)
                {
                    case AccsDatabase.CircuitModes.Disabled: return Properties.Resources.Disabled;
                    case AccsDatabase.CircuitModes.Enabled: return Properties.Resources.Enabled;
                    case AccsDatabase.CircuitModes.ForceOff: return Properties.Resources.ForceOff;
                    case AccsDatabase.CircuitModes.ForceOn: return Properties.Resources.ForceOn;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.FailsafeModes))
            {
                // Any value other than FailOff prints as the fail-on text.
                if ((AccsDatabase.FailsafeModes)enumeration == FailsafeModes.FailOff)
                    return Properties.Resources.FailOff;
                else
                    return Properties.Resources.FailOn;


            }
            else if (type == typeof(AccsDatabase.PascPipeSizes))
            {
                switch ((AccsDatabase.PascPipeSizes)enumeration)
                {
                    case AccsDatabase.PascPipeSizes.Half: return Properties.Resources.HalfInch;
                    case AccsDatabase.PascPipeSizes.One: return Properties.Resources.OneInch;
                    case AccsDatabase.PascPipeSizes.TwoPlus: return Properties.Resources.TwoPlusInch;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.HwatCableTypes))
            {
                // Any cable type other than R2 prints as the Y2 text.
                if ((AccsDatabase.HwatCableTypes)enumeration == AccsDatabase.HwatCableTypes.R2)
                    return Properties.Resources.HwatR2;
                else
                    return Properties.Resources.HwatY2;


            }
            else if (type == typeof(AccsDatabase.HwatVoltages))
            {
                switch ((AccsDatabase.HwatVoltages)enumeration)
                {
                    case AccsDatabase.HwatVoltages._208V: return Properties.Resources._208V;
                    case AccsDatabase.HwatVoltages._240V: return Properties.Resources._240V;
                    case AccsDatabase.HwatVoltages._277V: return Properties.Resources._277V;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.Voltages))
            {
                switch ((AccsDatabase.Voltages)enumeration)
                {
                    case AccsDatabase.Voltages._120V: return Properties.Resources._120V;
                    case AccsDatabase.Voltages._208V: return Properties.Resources._208V;
                    case AccsDatabase.Voltages._240V: return Properties.Resources._240V;
                    case AccsDatabase.Voltages._277V: return Properties.Resources._277V;
                    case AccsDatabase.Voltages._480V: return Properties.Resources._480V;
                    case AccsDatabase.Voltages._480V_3P: return Properties.Resources._480V_3P;
                    case AccsDatabase.Voltages._600V: return Properties.Resources._600V;
                    case AccsDatabase.Voltages._600V_3P: return Properties.Resources._600V_3P;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.TemperatureControlModes))
            {
                // TemperatureControlModes and RtdControlModes share the AmbientControl and
                // LineControl strings, but only the RTD branch varies the wording with
                // controlMode.
                switch ((AccsDatabase.TemperatureControlModes)enumeration)
                {
                    case AccsDatabase.TemperatureControlModes.AmbientControl: return Properties.Resources.AmbientControl;
                    case AccsDatabase.TemperatureControlModes.LineControl: return Properties.Resources.LineControl;
                    case AccsDatabase.TemperatureControlModes.Pasc: return Properties.Resources.Pasc;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.RgsmControlModes))
            {
                switch ((AccsDatabase.RgsmControlModes)enumeration)
                {
                    case AccsDatabase.RgsmControlModes.AmbientTemp: return Properties.Resources.AmbientTemp;
                    case AccsDatabase.RgsmControlModes.BracketedAmbient: return Properties.Resources.BracketedAmbient;
                    case AccsDatabase.RgsmControlModes.ExternalDevice: return Properties.Resources.ExternalDevice;
                    case AccsDatabase.RgsmControlModes.SurfaceTemp: return Properties.Resources.SurfaceTemp;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.PowerCycleIntervals))
            {
                switch ((AccsDatabase.PowerCycleIntervals)enumeration)
                {
                    case AccsDatabase.PowerCycleIntervals.Daily: return Properties.Resources.Daily;
                    case AccsDatabase.PowerCycleIntervals.Monthly: return Properties.Resources.Monthly;
                    case AccsDatabase.PowerCycleIntervals.Never: return Properties.Resources.Never;
                    case AccsDatabase.PowerCycleIntervals.Weekly: return Properties.Resources.Weekly;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.RtdControlModes))
            {
                switch ((AccsDatabase.RtdControlModes)enumeration)
                {
                    case AccsDatabase.RtdControlModes.AmbientControl: return Properties.Resources.AmbientControl;
                    case AccsDatabase.RtdControlModes.AmbientMonitor: return Properties.Resources.AmbientMonitor;
                    // In floor heating an external-control sensor is described as an override.
                    case AccsDatabase.RtdControlModes.ExternalControl:
                        if (controlMode == AccsDatabase.ControlModes.FloorHeating)
                            return Properties.Resources.ExternalOverride;
                        else
                            return Properties.Resources.ExternalControl;
                    case AccsDatabase.RtdControlModes.LineControl:
                        // In floor heating a line-control sensor is described as floor sensing.
                        if (controlMode == AccsDatabase.ControlModes.FloorHeating)
                            return Properties.Resources.FloorSensing;
                        else
                            return Properties.Resources.LineControl;
                    case AccsDatabase.RtdControlModes.LineMonitor:
                        // In roof and snow-melting modes a line-monitor sensor is printed as the
                        // high temperature override sensor.
                        switch (controlMode)
                        {
                            case AccsDatabase.ControlModes.RoofGutter:
                            case AccsDatabase.ControlModes.SnowMelting:
                                return Properties.Resources.HighTempOverride;
                            default:
                                return Properties.Resources.LineMonitor;
                        }
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.DeviceTypes))
            {
                // The 5-relay device is printed under the name the device list gives it.
                switch ((AccsDatabase.DeviceTypes)enumeration)
                {
                    // The device names are fixed literals and are not localized, except the
                    // temperature monitor, which uses the resource text.
                    case AccsDatabase.DeviceTypes.PCM: return "CRM";
                    case AccsDatabase.DeviceTypes.C910: return "C910";
                    case AccsDatabase.DeviceTypes.RMM2: return "RMM2";
                    case AccsDatabase.DeviceTypes.TemperatureMonitor: return Properties.Resources.TempMonitor;
                    default: break;
                }
            }

            return string.Empty;
        }
    }
}
