/*
 * Moves circuit settings between an XML file and a RALNONO-UIT controller over Modbus, in either
 * direction, on a background thread. A load reads the file into a DataSet typed by an XSD schema
 * and checks the device type. It then writes the setup row, and packs each circuit row into an
 * 84-register holding record plus optional 48-slot day schedules. A save reverses this: it scans
 * status registers for enabled circuits, reads each record back, unpacks it into DataSet rows and
 * writes the XML. Both directions share the static temperature mode, the static running flag, the
 * Comm port settings and the SensorModbus link. During a circuit transfer register 59 is held at 0
 * and coil 0 is set on loads, and every worker finishes through XML.OnFinished and closes the
 * ports.
 */
using System;
using System.Xml;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using AccsDatabase;
using AccsXmlIO;

namespace EltaRia
{
    /// <summary>
    /// Each instance owns one SensorModbus client and one XmlDataDocument. The running flag, the
    /// temperature mode and the whole-degree defaults are static, so they are shared by every
    /// instance. A transfer started from any instance therefore blocks new ones until it clears the
    /// flag, and the units set by a load carry over to later saves.
    /// </summary>
    class LoadDataSetXMLData
    {
        private const Boolean DEBUGOUT = false;

        /// <summary>
        /// A circuit's record starts at 1000 + (circuit − 1) × 120, so circuit 12 starts at 1000 +
        /// 11 × 120 = 2320. Both directions compute the address this way.
        /// </summary>
        private const short LOOP_HOLDING_REGISTER_OFFSET = 1000;
        /// <summary>
        /// Only the first PacketSize (84) registers of each 120-register record are written or
        /// read.
        /// </summary>
        private const short LOOP_HOLDING_REGISTER_REC_SIZE = 120;

        /// <summary>
        /// Set by the TempUnits column during a load and written back as °F or °C by a save. It is
        /// the unit of the whole-degree values in the file, and it is passed to every Helper
        /// temperature conversion in both directions.
        /// </summary>
        internal static tempUnits degreesMode = tempUnits.DegreesF;  //load from XML
        /// <summary>
        /// Set by the Load and Save starters before the thread starts, and cleared by the worker as
        /// its last step. While it is true, both starters return without doing anything and print
        /// no message.
        /// </summary>
        internal static bool bThreadRunning = false;

        /// <summary>
        /// One Modbus client per instance, used for every register and coil access. Port and device
        /// address are taken from Comm on each call.
        /// </summary>
        private SensorModbus sensorModbus;

        /// <summary>
        /// Path of the XSD that ParseSchema reads into the DataSet before each transfer. It is set
        /// once by the constructor.
        /// </summary>
        private string schemaPath;
        /// <summary>
        /// Recreated at the start of each worker run, so tables and rows from an earlier transfer
        /// never carry over.
        /// </summary>
        private XmlDataDocument myXmlDataDocument;

        /// <summary>
        /// Set by SaveRALNONO_UITXmlDocument before its thread starts, because the thread method
        /// takes no arguments.
        /// </summary>
        private string xmlSaveFileName = String.Empty;
        /// <summary>
        /// Set by LoadRALNONO_UITXmlDocument before its thread starts and read by the worker when
        /// it loads the file.
        /// </summary>
        private string xmlLoadFileName = String.Empty;

        //default temps in the current temperature units
        private static int maintainDefault, economyDefault, ambientDefault, ambientOverrideDefault;
        /// <summary>
        /// These and the line above are filled by SetInternalDefaults and read by ProcessLoopTable
        /// when a row's cell is empty. They are whole degrees in degreesMode, not raw tenths, so
        /// they go through the same conversion as values read from the file.
        /// </summary>
        private static int lowTempDefault, highTempDefault, highTempCutoutDefault, minAmbientTempDefault;
        private static int deadbandDefault;

        /// <summary>
        /// Worker for the current transfer. Each new start replaces it, and the worker aborts
        /// itself at the end.
        /// </summary>
        internal Thread backgroundThread;

        #region default temnperatures
        //These raw defaults are in tenths of a degree F.
        const int
        RAW_MAINTAIN_DEFAULT = 700,
        RAW_ECONOMY_DEFAULT = 900,
        RAW_AMBIENT_DEFAULT = 680,             //HWAT Ambient Temp
        TEMP_ALARM_FILTER_DEFAULT = 15,
        RAW_AMBIENT_OVERRIDE_DEFAULT = 550,
        RAW_LOW_TEMP_DEFAULT = 400,
        RAW_HIGH_TEMP_DEFAULT = 1300,
        RAW_DEADBAND_DEFAULT = 50,
        HIGH_CURRENT_ALARM_DEFAULT = 30,
        LOW_CURRENT_ALARM_DEFAULT = 5,
        RAW_MIN_AMBIENT_DEFAULT = -400,
        MIN_PIPE_SIZE_DEFAULT = 0,
        POWER_ADJUST_DEFAULT = 100,
        POWER_FACTOR_DEFAULT = 100,
        GROUND_FAULT_ALARM_DEFAULT = 20,
        GROUND_FAULT_TRIP_DEFAULT = 30,
        RAW_HIGH_TEMP_CUTOUT_DEFAULT = 200,
        POWER_CYCLE_INTERVAL_DEFAULT = 0,
        POWER_CYCLE_TIME_DEFAULT = 1536;
        #endregion

        #region Enumerations
        /// <summary>
        /// Register offsets within one circuit's record, except the three Schedule members, which
        /// are absolute holding-register addresses shared by all circuits. Offsets 0 to 39 hold the
        /// circuit ID, one character per register, so the first named field is at 40. PacketSize
        /// (84) is a count, not an offset: transfers cover offsets 0 to 83. RelayAddress and the
        /// RTD address members pack a device address in the high byte and a point number in the low
        /// byte.
        /// </summary>
        enum RALNONO_UIT_LoopHoldingRegister : ushort
        {
            RelayAddress = 40,
            CircuitEnable = 41,
            ControlMode = 42,
            FailSafeState = 43,
            GroundFaultAlarm = 44,
            GroundFaultTrip = 45,
            HWATCableType = 46,
            HWATVoltage = 47,
            HWATPipeType = 48,
            HWATPowerFactor = 49,
            HWATAmbientTemp = 50,
            SetpointMode = 51,
            TemperatureAlarmFilter = 52,
            TempControl = 53,
            SnowIceControlMode = 54,
            SnowIceManualOverride = 55,
            SnowIceManualOverrideState = 56,
            SnowIcePowerOffDelay = 57,
            MinAmbientTemp = 58,
            MinPipeSize = 59,
            PowerAdjust = 60,
            FloorHeatingAmbientOverride = 61,
            MaintainTemp = 62,
            EconomyTemp = 63,
            Deadband = 64,
            LowTempAlarm = 65,
            HighTempAlarm = 66,
            HighLimitCutOutTemp = 67,
            HighLimitCutOutEnable = 68,
            spare1 = 69,
            spare2 = 70,
            spare3 = 71,
            spare4 = 72,
            spare5 = 73,
            RTDAAddress = 74,
            RTDBAddress = 75,
            RTDCAddress = 76,
            RTDDAddress = 77,
            RTDAMode = 78,
            RTDBMode = 79,
            RTDCMode = 80,
            RTDDMode = 81,
            PowerCycleStart = 82,
            PowerCycleInterval = 83,
            PacketSize = 84,
            /// <summary>
            /// Writing a circuit number here selects the circuit the schedule registers refer to.
            /// ScheduleDay selects a day of week, and ScheduleData holds that day's 48 slots. A
            /// load writes all three in one 50-register write. A save selects the circuit once,
            /// then sets each day and reads its slots.
            /// </summary>
            ScheduleCircuit = 62000,
            ScheduleDay = 62001,
            ScheduleData = 62002
        };

        /// <summary>
        /// System setup holding-register addresses. Members without initializers count up from 0,
        /// and CircuitMapAccess is set to 59. Circuit transfers write 0 to CircuitMapAccess before
        /// the first circuit and 1 after the last.
        /// </summary>
        enum RALNONO_UIT_SystemSetup : short
        {
            TempAlarmTimeout = 0,
            GroundFaultAlarmTimeout,
            spare,
            CommAlarmTimeout,
            Relay1AlarmMask,
            Relay2AlarmMask,
            Relay3AlarmMask,
            ExternalStaggerStart,
            CircuitMapAccess = 59,
        };
        #endregion

        /// <summary>
        /// Fills the whole-degree defaults for the given unit. In the °C branch, each raw °F tenths
        /// constant goes through Helper.ConvertFtoC, then integer division by 10. C# integer
        /// division truncates toward zero, so −125 / 10 gives −12, not −13.
        /// </summary>
        internal static void SetInternalDefaults(tempUnits mode)
        {
            // The °F values are written out directly; each equals its RAW_ constant divided by 10,
            // for example 700 → 70 and 1300 → 130.
            if (mode == tempUnits.DegreesF)
            {
                maintainDefault = 70;
                economyDefault = 90;
                ambientDefault = 68;
                ambientOverrideDefault = 55;
                lowTempDefault = 40;
                highTempDefault = 130;
                highTempCutoutDefault = 20;
                minAmbientTempDefault = -40;
                deadbandDefault = 5;
            }
            else //degreesC
            {
                // The deadband line further down uses the same tenths but no offset: 50 × 5 / 9.0
                // = 27.8, which rounds to 28, and 28 / 10 = 2 whole °C.
                maintainDefault = (Helper.ConvertFtoC(RAW_MAINTAIN_DEFAULT) / 10);
                economyDefault = (Helper.ConvertFtoC(RAW_ECONOMY_DEFAULT) / 10);
                ambientDefault = (Helper.ConvertFtoC(RAW_AMBIENT_DEFAULT) / 10);
                ambientOverrideDefault = (Helper.ConvertFtoC(RAW_AMBIENT_OVERRIDE_DEFAULT) / 10);
                lowTempDefault = (Helper.ConvertFtoC(RAW_LOW_TEMP_DEFAULT) / 10);
                highTempDefault = (Helper.ConvertFtoC(RAW_HIGH_TEMP_DEFAULT) / 10);
                highTempCutoutDefault = (Helper.ConvertFtoC(RAW_HIGH_TEMP_CUTOUT_DEFAULT) / 10);
                minAmbientTempDefault = (Helper.ConvertFtoC(RAW_MIN_AMBIENT_DEFAULT) / 10);
                // The deadband is a difference, so it is converted without the 32-degree offset.
                deadbandDefault = ((int)Math.Round(RAW_DEADBAND_DEFAULT * 5 / 9.0) / 10);
            }
        }

        /// <summary>
        /// Creates the Modbus client and sets schemaPath to XMLSchemaUIT.xsd in the application's
        /// startup folder. The schema file is not read until a transfer runs.
        /// </summary>
        public LoadDataSetXMLData()
        {
            sensorModbus = new SensorModbus();

            schemaPath = Application.StartupPath + "\\XMLSchemaUIT.xsd";
        }

        /// <summary>
        /// Starts a load from xmlFileName on a background thread and returns at once. Progress and
        /// results arrive through Print.OutputMsg and XML.OnFinished. While a transfer is running,
        /// the call is ignored.
        /// </summary>
        public void LoadRALNONO_UITXmlDocument(string xmlFileName)
        {
            if (bThreadRunning == false)
            {
                // The name goes into a field because the thread method takes no arguments, so it
                // must be set before Start.
                xmlLoadFileName = xmlFileName;
                // The flag is set before the thread starts, so a second call made while this one
                // is starting up is refused.
                bThreadRunning = true;
                // BelowNormal priority keeps the long Modbus exchange behind the UI thread.
                backgroundThread = new Thread(LoadRALNONO_UITXmlDocumentThread);
                backgroundThread.Priority = ThreadPriority.BelowNormal;
                backgroundThread.Start();
            }
        }

        /// <summary>
        /// Worker for a load. It selects the port, reads the schema, loads the XML and confirms the
        /// device type. It then sends the setup row before the circuit rows, so degreesMode and the
        /// defaults are set before any temperature is converted. Failures here call
        /// XML.OnFinished(true); ProcessLoopTable makes that call itself on its own success and
        /// failure paths. The ports are closed and the flag cleared on every path out of the try.
        /// </summary>
        public void LoadRALNONO_UITXmlDocumentThread()
        {
            bool status = false;
            // The read fills three registers; only the first is examined.
            short[] buffer = new short[12];

            try
            {
                // The version line is printed before the port is chosen, so it appears even when
                // the port step fails.
                Print.OutputMsg(RALNONOConstants.Version + "\r\n");

                // When SetRALNONO_UITPort returns false, this level prints nothing and only calls
                // XML.OnFinished(true).
                if (Comm.SetRALNONO_UITPort() == true)
                {
                    myXmlDataDocument = new XmlDataDocument();
                    // With no resolver, the document does not fetch external resources such as
                    // DTDs or entities that the file names.
                    myXmlDataDocument.XmlResolver = null;

                    Print.OutputMsg("Loading XML schema." + "\r\n");
                    // The schema is put into the DataSet before Load, so loaded elements map onto
                    // the SetupData and circuit tables with their typed columns. A schema error is
                    // reported inside ParseSchema and does not stop this method.
                    ParseSchema(schemaPath);

                    Print.OutputMsg("Loading XML data. This may take a while. Please wait....." + "\r\n");
                    // Load throws on malformed XML; the catch below reports that as a corrupt
                    // file.
                    myXmlDataDocument.Load(xmlLoadFileName);

                    // Reads three registers starting at address 0. The first one identifies the
                    // device type.
                    status = sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 4, 0, 3, buffer);
                    if (status)
                    {
                        // A load requires exactly 784, while a save accepts 784 or higher.
                        if (buffer[0] == 784)
                        {
                            // This order is required: the setup table sets degreesMode and the
                            // defaults that ProcessLoopTable's conversions read.
                            ProcessUITSetupTable(myXmlDataDocument.DataSet);
                            ProcessLoopTable(myXmlDataDocument.DataSet);
                        }
                        else
                        {
                            // A wrong device type stops the load before anything is written to the
                            // controller.
                            Print.OutputMsg("Invalid Device type. Not a RALNONO-UIT." + "\r\n");

                            XML.OnFinished(true);
                        }
                    }
                    else
                    {
                        Print.OutputMsg("Could not connect to RALNONO-UIT. Circuit transmit aborted." + "\r\n");

                        XML.OnFinished(true);
                    }
                }
                else
                {
                    XML.OnFinished(true);
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here and is reported as a corrupt file. Sources include the
                // file, a Convert call or cast on a bad cell, an Enum.Parse, or a Modbus call.
                Print.OutputMsg("Error: XML file corrupt. Circuit transmit aborted." + "\r\n");
                Print.OutputMsg("Exception: " + ex.ToString() + "\r\n");

                XML.OnFinished(true);
            }

            // These calls sit outside the try, so the ports are closed after success and after
            // failure.
            SensorModbus.PortClose();
            TCPIPClient.CloseTCPIPPort();

            // The flag is cleared before Abort, so a new transfer can start. Abort on the running
            // thread raises a ThreadAbortException in it, so this is the worker's last action.
            bThreadRunning = false;
            backgroundThread.Abort();
        }

        /// <summary>
        /// Reads the XSD at xsdPath into the document's DataSet, creating its tables and columns.
        /// It requires myXmlDataDocument to exist. Errors are printed and reported with
        /// XML.OnFinished(true) but not rethrown. The reader is closed in the finally whether or
        /// not the read worked.
        /// </summary>
        public void ParseSchema(string xsdPath)
        {
            System.IO.StreamReader xmlStream = null;

            try
            {
                xmlStream = new System.IO.StreamReader(xsdPath);
                // ReadXmlSchema on a DataSet that already has tables would merge into them. Each
                // worker creates a new document first, so this always reads into an empty DataSet.
                myXmlDataDocument.DataSet.ReadXmlSchema(xmlStream);
            }
            catch (Exception ex)
            {
                Print.OutputMsg("Exception: " + ex.ToString() + "\r\n");

                XML.OnFinished(true);
            }
            finally
            {
                if (xmlStream != null)
                {
                    xmlStream.Close();
                }
            }
        }

        /// <summary>
        /// Sends one setup value, the external stagger start, to holding register 52. Every row is
        /// read, and each overwrites buffer[0], so the last row's value is sent. With no rows, no
        /// such column or an empty cell, 0 is sent. A TempUnits cell also changes the static
        /// degreesMode and the defaults.
        /// </summary>
        private void ProcessUITSetupTable(DataSet dataset)
        {
            short[] buffer = new short[256];

            DataTable table = dataset.Tables["SetupData"];

            foreach (DataRow row in table.Rows) //read the setup data in there is only 1 row
            {
                foreach (DataColumn col in table.Columns)
                {
                    switch (col.ColumnName)
                    {
                        case "TempUnits":
                            if (row[col] != DBNull.Value)
                            {
                                // Any text that contains an uppercase C, such as "°C", selects
                                // Celsius; "°F" or any other text selects Fahrenheit. A save
                                // writes "°F" or "°C", so the unit survives a save and reload.
                                if (row[col].ToString().IndexOf("C", 0) != -1)
                                {
                                    degreesMode = tempUnits.DegreesC;
                                }
                                else
                                {
                                    degreesMode = tempUnits.DegreesF;
                                }

                                // This is the one call to SetInternalDefaults in this class, and
                                // it runs only when TempUnits has a value.
                                SetInternalDefaults(degreesMode);
                            }
                            break;

                        case "ExternalStaggerStart": //value between 0 and 255
                            short stagger = 0;
                            if (row[col] != DBNull.Value)
                            {
                                // Convert.ToUInt16 throws for negative values or values above
                                // 65535, and the worker's catch reports that as a corrupt file. A
                                // value such as 255 is unchanged by the cast to short.
                                stagger = (short)Convert.ToUInt16(row[col]);
                            }
                            buffer[0] = stagger;
                            break;
                    }
                }
            }

            //external stagger start register
            sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, 52, 1, buffer);
        }

        /// <summary>
        /// Sends every circuit row to the controller. It first reads the host port units into
        /// SensorModbus, then writes 0 to register 59 and sets coil 0. After the last row it
        /// reports the count, calls XML.OnFinished(false), clears coil 0 and writes 1 to register
        /// 59. Columns are handled in the table's column order, which the schema fixes. Several
        /// cases read values left by earlier columns: relay address before number, mode before
        /// schedules, hour before minute.
        /// </summary>
        private void ProcessLoopTable(DataSet dataset)
        {
            int k = 0;
            int loopSavedCount = 0;
            short[] buffer = new short[256];

            // Strings.CircuitData names the circuit table that ParseSchema created from the
            // schema.
            DataTable table = dataset.Tables[Strings.CircuitData];

            //Get the host port temperature units
            if (sensorModbus.GetModbusCoils(Comm.commPort, Comm.modbusAddress, 1, 4, 1, buffer))
            {
                // Coil bit 0 of the read selects the host port units. This updates shared state in
                // SensorModbus. Helper's temperature conversions read it.
                if ((buffer[0] & 1) != 0)
                {
                    SensorModbus.hostPortUnits = tempUnits.DegreesC;
                }
                else
                {
                    SensorModbus.hostPortUnits = tempUnits.DegreesF;
                }
            }

            //turn XML mode indicator on
            buffer[0] = 0;
            // Written before any circuit; both normal exits of this method write 1 back.
            sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_SystemSetup.CircuitMapAccess, 1, buffer);
            // Coil 0 stays set for the whole transfer; both the failure return and the normal end
            // clear it.
            sensorModbus.SetDeviceCoil(Comm.commPort, Comm.modbusAddress, 0, true);

            // circuitRecord and scheduleTable are fresh for each row, so fields with no column
            // are sent as 0.
            foreach (DataRow row in table.Rows)
            {
                short[] circuitRecord = new short[256];
                short[] scheduleTable = new short[256];
                // registerAddress and circuitNumber stay 0 until the RelayNumber column is seen.
                // An ID default or message produced before then shows circuit 0.
                short registerAddress = 0;
                short circuitNumber = 0;
                RALNONOConstants.RALNONOControlModes controlMode = RALNONOConstants.RALNONOControlModes.NoMode;
                Boolean skipItem = false;
                // relayAddress must already hold this row's address when RelayNumber is handled,
                // because the circuit number is computed from both.
                short relayAddress = 0, relayNumber = 0;
                short cableType = 0;
                bool status = false;
                // circuitWritten is set when the record goes out early, ahead of a schedule.
                // missingEnableCount counts empty CircuitEnable and CircuitControl cells.
                bool circuitWritten = false;
                int missingEnableCount = 0;

                foreach (DataColumn col in table.Columns)
                {
                    // These are reset for each column, so a case that finds an empty cell and sets
                    // no default writes 0.
                    short value = 0;
                    int temperatureInt = 0;
                    int index;

                    switch (col.ColumnName)
                    {
                        // The device address goes into the high byte, keeping any low byte already
                        // set by RelayNumber. An address of 0, or an empty cell, drops the row.
                        case "RelayAddress":
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            // Clears the high byte before the add. With address 3 and number 2 the
                            // register becomes 0x0302, which is 770.
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RelayAddress] &= 0xFF;
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RelayAddress] += (short)(value << 8);
                            relayAddress = value;
                            if (value == 0)
                            {
                                skipItem = true;
                            }
                            break;

                        // The number goes into the low byte. The mask −256 is 0xFF00 in 16 bits,
                        // so the address byte is kept. A number of 0, or an empty cell, drops the
                        // row.
                        case "RelayNumber":
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RelayAddress] &= -256;
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RelayAddress] += (short)(value & 0xFF);
                            relayNumber = value;

                            //each relay device holds 5 circuits
                            circuitNumber = (short)((relayAddress - 1) * 5 + relayNumber);
                            // Address 3, number 2 gives circuit (3 − 1) × 5 + 2 = 12, and record
                            // address 1000 + 11 × 120 = 2320.
                            registerAddress = (short)(circuitNumber - 1);
                            registerAddress = (short)(registerAddress * LOOP_HOLDING_REGISTER_REC_SIZE + LOOP_HOLDING_REGISTER_OFFSET);
                            // Pre-fills the circuit selector for any schedule column that comes
                            // later in this row.
                            scheduleTable[0] = circuitNumber;
                            if (value == 0)
                            {
                                skipItem = true;
                            }
                            break;

                        // Both column names fill CircuitEnable. The row is dropped only after two
                        // empty cells, that is, when both columns exist and both are empty. Text
                        // other than the four listed leaves 0, the same code as Disable.
                        case "CircuitEnable":
                        case "CircuitControl":
                            if (row[col] == DBNull.Value)
                            {
                                missingEnableCount++;
                                if (missingEnableCount == 2)
                                {
                                    Print.OutputMsg("Circuit " + circuitNumber + " Missing Circuit Enable, Circuit record ignored.\r\n");
                                    skipItem = true;
                                }
                                break;
                            }
                            // The cast assumes the schema types this column as text. Any other
                            // type throws here and ends the load in the worker's catch.
                            switch ((string)row[col])
                            {
                                case "Disable":
                                    value = 0;
                                    break;
                                case "Enable":
                                    value = 1;
                                    break;
                                case "Force Off":
                                    value = 2;
                                    break;
                                case "Force On":
                                    value = 3;
                                    break;
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.CircuitEnable] = value;
                            break;

                        // Offsets 0 to 39 take the ID, one character per register, padded with
                        // spaces to 40. Longer text is cut after its 40th character. An empty or
                        // missing ID becomes "ID " plus circuitNumber as it stands at this column,
                        // for example "ID 12".
                        case "ID":
                            char[] idChars = ("ID " + circuitNumber).PadRight(40, ' ').ToCharArray();
                            if (row[col] != DBNull.Value && (string)row[col] != "")
                            {
                                idChars = row[col].ToString().PadRight(40, ' ').ToCharArray();
                            }
                            for (k = 0; k < 40; k++)
                            {
                                circuitRecord[k] = (short)idChars[k];
                            }
                            break;

                        // An empty or missing mode drops the row. Each name maps to a
                        // RALNONOControlModes value, and an unlisted name leaves 0. Unassigned
                        // also sets CircuitEnable to 0, unless an enable column later in the order
                        // writes it again.
                        case "ControlMode":
                            if (row[col] == DBNull.Value || (string)row[col] == string.Empty)
                            {
                                Print.OutputMsg("Circuit " + circuitNumber + " Missing Circuit Control Mode, Loop record ignored\r\n");
                                skipItem = true;
                                break;
                            }
                            // Clears the low four bits before the add. The record is new for each
                            // row, so the register is 0 before this.
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.ControlMode] &= -16;
                            switch ((string)row[col])
                            {
                                case "Unassigned":
                                    value = (short)RALNONOConstants.RALNONOControlModes.Unassigned;
                                    circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.CircuitEnable] = 0;
                                    break;
                                case "HWAT":
                                    value = (short)RALNONOConstants.RALNONOControlModes.HWAT;
                                    break;
                                case "Frost Heave":
                                    value = (short)RALNONOConstants.RALNONOControlModes.FrostHeave;
                                    break;
                                case "Floor Heating":
                                    value = (short)RALNONOConstants.RALNONOControlModes.FloorHeating;
                                    break;
                                case "Pipe Freeze":
                                    value = (short)RALNONOConstants.RALNONOControlModes.PipeFreeze;
                                    break;
                                case "Fuel Oil":
                                    value = (short)RALNONOConstants.RALNONOControlModes.FuelOil;
                                    break;
                                case "Greasy Waste":
                                    value = (short)RALNONOConstants.RALNONOControlModes.GreasyWaste;
                                    break;
                                case "Roof and Gutter":
                                    value = (short)RALNONOConstants.RALNONOControlModes.RoofNGutter;
                                    break;
                                case "Snow Melting":
                                    value = (short)RALNONOConstants.RALNONOControlModes.SnowMelting;
                                    break;
                                case "Temp Monitor":
                                    value = (short)RALNONOConstants.RALNONOControlModes.TempMonitor;
                                    break;
                            }
                            // controlMode keeps the full mode for the schedule columns and
                            // SetSchedule; the register receives only its low four bits.
                            controlMode = (RALNONOConstants.RALNONOControlModes)value;
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.ControlMode] += (short)(value & 0x0F);
                            break;

                        // "Power On" gives 1. "Power Off", an empty cell or any other text gives
                        // 0.
                        case "FailSafeEnable":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Power On":
                                        value = 1;
                                        break;
                                    case "Power Off":
                                        value = 0;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.FailSafeState] = value;
                            break;

                        case "RTDAAddress":
                        case "RTDBAddress":
                        case "RTDCAddress":
                        case "RTDDAddress":
                            // The fourth character of the column name picks the RTD slot: 'A'
                            // gives 74, and 'C' gives 74 + 2 = 76. The address goes into the high
                            // byte, as in the relay register.
                            index = (int)RALNONO_UIT_LoopHoldingRegister.RTDAAddress + (col.ColumnName[3] - 'A');
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[index] &= 0xFF;
                            circuitRecord[index] += (short)(value << 8);
                            break;

                        // Same slot choice as the address columns. The number replaces only the
                        // low byte, so the Address and Number columns may come in either order.
                        case "RTDANumber":
                        case "RTDBNumber":
                        case "RTDCNumber":
                        case "RTDDNumber":
                            index = (int)RALNONO_UIT_LoopHoldingRegister.RTDAAddress + (col.ColumnName[3] - 'A');
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[index] &= -256;
                            circuitRecord[index] += (short)(value & 0xFF);
                            break;

                        // The slot comes from the fourth character, counted from RTDAMode (78). A
                        // cell with unlisted text defaults to line control, and an empty cell
                        // writes 0. Both "Ambient" and "Ambient Control" give ambient control.
                        case "RTDATempMode":
                        case "RTDBTempMode":
                        case "RTDCTempMode":
                        case "RTDDTempMode":
                            index = (int)RALNONO_UIT_LoopHoldingRegister.RTDAMode + (col.ColumnName[3] - 'A');
                            if (row[col] != DBNull.Value)
                            {
                                value = (short)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL;
                                switch ((string)row[col])
                                {
                                    case "Ambient":
                                    case "Ambient Control":
                                        value = (short)RALNONOConstants.RTDTempModes.RTD_AMBIENT_CONTROL;
                                        break;
                                    case "Ambient Monitor":
                                        value = (short)RALNONOConstants.RTDTempModes.RTD_AMBIENT_MONITOR;
                                        break;
                                    case "Line Control":
                                        value = (short)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL;
                                        break;
                                    case "Line Monitor":
                                        value = (short)RALNONOConstants.RTDTempModes.RTD_LINE_MONITOR;
                                        break;
                                    case "External Control":
                                        value = (short)RALNONOConstants.RTDTempModes.RTD_EXT_CONTROL;
                                        break;
                                }
                            }
                            circuitRecord[index] = value;
                            break;

                        // Both names write the MaintainTemp register, so when both have values the
                        // later column wins. An empty cell writes nothing and leaves 0, because
                        // this case has no default.
                        case "MaintainTemp":
                        case "AmbientControlRangeMax":
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                                // Converts whole degrees in degreesMode to the controller's tenths
                                // of a degree in the host port's units.
                                temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                                circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MaintainTemp] = (short)temperatureInt;
                            }
                            break;

                        // An empty cell uses economyDefault, which is already in degreesMode.
                        // Defaults and file values therefore take the same conversion.
                        case "EconomyTemp":
                            temperatureInt = economyDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.EconomyTemp] = (short)temperatureInt;
                            break;

                        // The deadband has its own conversion because it is a difference with no
                        // offset. An empty cell uses deadbandDefault, and Convert.ToInt16 throws
                        // for values outside −32768 to 32767.
                        case "DeadBand":
                            value = (short)deadbandDefault;
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            value = (short)Helper.ConvertDeadbandToRawTemp(value, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.Deadband] = value;
                            break;

                        // Same pattern as EconomyTemp, with highTempDefault for an empty cell.
                        case "HighTempAlarm":
                            temperatureInt = highTempDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighTempAlarm] = (short)temperatureInt;
                            break;

                        // Same pattern, with lowTempDefault for an empty cell.
                        case "LowTempAlarm":
                            temperatureInt = lowTempDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.LowTempAlarm] = (short)temperatureInt;
                            break;

                        // "Enable" gives 1. "Disable", an empty cell or any other text gives 0.
                        case "HighLimitCutOutEnable":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Enable":
                                        value = 1;
                                        break;
                                    case "Disable":
                                        value = 0;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighLimitCutOutEnable] = value;
                            break;

                        // Same pattern as the other temperatures, with highTempCutoutDefault for
                        // an empty cell.
                        case "HighLimitCutOutTemp":
                            temperatureInt = highTempCutoutDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighLimitCutOutTemp] = (short)temperatureInt;
                            break;

                        // Sent unconverted, with 15 for an empty cell. Values from 32768 to 65535
                        // keep their 16 bits in the short, so 65535 is stored as −1 and reads back
                        // as 65535 on a save.
                        case "TemperatureAlarmFilter":
                            value = TEMP_ALARM_FILTER_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                value = (short)Convert.ToUInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.TemperatureAlarmFilter] = value;
                            break;

                        // The file holds whole units and the register holds tenths, so 20 becomes
                        // 200. The default is 20, and a save divides by 10.
                        case "GroundFaultCurrentAlarm":
                            temperatureInt = GROUND_FAULT_ALARM_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.GroundFaultAlarm] = (short)(temperatureInt * 10);
                            break;

                        // Same tenths scaling as the alarm: the default 30 is sent as 300.
                        case "GroundFaultTripAlarm":
                            temperatureInt = GROUND_FAULT_TRIP_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.GroundFaultTrip] = (short)(temperatureInt * 10);
                            break;

                        // Both names write MinAmbientTemp, and an empty cell writes nothing. A
                        // save writes Roof and Gutter circuits back under the AmbientControlRange
                        // names as well.
                        case "PASCMinAmbientTemp":
                        case "AmbientControlRangeMin":
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                                temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                                circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MinAmbientTemp] = (short)temperatureInt;
                            }
                            break;

                        // An empty cell or unlisted text leaves MIN_PIPE_SIZE_DEFAULT, which is 0.
                        case "PASCMinPipeSize":
                            value = MIN_PIPE_SIZE_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "0.5 Inch":
                                        value = (short)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZEhalfinch;
                                        break;
                                    case "1.0 Inch":
                                        value = (short)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZEoneinch;
                                        break;
                                    case "2.0+ Inches":
                                        value = (short)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZE2PlusInch;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MinPipeSize] = value;
                            break;

                        // Sent unconverted, with 100 for an empty cell.
                        case "PASCPowerAdjust":
                            value = POWER_ADJUST_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerAdjust] = value;
                            break;

                        // Both the long and the short cable names are accepted, and a save writes
                        // the short ones. cableType is updated only when the cell has a value.
                        // SetSchedule uses it to turn high slots into maintain for Y2 cable.
                        case "HWATCableType":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "HWAT_Y2":
                                    case "Y2":
                                        value = (short)RALNONOConstants.CableTypes.Y2;
                                        break;
                                    case "HWAT_R2":
                                    case "R2":
                                        value = (short)RALNONOConstants.CableTypes.R2;
                                        break;
                                }
                                cableType = value;
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATCableType] = value;
                            break;

                        // Both column names fill the same register, and an empty cell writes
                        // nothing. A save always writes the Voltage column.
                        case "Voltage":
                        case "HWATVoltage":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "208V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE208;
                                        break;
                                    case "240V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE240;
                                        break;
                                    case "277V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE277;
                                        break;
                                    case "120V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE120;
                                        break;
                                    case "480V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE480;
                                        break;
                                    case "600V":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE600;
                                        break;
                                    case "480V-3Phase":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE480V3;
                                        break;
                                    case "600V-3Phase":
                                        value = (short)RALNONOConstants.Voltages.HWATVOLTAGE600V3;
                                        break;
                                }
                                circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATVoltage] = value;
                            }
                            break;

                        // An empty cell or unlisted text writes 0.
                        case "HWATPipeType":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Metal":
                                        value = (short)RALNONOConstants.HWATPipeTypes.HWATPIPEMETALLIC;
                                        break;
                                    case "Plastic":
                                        value = (short)RALNONOConstants.HWATPipeTypes.HWATPIPEPLASTIC;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATPipeType] = value;
                            break;

                        // An empty cell uses ambientDefault, then the value gets the usual
                        // temperature conversion.
                        case "HWATAmbientTemp":
                            temperatureInt = ambientDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATAmbientTemp] = (short)temperatureInt;
                            break;

                        // Sent unconverted, with 100 for an empty cell.
                        case "HWATPowerFactor":
                            value = POWER_FACTOR_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATPowerFactor] = value;
                            break;

                        // An empty cell or unlisted text writes 0.
                        case "TempControl":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Ambient":
                                        value = (short)RALNONOConstants.ControlTypes.AMBIENTCONTROL;
                                        break;
                                    case "Line":
                                        value = (short)RALNONOConstants.ControlTypes.LINECONTROL;
                                        break;
                                    case "PASC":
                                        value = (short)RALNONOConstants.ControlTypes.PASC;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.TempControl] = value;
                            break;

                        // An empty cell or unlisted text writes 0.
                        case "SetpointMode":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Constant":
                                        value = (short)RALNONOConstants.Setpoints.CONSTANT;
                                        break;
                                    case "Variable":
                                        value = (short)RALNONOConstants.Setpoints.VARIABLE;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SetpointMode] = value;
                            break;

                        // Stored in the FloorHeatingAmbientOverride register, with
                        // ambientOverrideDefault for an empty cell.
                        case "AmbientOverride":
                            temperatureInt = ambientOverrideDefault;
                            if (row[col] != DBNull.Value)
                            {
                                temperatureInt = Convert.ToInt32(row[col]);
                            }
                            temperatureInt = Helper.ConvertToRawTemp(temperatureInt, degreesMode);
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.FloorHeatingAmbientOverride] = (short)temperatureInt;
                            break;

                        // An empty cell or unlisted text writes 0.
                        case "SnowIceControl":
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Ambient Temp":
                                        value = (short)RALNONOConstants.SnowModes.AMBIENTTEMP;
                                        break;
                                    case "Surface Temp":
                                        value = (short)RALNONOConstants.SnowModes.SURFACETEMP;
                                        break;
                                    case "External Device":
                                        value = (short)RALNONOConstants.SnowModes.EXTERNALDEVICE;
                                        break;
                                    case "Bracketed Ambient":
                                        value = (short)RALNONOConstants.SnowModes.BRACKETEDAMBIENT;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SnowIceControlMode] = value;
                            break;

                        // Sent unconverted, with 0 for an empty cell.
                        case "PowerOffDelay":
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SnowIcePowerOffDelay] = value;
                            break;

                        case "PowerCycleStartTimeHour":
                            // The default of 1536 (0x600) is the packed 06:00, so its hour is
                            // the high byte.
                            value = POWER_CYCLE_TIME_DEFAULT >> 8;
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            // The hour goes in the high byte, and the low byte ends up clear here.
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleStart] = (short)(value << 8);
                            break;

                        // The minute replaces only the low byte, so the hour column must come
                        // first; otherwise the hour case rewrites the register and clears the
                        // minute. Hour 6 and minute 30 give 0x061E, which is 1566. An empty minute
                        // gives 0.
                        case "PowerCycleStartTimeMinute":
                            if (row[col] != DBNull.Value)
                            {
                                value = Convert.ToInt16(row[col]);
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleStart] &= -256;
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleStart] += (short)(value & 0xFF);
                            break;

                        // An empty cell or unlisted text leaves POWER_CYCLE_INTERVAL_DEFAULT,
                        // which is 0.
                        case "PowerCycleTestInterval":
                            value = POWER_CYCLE_INTERVAL_DEFAULT;
                            if (row[col] != DBNull.Value)
                            {
                                switch ((string)row[col])
                                {
                                    case "Never":
                                        value = (short)RALNONOConstants.PowerCyclePeriods.NONE;
                                        break;
                                    case "Daily":
                                        value = (short)RALNONOConstants.PowerCyclePeriods.DAILY;
                                        break;
                                    case "Weekly":
                                        value = (short)RALNONOConstants.PowerCyclePeriods.WEEKLY;
                                        break;
                                    case "Monthly":
                                        value = (short)RALNONOConstants.PowerCyclePeriods.MONTHLY;
                                        break;
                                }
                            }
                            circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleInterval] = value;
                            break;

                        case "ScheduleSunday":
                        case "ScheduleMonday":
                        case "ScheduleTuesday":
                        case "ScheduleWednesday":
                        case "ScheduleThursday":
                        case "ScheduleFriday":
                        case "ScheduleSaturday":
                            //schedules only apply to HWAT, Frost Heave, Floor Heating and Greasy Waste
                            if (row[col] != DBNull.Value
                                && (controlMode == RALNONOConstants.RALNONOControlModes.HWAT
                                || controlMode == RALNONOConstants.RALNONOControlModes.FrostHeave
                                || controlMode == RALNONOConstants.RALNONOControlModes.FloorHeating
                                || controlMode == RALNONOConstants.RALNONOControlModes.GreasyWaste))
                            {
                                //the circuit must exist before its schedule is written
                                if (!circuitWritten)
                                {
                                    // The record is sent as filled by the columns handled so far.
                                    // After a success, the record write after the column loop is
                                    // skipped.
                                    status = sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, registerAddress,
                                        (int)RALNONO_UIT_LoopHoldingRegister.PacketSize, circuitRecord);
                                    // A refused record is tried again, and finally below.
                                    if (status)
                                    {
                                        circuitWritten = true;
                                    }
                                }

                                // The day comes from the column name: "ScheduleWednesday" without
                                // "Schedule" parses to DayOfWeek.Wednesday, which is 3.
                                // scheduleTable then holds the circuit, the day and 48 slots, sent
                                // as 50 registers from 62000. One write therefore selects circuit
                                // and day and stores the slots. status keeps the result of the
                                // last such write.
                                scheduleTable[1] = (short)(DayOfWeek)Enum.Parse(typeof(DayOfWeek), col.ColumnName.Substring("Schedule".Length));
                                SetSchedule(scheduleTable, (string)row[col], (short)controlMode, cableType);
                                //circuit, day and 48 half hour entries
                                status = sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_LoopHoldingRegister.ScheduleCircuit, 50, scheduleTable);
                            }
                            break;
                    }

                    // A skip condition ends the column loop at once. The row's remaining columns
                    // are not read and the row is not sent.
                    if (skipItem)
                    {
                        break;
                    }
                }

                if (!skipItem)
                {
                    //an address needs both a device address and a number
                    foreach (RALNONO_UIT_LoopHoldingRegister address in new RALNONO_UIT_LoopHoldingRegister[] {
                        RALNONO_UIT_LoopHoldingRegister.RelayAddress,
                        RALNONO_UIT_LoopHoldingRegister.RTDAAddress,
                        RALNONO_UIT_LoopHoldingRegister.RTDBAddress,
                        RALNONO_UIT_LoopHoldingRegister.RTDCAddress,
                        RALNONO_UIT_LoopHoldingRegister.RTDDAddress })
                    {
                        // HighByte and LowByte split the register. If either part is 0 the whole
                        // register is cleared, so address 4 with number 0 (0x0400) becomes 0.
                        if (Helper.HighByte((ushort)circuitRecord[(int)address]) == 0
                            || Helper.LowByte((ushort)circuitRecord[(int)address]) == 0)
                        {
                            circuitRecord[(int)address] = 0;
                        }
                    }

                    // Skipped when the record already went out ahead of a schedule; status then
                    // holds the last schedule write's result.
                    if (!circuitWritten)
                    {
                        status = sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, registerAddress,
                            (int)RALNONO_UIT_LoopHoldingRegister.PacketSize, circuitRecord);
                    }

                    // A failed write ends the whole load, so no later row is sent.
                    if (!status)
                    {
                        // Device address 100 is shown as a TM circuit, using relayNumber as an
                        // index into RALNONOConstants.TM.
                        if (relayAddress != Constants.TMDeviceNumber)
                        {
                            Print.OutputMsg("Circuit " + relayAddress + "-" + relayNumber + " Modbus write fail. Circuit transmit aborted.\r\n");
                        }
                        else
                        {
                            Print.OutputMsg("TM-" + RALNONOConstants.TM[relayNumber].ToString() + " Modbus write fail.\r\n");
                        }

                        // On failure the coil and register 59 are restored, as at the end, before
                        // the function returns.
                        XML.OnFinished(true);
                        sensorModbus.SetDeviceCoil(Comm.commPort, Comm.modbusAddress, 0, false);
                        buffer[0] = 1;
                        sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_SystemSetup.CircuitMapAccess, 1, buffer);
                        return;
                    }

                    if (relayAddress != Constants.TMDeviceNumber)
                    {
                        Print.OutputMsg("Circuit " + relayAddress + "-" + relayNumber + " Modbus write complete.\r\n");
                    }
                    else
                    {
                        Print.OutputMsg("TM-" + RALNONOConstants.TM[relayNumber].ToString() + " Modbus write complete.\r\n");
                    }

                    // Counts rows written. Dropped rows are not counted, and they print a message
                    // only when a missing enable or mode caused the drop.
                    loopSavedCount++;
                    // Sleep(0) gives up the rest of the time slice, so other ready threads can run
                    // between circuits.
                    Thread.Sleep(0);
                }
            }

            // Reached after the last row. Dropped rows do not turn this into a failure.
            Print.OutputMsg(loopSavedCount + " circuits transmitted.\r\n");
            // OnFinished(false) runs before coil 0 and register 59 are restored.
            XML.OnFinished(false);

            sensorModbus.SetDeviceCoil(Comm.commPort, Comm.modbusAddress, 0, false);

            //turn XML mode indicator off
            buffer[0] = 1;
            sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_SystemSetup.CircuitMapAccess, 1, buffer);
        }

        /// <summary>
        /// Fills scheduleMessage[2] to [49] with one code per slot from str, leaving [0] and [1] as
        /// the caller set them. The codes are off 0, economy 1, maintain 2 and high 3. Digits and
        /// letters in either case are accepted, and any other character means maintain. Short text
        /// is padded with 'M', and only the first 48 characters are used: "OOE" gives 0, 0, 1 and
        /// then 45 slots of 2.
        /// </summary>
        public void SetSchedule(short[] scheduleMessage, string str, short controlMode, short cableType)
        {
            char[] item = null;
            int m;

            if (str != String.Empty && str != "")    //has schedule 
            {
                // Padding to 48 guarantees that the loop below can index 0 to 47.
                item = str.PadRight(48, 'M').ToCharArray();
            }
            else            //default to maintained
            {
                // An empty schedule string gives 48 maintain slots.
                item = new char[48];

                for (m = 0; m < 48; m++)
                {
                    item[m] = 'M';
                }
            }

            for (m = 0; m < 48; m++)
            {
                switch (item[m])
                {
                    case '0':
                    case 'O':
                    case 'o':      //off
                        scheduleMessage[m + 2] = 0;
                        break;

                    case '1':
                    case 'E':
                    case 'e':   //economy
                        scheduleMessage[m + 2] = 1;
                        break;

                    case '2':
                    case 'M':
                    case 'm':   //maintain
                        scheduleMessage[m + 2] = 2;
                        break;

                    case '3':
                    case 'H':
                    case 'h':   //high (thaw)
                        scheduleMessage[m + 2] = 3;
                        // For an HWAT circuit with Y2 cable, a high slot is sent as 2 (maintain)
                        // instead of 3. Other modes and cables keep 3.
                        if (controlMode == (short)RALNONOConstants.RALNONOControlModes.HWAT
                            && cableType == (short)RALNONOConstants.CableTypes.Y2)
                        {
                            scheduleMessage[m + 2] = 2;
                        }
                        break;

                    // Unrecognized characters, such as spaces, become maintain, matching the 'M'
                    // padding.
                    default:
                        scheduleMessage[m + 2] = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Starts a save to xmlFileName on a background thread. The call is ignored when the name
        /// is empty or a transfer is running, and it shows no message.
        /// </summary>
        public void SaveRALNONO_UITXmlDocument(string xmlFileName)
        {
            if ((xmlFileName != string.Empty) && (bThreadRunning == false))
            {
                xmlSaveFileName = xmlFileName;
                bThreadRunning = true;
                backgroundThread = new Thread(SaveRALNONO_UITXmlDocumentThread);
                backgroundThread.Priority = ThreadPriority.BelowNormal;
                backgroundThread.Start();
            }
        }

        /// <summary>
        /// Worker for a save. It selects the port, reads the schema into a new document and checks
        /// that the device type is 784 or higher. It then fills SetupData and the circuit rows, and
        /// writes the DataSet to the file without the schema. The flag given to XML.OnFinished is
        /// false only after SaveLoopTable finished its full scan; otherwise it is true. Ports and
        /// the running flag are handled as in the load worker.
        /// </summary>
        public void SaveRALNONO_UITXmlDocumentThread()
        {
            bool status = false;
            // Starts true, so every path that skips SaveLoopTable reports true to XML.OnFinished.
            bool writeFile = true;
            short[] buffer = new short[12];

            try
            {
                Print.OutputMsg(RALNONOConstants.Version + "\r\n");

                if (Comm.SetRALNONO_UITPort() == true)
                {
                    myXmlDataDocument = new XmlDataDocument();

                    Print.OutputMsg("Loading XML schema." + "\r\n");
                    ParseSchema(schemaPath);

                    Print.OutputMsg("Saving XML data. This may take a while. Please wait....." + "\r\n");

                    // Reads the same three registers as the load check. A failed read prints
                    // nothing here and leaves writeFile true.
                    status = sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 4, 0, 3, buffer);
                    if (status)
                    {
                        // Any device type of 784 or above is accepted for a save.
                        if (buffer[0] >= 784)
                        {
                            SaveRALNONO_UITSetupTable(myXmlDataDocument.DataSet);
                            writeFile = SaveLoopTable(myXmlDataDocument.DataSet);
                            // Runs after SaveLoopTable returns, whether it finished or stopped
                            // early, and writes whatever rows it had added. IgnoreSchema leaves
                            // the schema out of the file.
                            myXmlDataDocument.DataSet.WriteXml(xmlSaveFileName, XmlWriteMode.IgnoreSchema);
                        }
                        else
                        {
                            Print.OutputMsg("Invalid Device type. Not a RALNONO-UIT." + "\r\n");
                        }
                    }
                }
                else
                {
                    Print.OutputMsg("Could not connect to RALNONO-UIT. Circuit data save aborted." + "\r\n");
                }

                // On the success path this is the only OnFinished call, and it carries
                // SaveLoopTable's result.
                XML.OnFinished(writeFile);
            }
            catch (Exception ex)
            {
                Print.OutputMsg("Exception: " + ex.ToString());

                XML.OnFinished(true);
            }

            SensorModbus.PortClose();
            TCPIPClient.CloseTCPIPPort();

            bThreadRunning = false;
            backgroundThread.Abort();
        }

        /// <summary>
        /// Adds the single SetupData row. TempUnits comes from the current degreesMode, which is
        /// the unit of the last loaded file or the °F start value. ExternalStaggerStart comes from
        /// holding register 52, and if that read fails the column stays empty.
        /// </summary>
        private void SaveRALNONO_UITSetupTable(DataSet dataset)
        {
            short[] buffer = new short[256];

            DataRow row;
            DataTable table = dataset.Tables["SetupData"];

            // NewRow gives a row with the schema's columns; it joins the table only at Rows.Add.
            row = table.NewRow();

            //temperature mode F or C
            if (degreesMode == tempUnits.DegreesF)
            {
                row["TempUnits"] = "°F";
            }
            else
            {
                row["TempUnits"] = "°C";
            }

            //external stagger start
            if (sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 3, 52, 1, buffer))
            {
                row["ExternalStaggerStart"] = buffer[0].ToString();
            }

            table.Rows.Add(row);
        }

        /// <summary>
        /// Rebuilds the circuit rows from the controller. Circuits 1 to 500 are scanned in 50
        /// blocks of ten. For each block, the status registers at 10000 + i × 80 (8 per circuit)
        /// are read. Each circuit whose first status register has a non-zero high byte gets its
        /// 84-register record read and unpacked into a row. Returns false after the full scan and
        /// true when a read fails; rows added before the failure stay in the table.
        /// </summary>
        private Boolean SaveLoopTable(DataSet dataset)
        {
            DataTable table = dataset.Tables[Strings.CircuitData];

            DataRow row;
            int i = 0;
            short[] buffer = new short[256];
            // Reused for every circuit. Each read overwrites offsets 0 to 83, which cover every
            // field unpacked below.
            short[] circuitRecord = new short[256];
            short[] scheduleTable = new short[256];

            bool status = false;
            short packedRelayAddress = 0;
            int relayAddress = 0;
            int relayNumber = 0;
            short controlMode = 0;
            int loopSavedCount = 0;
            int circuitNumber = 1;
            int lastCircuit = 0;

            //turn XML mode indicator on
            buffer[0] = 0;
            sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_SystemSetup.CircuitMapAccess, 1, buffer);

            //Read all the RALNONO-UIT loop status registers
            //step through them in packets of 10 circuits

            for (i = 0; i < 50; i++)
            {
                Thread.Sleep(0);


                // lastCircuit is the block's last circuit: block 0 covers 1 to 10, and the last
                // block, i = 49, covers 491 to 500.
                lastCircuit = circuitNumber + 9;
                Int32 registerCount = 80;
                if (lastCircuit > 500)
                {
                    lastCircuit = 500;  //check Temp Monitor circuits
                    registerCount = 40;
                }

                //Get the host port temperature units

                if (sensorModbus.GetModbusCoils(Comm.commPort, Comm.modbusAddress, 1, 4, 1, buffer))
                {
                    // The units are refreshed before each block, so every conversion in the block
                    // reads current host units.
                    if ((buffer[0] & 1) != 0)
                    {
                        SensorModbus.hostPortUnits = tempUnits.DegreesC;
                    }
                    else
                    {
                        SensorModbus.hostPortUnits = tempUnits.DegreesF;
                    }
                }

                // 80 registers is 10 circuits × 8; block 3 starts at 10000 + 240 = 10240.
                status = sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 4,
                    10000 + (i * 80), registerCount, buffer);
                if (status)
                {
                    // Device range for the progress message: circuit 11 gives 11 / 5 + 1 = 3, and
                    // lastCircuit 20 gives 20 / 5 = 4.
                    int firstDevice = circuitNumber / 5 + 1;
                    int lastDevice = lastCircuit / 5;
                    if (lastCircuit == 500)
                    {
                        Print.OutputMsg("Checking RALNONO-CRM Device Address " + firstDevice + " and Temp Monitor Circuits." + "\r\n");
                    }
                    else
                    {
                        Print.OutputMsg("Checking RALNONO-CRM Device Address " + firstDevice + " and " + lastDevice + " ." + "\r\n");
                    }

                    // buffer[j * 8] is the first of circuit j's eight status registers.
                    // circuitNumber advances for each j, whether the circuit is enabled or not.
                    for (int j = 0; j < 10; j++)
                    {
                        //if loop was enabled...
                        if ((buffer[j * 8] >> 8) != 0)
                        {
                            //Read the circuit's holding registers
                            status = sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 3,
                                LOOP_HOLDING_REGISTER_OFFSET + (circuitNumber - 1) * LOOP_HOLDING_REGISTER_REC_SIZE,
                                (int)RALNONO_UIT_LoopHoldingRegister.PacketSize, circuitRecord);
                            // The record address matches the load side, so circuit 12 is read from
                            // 2320.
                            if (status)
                            {
                                row = table.NewRow();

                                // Splits the packed register, the reverse of the load packing: 770
                                // gives address 3 and number 2.
                                packedRelayAddress = circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RelayAddress];
                                relayAddress = packedRelayAddress >> 8;

                                row["RelayAddress"] = relayAddress;

                                relayNumber = packedRelayAddress & 0xFF;
                                row["RelayNumber"] = relayNumber;

                                // Only the low two bits index the list, so the index is always 0
                                // to 3.
                                row["CircuitControl"] = Strings.CircuitControlList[(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.CircuitEnable] & 3)];

                                // Characters below space, such as zero registers past the end of
                                // the text, become spaces, and the ID is always 40 characters
                                // long.
                                char[] idChars = new char[40];

                                for (int k = 0; k < 40; k++)
                                {
                                    idChars[k] = (char)circuitRecord[k];
                                    if (idChars[k] < ' ')
                                    {
                                        idChars[k] = ' ';
                                    }
                                }

                                //fill blank spaces
                                row["ID"] = new string(idChars).PadRight(40, ' ');

                                // Preset so that a mode value missing from the switch below still
                                // saves as Unassigned.
                                row["ControlMode"] = "Unassigned";
                                row["HighTempAlarm"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighTempAlarm], degreesMode);
                                row["LowTempAlarm"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.LowTempAlarm], degreesMode);

                                // The full register value is kept for the Roof and Gutter and
                                // schedule checks further down.
                                controlMode = circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.ControlMode];

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.ControlMode])
                                {
                                    case (int)RALNONOConstants.RALNONOControlModes.Unassigned:
                                        row["ControlMode"] = "Unassigned";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.HWAT:
                                        row["ControlMode"] = "HWAT";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.FrostHeave:
                                        row["ControlMode"] = "Frost Heave";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.FloorHeating:
                                        row["ControlMode"] = "Floor Heating";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.PipeFreeze:
                                        row["ControlMode"] = "Pipe Freeze";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.FuelOil:
                                        row["ControlMode"] = "Fuel Oil";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.GreasyWaste:
                                        row["ControlMode"] = "Greasy Waste";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.RoofNGutter:
                                        row["ControlMode"] = "Roof and Gutter";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.SnowMelting:
                                        row["ControlMode"] = "Snow Melting";
                                        break;
                                    case (int)RALNONOConstants.RALNONOControlModes.TempMonitor:
                                        row["ControlMode"] = "Temp Monitor";
                                        break;
                                }

                                // Any non-zero fail-safe value saves as Power On.
                                if (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.FailSafeState] == 0)
                                {
                                    row["FailSafeEnable"] = "Power Off";
                                }
                                else
                                {
                                    row["FailSafeEnable"] = "Power On";
                                }

                                // These use the same degreesMode as a load, so a saved file
                                // reloads to the same raw values, apart from rounding in the
                                // Helper conversions.
                                row["MaintainTemp"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MaintainTemp], degreesMode);
                                row["EconomyTemp"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.EconomyTemp], degreesMode);
                                // The deadband reverses the load's difference-only conversion.
                                row["DeadBand"] = Helper.ConvertDeadbandToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.Deadband], degreesMode);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.TempControl])
                                {
                                    case (int)RALNONOConstants.ControlTypes.AMBIENTCONTROL:
                                        row["TempControl"] = "Ambient";
                                        break;
                                    case (int)RALNONOConstants.ControlTypes.LINECONTROL:
                                        row["TempControl"] = "Line";
                                        break;
                                    case (int)RALNONOConstants.ControlTypes.PASC:
                                        row["TempControl"] = "PASC";
                                        break;
                                }

                                // Integer division, so a register of 205 saves as 20.
                                row["GroundFaultCurrentAlarm"] = ((circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.GroundFaultAlarm]) / 10);
                                row["GroundFaultTripAlarm"] = ((circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.GroundFaultTrip]) / 10);

                                // A value missing from this switch leaves the cell empty; the same
                                // holds for the other switches without a default case.
                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MinPipeSize])
                                {
                                    case (int)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZEhalfinch:
                                        row["PASCMinPipeSize"] = "0.5 Inch";
                                        break;
                                    case (int)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZEoneinch:
                                        row["PASCMinPipeSize"] = "1.0 Inch";
                                        break;
                                    case (int)RALNONOConstants.PASCMinPipeSizes.PASCPIPESIZE2PlusInch:
                                        row["PASCMinPipeSize"] = "2.0+ Inches";
                                        break;
                                }

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATVoltage])
                                {
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE208:
                                        row["Voltage"] = "208V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE240:
                                        row["Voltage"] = "240V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE277:
                                        row["Voltage"] = "277V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE120:
                                        row["Voltage"] = "120V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE480:
                                        row["Voltage"] = "480V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE600:
                                        row["Voltage"] = "600V";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE480V3:
                                        row["Voltage"] = "480V-3Phase";
                                        break;
                                    case (int)RALNONOConstants.Voltages.HWATVOLTAGE600V3:
                                        row["Voltage"] = "600V-3Phase";
                                        break;
                                }

                                row["PASCMinAmbientTemp"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MinAmbientTemp], degreesMode);
                                row["PASCPowerAdjust"] = circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerAdjust];

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATCableType])
                                {
                                    case (int)RALNONOConstants.CableTypes.Y2:
                                        row["HWATCableType"] = "Y2";
                                        break;
                                    case (int)RALNONOConstants.CableTypes.R2:
                                        row["HWATCableType"] = "R2";
                                        break;
                                }

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATPipeType])
                                {
                                    case (int)RALNONOConstants.HWATPipeTypes.HWATPIPEMETALLIC:
                                        row["HWATPipeType"] = "Metal";
                                        break;
                                    case (int)RALNONOConstants.HWATPipeTypes.HWATPIPEPLASTIC:
                                        row["HWATPipeType"] = "Plastic";
                                        break;
                                }

                                row["HWATAmbientTemp"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATAmbientTemp], degreesMode);
                                row["HWATPowerFactor"] = circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HWATPowerFactor];

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SetpointMode])
                                {
                                    case (int)RALNONOConstants.Setpoints.CONSTANT:
                                        row["SetpointMode"] = "Constant";
                                        break;
                                    case (int)RALNONOConstants.Setpoints.VARIABLE:
                                        row["SetpointMode"] = "Variable";
                                        break;
                                }

                                if (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighLimitCutOutEnable] == 0)
                                {
                                    row["HighLimitCutOutEnable"] = "Disable";
                                }
                                else
                                {
                                    row["HighLimitCutOutEnable"] = "Enable";
                                }

                                row["HighLimitCutOutTemp"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.HighLimitCutOutTemp], degreesMode);

                                // For example, a register value of −1 saves as 65535.
                                uint uintTemp = (UInt16)(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.TemperatureAlarmFilter] & 0xffff);    //needed to prevent negative value
                                row["TemperatureAlarmFilter"] = uintTemp;

                                // Each RTD register unpacks as device address (high byte) and
                                // number (low byte), like the relay register.
                                row["RTDAAddress"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDAAddress] >> 8);
                                row["RTDANumber"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDAAddress] & 0xFF);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDAMode])
                                {
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_CONTROL:
                                        row["RTDATempMode"] = "Ambient Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_MONITOR:
                                        row["RTDATempMode"] = "Ambient Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL:
                                        row["RTDATempMode"] = "Line Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_MONITOR:
                                        row["RTDATempMode"] = "Line Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_EXT_CONTROL:
                                        row["RTDATempMode"] = "External Control";
                                        break;

                                    // An unlisted RTD mode saves as an empty string; the B, C and
                                    // D slots below do the same.
                                    default:
                                        row["RTDATempMode"] = String.Empty;
                                        break;
                                }

                                row["RTDBAddress"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDBAddress] >> 8);
                                row["RTDBNumber"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDBAddress] & 0xFF);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDBMode])
                                {
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_CONTROL:
                                        row["RTDBTempMode"] = "Ambient Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_MONITOR:
                                        row["RTDBTempMode"] = "Ambient Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL:
                                        row["RTDBTempMode"] = "Line Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_MONITOR:
                                        row["RTDBTempMode"] = "Line Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_EXT_CONTROL:
                                        row["RTDBTempMode"] = "External Control";
                                        break;

                                    default:
                                        row["RTDBTempMode"] = String.Empty;
                                        break;
                                }

                                row["RTDCAddress"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDCAddress] >> 8);
                                row["RTDCNumber"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDCAddress] & 0xFF);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDCMode])
                                {
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_CONTROL:
                                        row["RTDCTempMode"] = "Ambient Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_MONITOR:
                                        row["RTDCTempMode"] = "Ambient Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL:
                                        row["RTDCTempMode"] = "Line Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_MONITOR:
                                        row["RTDCTempMode"] = "Line Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_EXT_CONTROL:
                                        row["RTDCTempMode"] = "External Control";
                                        break;

                                    default:
                                        row["RTDCTempMode"] = String.Empty;
                                        break;
                                }

                                row["RTDDAddress"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDDAddress] >> 8);
                                row["RTDDNumber"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDDAddress] & 0xFF);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.RTDDMode])
                                {
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_CONTROL:
                                        row["RTDDTempMode"] = "Ambient Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_AMBIENT_MONITOR:
                                        row["RTDDTempMode"] = "Ambient Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_CONTROL:
                                        row["RTDDTempMode"] = "Line Control";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_LINE_MONITOR:
                                        row["RTDDTempMode"] = "Line Monitor";
                                        break;
                                    case (int)RALNONOConstants.RTDTempModes.RTD_EXT_CONTROL:
                                        row["RTDDTempMode"] = "External Control";
                                        break;

                                    default:
                                        row["RTDDTempMode"] = String.Empty;
                                        break;
                                }

                                // The load side's AmbientOverride column fills this same register.
                                row["AmbientOverride"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.FloorHeatingAmbientOverride], degreesMode);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SnowIceControlMode])
                                {
                                    case (int)RALNONOConstants.SnowModes.EXTERNALDEVICE:
                                        row["SnowIceControl"] = "External Device";
                                        break;
                                    case (int)RALNONOConstants.SnowModes.AMBIENTTEMP:
                                        row["SnowIceControl"] = "Ambient Temp";
                                        break;
                                    case (int)RALNONOConstants.SnowModes.SURFACETEMP:
                                        row["SnowIceControl"] = "Surface Temp";
                                        break;
                                    case (int)RALNONOConstants.SnowModes.BRACKETEDAMBIENT:
                                        row["SnowIceControl"] = "Bracketed Ambient";
                                        break;

                                    default:
                                        row["SnowIceControl"] = String.Empty;
                                        break;
                                }

                                // Saved unconverted, as the load side sends it.
                                row["PowerOffDelay"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.SnowIcePowerOffDelay]);

                                // The high byte is the hour and the low byte the minute: 1566
                                // gives 6 and 30.
                                row["PowerCycleStartTimeHour"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleStart] >> 8);
                                row["PowerCycleStartTimeMinute"] = (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleStart] & 0xFF);

                                switch (circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.PowerCycleInterval])
                                {
                                    case (int)RALNONOConstants.PowerCyclePeriods.NONE:
                                        row["PowerCycleTestInterval"] = "Never";
                                        break;
                                    case (int)RALNONOConstants.PowerCyclePeriods.DAILY:
                                        row["PowerCycleTestInterval"] = "Daily";
                                        break;
                                    case (int)RALNONOConstants.PowerCyclePeriods.WEEKLY:
                                        row["PowerCycleTestInterval"] = "Weekly";
                                        break;
                                    case (int)RALNONOConstants.PowerCyclePeriods.MONTHLY:
                                        row["PowerCycleTestInterval"] = "Monthly";
                                        break;
                                }

                                // Roof and Gutter circuits also save their range under the names
                                // the load side maps onto MinAmbientTemp and MaintainTemp.
                                if (controlMode == (short)RALNONOConstants.RALNONOControlModes.RoofNGutter)
                                {
                                    row["AmbientControlRangeMin"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MinAmbientTemp], degreesMode);
                                    row["AmbientControlRangeMax"] = Helper.ConvertToIntegerTemp(circuitRecord[(int)RALNONO_UIT_LoopHoldingRegister.MaintainTemp], degreesMode);
                                }

                                // The day columns start empty. They are filled only for the four
                                // schedule modes, and only when the circuit select succeeds.
                                row["ScheduleSunday"] = string.Empty;
                                row["ScheduleMonday"] = string.Empty;
                                row["ScheduleTuesday"] = string.Empty;
                                row["ScheduleWednesday"] = string.Empty;
                                row["ScheduleThursday"] = string.Empty;
                                row["ScheduleFriday"] = string.Empty;
                                row["ScheduleSaturday"] = string.Empty;

                                //read schedule data if necessary
                                switch (controlMode)
                                {
                                    case (short)RALNONOConstants.RALNONOControlModes.HWAT:
                                    case (short)RALNONOConstants.RALNONOControlModes.FrostHeave:
                                    case (short)RALNONOConstants.RALNONOControlModes.FloorHeating:
                                    case (short)RALNONOConstants.RALNONOControlModes.GreasyWaste:
                                        //need to select circuit ID before reading schedule data
                                        scheduleTable[0] = (short)circuitNumber;
                                        // Writing the circuit number to 62000 selects the circuit.
                                        // Each GetScheduleData call then selects its day and reads
                                        // the slots.
                                        status = sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_LoopHoldingRegister.ScheduleCircuit, 1, scheduleTable);
                                        if (status)
                                        {
                                            row["ScheduleSunday"] = GetScheduleData(DayOfWeek.Sunday);
                                            row["ScheduleMonday"] = GetScheduleData(DayOfWeek.Monday);
                                            row["ScheduleTuesday"] = GetScheduleData(DayOfWeek.Tuesday);
                                            row["ScheduleWednesday"] = GetScheduleData(DayOfWeek.Wednesday);
                                            row["ScheduleThursday"] = GetScheduleData(DayOfWeek.Thursday);
                                            row["ScheduleFriday"] = GetScheduleData(DayOfWeek.Friday);
                                            row["ScheduleSaturday"] = GetScheduleData(DayOfWeek.Saturday);
                                        }
                                        break;
                                }

                                // The row is added even when the circuit select failed and its day
                                // columns stayed empty.
                                table.Rows.Add(row);

                                if (relayAddress != Constants.TMDeviceNumber)
                                {
                                    Print.OutputMsg("Circuit " + relayAddress + "-" + relayNumber + " saved.\r\n");
                                }
                                else
                                {
                                    Print.OutputMsg("TM-" + RALNONOConstants.TM[relayNumber].ToString() + " saved.\r\n");
                                }

                                loopSavedCount++;
                            }
                            else
                            {
                                // A failed record read ends the whole scan. Returning true makes
                                // the worker report failure through XML.OnFinished.
                                Print.OutputMsg("Could not read Circuit " + relayAddress + "-" + relayNumber + " Data. Circuit data save aborted.\r\n");
                                return true;
                            }
                        }

                        // The break at 500 ends the inner loop on the last block.
                        circuitNumber++;
                        Thread.Sleep(0);

                        if (circuitNumber > 500)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // A failed status-block read also ends the scan with true.
                    Print.OutputMsg("Could not read Circuit data. Circuit data save aborted.\r\n");
                    return true;
                }
            }

            Print.OutputMsg(loopSavedCount + " Circuits saved." + "\r\n");

            //turn XML mode indicator off
            buffer[0] = 1;
            // Reached only after all 50 blocks; writes 1 back to the register set to 0 at the
            // start.
            sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_SystemSetup.CircuitMapAccess, 1, buffer);

            return false;
        }

        /// <summary>
        /// Selects the day by writing it to ScheduleDay (62001), then reads 48 slots from
        /// ScheduleData (62002) for the circuit the caller selected. Each code becomes a letter
        /// that SetSchedule accepts on load: 0 → O, 1 → E, 2 → M, 3 → H, anything else → M. Slots
        /// [2, 2, 0, …] therefore start "MMO". When either Modbus call fails, the result is null.
        /// </summary>
        private string GetScheduleData(DayOfWeek day)
        {
            short[] scheduleBuffer = new short[256];

            string schedStr = null;

            // DayOfWeek numbers Sunday 0 to Saturday 6, the same numbering the load side parses
            // from the column names.
            scheduleBuffer[0] = (short)day;
            Boolean validData = sensorModbus.SetDeviceHoldingRegisters(Comm.commPort, Comm.modbusAddress, (int)RALNONO_UIT_LoopHoldingRegister.ScheduleDay, 1, scheduleBuffer);

            if (validData)
            {
                validData = sensorModbus.GetModbusRegisters(Comm.commPort, Comm.modbusAddress, 3, (int)RALNONO_UIT_LoopHoldingRegister.ScheduleData, 48, scheduleBuffer);
                if (validData)
                {
                    for (int i = 0; i < 48; i++)
                    {
                        // Concatenating a char onto the null start value gives a one-character
                        // string, so the first slot needs no special case.
                        switch (scheduleBuffer[i])
                        {
                            case 0:     //off
                                schedStr += 'O';
                                break;
                            case 1:     //economy
                                schedStr += 'E';
                                break;
                            case 2:     //maintained
                                schedStr += 'M';
                                break;
                            case 3:     //thaw
                                schedStr += 'H';
                                break;
                            default:
                                schedStr += 'M';
                                break;
                        }
                    }
                }
            }
            return schedStr;
        }
    }
}
