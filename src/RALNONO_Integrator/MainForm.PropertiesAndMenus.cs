#pragma warning disable 0219, 0162

namespace RALNONO_Integrator
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using RALNONO_Integrator.Properties;
    using AccsDatabase;
    using Printing;

    /// <summary>
    /// Main Window for the RALNONO-30 Integrator
    /// </summary>
    public partial class MainForm : Form
    {
        #region Private methods

        /// <summary>
        /// sets up the tool tips for the text boxes
        /// </summary>
        void SetToolTips() 
        {
            if (_CurrentCircuit != null) 
            {
                // set tool tips to the proper units
                AccsDatabase.Constants.CurrentCircuit = _CurrentCircuit;
                // The shared Constants ranges are read in the database's units while the tooltips
                // are built, then switched back to °F below; later code expects Fahrenheit.
                AccsDatabase.Constants.TempUnits = _CircuitDatabase.TemperatureUnits;
                string template = Resources.toolTipTemplate;
                string sTempUnit = "°" + _CircuitDatabase.TemperatureUnits;
                string sCurrentUnit = Resources.MilliampereUnit;
                // The filter, mA and % ranges are fixed limits, not temperatures, so they are not
                // unit-converted.
                toolTip.SetToolTip(txtAlarmFilter, String.Format(template, Constants.MinAlarmFilter, Constants.MaxAlarmFilter, " " + Resources.MinutesUnit));
                toolTip.SetToolTip(txtAmbient, String.Format(template, Math.Round(Constants.MinHwatAmbient), Math.Round(Constants.MaxHwatAmbient), sTempUnit));
                toolTip.SetToolTip(txtAmbientOverride, String.Format(template, Math.Round(Constants.MinFlhtAmbientOverride), Math.Round(Constants.MaxFlhtAmbientOverride), sTempUnit));
                toolTip.SetToolTip(txtDeadband, String.Format(template, Math.Round(Constants.MinDeadband), Math.Round(Constants.MaxDeadband), sTempUnit));
                toolTip.SetToolTip(txtEconomy, String.Format(template, Math.Round(Constants.MinEconomy), Math.Round(Constants.MaxEconomy), sTempUnit));
                toolTip.SetToolTip(txtGFAlarm, String.Format(template, Constants.MinGF, Constants.MaxGF, sCurrentUnit));
                toolTip.SetToolTip(txtGFTrip, String.Format(template, Constants.MinGF, Constants.MaxGF, sCurrentUnit));
                toolTip.SetToolTip(txtHighTempAlarm, String.Format(template, Math.Round(Constants.MinHighTemp), Math.Round(Constants.MaxHighTemp), sTempUnit));
                toolTip.SetToolTip(txtHighTempCutout, String.Format(template, Math.Round(Constants.MinHighTempCutout), Math.Round(Constants.MaxHighTempCutout), sTempUnit));
                toolTip.SetToolTip(txtRgsmHighTempOverride, String.Format(template, Math.Round(Constants.MinHighTempOverride), Math.Round(Constants.MaxHighTempOverride), sTempUnit));
                toolTip.SetToolTip(txtLowTempAlarm, String.Format(template, Math.Round(Constants.MinLowTemp), Math.Round(Constants.MaxLowTemp), sTempUnit));
                toolTip.SetToolTip(txtMaintain, String.Format(template, Math.Round(Constants.MinMaintain), Math.Round(Constants.MaxMaintain), sTempUnit));
                toolTip.SetToolTip(txtMinAmbient, String.Format(template, Math.Round(Constants.MinPascMinAmbient), Math.Round(Constants.MaxPascMinAmbient), sTempUnit));
                toolTip.SetToolTip(txtPowerAdjust, String.Format(template, Constants.MinPascPowerAdjust, Constants.MaxPascPowerAdjust, "%"));
                // Power-off delay and power factor are shown without Math.Round, unlike the
                // temperature ranges.
                toolTip.SetToolTip(txtRgsmPowerOffDelay, String.Format(template, Constants.MinPowerOffDelay, Constants.MaxPowerOffDelay, " " + Resources.HourUnit));
                toolTip.SetToolTip(txtRgsmAmbientControlRangeMin, String.Format(template, Math.Round(Constants.MinRfgtAmbientControlRangeMin), Math.Round(Constants.MaxRfgtAmbientControlRangeMin), sTempUnit));
                toolTip.SetToolTip(txtRgsmAmbientControlRangeMax, String.Format(template, Math.Round(Constants.MinRfgtAmbientControlRangeMax), Math.Round(Constants.MaxRfgtAmbientControlRangeMax), sTempUnit));
                toolTip.SetToolTip(txtPowerFactor, String.Format(template, Constants.MinPowerFactor, Constants.MaxPowerFactor, "%"));
                
                // reset to ºF
                AccsDatabase.Constants.TempUnits = TemperatureUnits.F;
            }
        }

        /// <summary>
        /// sets up the label for RTD A
        /// </summary>
        void SetRtdALabel()
        {
            // if RTD A is set to local, that means GSM, RFGT (not ext device), or PASC
            if (_CurrentCircuit.RtdA.Address == _CurrentCircuit.Address &&
                _CurrentCircuit.RtdA.Number == _CurrentCircuit.RelayNumber &&
                _CurrentCircuit.RgsmControlMode != RgsmControlModes.ExternalDevice)
            {
                // A local RTD cannot be given a mode, so its combo box is disabled; no branch here
                // re-enables it.
                cbxRtdModeA.Enabled = false;
                lblRtdA.Text = Resources.LocalRtdLabel;
            }
            else lblRtdA.Text = Resources.RtdALabel;
        }

        #region convert events

        /// <summary>
        /// Convert temperature strings from Fahrenheit to Celsius
        /// </summary>
        void StringToTemperature(object sender, ConvertEventArgs e)
        {
            // Parse direction: the form shows °C but the circuit stores °F, so Celsius input is
            // converted back and rounded to a whole degree.
            if (tspCelsius.Checked)
            {
                // The deadband is a temperature difference, so only the scale changes, with no
                // offset: a 5 °C deadband becomes 9 °F, while a 5 °C setpoint becomes 41 °F.
                if (((Binding)sender).Control != txtDeadband)
                    e.Value = Math.Round(Constants.CtoF(Convert.ToDouble(e.Value)));
                else
                    e.Value = Math.Round(Constants.DeltaCToDeltaF(Convert.ToDouble(e.Value)));
            }
        }

        /// <summary>
        /// Convert temperature strings from Celsius to Fahrenheit
        /// </summary>
        void TemperatureToString(object sender, ConvertEventArgs e)
        {
            // Disabled fields and unassigned circuits show an empty box instead of the stored
            // value.
            Boolean isDisabled = !((Binding)sender).Control.Enabled;
            Boolean isUnassigned = (_CurrentCircuit.ControlMode == ControlModes.Unassigned);
            if (isDisabled || (isUnassigned))
            {
                e.Value = string.Empty;
            }
            else
            {
                // Format direction: stored °F values are shown in °C, rounded to whole degrees,
                // when Celsius is selected.
                // The text is given as a string: Mono drops a Format result of another type.
                if (tspCelsius.Checked)
                {
                    if (((Binding)sender).Control != txtDeadband)
                        e.Value = Math.Round(Constants.FtoC((double)e.Value)).ToString();
                    else
                        e.Value = Math.Round(Constants.DeltaFToDeltaC((double)e.Value)).ToString();
                }
            }
        }

        /// <summary>
        /// Convert numbers to string
        /// </summary>
        void ValueToString(object sender, ConvertEventArgs e)
        {
            Boolean isDisabled = !((Binding)sender).Control.Enabled;
            Boolean isUnassigned = (_CurrentCircuit.ControlMode == ControlModes.Unassigned);
            if (isDisabled || (isUnassigned))
            {
                // Only blanks the value. Enabled fields keep the default number-to-text
                // conversion.
                e.Value = string.Empty;
            }

        }
        #endregion

        /// <summary>
        /// unassign all of the selected circuits
        /// </summary>
        void UnassignSelectedCircuits()
        {
            DialogResult result = MessageBox.Show(Resources.UnassignCircuitsMessage, Resources.UnassignCircuitsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                // Every selected circuit is cleared in the database, not just the current one;
                // then bindings and the list are rebuilt from it.
                foreach (ListViewItem next in lstCircuitList.Items) 
                {
                    if (next.Selected)
                        _CircuitDatabase.Circuits.Find((int)next.Tag).Clear();
                }

                BindControls();
                UpdateCircuitList();
            }
        }

        /// <summary>
        /// Update the circuit information in the circuit information panel
        /// </summary>
        void UpdateCircuitInfo() 
        {
            if (_CurrentCircuit != null) 
            {
                if (_CurrentCircuit.ControlMode != ControlModes.TempMonitor) 
                {
                    // The label reads "<type> Circuit <address>-<relay>: <ID>", e.g. "C910 Circuit
                    // 3-2: Pump".
                    lblCircuitInfo.Text = string.Format(_CurrentCircuit.DeviceType.ToString() + " Circuit {0}-{1}: {2}", _CurrentCircuit.Address, _CurrentCircuit.RelayNumber, _CurrentCircuit.ID);
                } 
                else //is temp monitor 
                {
                    // For temperature monitors, RelayNumber is 1-based and picks a letter from
                    // TMLetters.
                    lblCircuitInfo.Text = string.Format("TM {0}: {1}", Resources.TMLetters[_CurrentCircuit.RelayNumber-1], _CurrentCircuit.ID);
                }
            }
        }


        /// <summary>
        /// Update the circuit list to draw attention once new I/O devices have been detected
        /// </summary>
        void UpdateCircuitList()
        {
            // Selection is saved by circuit number (Tag) because the list is cleared and rebuilt;
            // it is restored after sorting.
            ArrayList selectedItems = new ArrayList();

            foreach (ListViewItem next in lstCircuitList.SelectedItems)
            {
                selectedItems.Add(next.Tag);
            }

            lstCircuitList.BeginUpdate();
            lstCircuitList.Items.Clear();

            ListViewItem item;
            foreach (Circuit next in _CircuitDatabase.Circuits)
            {
                // if the device is attached, then it can have a faceplate file attached to it
                if (next.Address < Constants.TMDeviceNumber)
                {
                        // This also writes the device type into the circuit, so refreshing the
                        // list changes the data.
                        DeviceTypes devTyp = _CircuitDatabase.DeviceList.Find(next.Address).DeviceType;
                        next.DeviceType = devTyp;
                        // On a C910 with any mode other than HWAT or unassigned, RTD A is forced
                        // to the circuit's own device, sensor 1.
                        if ((devTyp == DeviceTypes.C910) &&
                            (next.ControlMode != ControlModes.Hwat) &&
                            (next.ControlMode != ControlModes.Unassigned))
                        {
                            next.RtdA.Address = next.Address;
                            next.RtdA.Number = 1;
                        }
                }

                // With "hide unassigned" checked, unassigned circuits are left out of the list,
                // but they stay in the database.
                if (chkHideUnassigned.Checked == false || (chkHideUnassigned.Checked == true && next.ControlMode != ControlModes.Unassigned))
                {
                    String addressStr;
                    if (next.Address != Constants.TMDeviceNumber) addressStr = String.Format("{0}-{1}", next.Address.ToString(), next.RelayNumber.ToString());
                    else addressStr = String.Format("{0}-{1}", "TM", Resources.TMLetters[next.RelayNumber - 1]);
                    item = new ListViewItem(addressStr);
                    // The name is the address text, such as "3-2" or "TM-A", and that text is also
                    // the sort key.
                    item.Name = addressStr;
                    item.SubItems.Add(next.ID.Trim());
                    item.SubItems.Add(GetModeString(next.ControlMode));
                    item.Tag = next.CircuitNumber;
                    lstCircuitList.Items.Add(item);
                }
            }

            // Sorting is by text, so "10-1" comes before "2-1".
            lstCircuitList.Sorting = SortOrder.Ascending;
            lstCircuitList.Sort();
            foreach (int next in selectedItems)
            {
                foreach (ListViewItem nextItem in lstCircuitList.Items)
                {
                    if ((int)nextItem.Tag == next)
                    {
                        nextItem.Selected = true;
                    }
                }
            }
            lstCircuitList.EndUpdate();
            // The hint label shows, and the hide checkbox is disabled, only when the database has
            // no circuits at all.
            lblBegin.Visible = _CircuitDatabase.Circuits.Count == 0;
            chkHideUnassigned.Enabled = _CircuitDatabase.Circuits.Count > 0;
        }
        #endregion

        #region Protected properties

        /// <summary>
        /// For accessing of the database object contained in the main window class
        /// </summary>
        AccsCircuitDatabase _CircuitDatabase
        {
            get
            {
                return _CircuitDb;
            }
            set
            {
                // Each assignment adds handlers to the new database. Assigning the same instance
                // again would subscribe twice.
                _CircuitDb = value;
                _CircuitDb.Circuits.CircuitListChanged += new CircuitListChangedEventHandler(Circuits_CircuitListChanged);
                // these handlers trigger an update of the circuit list shown in the window
                _CircuitDb.DeviceList.DeviceListChanged += new DeviceListChangedEventHandler(DeviceList_DeviceListChanged);
            }
        }

        /// <summary>
        /// For accessing of the copied circuit object contained in the main window class
        /// </summary>
        Circuit _CopyCircuitBuffer
        {
            get
            {
                return _CopyCktBuffer;
            }
            set
            {
                // Paste and unassign follow whether the buffer holds a circuit.
                _CopyCktBuffer = value;
                if (value == null)
                {
                    tspPaste.Enabled = false;
                    tsmPaste.Enabled = false;
                    tspUnassign.Enabled = false;
                    tsmUnassign.Enabled = false;
                    btnUnassignCircuit.Enabled = false;
                }
                else
                {
                    tspPaste.Enabled = true;
                    tsmPaste.Enabled = true;
                    tspUnassign.Enabled = true;
                    tsmUnassign.Enabled = true;
                    btnUnassignCircuit.Enabled = true;
                }
            }
        }

        /// <summary>
        /// For referencing the currently selected circuit
        /// </summary>
        internal Circuit _CurrentCircuit
        {
            get
            {
                return _CurrentCkt;
            }
            set
            {
                // Clearing the selection also removes bindings and blanks the panel, so nothing
                // stays bound to a stale circuit.
                _CurrentCkt = value;

                if (value == null)
                {
                    RemoveBindings();
                    ClearGUI();
                    tspCopy.Enabled = false;
                    tsmCopy.Enabled = false;
                    tspUnassign.Enabled = false;
                    tsmUnassign.Enabled = false;
                    btnUnassignCircuit.Enabled = false;
                }
                else
                {
                    // With a circuit selected, copy and unassign depend on the shared
                    // CopyButtonEnabled flag.
                    tspCopy.Enabled = Constants.CopyButtonEnabled;
                    tsmCopy.Enabled = Constants.CopyButtonEnabled;
                    tspUnassign.Enabled = Constants.CopyButtonEnabled;
                    tsmUnassign.Enabled = Constants.CopyButtonEnabled;
                    btnUnassignCircuit.Enabled = Constants.CopyButtonEnabled;
                }
            }
        }

        /// <summary>
        /// For accessing the current file path, which is bound to the text in the title bar
        /// When set, also update the text box and file name string contained in the control
        /// </summary>
        internal string _CurrentFilePath
        {
            get
            {
                return _CurrentPath;
            }
            set
            {
                _CurrentPath = value;
                if (value != null)
                {
                    // The short name is the text after the last backslash, so
                    // "C:\\Site\\panel.xml" becomes "panel.xml"; a path without a backslash is
                    // used whole.
                    int index = _CurrentFilePath.LastIndexOf('\\');
                    _CurrentFileShortName = _CurrentFilePath.Remove(0, index + 1);
                }
                else _CurrentFileShortName = Resources.DefaultFileName;
                // The window title is always the short name, or the default name when the path is
                // null.
                Text = _CurrentFileShortName;
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Property for accessing the current circuit's ID
        /// </summary>
        public String _CCID
        {
            // All _CC properties read and write through _CurrentCircuit and throw if no circuit is
            // selected; they exist for data binding.
            get { return _CurrentCircuit.ID; }
            set { _CurrentCircuit.ID = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's Control Mode
        /// </summary>
        public ControlModes _CCControlMode
        {
            get { return _CurrentCircuit.ControlMode; }
            set { _CurrentCircuit.ControlMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's Temperature Control Mode
        /// </summary>
        public TemperatureControlModes _CCTemperatureControlMode
        {
            get { return _CurrentCircuit.TemperatureControlMode; }
            set { _CurrentCircuit.TemperatureControlMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's RGSM Control Mode
        /// </summary>
        public RgsmControlModes _CCRgsmControlMode
        {
            get { return _CurrentCircuit.RgsmControlMode; }
            set { _CurrentCircuit.RgsmControlMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's Circuit Mode
        /// </summary>
        public CircuitModes _CCCircuitMode
        {
            get { return _CurrentCircuit.CircuitMode; }
            set { _CurrentCircuit.CircuitMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's HWAT Cable Type
        /// </summary>
        public HwatCableTypes _CCHwatCableType
        {
            get { return _CurrentCircuit.HwatCableType; }
            set { _CurrentCircuit.HwatCableType = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's HWAT Voltage
        /// </summary>
        public HwatVoltages _CCHwatVoltage
        {
            get { return _CurrentCircuit.HwatVoltage; }
            set { _CurrentCircuit.HwatVoltage = value; }
        }

        /// <summary>
        /// Property for accessing the current circuit's HWAT pipe type
        /// </summary>
        public HwatPipeTypes _CCHwatPipeType
        {
            get { return _CurrentCircuit.HwatPipeType; }
            set { _CurrentCircuit.HwatPipeType = value; }
        }
        /// <summary>
        /// Property for accessing the current circuit's Temperature Setpoint Mode
        /// </summary>
        public SetpointModes _CCSetpointMode
        {
            get { return _CurrentCircuit.SetpointMode; }
            set { _CurrentCircuit.SetpointMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's PASC Minimum Pipe size
        /// </summary>
        public PascPipeSizes _CCPascMinPipeSize
        {
            get { return _CurrentCircuit.PascMinPipeSize; }
            set { _CurrentCircuit.PascMinPipeSize = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's Fail Safe Mode
        /// </summary>
        public FailsafeModes _CCFailsafeMode
        {
            get { return _CurrentCircuit.FailsafeMode; }
            set { _CurrentCircuit.FailsafeMode = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's voltage
        /// </summary>
        public Voltages _CCVoltage
        {
            get { return _CurrentCircuit.Voltage; }
            set { _CurrentCircuit.Voltage = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's power cycle interval
        /// </summary>
        public PowerCycleIntervals _CCPowerCycleInterval
        {
            get { return _CurrentCircuit.PowerCycleInterval; }
            set { _CurrentCircuit.PowerCycleInterval = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's power cycle start time
        /// </summary>
        public DateTime _CCPowerCycleStartTime
        {
            get { return _CurrentCircuit.PowerCycleStartTime; }
            set { _CurrentCircuit.PowerCycleStartTime = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's HWAT ambient temperature
        /// </summary>
        public double _CCHwatAmbientTemperature
        {
            get { return _CurrentCircuit.HwatAmbientTemperature; }
            set { _CurrentCircuit.HwatAmbientTemperature = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's HWAT power factor
        /// </summary>
        public int _CCHwatPowerFactor
        {
            get { return _CurrentCircuit.HwatPowerFactor; }
            set { _CurrentCircuit.HwatPowerFactor = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's maintain temperature
        /// </summary>
        public double _CCMaintainTemperature
        {
            get { return _CurrentCircuit.MaintainTemperature; }
            set { _CurrentCircuit.MaintainTemperature = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's economy temperature
        /// </summary>
        public double _CCEconomyTemperature
        {
            get { return _CurrentCircuit.EconomyTemperature; }
            set { _CurrentCircuit.EconomyTemperature = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's temperature deadband
        /// </summary>
        public double _CCDeadband
        {
            get { return _CurrentCircuit.Deadband; }
            set { _CurrentCircuit.Deadband = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's pasc power adjust
        /// </summary>
        public int _CCPascPowerAdjust
        {
            get { return _CurrentCircuit.PascPowerAdjust; }
            set { _CurrentCircuit.PascPowerAdjust = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's PASC minimum ambient temperature
        /// </summary>
        public double _CCPascMinAmbient
        {
            get { return _CurrentCircuit.PascMinAmbient; }
            set { _CurrentCircuit.PascMinAmbient = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's FLHT ambient override
        /// </summary>
        public double _CCFlhtAmbientOverride
        {
            get { return _CurrentCircuit.FlhtAmbientOverride; }
            set { _CurrentCircuit.FlhtAmbientOverride = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's low temperature alarm
        /// </summary>
        public double _CCLowTemperatureAlarm
        {
            get { return _CurrentCircuit.LowTemperatureAlarm; }
            set { _CurrentCircuit.LowTemperatureAlarm = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's high temperature alarm
        /// </summary>
        public double _CCHighTemperatureAlarm
        {
            get { return _CurrentCircuit.HighTemperatureAlarm; }
            set { _CurrentCircuit.HighTemperatureAlarm = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's temperature alarm filter
        /// </summary>
        public int _CCTemperatureAlarmFilter
        {
            get { return _CurrentCircuit.TemperatureAlarmFilter; }
            set { _CurrentCircuit.TemperatureAlarmFilter = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's high temperature cutout
        /// </summary>
        public double _CCHighTemperatureCutout
        {
            get { return _CurrentCircuit.HighTemperatureCutout; }
            set { _CurrentCircuit.HighTemperatureCutout = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's RGSM high temperature override
        /// </summary>
        public double _CCRgsmHighTempOverride
        {
            get { return _CurrentCircuit.RgsmHighTempOverride; }
            set { _CurrentCircuit.RgsmHighTempOverride = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's RGSM power off delay
        /// </summary>
        public int _CCRgsmPowerOffDelay
        {
            get { return _CurrentCircuit.RgsmPowerOffDelay; }
            set { _CurrentCircuit.RgsmPowerOffDelay = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's RFGT ambient control range min
        /// </summary>
        public double _CCRgsmAmbientControlRangeMin
        {
            get { return _CurrentCircuit.RfgtAmbientControlRangeMin; }
            set { _CurrentCircuit.RfgtAmbientControlRangeMin = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's RFGT ambient control range max
        /// </summary>
        public double _CCRgsmAmbientControlRangeMax
        {
            get { return _CurrentCircuit.RfgtAmbientControlRangeMax; }
            set { _CurrentCircuit.RfgtAmbientControlRangeMax = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's high temp cutout enable status
        /// </summary>
        public bool _CCHighTemperatureCutoutEnabled
        {
            get { return _CurrentCircuit.HighTemperatureCutoutEnabled; }
            set { _CurrentCircuit.HighTemperatureCutoutEnabled = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's GF current alarm
        /// </summary>
        public int _CCGroundFaultCurrentAlarm
        {
            get { return _CurrentCircuit.GroundFaultCurrentAlarm; }
            set { _CurrentCircuit.GroundFaultCurrentAlarm = value; }
        }


        /// <summary>
        /// Property for accessing the current circuit's GF current trip
        /// </summary>
        public int _CCGroundFaultCurrentTrip
        {
            get { return _CurrentCircuit.GroundFaultCurrentTrip; }
            set { _CurrentCircuit.GroundFaultCurrentTrip = value; }
        }
    
        #endregion

        #region Event Handlers

        /// <summary>
        /// Open new file
        /// Prompt to save changes
        /// </summary>
        void tspNew_Click(object sender, EventArgs e)
        {
            // Cancel in the save prompt, or a Yes that saved nothing, aborts the action.
            if (_CircuitDatabase.DataChanged && SaveChangesPrompt() == DialogResult.Cancel)
                return;

            NewFile();
            LaunchDeviceList();
        }

        /// <summary>
        /// Open existing file
        /// Prompt to save changes
        /// </summary>
        void tspOpen_Click(object sender, EventArgs e)
        {
            if (_CircuitDatabase.DataChanged && SaveChangesPrompt() == DialogResult.Cancel)
                return;

            NewFile();
            OpenFileDialog();
            // The freshly loaded file starts unmodified, so the next prompt only appears after
            // real edits.
            _CircuitDatabase.ResetDataChanged();
        }

        /// <summary>
        /// Saves file
        /// </summary>
        void tspSave_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Save As filename
        /// </summary>
        void tspSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsFile();
        }

        /// <summary>
        /// import/export control zones from a pre-existing .bcd file
        /// </summary>
        void tspImportExport_Click(object sender, EventArgs e) {
            // Focus moves to the list first, likely so a pending edit in a bound text box is
            // committed before the save check.
            lstCircuitList.Focus();
            // save phase
            if (_CircuitDatabase.DataChanged && SaveChangesPrompt() == DialogResult.Cancel)
                return;

            // continue phase
            EltaRia.tempUnits units = _CircuitDatabase.TemperatureUnits == TemperatureUnits.F ? EltaRia.tempUnits.DegreesF : EltaRia.tempUnits.DegreesC;
            ImportExport importForm = new ImportExport(_CurrentFilePath, units) ;
            importForm.ShowDialog();
            if (importForm.LoadFile) 
            {
                OpenFile(importForm.FilePath);
            }
            importForm.Dispose();
            tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the page setup dialog
        /// </summary>
        void tspPageSetup_Click(object sender, EventArgs e)
        {
            if (_Print == null)
                _Print = new PrintEngine();

            _Print.ShowPageSettings();
        }

        /// <summary>
        /// Opens the print preview dialog
        /// </summary>
        void tspPrintPreview_Click(object sender, EventArgs e)
        {
            if (_Print == null)
                _Print = new PrintEngine();

            if (_CurrentFileShortName == null)
                _CurrentFileShortName = Resources.UntitledFileName;

            // Circuits are sorted in the database so the printout is in circuit order.
            _CircuitDatabase.Circuits.Sort();
            _Print.FileName = _CurrentFileShortName;
            _Print.LastModifiedDate = _CircuitDatabase.SiteInfo.LastModified;
            PrintTemplate.BuildPrintDocument(_CircuitDatabase, _Print);
            // The engine is kept, with its page settings, for later calls and released with the
            // window.
            _Print.ShowPreview();
        }

        /// <summary>
        /// Opens the print dialog
        /// </summary>
        void tspPrint_Click(object sender, EventArgs e)
        {
            if (_Print == null)
                _Print = new PrintEngine();

            if (_CurrentFileShortName == null)
                _CurrentFileShortName = Resources.UntitledFileName;

            _CircuitDatabase.Circuits.Sort();
            _Print.FileName = _CurrentFileShortName;
            _Print.LastModifiedDate = _CircuitDatabase.SiteInfo.LastModified;
            PrintTemplate.BuildPrintDocument(_CircuitDatabase, _Print);
            _Print.ShowPrintDialog();
        }

        /// <summary>
        /// Exit Program
        /// </summary>
        void tspExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copy circuit configuration
        /// </summary>
        void tspCopy_Click(object sender, EventArgs e)
        {
            // The buffer keeps a reference to the live circuit, not a snapshot, so edits made
            // after copying are pasted too.
            _CopyCircuitBuffer = _CurrentCircuit;
        }

        /// <summary>
        /// Paste circuit configuration
        /// </summary>
        void tspPaste_Click(object sender, EventArgs e)
        {
            if (lstCircuitList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem next in lstCircuitList.SelectedItems)
                {
                    Circuit destCircuit = _CircuitDatabase.Circuits.Find((int)next.Tag);

                    // Paste only fills unassigned circuits; configured circuits among the
                    // selection are skipped without notice.
                    if (destCircuit.ControlMode == ControlModes.Unassigned)
                        _CopyCircuitBuffer.CopyTo(destCircuit);
                }

                UpdateCircuitList();
            }
        }

        /// <summary>
        /// Detaches circuit from control panel
        /// </summary>
        void tspUnassign_Click(object sender, EventArgs e)
        {
            if (_CurrentCircuit != null) 
            {
                _CurrentCircuit.Clear();
                BindControls();
                UpdateCircuitList();
                if (lstCircuitList.SelectedItems.Count != 0) 
                {
                    // The rebuilt list's first selected item becomes current again, since the
                    // rebuild replaced the items.
                    _CurrentListViewItem = lstCircuitList.SelectedItems[0];
                }
            }
        }

        /// <summary>
        /// Select all circuits from Circuit List
        /// </summary>
        void tspSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem next in lstCircuitList.Items)
            {
                next.Selected = true;
            }
            lstCircuitList.Focus();
        }

        /// <summary>
        /// Opens device management window
        /// </summary>
        void tspDevices_Click(object sender, EventArgs e)
        {

            LaunchDeviceList();
        }

        /// <summary>
        /// Sets the temperature units to Fahrenheit or Celsius
        /// </summary>
        void tspTemperatureUnits_Click(object sender, EventArgs e)
        {
            // Clicking the unit already checked does nothing, so values are not converted twice.
            if ((sender == tspCelsius && tspCelsius.Checked) || (sender == tspFahrenheit && tspFahrenheit.Checked))
                return;

            if (sender == tspFahrenheit)
            {
                tspFahrenheit.Checked = true;
                tspCelsius.Checked = false;
                _CircuitDatabase.TemperatureUnits = TemperatureUnits.F;
            }
            else
            {
                tspFahrenheit.Checked = false;
                tspCelsius.Checked = true;
                _CircuitDatabase.TemperatureUnits = TemperatureUnits.C;
            }
            // Labels, tooltips and bindings are refreshed in that order so every field shows the
            // new units. Tabs the current mode hides are relabelled too.
            foreach (TabPage page in _TabOrder)
                ChangeTempLabels(page);

			//set the tooltips
            SetToolTips();

            if (_CurrentCircuit != null)
            {
                BindControls();
            }
        }

        /// <summary>
        /// Opens the site documentation dialog
        /// </summary>
        void documentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SiteDocForm siteForm = new SiteDocForm(_CircuitDatabase.SiteInfo);
            DialogResult result = siteForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The site info is replaced only on OK; Cancel leaves it as it was.
                _CircuitDatabase.SiteInfo = siteForm.SiteDocumentation;
            }

            siteForm.Dispose();
        }

        /// <summary>
        /// Opens about box
        /// </summary>
        void tspAbout_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
            about.Dispose();
        }

        /// <summary>
        /// Formats Circuit Mode strings
        /// </summary>
        void cbxCircuitMode_Format(object sender, ListControlConvertEventArgs e)
        {
            // Each combo item wraps an enum value; it is shown with its localized resource text,
            // and unlisted values fall back to the enum name.
            Object value = ((EnumToComboBox)e.ListItem).Value;
            switch ((CircuitModes)value)
            {
                case CircuitModes.Enabled:
                    e.Value = Resources.Enabled;
                    break;
                case CircuitModes.Disabled:
                    e.Value = Resources.Disabled;
                    break;
                case CircuitModes.ForceOn:
                    e.Value = Resources.ForceOn;
                    break;
                case CircuitModes.ForceOff:
                    e.Value = Resources.ForceOff;
                    break;
            }
        }


        /// <summary>
        /// Formats Cable Type strings
        /// </summary>
        void cbxCableType_Format(object sender, ListControlConvertEventArgs e)
        {
            Object value = ((EnumToComboBox)e.ListItem).Value;
            switch ((HwatCableTypes)value)
            {
                case HwatCableTypes.R2:
                    e.Value = Resources.HwatR2;
                    break;
                case HwatCableTypes.Y2:
                    e.Value = Resources.HwatY2;
                    break;
                default:
                    e.Value = Enum.GetName(typeof(HwatCableTypes), value);
                    break;
            }
        }


        /// <summary>
        /// Formats Failsafe strings
        /// </summary>
        void cbxFailSafe_Format(object sender, ListControlConvertEventArgs e)
        {
            Object value = ((EnumToComboBox)e.ListItem).Value;
            switch ((FailsafeModes)value)
            {
                case FailsafeModes.FailOff:
                    e.Value = Resources.FailOff;
                    break;
                case FailsafeModes.FailOn:
                    e.Value = Resources.FailOn;
                    break;
                default:
                    e.Value = Enum.GetName(typeof(FailsafeModes), value);
                    break;
            }
        }


        /// <summary>
        /// Formats Minimum Pipe Size strings
        /// </summary>
        void cbxMinPipeSize_Format(object sender, ListControlConvertEventArgs e)
        {
            Object value = ((EnumToComboBox)e.ListItem).Value;
            switch ((PascPipeSizes)value)
            {
                case PascPipeSizes.Half:
                    e.Value = Resources.HalfInch;
                    break;
                case PascPipeSizes.One:
                    e.Value = Resources.OneInch;
                    break;
                case PascPipeSizes.TwoPlus:
                    e.Value = Resources.TwoPlusInch;
                    break;
                default:
                    e.Value = Enum.GetName(typeof(PascPipeSizes), value);
                    break;
            }
        }

        /// <summary>
        /// Formats Mode strings
        /// </summary>
        void cbxControlMode_Format(object sender, ListControlConvertEventArgs e)
        {
            Object value = ((EnumToComboBox)e.ListItem).Value;
            switch ((ControlModes)value)
            {
                case ControlModes.Hwat:
                    e.Value = Resources.Hwat;
                    break;
                case ControlModes.FrostHeave:
                    e.Value = Resources.FrostHeave;
                    break;
                case ControlModes.FloorHeating:
                    e.Value = Resources.FloorHeating;
                    break;
                case ControlModes.PipeFreeze:
                    e.Value = Resources.PipeFreeze;
                    break;
                case ControlModes.FuelOil:
                    e.Value = Resources.FuelOil;
                    break;
                case ControlModes.GreasyWaste:
                    e.Value = Resources.GreasyWaste;
                    break;
                case ControlModes.RoofGutter:
                    e.Value = Resources.RoofGutter;
                    break;
                case ControlModes.SnowMelting:
                    e.Value = Resources.SnowMelting;
                    break;
                case ControlModes.TempMonitor:
                    e.Value = Resources.TempMonitor;
                    break;
                case ControlModes.Unassigned:
                    e.Value = Resources.Unassigned;
                    break;
                default:
                    e.Value = Enum.GetName(typeof(ControlModes), value);
                    break;
            }
        }


        /// <summary>
        /// Formats Pipe type strings
        /// </summary>
        void cbxPipeType_Format(object sender, ListControlConvertEventArgs e)
        {
            HwatPipeTypes value = (HwatPipeTypes)((EnumToComboBox)e.ListItem).Value;
        }

        #endregion

    }
}
