/*
 * Reads and writes an ACCS circuit database as XML. LoadFromXml streams through the file with an
 * XmlTextReader, tracking the open top-level block and the leaf inside it. ProcessElement copies
 * each leaf's text into a per-block buffer held in static fields, and when a block closes that
 * buffer becomes a Device, a Circuit or the site documentation of the database being built. While
 * relay addresses are read, CheckIfLastDeviceWasC910Device infers C910 devices from the address
 * sequence, using three static counters that LoadFromXml resets first. SaveToXml walks a database
 * and writes text forms the loader's switches recognise, such as "Force On" or "480V-3Phase",
 * choosing each circuit's optional elements from its control modes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AccsDatabase;

namespace AccsXmlIO
{
    /// <summary>
    /// This class handles all input and output XML streams. 
    /// </summary>
    internal static class XmlIO
    {
        /// <summary>
        /// Loads an .xml file containing database information.
        /// </summary>
        /// <param name="filePath">The absolute file path to the database to load.</param>
        /// <returns>Returns a database object created based on the xml file.</returns>
        public static AccsCircuitDatabase LoadFromXml(string filePath)
        {
            // reset the monitoring state
            _lastAddress = 0;
            // The three counters would otherwise carry state from the previous load, so they are
            // cleared before any RelayAddress is read. A _lastAddress of zero tells
            // CheckIfLastDeviceWasC910Device that no address has been seen yet in this file.
            _currentRelay = 0;
            _currentAddress = 0;

            // new circuit object
            _Database = new AccsCircuitDatabase();
                
            // current elements
            string currentRootElement = null;
            // currentRootElement names the open top-level block such as Device or CircuitData,
            // currentElement the leaf inside it, and currentData that leaf's text. These three
            // locals are the parser's only state between reads; the values themselves live in the
            // static buffers.
            string currentElement = null;
            string currentData = null;

            // parse the XmlTextReader
            XmlTextReader reader = new XmlTextReader(filePath);
            // With no resolver the reader does not fetch external resources, such as a DTD the
            // file refers to.
            reader.XmlResolver = null;

            // get to the root element
            while (reader.NodeType != XmlNodeType.Element)
            {
                // Read passes over the XML declaration, comments and whitespace until the first
                // element, which is the document root.
                reader.Read();
            }

            // verify that this is an ACCS file
            if (reader.LocalName != "ACCSDataBase")
            {
                // Only the root's local name is checked, so a namespace on it, like the one
                // SaveToXml writes, does not matter. Any other root name ends the load with an
                // XmlException before anything is added to the database.
                throw new XmlException(filePath + " is not a valid ACCS XML file.");
            }

            // loop through all the elements
            while ( reader.Read() )
            {
                // Element
                switch (reader.NodeType)
                {
                    // The reader is already past the root, so the first element seen while no
                    // block is open starts a top-level block. Any element inside an open block is
                    // treated as a leaf, however deeply it is nested.
                    case XmlNodeType.Element:
                        // if we don't already have a root element...
                        if (currentRootElement == null)
                        {
                            // Starting a block gives it a fresh buffer, so no values carry over
                            // from the previous Device, CircuitData or SiteDocumentation block.
                            // SetupData needs no buffer because ProcessElement writes its two
                            // values straight into the database.
                            switch(reader.LocalName)
                            {
                                // look for root elements
                                case "CircuitData":
                                    // init the buffer
                                    _CircuitBuff = new CircuitBuffer();
                                    break;
                                case "Device":
                                    // init device buffer
                                    _DeviceBuff = new DeviceBuffer();
                                    break;
                                case "SiteDocumentation":
                                    _SiteDocBuff = new SiteDocumentataion();
                                    break;

                            }
                            // Any element name becomes the open block, including names
                            // ProcessElement has no case for; the leaves of such a block are still
                            // read, and ProcessElement ignores them.
                            currentRootElement = reader.LocalName;
                        }
                        else
                        {
                            // Only the latest leaf name is kept; it is paired with the text that
                            // follows it.
                            currentElement = reader.LocalName;
                        }
                        break;

                    // Each text node is passed on as soon as it is read, together with the block
                    // and leaf names current at that moment, so a leaf's value reaches its buffer
                    // before the leaf closes.
                    case XmlNodeType.Text:
                        // retrive data stored in element
                        currentData = reader.Value;

                        // buffer element info
                        ProcessElement(currentRootElement, currentElement, currentData);

                        break;

                    case XmlNodeType.EndElement:
                        // A closing tag with both a leaf name and its text pending ends that leaf;
                        // otherwise it is taken as the close of the current block. For
                        // <Device><Address>5</Address><Type>Pcm</Type></Device>, each leaf close
                        // clears the pair, so the Device close finds both null and finishes the
                        // block.
                        if (currentElement != null && currentData != null)
                        {
                            // we've already finished a root element name and the data within
                            currentElement = null;
                            currentData = null;
                        }
                        else if (currentRootElement != null )
                        {
                            // we've finished a root element name and no data was specified...
                            // must be the end of the root element.

                            switch (currentRootElement)
                            {
                                // Device and CircuitData objects are built only here, after every
                                // leaf of the block has been buffered, so they see all the values
                                // the block held.
                                case "Device":
                                    AddDevice();
                                    break;
                                case "CircuitData":
                                    CreateCircuit();
                                    break;
                                // The whole buffer object is handed to the database, so the site
                                // data read for this block becomes SiteInfo as one unit.
                                case "SiteDocumentation":

                                    // when the site documentation is completed, save it
                                    _Database.SiteInfo = _SiteDocBuff;
                                    break;
                            }

                            // Clearing the block name lets the next element be recognised as a new
                            // top-level block rather than as a leaf.
                            currentRootElement = null;
                        }
                        break;

                    case XmlNodeType.Attribute:
                        // don't store attributes
                        break;
                }
                // read next element.
            }

            // check the last item to see if it was a C910
            _currentAddress = -1;
            // A current address of -1 counts as a change from any positive last address, so the
            // check runs once more and can infer a C910 for the final address, which no later
            // RelayAddress would trigger. If no circuit was read, _lastAddress is still zero, is
            // set to -1, and nothing is added.
            CheckIfLastDeviceWasC910Device();

            // The reader is closed only on this path; the database is complete by now apart from
            // the device list step below.
            reader.Close();

            // GenerateDeviceList is called only after the final C910 check, so it sees the devices
            // inferred at the very end of the file as well.
            _Database.DeviceList.GenerateDeviceList(includeInvalidDevicesInTheList: true);

            // The returned object also stays in _Database until the next load replaces it.
            return _Database;
        }

        /// <summary>
        /// Generate an .xml file containing information provided in the database.
        /// </summary>
        /// <param name="path">The directory in which the file will be saved.</param>
        /// <param name="database">The database containing the information to be saved.</param>
        public static void SaveToXml(string path, AccsCircuitDatabase database)
        {
            // Only IOException is caught and reported; any other exception raised while writing
            // leaves this method to the caller.
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in
                // the declaration, and an existing file at path is overwritten.
                XmlTextWriter writer = new XmlTextWriter(path, null);
                // Indentation adds whitespace nodes between elements; the loader's node switch has
                // no case for whitespace, so they are passed over on reading.
                writer.Formatting = Formatting.Indented;

                // begin document
                writer.WriteStartDocument(true);
                
                // begin root element
                writer.WriteStartElement("ACCSDataBase");

                // The loader matches elements by local name only, so this default namespace on the
                // root has no effect when the file is read back.
                writer.WriteAttributeString("xmlns", "http://tempuri.org/XMLSchema1.xsd");

                // SiteDocumentation comes first; on load its block becomes SiteInfo when it
                // closes.
                writer.WriteStartElement("SiteDocumentation");
                writer.WriteElementString("SiteName", database.SiteInfo.SiteName);
                writer.WriteElementString("Address", database.SiteInfo.Address);
                // Number and extension are joined with an 'x', which the loader splits on to
                // rebuild both fields; a number 1234 with extension 56 is written as 1234x56.
                writer.WriteElementString("Telephone", database.SiteInfo.Telephone + "x" +
                                          database.SiteInfo.TelephoneExt);
                writer.WriteElementString("Supervisor", database.SiteInfo.Supervisor);
                // The short date format comes from the current culture, and the loader parses Date
                // with Convert.ToDateTime, which also uses the current culture, so the value reads
                // back as written when the culture is the same.
                writer.WriteElementString("Date", database.SiteInfo.Date.ToShortDateString());
                writer.WriteElementString("Notes", database.SiteInfo.Notes);
                // DateModified is the day of saving rather than a stored value; the loader keeps
                // it as plain text in LastModified.
                writer.WriteElementString("DateModified", DateTime.Today.ToShortDateString());
                writer.WriteEndElement();

                // setup data
                writer.WriteStartElement("SetupData");
                // A degree sign is put before the unit's enum name, so F is written as °F; the
                // loader only checks whether the text contains 'F' and treats any other text as
                // Celsius.
                writer.WriteElementString("TempUnits", "°" + database.TemperatureUnits);
                writer.WriteElementString("ExternalStaggerStart", database.StaggerStart.ToString());
                writer.WriteEndElement();

                // device list
                if (database.DeviceList.Count > 0)
                {
                    // Devices are written before any circuit. On load each circuit looks up its
                    // device type when its block closes, so the devices must already be in the
                    // list by then.
                    foreach (Device device in database.DeviceList)
                    {
                        writer.WriteStartElement("Device");
                        writer.WriteElementString("Address", device.Address.ToString());
                        // A device type with no case here still gets a Device element, but it
                        // holds only the Address.
                        switch (device.DeviceType)
                        {
                            case DeviceTypes.PCM:
                                writer.WriteElementString("Type", "Pcm");
                                break;
                            case DeviceTypes.C910:
                                writer.WriteElementString("Type", "C910");
                                break;
                            case DeviceTypes.RMM2:
                                writer.WriteElementString("Type", "Rmm");
                                break;
                            case DeviceTypes.TemperatureMonitor:
                                writer.WriteElementString("Type", "Temp Monitor");
                                break;
                        }
                        writer.WriteEndElement();
                    }
                }


                // write each circuit configuration
                foreach (Circuit circuit in database.Circuits)
                {
                    bool isFloorHeating = circuit.ControlMode == ControlModes.FloorHeating;
                    bool isFrostHeave = circuit.ControlMode == ControlModes.FrostHeave;
                    bool isHwat = circuit.ControlMode == ControlModes.Hwat;
                    bool isGreasyWaste = circuit.ControlMode == ControlModes.GreasyWaste;
                    bool isFuelOil = circuit.ControlMode == ControlModes.FuelOil;
                    
                    bool isPipeFreeze = circuit.ControlMode == ControlModes.PipeFreeze;
                    // isPascPipeFreeze is true only for pipe freeze or fuel oil circuits whose
                    // temperature control mode is PASC.
                    bool isPascPipeFreeze = (isPipeFreeze || isFuelOil) &&
                                           circuit.TemperatureControlMode == TemperatureControlModes.Pasc;
                    bool isRoofAndGutter = circuit.ControlMode == ControlModes.RoofGutter ||
                                           circuit.ControlMode == ControlModes.SnowMelting;

                    // isCustomRg covers roof and gutter and snow melting, so the three RGSM flags
                    // below can be true only for those two control modes.
                    bool isCustomRg = circuit.ControlMode == ControlModes.RoofGutter ||
                                      circuit.ControlMode == ControlModes.SnowMelting;
                
                    // external device mode?
                    bool isExtDevMode = isCustomRg &&
                                circuit.RgsmControlMode == RgsmControlModes.ExternalDevice;
                 
                    // ambient temp mode?
                    bool isAmbTmpMode = isCustomRg &&
                        circuit.RgsmControlMode == RgsmControlModes.AmbientTemp;

                    // bracketed ambient?
                    bool isBracketedAmb = isCustomRg &&
                                            circuit.RgsmControlMode ==
                                                RgsmControlModes.BracketedAmbient;

                    // RelayAddress is written before RelayNumber. The loader relies on this order:
                    // when a new address is read, its C910 check still sees the relay number of
                    // the previous circuit.
                    writer.WriteStartElement("CircuitData");
                    writer.WriteElementString("RelayAddress", circuit.Address.ToString() );
                    writer.WriteElementString("RelayNumber", circuit.RelayNumber.ToString());

                    string controlMode = null;
                    // Each control mode maps to the text that the loader's ControlMode switch maps
                    // back; a mode with no case leaves controlMode null, and the element is then
                    // written with no text.
                    switch (circuit.ControlMode)
                    {
                        case ControlModes.Hwat:
                            controlMode = "HWAT";
                            break;
                        case ControlModes.FrostHeave:
                            controlMode = "Frost Heave";
                            break;
                        case ControlModes.FloorHeating:
                            controlMode = "Floor Heating";
                            break;
                        case ControlModes.PipeFreeze:
                            controlMode = "Pipe Freeze";
                            break;
                        case ControlModes.FuelOil:
                            controlMode = "Fuel Oil";
                            break;
                        case ControlModes.GreasyWaste:
                            controlMode = "Greasy Waste";
                            break;
                        case ControlModes.RoofGutter:
                            controlMode = "Roof and Gutter";
                            break;
                        case ControlModes.SnowMelting:
                            controlMode = "Snow Melting";
                            break;
                        case ControlModes.TempMonitor:
                            controlMode = "Temp Monitor";
                            break;
                        case ControlModes.Unassigned:
                            controlMode = "Unassigned";
                            break;
                    }

                    writer.WriteElementString("ControlMode", controlMode);
                    writer.WriteElementString("ID", circuit.ID);

                    string circuitEnable = null;
                    // The element is written as CircuitControl; the loader accepts both
                    // CircuitControl and CircuitEnable for the same field.
                    switch (circuit.CircuitMode)
                    {
                        case CircuitModes.Disabled:
                            circuitEnable = "Disable";
                            break;
                        case CircuitModes.Enabled:
                            circuitEnable = "Enable";
                            break;
                        case CircuitModes.ForceOff:
                            circuitEnable = "Force Off";
                            break;
                        case CircuitModes.ForceOn:
                            circuitEnable = "Force On";
                            break;
                    }
                    writer.WriteElementString("CircuitControl", circuitEnable);

                    // Fail-safe is left out for HWAT circuits and for roof and gutter or snow
                    // melting circuits in external device mode; on load such a circuit keeps
                    // whatever FailSafeMode a fresh buffer holds.
                    if (!isHwat && !isExtDevMode)
                    {
                        if (circuit.FailsafeMode == FailsafeModes.FailOn)
                        {
                            writer.WriteElementString("FailSafeEnable", "Power On");
                        }
                        else
                        {
                            writer.WriteElementString("FailSafeEnable", "Power Off");
                        }
                    }

                    // RTDs
                    for (int i = 0; i < 4; ++i )
                    {
                        // Up to four RTDs, indexes 0 to 3, are written, each only when both its
                        // address and number are nonzero, the same test the loader uses before
                        // assigning an RTD. The three element names for slot i come from parallel
                        // arrays indexed alike.
                        if (circuit.Rtds[i].Address != 0 && circuit.Rtds[i].Number != 0)
                        {
                            writer.WriteElementString(Strings.RtdAddresses[i]
                                , circuit.Rtds[i].Address.ToString());
                            writer.WriteElementString(Strings.RtdNumbers[i]
                                , circuit.Rtds[i].Number.ToString());
                            writer.WriteElementString(Strings.RtdModes[i]
                                , RtdModeToString(circuit.Rtds[i].TempControlMode));
                        }
                    }

                    // tempcontrol mode
                    if ( isFloorHeating || isFuelOil || isPipeFreeze
                        || isRoofAndGutter)
                    {
                        // Pipe freeze and fuel oil write TempControl from TemperatureControlMode.
                        // Floor heating, roof and gutter and snow melting take the else branch and
                        // write SnowIceControl from RgsmControlMode.
                        string tcm = null;
                        if (isFuelOil || isPipeFreeze )
                        {
                            switch (circuit.TemperatureControlMode)
                            {
                                case TemperatureControlModes.LineControl:
                                    tcm = "Line";
                                    break;
                                case TemperatureControlModes.Pasc:
                                    tcm = "PASC";
                                    break;
                                case TemperatureControlModes.AmbientControl:
                                    tcm = "Ambient";
                                    break;
                            }
                            // A temperature control mode with no case leaves tcm null, so the
                            // element carries no text and the loader keeps the buffer's default
                            // mode.
                            writer.WriteElementString("TempControl", tcm);
                        }
                        else
                        {
                            switch (circuit.RgsmControlMode)
                            {
                                case RgsmControlModes.AmbientTemp:
                                    tcm = "Ambient Temp";
                                    break;
                                case RgsmControlModes.BracketedAmbient:
                                    tcm = "Bracketed Ambient";
                                    break;
                                case RgsmControlModes.ExternalDevice:
                                    tcm = "External Device";
                                    break;
                                case RgsmControlModes.SurfaceTemp:
                                    tcm = "Surface Temp";
                                    break;
                            }

                            writer.WriteElementString("SnowIceControl", tcm);

                            // save range if bracketed
                            if (circuit.RgsmControlMode == RgsmControlModes.BracketedAmbient)
                            {
                                // The range is written only for bracketed ambient, and
                                // CreateCircuit reads it back only in that same mode; both ends
                                // are rounded to whole degrees.
                                writer.WriteElementString("AmbientControlRangeMin"
                                                          , RoundTemperature(circuit.RfgtAmbientControlRangeMin).ToString() );
                                writer.WriteElementString("AmbientControlRangeMax"
                                                          , RoundTemperature(circuit.RfgtAmbientControlRangeMax).ToString());
                            }
                        }
                    }

                    // temperature
                    if ( (!isExtDevMode || !isPascPipeFreeze) && !isBracketedAmb)
                    {
                        // isExtDevMode needs roof and gutter or snow melting and isPascPipeFreeze
                        // needs pipe freeze or fuel oil, so they are never both true and the first
                        // part of the test always holds. MaintainTemp is therefore skipped only
                        // for bracketed ambient circuits.
                        writer.WriteElementString("MaintainTemp"
                                , RoundTemperature(circuit.MaintainTemperature).ToString());
                    }

                    if ( isFloorHeating || isGreasyWaste || isHwat || isFrostHeave )
                    {
                        // Economy temperature and setpoint mode go with the four scheduled modes.
                        // SetpointMode is written as its enum name, and the loader reads only
                        // "Constant" as Constant and any other text as Variable.
                        writer.WriteElementString("EconomyTemp"
                            , RoundTemperature(circuit.EconomyTemperature).ToString());
                        writer.WriteElementString("SetpointMode", circuit.SetpointMode.ToString());
                    }

                    // deadband?
                    if (!isAmbTmpMode)
                    {
                        // Deadband is left out only in ambient temp mode, which itself requires
                        // roof and gutter or snow melting.
                        writer.WriteElementString("DeadBand"
                            , RoundTemperature(circuit.Deadband).ToString());
                    }

                    writer.WriteElementString("HighTempAlarm"
                        , RoundTemperature(circuit.HighTemperatureAlarm).ToString());
                    writer.WriteElementString("LowTempAlarm"
                        , RoundTemperature(circuit.LowTemperatureAlarm).ToString());
                    // Roof and gutter and snow melting circuits reuse the HighLimitCutOutTemp name
                    // for RgsmHighTempOverride and write no cutout enable or alarm filter. The
                    // loader stores that element in both HighTemperatureCutout and
                    // HighTempOverride, and CreateCircuit picks the meaning by control mode.
                    if (!isRoofAndGutter)
                    {
                        writer.WriteElementString("HighLimitCutOutTemp"
                            , RoundTemperature(circuit.HighTemperatureCutout).ToString());
                      
                        // high temp cutout
                        if (circuit.HighTemperatureCutoutEnabled)
                        {
                            writer.WriteElementString("HighLimitCutOutEnable", "Enable");
                        } 
                        else
                        {
                            writer.WriteElementString("HighLimitCutOutEnable", "Disable");
                        }

                        writer.WriteElementString("TemperatureAlarmFilter"
                            , circuit.TemperatureAlarmFilter.ToString());
                    } 
                    else
                    {
                        writer.WriteElementString("HighLimitCutOutTemp"
                            , RoundTemperature(circuit.RgsmHighTempOverride).ToString());
                    }

                    // Ground fault values are written with ToString and read back with
                    // Convert.ToInt32, so only whole-number text reads back; other text is dropped
                    // by the loader's catch and the field keeps its default.
                    writer.WriteElementString("GroundFaultCurrentAlarm"
                        , circuit.GroundFaultCurrentAlarm.ToString());

                    // The trip value is written under GroundFaultTripAlarm, the name the loader
                    // maps to GroundFaultCurrentTrip.
                    writer.WriteElementString("GroundFaultTripAlarm"
                        , circuit.GroundFaultCurrentTrip.ToString());

                    if (isFloorHeating)
                    {
                        // The ambient override is written only for floor heating, and
                        // CreateCircuit sets it only for floor heating.
                        writer.WriteElementString("AmbientOverride"
                            , RoundTemperature(circuit.FlhtAmbientOverride).ToString() );
                    }

                    if (isExtDevMode)
                    {
                        // Power-off delay is written only in external device mode, while
                        // CreateCircuit stores it for any roof and gutter or snow melting circuit
                        // whose block contains it.
                        writer.WriteElementString("PowerOffDelay"
                            , circuit.RgsmPowerOffDelay.ToString() );
                    }

                    // maint temp
                    if (circuit.TemperatureControlMode == TemperatureControlModes.Pasc)
                    {
                        // pasc min ambient and sizing
                        writer.WriteElementString("PASCMinAmbientTemp"
                                , RoundTemperature(circuit.PascMinAmbient).ToString());
                        writer.WriteElementString("PASCPowerAdjust"
                                , circuit.PascPowerAdjust.ToString());

                        // The PASC fields depend on TemperatureControlMode alone, whatever the
                        // control mode. A pipe size with no case is written as an empty string,
                        // which matches none of the loader's pipe size cases.
                        string size;
                        switch (circuit.PascMinPipeSize)
                        {
                            case PascPipeSizes.Half:
                                size = "0.5 Inch";
                                break;
                            case PascPipeSizes.One:
                                size = "1.0 Inch";
                                break;
                            case PascPipeSizes.TwoPlus:
                                size = "2.0+ Inches";
                                break;
                            default:
                                size = String.Empty;
                                break;
                        }
                        writer.WriteElementString("PASCMinPipeSize", size);
                    }

                    if (isHwat)
                    {
                        // Written as the enum name. The loader treats only "Y2" as Y2 and
                        // anything else as R2.
                        writer.WriteElementString("HWATCableType", circuit.HwatCableType.ToString());

                        // Pipe type is written as its enum name, which the loader's "Metal" test
                        // compares against.
                        writer.WriteElementString("HWATPipeType", circuit.HwatPipeType.ToString());

                        // get voltage
                        writer.WriteElementString("Voltage", circuit.HwatVoltage.ToString().TrimStart( new []{ '_' } ) );

                        // ambient temp
                        writer.WriteElementString("HWATAmbientTemp"
                            , RoundTemperature(circuit.HwatAmbientTemperature).ToString() );

                        // power factor
                        writer.WriteElementString("HWATPowerFactor"
                            , circuit.HwatPowerFactor.ToString());
                    }
                    else
                    {
                        // voltage
                        writer.WriteElementString("Voltage", VoltageToString(circuit.Voltage) );
                    }

                    // write schedule if floor heating, greasy waste, frost heave, or hwat
                    if ( isFloorHeating || isGreasyWaste || isHwat || isFrostHeave)
                    {
                        // All seven days are written for these four modes, each as one letter per
                        // schedule slot, but CreateCircuit applies them only when the setpoint
                        // mode is Variable.
                        writer.WriteElementString("ScheduleMonday"
                            , ConvertSchedule(circuit.MondaySchedule) );
                        writer.WriteElementString("ScheduleTuesday"
                            , ConvertSchedule(circuit.TuesdaySchedule) );
                        writer.WriteElementString("ScheduleWednesday"
                            , ConvertSchedule(circuit.WednesdaySchedule) );
                        writer.WriteElementString("ScheduleThursday"
                            , ConvertSchedule(circuit.ThursdaySchedule) );
                        writer.WriteElementString("ScheduleFriday"
                            , ConvertSchedule(circuit.FridaySchedule) );
                        writer.WriteElementString("ScheduleSaturday"
                            , ConvertSchedule(circuit.SaturdaySchedule) );
                        writer.WriteElementString("ScheduleSunday"
                            , ConvertSchedule(circuit.SundaySchedule) );
                    }

                    // power cyle
                    writer.WriteElementString("PowerCycleStartTimeHour"
                        , circuit.PowerCycleStartTime.Hour.ToString() );
                    // Only the hour and minute of the start time are saved; the loader rebuilds a
                    // DateTime from them on a fixed day, so any date part is not kept.
                    writer.WriteElementString("PowerCycleStartTimeMinute"
                        , circuit.PowerCycleStartTime.Minute.ToString());
                    // The interval is written as its enum name, which the loader matches against
                    // Never, Daily, Weekly and Monthly.
                    writer.WriteElementString("PowerCycleTestInterval"
                        , circuit.PowerCycleInterval.ToString());

                    writer.WriteEndElement();
                }

                // end root element
                writer.WriteEndElement();

                // end document
                writer.WriteEndDocument();

                // Flush pushes buffered output to the file before Close releases it.
                writer.Flush();

                writer.Close();

            }
            catch (IOException e)
            {
                // The message shows the exception's full text, and the method then returns
                // normally, so the caller gets no exception.
                MessageBox.Show(e.ToString());
            }
        }

        #region "Private Varaibles"

        /// <summary>
        /// The database being built by the current load; LoadFromXml replaces it at the start and
        /// returns it at the end.
        /// </summary>
        private static AccsCircuitDatabase _Database;
        /// <summary>
        /// Collects the leaves of one CircuitData block; it is replaced each time such a block
        /// opens, and CreateCircuit reads it when the block closes.
        /// </summary>
        private static CircuitBuffer _CircuitBuff;
        /// <summary>
        /// Collects one Device block. CheckIfLastDeviceWasC910Device also fills it for an inferred
        /// device, so it holds whichever device was last prepared.
        /// </summary>
        private static DeviceBuffer _DeviceBuff;
        /// <summary>
        /// Collects the SiteDocumentation block and becomes SiteInfo when that block closes.
        /// </summary>
        private static SiteDocumentataion _SiteDocBuff;


        #endregion

        #region "Private Functions"

        /// <summary>
        /// A C910 device in the database is generated from the absence of a device enters.  This
        /// function checks for this condition.
        /// </summary>
        public static void CheckIfLastDeviceWasC910Device()
        {
            // we're iterating through the xml file...  We need a reference for when the 
            // current address changes, which we use to create a temporary address
            // buffer _lastAddress.

            // When we are just starting out, _lastAddress will be zero...
            if (_lastAddress == 0)
            {
                // set the buffer
                _lastAddress = _currentAddress;
            }
            
            // check if the current address chosen is differnet from the last one
            if (_lastAddress != 0 && _currentAddress != 0
                && _currentAddress != _lastAddress)
            {
                // this is the case it is different
                // and we need to check if the last address was
                // valid
                
                  // if the last RELAY was not 1 we do not
                    // want to create a device based on the values in memory.
                if (_currentRelay == 1)
                {
                    // valid circuit number: create a new device
                    _DeviceBuff = new DeviceBuffer();

                    // A C910 is inferred for the previous address when the last circuit read
                    // before the address changed had relay number 1. For circuits (5,1), (7,1),
                    // (7,2), (9,1): reading 7 adds a C910 at 5; the second 7 changes nothing;
                    // reading 9 finds relay 2 and adds none; the final -1 check adds one at 9.
                    _DeviceBuff.Address = _lastAddress;
                    _DeviceBuff.Type = DeviceTypes.C910;

                    // Any exception from AddDevice is swallowed here, so the load continues past
                    // an address that cannot take an inferred device.
                    try
                    {
                        AddDevice();
                    }
                    catch
                    {
                        // most likely a device for this address already exists...
                    }
                }
                // The relay is cleared on every address change, so the next address is judged only
                // by relay numbers read after this point.
                _currentRelay = 0;

                // The new address becomes the reference for the next change; within a run of equal
                // addresses none of this runs.
                _lastAddress = _currentAddress;
            }
        }

        /// <summary>
        /// Add a device to the current database.
        /// </summary>
        private static void AddDevice()
        {
            // Builds the device from whatever the buffer holds when called, so the caller fills
            // _DeviceBuff first; a Device block without an Address or Type leaf passes the
            // buffer's defaults for them.
            _Database.DeviceList.Add(new Device(_DeviceBuff.Address, _DeviceBuff.Type));
        }

        /// <summary>
        /// Convert an array of ScheduleModes to a string representation.
        /// </summary>
        /// <param name="schedule">An array of schedule modes.</param>
        /// <returns>A string of chracters which represent the schedules for a given day.</returns>
        private static string ConvertSchedule(ScheduleModes[] schedule)
        {
            // create a char buffer
            char[] buffer = new char[schedule.Length];

            // for each element in the schedule, convert it to the correct string
            for( int i = 0; i < schedule.Length; ++i )
            {
                // Each slot becomes one letter, so Off, Maintain, HeatCycle gives "OMH"; a mode
                // with no case leaves that slot as the default char, and the string has the same
                // length as the array.
                switch(schedule[i])
                {
                    case ScheduleModes.Off:
                        buffer[i] = 'O';
                        break;
                    case ScheduleModes.Economy:
                        buffer[i] = 'E';
                        break;
                    case ScheduleModes.Maintain:
                        buffer[i] = 'M';
                        break;
                    case ScheduleModes.HeatCycle:
                        buffer[i] = 'H';
                        break;

                }
            }

            return new string(buffer);
        }

        /// <summary>
        /// Convert a string of characters representing schedules into an array of schedules modes.
        /// </summary>
        /// <param name="schedule">The string of schdule modes (H,M,O,E)</param>
        /// <returns>An array of hourly schedule information.</returns>
        private static ScheduleModes[] ConvertSchedule(string schedule)
        {
            // The array has one entry per character, so its length is whatever the file's string
            // holds; "OEMH" gives Off, Economy, Maintain, HeatCycle.
            ScheduleModes[] retVal = new ScheduleModes[schedule.Length];

            for (int i = 0; i < schedule.Length; ++i)
            {
                switch( schedule[i] )
                {
                    case 'O':
                        retVal[i] = ScheduleModes.Off;
                        break;
                    case 'E':
                        retVal[i] = ScheduleModes.Economy;
                        break;
                    case 'M':
                        retVal[i] = ScheduleModes.Maintain;
                        break;
                    case 'H':
                        retVal[i] = ScheduleModes.HeatCycle;
                        break;
                    default:
                        // bad value.. defualt to maintain
                        retVal[i] = ScheduleModes.Maintain;
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Create a circuit based on the valued retrived from the xml stream that has been buffered.
        /// </summary>
        private static void CreateCircuit()
        {
            // find the PCM in the database.  No PCM could mean a test circuit... then we set the
            // device type to test and our code is otherwise ok
            DeviceTypes pcmDeviceType = DeviceTypes.PCM;
            // Addresses at or above the temperature monitor threshold are not looked up and are
            // typed TemperatureMonitor; lower addresses take the type of the device listed at that
            // address.
            if (_CircuitBuff.PcmAddress < Constants.TMDeviceNumber)
            {
                try
                {
                    // Any exception from the lookup or from reading DeviceType falls back to PCM,
                    // so a circuit whose address has no listed device still loads as a PCM
                    // circuit.
                    pcmDeviceType = _Database.DeviceList.Find(_CircuitBuff.PcmAddress).DeviceType;
                }
                catch
                {
                    pcmDeviceType = DeviceTypes.PCM;
                }
            }
            else
            {
                pcmDeviceType = DeviceTypes.TemperatureMonitor;
            }
   
            // this will make things cleaner...
            bool isHwat = _CircuitBuff.ControlMode == ControlModes.Hwat;
            bool isFrostHeave = _CircuitBuff.ControlMode == ControlModes.FrostHeave;
            bool isPipeFreeze = _CircuitBuff.ControlMode == ControlModes.PipeFreeze;
            bool isFuelOil = _CircuitBuff.ControlMode == ControlModes.FuelOil;
            bool isGreasyWaste = _CircuitBuff.ControlMode == ControlModes.GreasyWaste;
            bool isFloorHeating = _CircuitBuff.ControlMode == ControlModes.FloorHeating;

            bool isRoofAndGutter = _CircuitBuff.ControlMode == ControlModes.RoofGutter;
            bool isSnowAndIce = _CircuitBuff.ControlMode == ControlModes.SnowMelting;
            // Roof and gutter and snow melting share the RGSM settings applied below.
            bool isCustomTempControl = isRoofAndGutter || isSnowAndIce;

            // create circuit
            Circuit storeCircuit = new Circuit(_CircuitBuff.PcmAddress
                , _CircuitBuff.RelayNumber
                , _CircuitBuff.ControlMode
                , pcmDeviceType
                , _Database.Circuits);

            // set circuit data
            storeCircuit.ID = _CircuitBuff.ID ?? String.Empty;
            storeCircuit.CircuitMode = _CircuitBuff.CircuitMode;
            storeCircuit.ControlMode = _CircuitBuff.ControlMode;
            // fuel oil, pipe freeze sets temp control mode before the values that choosing PASC resets
            if (isFuelOil || isPipeFreeze)
            {
                storeCircuit.TemperatureControlMode = _CircuitBuff.TemperatureControlMode;
            }

            storeCircuit.FailsafeMode = _CircuitBuff.FailSafeMode;

            // hwat?
            if (isHwat)
            {
                // hwat cable type
                storeCircuit.HwatCableType = _CircuitBuff.HwatCableType;

                // hwat pipe
                storeCircuit.HwatPipeType = _CircuitBuff.HwatPipeType;

                // hwat voltage
                switch (_CircuitBuff.Voltage)
                {
                    // Only 208, 240 and 277 V have HWAT equivalents; any other voltage read for an
                    // HWAT circuit leaves HwatVoltage at the new circuit's own value.
                    case Voltages._208V:
                        storeCircuit.HwatVoltage = HwatVoltages._208V;
                        break;
                    case Voltages._240V:
                        storeCircuit.HwatVoltage = HwatVoltages._240V;
                        break;
                    case Voltages._277V:
                        storeCircuit.HwatVoltage = HwatVoltages._277V;
                        break;
                }

                // Each setter in this method is wrapped on its own, so a value one setter rejects
                // leaves only that property unchanged and the rest of the circuit still loads.
                try
                {
                    storeCircuit.HwatPowerFactor = _CircuitBuff.HwatPowerFactor;
                }
                catch(Exception)
                {
                    
                }

                try
                {
                    storeCircuit.HwatAmbientTemperature = _CircuitBuff.HwatAmbientTemp;
                }
                catch (Exception)
                {
                    
                }

            }
            else 
            {
                // std voltage
                storeCircuit.Voltage = _CircuitBuff.Voltage;
            }

            // temperatures
            try
            {
                // Maintain temperature and deadband are applied for every control mode, including
                // those whose save path leaves them out; then the fresh buffer's value is used.
                storeCircuit.MaintainTemperature = _CircuitBuff.MaintainTemp;
            }
            catch (Exception)
            {
            }

            try
            {
                storeCircuit.Deadband = _CircuitBuff.Deadband;
            }
            catch (Exception)
            {
                // do nothing, bad data in the xml file
            }

            // Setpoint mode, economy temperature and schedules apply only to HWAT, floor heating,
            // greasy waste and frost heave, the same four modes the save path writes them for.
            if (isHwat || isFloorHeating || isGreasyWaste || isFrostHeave)
            {
                // store setpoint
                storeCircuit.SetpointMode = _CircuitBuff.SetpointMode;
                
                // temps (only used by PCMs and RMMs)
                try
                {
                    storeCircuit.EconomyTemperature = _CircuitBuff.EconomyTemp;
                }
                catch (Exception)
                {
                }

                // if we have a variable set point
                if (storeCircuit.SetpointMode == SetpointModes.Variable)
                {
                    // store schedules
                    storeCircuit.SundaySchedule = _CircuitBuff.SundaySchedule;
                    // Schedules are kept only in variable mode; a day with no element in the file
                    // keeps whatever the buffer held for it.
                    storeCircuit.MondaySchedule = _CircuitBuff.MondaySchedule;
                    storeCircuit.TuesdaySchedule = _CircuitBuff.TuesdaySchedule;
                    storeCircuit.WednesdaySchedule = _CircuitBuff.WednesdaySchedule;
                    storeCircuit.ThursdaySchedule = _CircuitBuff.ThursdaySchedule;
                    storeCircuit.FridaySchedule = _CircuitBuff.FridaySchedule;
                    storeCircuit.SaturdaySchedule = _CircuitBuff.SaturdaySchedule;
                }
            }

            // floor heating only
            if (isFloorHeating)
            {
                // Set only for floor heating, matching the one mode the save path writes it for.
                storeCircuit.FlhtAmbientOverride = _CircuitBuff.FlhtAmbientOverride;
            }
            // parameters for RGSM control
            if (isCustomTempControl)
            {
                // RgsmControlMode is taken from the file only for roof and gutter and snow
                // melting; floor heating files also carry SnowIceControl, but those circuits keep
                // their own value.
                storeCircuit.RgsmControlMode = _CircuitBuff.RgsmControlMode;
                // store range
                if (_CircuitBuff.RgsmControlMode == RgsmControlModes.BracketedAmbient)
                {
                    try
                    {
                        // The range is read back only in bracketed ambient mode, the only mode
                        // that writes it.
                        storeCircuit.RfgtAmbientControlRangeMin
                                = _CircuitBuff.RfgtAmbientControlRangeMin;
                    }
                    catch(Exception)
                    {
                        
                    }

                    try
                    {
                        storeCircuit.RfgtAmbientControlRangeMax
                            = _CircuitBuff.RfgtAmbientControlRangeMax;
                    }
                    catch (Exception)
                    {

                    }
                }

                try
                {
                    storeCircuit.RgsmPowerOffDelay = _CircuitBuff.PowerOffDelay;
                }
                catch (Exception)
                {
                    // invalid field, keep the default
                }

                try
                {
                    // HighTempOverride was filled from HighLimitCutOutTemp, the element roof and
                    // gutter and snow melting circuits use for this value on save.
                    storeCircuit.RgsmHighTempOverride =
                        _CircuitBuff.HighTempOverride;
                }
                catch (Exception)
                {
                    
                }
            }

            // pasc mode
            if (storeCircuit.TemperatureControlMode == TemperatureControlModes.Pasc)
            {
                // configured as PASC
                try
                {
                    // The PASC test above reads the circuit, not the buffer, so only pipe freeze
                    // and fuel oil, which copied TemperatureControlMode earlier, bring PASC from
                    // the file; other modes use the circuit's own value.
                    storeCircuit.PascMinAmbient = _CircuitBuff.PascMinAmbient;
                }
                catch (Exception)
                {
                    
                }

                try
                {
                    storeCircuit.PascPowerAdjust = _CircuitBuff.PascPowerAdjust;
                }
                catch (Exception)
                {
                    
                }

                storeCircuit.PascMinPipeSize = _CircuitBuff.PascMinPipeSize;
            }

            try
            {
                storeCircuit.HighTemperatureAlarm = _CircuitBuff.HighTemperatureAlarm;    
            }
            catch (Exception)
            {
                
            }

            try
            {
                storeCircuit.LowTemperatureAlarm = _CircuitBuff.LowTemperatureAlarm;
            }
            catch (Exception)
            {

            }

            try
            {
                // HighTemperatureCutout is set for every mode; for roof and gutter and snow
                // melting it holds the same number as the override set above, since both come from
                // one element.
                storeCircuit.HighTemperatureCutout = _CircuitBuff.HighTemperatureCutout;
            }
            catch (Exception)
            {

            }
            
            storeCircuit.HighTemperatureCutoutEnabled = _CircuitBuff.HighTempCutoutEnabled;

            try
            {
                storeCircuit.TemperatureAlarmFilter = _CircuitBuff.TemperatureAlarmFilter;
            }
            catch (Exception)
            {

            }

            try
            {
                storeCircuit.GroundFaultCurrentAlarm = _CircuitBuff.GroundFaultCurrentAlarm;
            }
            catch (Exception)
            {
                
            }

            try
            {
                // The file's GroundFaultTripAlarm value becomes GroundFaultCurrentTrip.
                storeCircuit.GroundFaultCurrentTrip = _CircuitBuff.GroundFaultTripAlarm;
            }
            catch (Exception)
            {
                
            }

            // if not hwat, voltage
            if (!isHwat)
            {
                storeCircuit.Voltage = _CircuitBuff.Voltage;
            }

            // add RTDs
            bool isAmbientControl = _CircuitBuff.TemperatureControlMode
                                        == TemperatureControlModes.AmbientControl;
            bool isPasc = _CircuitBuff.TemperatureControlMode
                            == TemperatureControlModes.Pasc;
            // These flags read the buffer, not the circuit, so a TemperatureControlMode or
            // RgsmControlMode present in the block counts here whatever the circuit's control
            // mode.
            bool isCustomMode =  _CircuitBuff.RgsmControlMode == RgsmControlModes.BracketedAmbient ||
                _CircuitBuff.RgsmControlMode == RgsmControlModes.ExternalDevice;

            // An RTD's control mode is taken from the file only when the circuit uses ambient,
            // PASC, bracketed or external control. Otherwise each RTD keeps its default
            // mode.
            bool takeRtdModesFromFile = isAmbientControl || isPasc || isCustomMode;

            // RTD A is taken only when both its address and number are nonzero; the blocks for B,
            // C and D below repeat the same steps.
            if (_CircuitBuff.RtdAAddress != 0 && _CircuitBuff.RtdANumber != 0)
            {
                storeCircuit.RtdA.Address = _CircuitBuff.RtdAAddress;
                storeCircuit.RtdA.Number = _CircuitBuff.RtdANumber;
                if (takeRtdModesFromFile)
                {
                    storeCircuit.RtdA.TempControlMode = _CircuitBuff.RtdAMode;
                }
                
                // The HWAT check runs after the file's mode is applied, so for HWAT circuits every
                // RTD assigned here ends in LineMonitor whatever the file says.
                if (isHwat)
                {
                    storeCircuit.RtdA.TempControlMode = RtdControlModes.LineMonitor;
                }
            }
            if (_CircuitBuff.RtdBAddress != 0 && _CircuitBuff.RtdBNumber != 0)
            {
                storeCircuit.RtdB.Address = _CircuitBuff.RtdBAddress;
                storeCircuit.RtdB.Number = _CircuitBuff.RtdBNumber;
                if (takeRtdModesFromFile)
                {
                    storeCircuit.RtdB.TempControlMode = _CircuitBuff.RtdBMode;
                }
                if (isHwat)
                {
                    storeCircuit.RtdB.TempControlMode = RtdControlModes.LineMonitor;
                }
            }
            if (_CircuitBuff.RtdCAddress != 0 && _CircuitBuff.RtdCNumber != 0)
            {
                storeCircuit.RtdC.Address = _CircuitBuff.RtdCAddress;
                storeCircuit.RtdC.Number = _CircuitBuff.RtdCNumber;
                if (takeRtdModesFromFile)
                {
                    storeCircuit.RtdC.TempControlMode = _CircuitBuff.RtdCMode;
                }
                if (isHwat)
                {
                    storeCircuit.RtdC.TempControlMode = RtdControlModes.LineMonitor;
                }
            }
            if (_CircuitBuff.RtdDAddress != 0 && _CircuitBuff.RtdDNumber != 0)
            {
                storeCircuit.RtdD.Address = _CircuitBuff.RtdDAddress;
                storeCircuit.RtdD.Number = _CircuitBuff.RtdDNumber;
                if (takeRtdModesFromFile)
                {
                    storeCircuit.RtdD.TempControlMode = _CircuitBuff.RtdDMode;
                }
                if (isHwat)
                {
                    storeCircuit.RtdD.TempControlMode = RtdControlModes.LineMonitor;
                }
            }

            // power cycle
            storeCircuit.PowerCycleStartTime =
                new DateTime(1985, 10, 5
                            , _CircuitBuff.PowerCycleTestHour
                            , _CircuitBuff.PowerCycleTestMin
                            , 0);
            // Only the hour and minute of the start time set just above come from the file. Values
            // outside 0 to 23 or 0 to 59 make the DateTime constructor throw, and with no catch
            // there the load ends.
            storeCircuit.PowerCycleInterval = _CircuitBuff.PowerCycleTestInterval;

            try
            {
                _Database.Circuits.Add(storeCircuit);
            }
            catch
            {
                // ignore circuits which have address and relays conflicting with previous circuits..
            }
        }

        /// <summary>
        /// Process a piece of element data pair via the XmlTextReader and buffer it.
        /// </summary>
        /// <param name="rootElement">The parent element.</param>
        /// <param name="elementName">The name of the element.</param>
        /// <param name="elementData">The value of the element.</param>
        private static void ProcessElement(string rootElement, string elementName, string elementData)
        {
            // Values are routed by the open block; a block with no case here, or a leaf with no
            // case in its block, is ignored. Only the CircuitData branch catches conversion
            // errors, so bad text in a site, setup or device leaf ends the load with that
            // exception.
            switch ( rootElement )
            {
                case "SiteDocumentation":
                    switch ( elementName )
                    {
                        case "SiteName":
                            _SiteDocBuff.SiteName = elementData;
                            break;
                        case "Address":
                            _SiteDocBuff.Address = elementData;
                            break;
                        case "Telephone":
                            // decompose string
                            string[] phone = elementData.Split(new char[]{'x'});
                            _SiteDocBuff.Telephone = phone[0];
                            _SiteDocBuff.TelephoneExt = phone[1];
                            break;
                        case "Supervisor":
                            _SiteDocBuff.Supervisor = elementData;
                            break;
                        case "Notes":
                            _SiteDocBuff.Notes = elementData;
                            break;
                        case "DateModified":
                            // LastModified keeps the raw text rather than a parsed date.
                            _SiteDocBuff.LastModified = elementData;
                            break;
                        case "Date":
                            // Convert.ToDateTime parses with the current culture, the same culture
                            // SaveToXml's ToShortDateString uses.
                            _SiteDocBuff.Date = Convert.ToDateTime(elementData);
                            break;
                    }
                    break;
                case "SetupData":
                    switch ( elementName )
                    {
                        case "TempUnits":
                            // Any text containing 'F' selects Fahrenheit, so both "°F" and a bare
                            // "F" work; all other text, including "°C", gives Celsius.
                            _Database.TemperatureUnits = elementData.Contains("F") ? TemperatureUnits.F : TemperatureUnits.C;
                            break;
                        case "ExternalStaggerStart":
                            _Database.StaggerStart = Convert.ToInt32(elementData);
                            break;
                    }
                    break;
                case "Device":
                    switch (elementName)
                    {
                        case "Address":
                            // Device blocks come before CircuitData in saved files, so the device
                            // list is filled before circuits look up their device type.
                            _DeviceBuff.Address = Convert.ToInt32(elementData);
                            break;
                        case "Type":
                            // Unknown text keeps the buffer's default type.
                            switch (elementData)
                            {
                                case "Pcm":
                                    _DeviceBuff.Type = DeviceTypes.PCM;
                                    break;
                                case "C910":
                                    _DeviceBuff.Type = DeviceTypes.C910;
                                    break;
                                case "Rmm":
                                    _DeviceBuff.Type = DeviceTypes.RMM2;
                                    break;
                                case "Temp Monitor":
                                    _DeviceBuff.Type = DeviceTypes.TemperatureMonitor;
                                    break;
                            }
                            break;
                    }
                    break;
                case "CircuitData":
                    // A failed conversion drops only the leaf being processed; values already
                    // buffered for this circuit stay as they were.
                    try
                    {
                        switch (elementName)
                        {
                            case "ID":
                                // Surrounding whitespace is trimmed, so indented or padded text
                                // reads back as the bare ID.
                                _CircuitBuff.ID = elementData.Trim();
                                break;
                            case "CircuitControl":
                            // Both element names set the same field; SaveToXml writes
                            // CircuitControl.
                            case "CircuitEnable":
                                switch (elementData)
                                {
                                    case "Enable":
                                        _CircuitBuff.CircuitMode = CircuitModes.Enabled;
                                        break;
                                    case "Disable":
                                        _CircuitBuff.CircuitMode = CircuitModes.Disabled;
                                        break;
                                    case "Force On":
                                        _CircuitBuff.CircuitMode = CircuitModes.ForceOn;
                                        break;
                                    case "Force Off":
                                        _CircuitBuff.CircuitMode = CircuitModes.ForceOff;
                                        break;
                                }
                                break;
                            case "RelayAddress":
                                // The address both fills the buffer and drives C910 inference. The
                                // check runs here, before this circuit's RelayNumber is read, so
                                // _currentRelay still holds the previous circuit's relay. If the
                                // text is not an integer, Convert throws before the check and this
                                // circuit takes no part in inference.
                                _CircuitBuff.PcmAddress = Convert.ToInt32(elementData);
                                _currentAddress = _CircuitBuff.PcmAddress;
                                CheckIfLastDeviceWasC910Device();
                                break;
                            case "RelayNumber":
                                _CircuitBuff.RelayNumber = Convert.ToInt32(elementData);
                                // Every RelayNumber overwrites _currentRelay, so at the next
                                // address change it holds the relay of the last circuit read at
                                // the old address.
                                _currentRelay = _CircuitBuff.RelayNumber;
                                break;
                            case "ControlMode":
                                // Control-mode text with no case leaves the buffer's default mode.
                                switch (elementData)
                                {
                                    case "Unassigned":
                                        _CircuitBuff.ControlMode = ControlModes.Unassigned;
                                        break;
                                    // old form
                                    case "Heat Cycle":
                                    case "HWAT":
                                        _CircuitBuff.ControlMode = ControlModes.Hwat;
                                        break;
                                    case "Frost Heave":
                                        _CircuitBuff.ControlMode = ControlModes.FrostHeave;
                                        break;
                                    case "Floor Heating":
                                        _CircuitBuff.ControlMode = ControlModes.FloorHeating;
                                        break;
                                    case "Pipe Freeze":
                                        _CircuitBuff.ControlMode = ControlModes.PipeFreeze;
                                        break;
                                    case "Fuel Oil":
                                        _CircuitBuff.ControlMode = ControlModes.FuelOil;
                                        break;
                                    case "Greasy Waste":
                                        _CircuitBuff.ControlMode = ControlModes.GreasyWaste;
                                        break;
                                    case "Roof and Gutter":
                                        _CircuitBuff.ControlMode = ControlModes.RoofGutter;
                                        break;
                                    case "Snow Melting":
                                        _CircuitBuff.ControlMode = ControlModes.SnowMelting;
                                        break;
                                    case "Temp Monitor":
                                        _CircuitBuff.ControlMode = ControlModes.TempMonitor;
                                        break;
                                }
                                break;
                            case "FailSafeEnable":
                                // Only the exact text "Power On" gives FailOn, and any other text
                                // gives FailOff.
                                _CircuitBuff.FailSafeMode = elementData == "Power On" ? FailsafeModes.FailOn : FailsafeModes.FailOff;
                                break;
                            case "HWATCableType":
                                // Only "Y2" means Y2, and every other value means R2.
                                _CircuitBuff.HwatCableType = elementData == "Y2" ? HwatCableTypes.Y2 : HwatCableTypes.R2;
                                break;
                            case "Voltage":
                                // HWAT circuits write their voltage as the HwatVoltages name with
                                // leading underscores trimmed, so _240V becomes 240V and both
                                // kinds of circuit share these cases.
                                switch (elementData)
                                {
                                    case "120V":
                                        _CircuitBuff.Voltage = Voltages._120V;
                                        break;
                                    case "208V":
                                        _CircuitBuff.Voltage = Voltages._208V;
                                        break;
                                    case "240V":
                                        _CircuitBuff.Voltage = Voltages._240V;
                                        break;
                                    case "277V":
                                        _CircuitBuff.Voltage = Voltages._277V;
                                        break;
                                    case "480V":
                                        _CircuitBuff.Voltage = Voltages._480V;
                                        break;
                                    case "480V-3Phase":
                                        _CircuitBuff.Voltage = Voltages._480V_3P;
                                        break;
                                    case "600V":
                                        _CircuitBuff.Voltage = Voltages._600V;
                                        break;
                                    case "600V-3Phase":
                                        _CircuitBuff.Voltage = Voltages._600V_3P;
                                        break;
                                }
                                break;
                            case "HWATPipeType":
                                // Only "Metal" means Metal, and anything else, including an empty
                                // string, means Plastic.
                                _CircuitBuff.HwatPipeType = (elementData == "Metal") ? HwatPipeTypes.Metal : HwatPipeTypes.Plastic;
                                break;
                            case "HWATAmbientTemp":
                                // Power factor and ambient text must be whole numbers; a decimal
                                // such as "0.9" fails Convert.ToInt32 and the field keeps its
                                // default.
                                _CircuitBuff.HwatAmbientTemp = Convert.ToInt32(elementData);
                                break;
                            case "HWATPowerFactor":
                                _CircuitBuff.HwatPowerFactor = Convert.ToInt32(elementData);
                                break;
                            case "TempControl":
                                // Text with no case leaves the buffer's default
                                // TemperatureControlMode.
                                switch (elementData)
                                {
                                    case "Ambient":
                                        _CircuitBuff.TemperatureControlMode = TemperatureControlModes.AmbientControl;
                                        break;
                                    case "Line":
                                        _CircuitBuff.TemperatureControlMode = TemperatureControlModes.LineControl;
                                        break;
                                    case "PASC":
                                        _CircuitBuff.TemperatureControlMode = TemperatureControlModes.Pasc;
                                        break;
                                }
                                break;
                            case "SnowIceControl":
                                switch (elementData)
                                {
                                    case "Ambient Temp":
                                        _CircuitBuff.RgsmControlMode = RgsmControlModes.AmbientTemp;
                                        break;
                                    case "Bracketed Ambient":
                                        _CircuitBuff.RgsmControlMode = RgsmControlModes.BracketedAmbient;
                                        break;
                                    case "External Device":
                                        _CircuitBuff.RgsmControlMode = RgsmControlModes.ExternalDevice;
                                        break;
                                    case "Surface Temp":
                                        _CircuitBuff.RgsmControlMode = RgsmControlModes.SurfaceTemp;
                                        break;
                                }
                                break;
                            case "AmbientControlRangeMin":
                                _CircuitBuff.RfgtAmbientControlRangeMin = Convert.ToInt32(elementData);
                                break;
                            case "AmbientControlRangeMax":
                                _CircuitBuff.RfgtAmbientControlRangeMax = Convert.ToInt32(elementData);
                                break;
                            case "AmbientOverride":
                                _CircuitBuff.FlhtAmbientOverride = Convert.ToInt32(elementData);
                                break;
                            case "PowerOffDelay":
                                _CircuitBuff.PowerOffDelay = Convert.ToInt32(elementData);
                                break;
                            case "PASCMinAmbientTemp":
                                _CircuitBuff.PascMinAmbient = Convert.ToInt32(elementData);
                                break;
                            case "PASCMinPipeSize":
                                // These strings match the ones SaveToXml writes; any other text
                                // leaves the buffer's default size.
                                switch (elementData)
                                {
                                    case "0.5 Inch":
                                        _CircuitBuff.PascMinPipeSize = PascPipeSizes.Half;
                                        break;
                                    case "1.0 Inch":
                                        _CircuitBuff.PascMinPipeSize = PascPipeSizes.One;
                                        break;
                                    case "2.0+ Inches":
                                        _CircuitBuff.PascMinPipeSize = PascPipeSizes.TwoPlus;
                                        break;
                                }
                                break;
                            case "PASCPowerAdjust":
                                _CircuitBuff.PascPowerAdjust = Convert.ToInt32(elementData);
                                break;
                            case "RTDAAddress":
                                _CircuitBuff.RtdAAddress = Convert.ToInt32(elementData);
                                break;
                            case "RTDANumber":
                                _CircuitBuff.RtdANumber = Convert.ToInt32(elementData);
                                break;
                            case "RTDATempMode":
                                // Both "Ambient Control" and "Ambient" mean AmbientControl, and
                                // SaveToXml writes the longer form; the B, C and D cases below
                                // repeat this mapping.
                                switch (elementData)
                                {
                                    case "Ambient Control":
                                    case "Ambient":
                                        _CircuitBuff.RtdAMode = RtdControlModes.AmbientControl;
                                        break;
                                    case "Ambient Monitor":
                                        _CircuitBuff.RtdAMode = RtdControlModes.AmbientMonitor;
                                        break;
                                    case "Line Control":
                                        _CircuitBuff.RtdAMode = RtdControlModes.LineControl;
                                        break;
                                    case "Line Monitor":
                                        _CircuitBuff.RtdAMode = RtdControlModes.LineMonitor;
                                        break;
                                    case "External Control":
                                        _CircuitBuff.RtdAMode = RtdControlModes.ExternalControl;
                                        break;
                                }
                                break;
                            case "RTDBAddress":
                                _CircuitBuff.RtdBAddress = Convert.ToInt32(elementData);
                                break;
                            case "RTDBNumber":
                                _CircuitBuff.RtdBNumber = Convert.ToInt32(elementData);
                                break;
                            case "RTDBTempMode":
                                switch (elementData)
                                {
                                    case "Ambient Control":
                                    case "Ambient":
                                        _CircuitBuff.RtdBMode = RtdControlModes.AmbientControl;
                                        break;
                                    case "Ambient Monitor":
                                        _CircuitBuff.RtdBMode = RtdControlModes.AmbientMonitor;
                                        break;
                                    case "Line Control":
                                        _CircuitBuff.RtdBMode = RtdControlModes.LineControl;
                                        break;
                                    case "Line Monitor":
                                        _CircuitBuff.RtdBMode = RtdControlModes.LineMonitor;
                                        break;
                                    case "External Control":
                                        _CircuitBuff.RtdBMode = RtdControlModes.ExternalControl;
                                        break;
                                }
                                break;
                            case "RTDCAddress":
                                _CircuitBuff.RtdCAddress = Convert.ToInt32(elementData);
                                break;
                            case "RTDCNumber":
                                _CircuitBuff.RtdCNumber = Convert.ToInt32(elementData);
                                break;
                            case "RTDCTempMode":
                                switch (elementData)
                                {
                                    case "Ambient Control":
                                    case "Ambient":
                                        _CircuitBuff.RtdCMode = RtdControlModes.AmbientControl;
                                        break;
                                    case "Ambient Monitor":
                                        _CircuitBuff.RtdCMode = RtdControlModes.AmbientMonitor;
                                        break;
                                    case "Line Control":
                                        _CircuitBuff.RtdCMode = RtdControlModes.LineControl;
                                        break;
                                    case "Line Monitor":
                                        _CircuitBuff.RtdCMode = RtdControlModes.LineMonitor;
                                        break;
                                    case "External Control":
                                        _CircuitBuff.RtdCMode = RtdControlModes.ExternalControl;
                                        break;
                                }
                                break;
                            case "RTDDAddress":
                                _CircuitBuff.RtdDAddress = Convert.ToInt32(elementData);
                                break;
                            case "RTDDNumber":
                                _CircuitBuff.RtdDNumber = Convert.ToInt32(elementData);
                                break;
                            case "RTDDTempMode":
                                switch (elementData)
                                {
                                    case "Ambient Control":
                                    case "Ambient":
                                        _CircuitBuff.RtdDMode = RtdControlModes.AmbientControl;
                                        break;
                                    case "Ambient Monitor":
                                        _CircuitBuff.RtdDMode = RtdControlModes.AmbientMonitor;
                                        break;
                                    case "Line Control":
                                        _CircuitBuff.RtdDMode = RtdControlModes.LineControl;
                                        break;
                                    case "Line Monitor":
                                        _CircuitBuff.RtdDMode = RtdControlModes.LineMonitor;
                                        break;
                                    case "External Control":
                                        _CircuitBuff.RtdDMode = RtdControlModes.ExternalControl;
                                        break;
                                }
                                break;
                            case "MaintainTemp":
                                // Temperatures are read as whole numbers, which is the form
                                // RoundTemperature produces on save.
                                _CircuitBuff.MaintainTemp = Convert.ToInt32(elementData);
                                break;
                            case "EconomyTemp":
                                _CircuitBuff.EconomyTemp = Convert.ToInt32(elementData);
                                break;
                            case "DeadBand":
                                _CircuitBuff.Deadband = Convert.ToInt32(elementData);
                                break;
                            case "HighTempAlarm":
                                _CircuitBuff.HighTemperatureAlarm = Convert.ToInt32(elementData);
                                break;
                            case "LowTempAlarm":
                                _CircuitBuff.LowTemperatureAlarm = Convert.ToInt32(elementData);
                                break;
                            case "HighLimitCutOutTemp":
                                // The same value goes to both fields because roof and gutter and
                                // snow melting circuits write their override under this name;
                                // CreateCircuit decides which one the circuit uses.
                                _CircuitBuff.HighTemperatureCutout = Convert.ToInt32(elementData);
                                _CircuitBuff.HighTempOverride = Convert.ToInt32(elementData);
                                break;
                            case "HighLimitCutOutEnable":
                                // Only the exact text "Enable" turns the cutout on; any other
                                // text, including "Disable", turns it off.
                                _CircuitBuff.HighTempCutoutEnabled = elementData == "Enable" ? true : false;
                                break;
                            case "GroundFaultCurrentAlarm":
                                _CircuitBuff.GroundFaultCurrentAlarm = Convert.ToInt32(elementData);
                                break;
                            case "GroundFaultTripAlarm":
                                _CircuitBuff.GroundFaultTripAlarm = Convert.ToInt32(elementData);
                                break;
                            case "TemperatureAlarmFilter":
                                _CircuitBuff.TemperatureAlarmFilter = Convert.ToInt32(elementData);
                                break;
                            case "SetpointMode":
                                _CircuitBuff.SetpointMode = ((elementData == "Constant")) ? SetpointModes.Constant : SetpointModes.Variable;
                                break;
                            case "ScheduleSunday":
                                // Each day's string is expanded by ConvertSchedule(string), one
                                // mode per character.
                                _CircuitBuff.SundaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleMonday":
                                _CircuitBuff.MondaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleTuesday":
                                _CircuitBuff.TuesdaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleWednesday":
                                _CircuitBuff.WednesdaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleThursday":
                                _CircuitBuff.ThursdaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleFriday":
                                _CircuitBuff.FridaySchedule = ConvertSchedule(elementData);
                                break;
                            case "ScheduleSaturday":
                                _CircuitBuff.SaturdaySchedule = ConvertSchedule(elementData);
                                break;
                            case "PowerCycleStartTimeHour":
                                // Hour and minute are only buffered here; CreateCircuit turns them
                                // into a DateTime.
                                _CircuitBuff.PowerCycleTestHour = Convert.ToInt32(elementData);
                                break;
                            case "PowerCycleStartTimeMinute":
                                _CircuitBuff.PowerCycleTestMin = Convert.ToInt32(elementData);
                                break;
                            case "PowerCycleTestInterval":
                                // Interval text with no case leaves the buffer's default interval.
                                switch (elementData)
                                {
                                    case "Never":
                                        _CircuitBuff.PowerCycleTestInterval =
                                            PowerCycleIntervals.Never;
                                        break;
                                    case "Daily":
                                        _CircuitBuff.PowerCycleTestInterval =
                                            PowerCycleIntervals.Daily;
                                        break;
                                    case "Weekly":
                                        _CircuitBuff.PowerCycleTestInterval =
                                            PowerCycleIntervals.Weekly;
                                        break;
                                    case "Monthly":
                                        _CircuitBuff.PowerCycleTestInterval =
                                            PowerCycleIntervals.Monthly;
                                        break;
                                }
                                break;
                        }
                    }
                    catch
                    {
                        // bad data within the file... ignore
                    }
                    break;
            }
        }

        /// <summary>
        /// Convert a double to an integer with consistent floating point computing.
        /// </summary>
        /// <param name="temperature">The temperature to convert to an int.</param>
        /// <returns>Returns an integer representign the rounded input temperature.</returns>
        private static int RoundTemperature(double temperature)
        {
            // Math.Round with no mode rounds halves to the nearest even number, so 2.5 gives 2,
            // 3.5 gives 4 and -0.5 gives 0, and the cast then turns the whole-valued double into
            // an int.
            return (int) Math.Round(temperature, 0);
        }

        /// <summary>
        /// Convert an RTD control mode enum to text that will be stored in the xml document.
        /// </summary>
        /// <param name="rtdMode">The RTD control mode to convert.</param>
        /// <returns>The string representation of the device control mode.</returns>
        private static string RtdModeToString(RtdControlModes rtdMode)
        {
            // Each returned name matches a case in the loader's RTD mode switches; a mode with no
            // case returns an empty string, which none of those switches match.
            switch (rtdMode)
            {
                case RtdControlModes.AmbientControl:
                    return "Ambient Control";
                case RtdControlModes.AmbientMonitor:
                    return "Ambient Monitor";
                case RtdControlModes.ExternalControl:
                    return "External Control";
                case RtdControlModes.LineControl:
                    return "Line Control";
                case RtdControlModes.LineMonitor:
                    return "Line Monitor";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Convert a voltage enum into convert a string for storing within the xml file.
        /// </summary>
        /// <param name="voltage">The voltage to convert.</param>
        /// <returns>Returns the voltage as a string.</returns>
        private static string VoltageToString(Voltages voltage)
        {
            string retVal;

            // The strings are the ones the loader's Voltage switch matches, so every listed
            // voltage reads back as written; a voltage with no case is written as an empty string,
            // which matches no case on load.
            switch (voltage)
            {
                case Voltages._120V:
                    retVal = "120V";
                    break;
                case Voltages._208V:
                    retVal = "208V";
                    break;
                case Voltages._240V:
                    retVal = "240V";
                    break;
                case Voltages._277V:
                    retVal = "277V";
                    break;
                case Voltages._480V:
                    retVal = "480V";
                    break;
                case Voltages._480V_3P:
                    retVal = "480V-3Phase";
                    break;
                case Voltages._600V:
                    retVal = "600V";
                    break;
                case Voltages._600V_3P:
                    retVal = "600V-3Phase";
                    break;
                default:
                    retVal = String.Empty;
                    break;
            }
            return retVal;
        }

        #endregion

        #region "Monitoring Variables"
        /// <summary>
        /// Remember the last address that we saw to determine when a new circuit appears.
        /// </summary>
        private static int _lastAddress = 0;
        /// <summary>
        /// Remember the current address in the XML file
        /// </summary>
        private static int _currentAddress = 0;
        /// <summary>
        /// Remember the current relay in the XML file.
        /// </summary>
        private static int _currentRelay = 0;
        #endregion
    }
}
