/*
 * Drives the circuit editor window. Picking a row in the circuit list makes that circuit the one
 * being edited, and its settings are two-way bound to the form's controls through property names.
 * Switching circuits moves the circuit's event handlers, rebuilds the RTD address choices, binds
 * the controls and reruns the control-mode handler. EnableControls writes the mode into Constants
 * and then reads Constants flags to show or enable group boxes. Tabs are hidden and put back at
 * their logical position using an index kept in each page's Tag. The RTD modes offered for each
 * slot depend on the control or temperature-control mode and on whether the circuit's device is a
 * PCM or a C910.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccsDatabase;
using RALNONO_Integrator.Properties;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Main form of ACCS Programmer.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Nested Classes

        /// <summary>
        /// Class for generating RTD mode lists
        /// </summary>
        private class RtdModeList
        {
            /// <summary>
            /// Pairs one allowed RTD mode with the control mode it was generated for. The
            /// GenerateRtdModeList overloads build one instance per allowed choice.
            /// </summary>
            private RtdControlModes _RtdControlMode;
            private ControlModes _ControlMode;

            public RtdModeList(RtdControlModes rtdControlMode, ControlModes controlMode)
            {
                _RtdControlMode = rtdControlMode;
                _ControlMode = controlMode;
            }

            public RtdControlModes RtdControlMode { get { return _RtdControlMode; } }

            /// <summary>
            /// Reading folds monitor variants into their control counterparts: AmbientMonitor reads
            /// as AmbientControl and NoFaultEmergencyMonitor as EmergencyMonitor, and any other
            /// mode reads as stored. The setter writes the raw field. So after setting
            /// AmbientMonitor, this property returns AmbientControl while RtdControlMode still
            /// returns AmbientMonitor.
            /// </summary>
            public RtdControlModes ConvertedRtdControlMode
            {
                get
                {
                    if (_RtdControlMode == RtdControlModes.AmbientMonitor)
                    {
                        return RtdControlModes.AmbientControl;
                    }
                    else if (_RtdControlMode == RtdControlModes.NoFaultEmergencyMonitor)
                    {
                        return RtdControlModes.EmergencyMonitor;
                    }
                    else
                    {
                        return _RtdControlMode;
                    }
                }
                set
                {
                    _RtdControlMode = value;
                }
            }

            public ControlModes ControlMode { get { return _ControlMode; } }
        }

        #endregion Nested Classes

        #region Fields

        private AccsCircuitDatabase _CircuitDb = new AccsCircuitDatabase();
        private string _CurrentFileShortName = Resources.DefaultFileName;
        private CircuitListSorter _CircuitListSorter = new CircuitListSorter();
        private Circuit _CurrentCkt;
        private Circuit _CopyCktBuffer;
        private string _CurrentPath;
        private Printing.PrintEngine _Print;
        /// <summary>
        /// Logical order of the pages, with General first. Each page's Tag holds its index in this
        /// array, so AddTabs can find the page that should precede a hidden page when it is shown
        /// again.
        /// </summary>
        private TabPage[] _TabOrder;
        /// <summary>
        /// Set while BindControls makes its single retry after an exception, so a second failure
        /// stops instead of recursing again.
        /// </summary>
        private bool _BindingRetried;
        private bool _OkToSaveRtd;
        private TabPage _LastTab;
        /// <summary>
        /// List row of the circuit being edited; its Tag holds the integer key that Circuits.Find
        /// takes.
        /// </summary>
        private ListViewItem _CurrentListViewItem;

        #endregion Fields

        #region Constructors

        public MainForm()
        {
            // Everything below touches designer-created controls, so it must follow
            // InitializeComponent.
            InitializeComponent();

            // Populate combo boxes
            PopulateComboBoxes();

            // Tool tips
            SetToolTips();

            // No circuit is selected at start. Methods that fall back to _CurrentCircuit, such as
            // EnableRTDPanel when a combo has no selection, need a circuit to be chosen first.
            _CurrentCircuit = null;
            _CopyCircuitBuffer = null;

            // Attach even handlers
            _CircuitDatabase.Circuits.CircuitListChanged += new CircuitListChangedEventHandler(Circuits_CircuitListChanged);
            _CircuitDatabase.DeviceList.DeviceListChanged += new DeviceListChangedEventHandler(DeviceList_DeviceListChanged);

            // The list view re-sorts its rows through this sorter whenever items change or Sort is
            // called.
            lstCircuitList.ListViewItemSorter = _CircuitListSorter;

            // cbxFakeControlMode holds only the TempMonitor text. EnableControls makes it visible
            // exactly when cbxControlMode is disabled, so a mode name is still shown.
            cbxFakeControlMode.Items.Add(Resources.TempMonitor);
            cbxFakeControlMode.SelectedIndex = 0;

            _TabOrder = new TabPage[]{ 
                    tpgGeneral, 
                    tpgTempValues, 
                    tpgRtds, 
                    tpgAlarms, 
                    tpgGroundFault, 
                    tpgVoltage, 
                    tpgMaint
                };

            // Keep track of the logical order of the tabs -- Needed as tabs are hidden and shown.
            for (int i = 0; i < _TabOrder.Length; i++)
            {
                // General gets Tag 0. AddTabs reads Tag - 1 to find a page's predecessor, which is
                // why it special-cases General instead of indexing at -1.
                _TabOrder[i].Tag = i;
            }

            // Remove unnecessary tabs
            RemoveTabs(tpgTempValues, tpgGroundFault, tpgVoltage, tpgMaint);
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Puts back each given page that is not already shown, right after its logical
        /// predecessor. Pages already in the tab control are skipped, so repeating a page is
        /// harmless. Callers should pass pages in logical order, as ConfigureTabs does, so each
        /// predecessor is already placed before its follower is inserted.
        /// </summary>
        private void AddTabs(params TabPage[] tabPages)
        {
            bool found;
            int i;

            foreach (TabPage page in tabPages)
            {
                found = false;

                // Find if already in collection
                foreach (TabPage pg in tabControl.TabPages)
                {
                    if (pg == page)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // Index 0 is only kept for General. Every other page has i overwritten by the
                    // search loop below.
                    i = 0; // Insert in beginning

                    // if general, always first
                    if (page != tpgGeneral)
                    {
                        // Otherwise, search for its proper index
                        for (i = 0; i < tabControl.TabPages.Count; i++)
                        {
                            // Looks for the page's logical predecessor among the pages shown.
                            // Example: tpgAlarms has Tag 3, so it follows tpgRtds (Tag 2). If
                            // tpgRtds sits at index 1, i becomes 2 and Alarms is inserted there.
                            // If the predecessor is hidden, the loop runs out with i equal to
                            // Count, and the page is appended at the end.
                            if (tabControl.TabPages[i] == _TabOrder[(int)page.Tag - 1])
                            {
                                // Add it AFTER the one in its logical order collection
                                i++;
                                break;
                            }
                        }
                    }
                    tabControl.TabPages.Insert(i, page);
                }
            }
        }

        /// <summary>
        /// Binds each editor control to a same-named property on this form. Most combo and text
        /// boxes write back as soon as they change. Temperature text boxes convert through
        /// TemperatureToString and StringToTemperature in both directions.
        /// </summary>
        private void BindControls()
        {
            try
            {
                // Old bindings must go first. WinForms throws if a second binding is added for the
                // same property of a control, and this method runs again on every circuit
                // selection.
                RemoveBindings();

                // Update binding so that data source changes automatically with the control's change
                cbxControlMode.DataBindings.Add("SelectedValue", this, "_CCControlMode", false, DataSourceUpdateMode.OnPropertyChanged);

                // Updates immediately, so me must force a validation when this changes
                txtID.DataBindings.Add("Text", this, "_CCID", false, DataSourceUpdateMode.OnPropertyChanged);

                cbxTempControlMode.DataBindings.Add("SelectedValue", this, "_CCTemperatureControlMode", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxCircuitMode.DataBindings.Add("SelectedValue", this, "_CCCircuitMode", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxRgsmControlMode.DataBindings.Add("SelectedValue", this, "_CCRGSMControlMode", false, DataSourceUpdateMode.OnPropertyChanged);

                cbxCableType.DataBindings.Add("SelectedValue", this, "_CCHwatCableType", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxHwatVoltage.DataBindings.Add("SelectedValue", this, "_CCHwatVoltage", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxPipeType.DataBindings.Add("SelectedValue", this, "_CCHwatPipeType", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxSetpointMode.DataBindings.Add("SelectedValue", this, "_CCSetpointMode", false, DataSourceUpdateMode.OnPropertyChanged);

                cbxMinPipeSize.DataBindings.Add("SelectedValue", this, "_CCPascMinPipeSize", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxFailSafe.DataBindings.Add("SelectedValue", this, "_CCFailSafeMode", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxVoltage.DataBindings.Add("SelectedValue", this, "_CCVoltage", false, DataSourceUpdateMode.OnPropertyChanged);
                cbxPowerCycleInterval.DataBindings.Add("SelectedValue", this, "_CCPowerCycleInterval", false, DataSourceUpdateMode.OnPropertyChanged);

                dtpPowerCycleStartTime.DataBindings.Add("Value", this, "_CCPowerCycleStartTime", false, DataSourceUpdateMode.OnPropertyChanged);

                // Format turns the bound value into display text and Parse turns typed text back.
                // Each temperature field gets both handlers so the unit conversion is symmetric.
                Binding binding = new Binding("Text", this, "_CCHwatAmbientTemperature");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtAmbient.DataBindings.Add(binding);
                // Bindings added without an update mode use the WinForms default and write back
                // when the control validates, not on every keystroke like the OnPropertyChanged
                // bindings above.
                txtPowerFactor.DataBindings.Add("Text", this, "_CCHwatPowerFactor");

                binding = new Binding("Text", this, "_CCMaintainTemperature");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtMaintain.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCEconomyTemperature");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtEconomy.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCDeadband");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtDeadband.DataBindings.Add(binding);

                txtPowerAdjust.DataBindings.Add("Text", this, "_CCPascPowerAdjust");

                binding = new Binding("Text", this, "_CCPascMinAmbient");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtMinAmbient.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCFlhtAmbientOverride");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtAmbientOverride.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCLowTemperatureAlarm");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtLowTempAlarm.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCHighTemperatureAlarm");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtHighTempAlarm.DataBindings.Add(binding);

                txtAlarmFilter.DataBindings.Add("Text", this, "_CCTemperatureAlarmFilter");

                binding = new Binding("Text", this, "_CCHighTemperatureCutout");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtHighTempCutout.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCRgsmHighTempOverride");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtRgsmHighTempOverride.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCRgsmPowerOffDelay");
                // Only a Format handler is attached here. Text typed into the power-off delay box
                // goes back through the default type conversion.
                binding.Format += new ConvertEventHandler(ValueToString);
                txtRgsmPowerOffDelay.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCRgsmAmbientControlRangeMin");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtRgsmAmbientControlRangeMin.DataBindings.Add(binding);

                binding = new Binding("Text", this, "_CCRgsmAmbientControlRangeMax");
                binding.Format += new ConvertEventHandler(TemperatureToString);
                binding.Parse += new ConvertEventHandler(StringToTemperature);
                txtRgsmAmbientControlRangeMax.DataBindings.Add(binding);

                chkCutoutEnabled.DataBindings.Add("Checked", this, "_CCHighTemperatureCutoutEnabled");

                txtGFAlarm.DataBindings.Add("Text", this, "_CCGroundFaultCurrentAlarm");
                txtGFTrip.DataBindings.Add("Text", this, "_CCGroundFaultCurrentTrip");

                // Reaching the end means binding succeeded, so the retry guard is cleared for the
                // next call.
                _BindingRetried = false;
            }
            catch
            {
                // A failure triggers one recursive retry, which starts again by removing every
                // binding. If the retry also fails, the flag is reset and the exception is
                // swallowed. The controls keep whatever bindings were added before the failure.
                if (!_BindingRetried)
                {
                    // Error -- retry
                    _BindingRetried = true;
                    BindControls();
                }
                else
                {
                    _BindingRetried = false;
                }
            }
        }

        /// <summary>
        /// Walks the control tree and relabels every Label whose Tag equals Resources.TempLabelTag
        /// with a degree sign followed by the database's temperature units. It only descends into
        /// ContainerControl, TabPage and GroupBox children, so labels under other container types
        /// are not visited.
        /// </summary>
        private void ChangeTempLabels(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                // Seek out containers
                if (ctrl is ContainerControl ||
                    ctrl is TabPage ||
                    ctrl is GroupBox)
                {
                    ChangeTempLabels(ctrl);
                }

                // Look for temp labels
                if (ctrl is Label && (string)(ctrl as Label).Tag == Resources.TempLabelTag)
                {
                    (ctrl as Label).Text = "°" + _CircuitDatabase.TemperatureUnits.ToString();
                }
            }
        }

        /// <summary>
        /// Puts the editor into its no-circuit state: ID cleared, HWAT and temperature groups
        /// hidden, first tab selected and the whole tab control disabled until a circuit is chosen.
        /// </summary>
        private void ClearGUI()
        {
            txtID.Text = string.Empty;
            gbxHWAT.Visible = false;
            gbxTempControl.Visible = false;
            tabControl.SelectedIndex = 0;
            tabControl.Enabled = false; // Disable until we have a circuit                
            lblCircuitInfo.Text = string.Empty;

            try
            {
                cbxControlMode.SelectedIndex = -1; // Forces something to happen
                cbxCircuitMode.SelectedIndex = -1;
            }
            catch
            {
                // Something went wrong when clearing the bound control -- clear the binding
                RemoveBindings();

                // Second attempt after the bindings are gone, so the bound properties are no
                // longer involved. This attempt is not guarded, so an exception here propagates to
                // the caller.
                cbxControlMode.SelectedIndex = -1; // Forces something to happen
                cbxCircuitMode.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Returns PCM unless a circuit is selected and its Address is below
        /// Constants.TMDeviceNumber. In that case the type comes from the device list entry at that
        /// address, which Find is expected to return.
        /// </summary>
        private DeviceTypes GetCurrentCircuitDeviceType()
        {
            DeviceTypes deviceType = DeviceTypes.PCM;

            // If unassigned, default to PCM
            if (_CurrentCircuit != null &&
                _CurrentCircuit.Address < Constants.TMDeviceNumber)
            {
                deviceType = _CircuitDatabase.DeviceList.Find(_CurrentCircuit.Address).DeviceType;
            }
            return deviceType;
        }

        /// <summary>
        /// Shows every optional tab, then hides those the mode does not use. RoofGutter and
        /// SnowMelting drop Alarms. TempMonitor keeps only General, Rtds and Alarms. Unassigned
        /// keeps only General. Hwat drops Voltage and Maintenance. Any other mode keeps all tabs. A
        /// C910 device additionally drops Voltage whatever the mode.
        /// </summary>
        private void ConfigureTabs(ControlModes controlMode)
        {
            DeviceTypes deviceType = GetCurrentCircuitDeviceType();

            // Add back ALL possible tabs first
            AddTabs(tpgTempValues, tpgRtds, tpgAlarms, tpgGroundFault, tpgVoltage, tpgMaint);

            // Remove unnecessary tabs
            if (controlMode == ControlModes.RoofGutter ||
                controlMode == ControlModes.SnowMelting)
            {
                RemoveTabs(tpgAlarms); // RGSM control panel contains its own override alarms
            }
            else if (controlMode == ControlModes.TempMonitor)
            {
                RemoveTabs(tpgGroundFault, tpgMaint, tpgTempValues, tpgVoltage);
            }
            else if (controlMode == ControlModes.Unassigned)
            {
                RemoveTabs(tpgTempValues, tpgRtds, tpgAlarms, tpgGroundFault, tpgVoltage, tpgMaint);
            }
            else if (controlMode == ControlModes.Hwat)
            {
                RemoveTabs(tpgVoltage, tpgMaint);
            }

            if (deviceType == DeviceTypes.C910)
            {
                RemoveTabs(tpgVoltage); // FOR EGT CIRCUITS ONLY
            }
        }

        /// <summary>
        /// Does a check to see if the RTD is used by any other circuit besides the given circuit.
        /// </summary>
        private void DeleteRtd(RtdLetters rtd)
        {
            int address, number;
            ComboBox cbxAddress = null, cbxNumber = null, cbxMode = null;
            bool proceed = true;
            int rtdSlot = 1;
            DialogResult dlgRes;

            switch (rtd)
            {
                case RtdLetters.A:
                    cbxAddress = cbxRtdAddrA;
                    cbxNumber = cbxRtdNumA;
                    cbxMode = cbxRtdModeA;
                    rtdSlot = 1;
                    break;

                case RtdLetters.B:
                    cbxAddress = cbxRtdAddrB;
                    cbxNumber = cbxRtdNumB;
                    cbxMode = cbxRtdModeB;
                    rtdSlot = 2;
                    break;

                case RtdLetters.C:
                    cbxAddress = cbxRtdAddrC;
                    cbxNumber = cbxRtdNumC;
                    cbxMode = cbxRtdModeC;
                    rtdSlot = 3;
                    break;

                case RtdLetters.D:
                    cbxAddress = cbxRtdAddrD;
                    cbxNumber = cbxRtdNumD;
                    cbxMode = cbxRtdModeD;
                    rtdSlot = 4;
                    break;
            }

            // Only prompt if deleting an RTD that is not associated with the circuit being deleted -- on ALL circuits!
            address = cbxAddress.SelectedValue != null ? (int)cbxAddress.SelectedValue : 0;
            // An empty selection counts as 0, and a 0 in either box skips the prompt. Clearing an
            // unassigned slot therefore only resets the slot's boxes.
            number = cbxNumber.SelectedValue != null ? (int)cbxNumber.SelectedValue : 0;

            // Check to make sure if this is the last RTD of the circuit
            if (address != 0 && number != 0 && address == _CurrentCircuit.Address && number == _CurrentCircuit.RelayNumber)
            {
                // Check each circuit -- this is a last-before-delete check
                dlgRes = MessageBox.Show(Resources.RemoveAllRtdsMessage,
                    Resources.RemoveAllRtdsCaption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);

                // On Yes, the clearing is not limited to this slot. Every RTD entry in every
                // circuit that points at the same address and number is cleared.
                if (dlgRes == DialogResult.Yes)
                {
                    proceed = true;

                    foreach (Circuit circuit in _CircuitDatabase.Circuits)
                    {
                        for (int i = 0; i < circuit.Rtds.Length; i++)
                        {
                            // DevAddr and CircuitNum must match!
                            if (circuit.Rtds[i].Address == address && circuit.Rtds[i].Number == number)
                            {
                                // The slot index i is zero-based, while DetermineDefaultRTDMode
                                // takes a 1-based slot number, hence i + 1.
                                circuit.Rtds[i].Address = 0;
                                circuit.Rtds[i].Number = 0;
                                circuit.Rtds[i].TempControlMode = Circuit.DetermineDefaultRTDMode(circuit, i + 1);
                                // The current circuit's own match is the slot whose default mode
                                // its combo box takes below.
                                if (circuit == _CurrentCircuit)
                                    rtdSlot = i + 1;
                            }
                        }
                    }
                }
                else
                {
                    proceed = false;
                }
            }

            // proceed stays true when no prompt was needed, so the boxes are cleared. Only a No
            // answer leaves them as they were.
            if (proceed)
            {
                cbxAddress.SelectedIndex = -1;
                cbxNumber.SelectedIndex = -1;
                cbxMode.SelectedValue = Circuit.DetermineDefaultRTDMode(_CurrentCircuit, rtdSlot); // Must be after reset of address and number
            }
        }

        /// <summary>
        /// Sets the static mode in Constants first, then copies the Constants flags onto the
        /// button, combo and group-box Visible and Enabled states. gbxRtds must be enabled before
        /// EnableRTDPanel runs.
        /// </summary>
        private void EnableControls(ControlModes mode)
        {
            // Call this FIRST so the controls can refer to a singleton
            // version of the mode instead of allocating a new object
            Constants.ControlMode = mode;

            // Copy is only offered when Constants reports it is allowed for the mode just set.
            btnCopyCircuit.Enabled = Constants.CopyButtonEnabled;

            cbxControlMode.Enabled = Constants.ControlModeEnabled;
            cbxFakeControlMode.Visible = !Constants.ControlModeEnabled;

            gbxHWAT.Visible = Constants.HwatOptionsEnabled;
            gbxHWAT.Enabled = Constants.HwatOptionsEnabled;

            gbxFlhtOptions.Visible = Constants.FlhtControlOptionsEnabled;
            gbxFlhtOptions.Enabled = Constants.FlhtControlOptionsEnabled;

            gbxRgsmControl.Visible = Constants.RGSMControlOptionsEnabled;
            gbxRgsmControl.Enabled = Constants.RGSMControlOptionsEnabled;

            gbxTempControl.Visible = Constants.TempControlOptionsEnabled;
            gbxTempControl.Enabled = Constants.TempControlOptionsEnabled;

            // As long as alarm options are available, these can be set.
            gbxCutoutAlarms.Visible = !Constants.RGSMControlOptionsEnabled;
            txtMaintain.Enabled = Constants.MaintainInputEnabled;
            txtEconomy.Enabled = Constants.EconomyInputEnabled;
            // In RGSM modes the deadband box is left as it is here. EnableRgsmControls sets it per
            // RGSM mode.
            if (!Constants.RGSMControlOptionsEnabled)
            {
                txtDeadband.Enabled = Constants.DeadbandInputEnabled;
            }

            gbxFailSafe.Visible = Constants.FailSafeOptionsEnabled;
            gbxTempValues.Enabled = Constants.AlarmOptionsEnabled;
            gbxSetpointMode.Visible = Constants.ScheduledOptionsEnabled;

            // Resize the left panel if the datapoints are disabled so the grpSetpoint box can be enabled.
            if (Constants.ScheduledOptionsEnabled)
            {
                // Runs only when the setpoint-mode group is shown, so its layout is adjusted just
                // when it becomes visible.
                MoveSetpointModeGbx();
            }

            gbxPasc.Visible = Constants.PascOptionsEnabled;

            // NEEDS TO HAPPEN BEFORE RTD's GET ENABLED
            gbxRtds.Enabled = Constants.RtdOptionsEnabled;
            EnableRTDPanel();

            gbxAlarmValues.Enabled = Constants.AlarmOptionsEnabled;
            // This second assignment overrides the RGSM-based visibility set earlier. The cutout
            // group's final visibility depends on AlarmOptionsEnabled alone.
            gbxCutoutAlarms.Visible = Constants.AlarmOptionsEnabled;
            gbxGroundFault.Enabled = Constants.GFAlarmOptionsEnabled;
        }

        /// <summary>
        /// Sets per RGSM mode which inputs can be edited. Maintain is used by AmbientTemp and
        /// SurfaceTemp. Deadband is used by ExternalDevice and SurfaceTemp. The power-off delay is
        /// used only by ExternalDevice, which also hides the fail-safe group. High-temperature
        /// override is enabled for all four modes. Other values leave the controls unchanged.
        /// </summary>
        private void EnableRgsmControls(RgsmControlModes rgsmControlMode)
        {
            switch (rgsmControlMode)
            {
                case RgsmControlModes.AmbientTemp:
                    txtMaintain.Enabled = true;
                    txtDeadband.Enabled = false;
                    txtRgsmHighTempOverride.Enabled = true;
                    gbxFailSafe.Visible = true;
                    txtRgsmPowerOffDelay.Enabled = false;
                    break;

                case RgsmControlModes.BracketedAmbient:
                    txtMaintain.Enabled = false;
                    txtDeadband.Enabled = false;
                    txtRgsmHighTempOverride.Enabled = true;
                    gbxFailSafe.Visible = true;
                    txtRgsmPowerOffDelay.Enabled = false;
                    break;

                case RgsmControlModes.ExternalDevice:
                    txtMaintain.Enabled = false;
                    txtDeadband.Enabled = true;
                    txtRgsmHighTempOverride.Enabled = true;
                    gbxFailSafe.Visible = false;
                    txtRgsmPowerOffDelay.Enabled = true;
                    break;

                case RgsmControlModes.SurfaceTemp:
                    txtMaintain.Enabled = true;
                    txtDeadband.Enabled = true;
                    txtRgsmHighTempOverride.Enabled = true;
                    gbxFailSafe.Visible = true;
                    txtRgsmPowerOffDelay.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enables the RTD mode panel from the mode being edited. Example: FuelOil or PipeFreeze
        /// with temperature mode Pasc, AmbientControl or LineControl enables it. RoofGutter or
        /// SnowMelting enables it for any RGSM mode except SurfaceTemp. FloorHeating always enables
        /// it. Hwat, TempMonitor, FrostHeave, GreasyWaste and Unassigned leave it disabled.
        /// </summary>
        private void EnableRTDPanel()
        {
            // Uses the combo's current selection so an edit not yet written back decides the
            // result. When nothing is selected it falls back to the circuit, so _CurrentCircuit
            // must be set.
            ControlModes controlMode = cbxControlMode.SelectedValue == null ? _CurrentCircuit.ControlMode : (ControlModes)cbxControlMode.SelectedValue;
            TemperatureControlModes temperatureControlMode;
            RgsmControlModes rgsmControlMode;

            bool CBXHWAT = controlMode == ControlModes.Hwat;
            bool CBXFLHT = controlMode == ControlModes.FloorHeating;
            bool CBXTEMP = false;
            bool CBXLINE = false;
            bool CBXPASC = false;
            bool CBXRGSM = false;

            if (controlMode == ControlModes.FuelOil || controlMode == ControlModes.PipeFreeze)
            {
                if (cbxTempControlMode.SelectedValue == null)
                {
                    temperatureControlMode = _CurrentCircuit.TemperatureControlMode;
                }
                else
                {
                    temperatureControlMode = (TemperatureControlModes)cbxTempControlMode.SelectedValue;
                }

                CBXTEMP = temperatureControlMode == TemperatureControlModes.AmbientControl;
                CBXPASC = temperatureControlMode == TemperatureControlModes.Pasc;
                CBXLINE = temperatureControlMode == TemperatureControlModes.LineControl;
            }
            else if (controlMode == ControlModes.RoofGutter || controlMode == ControlModes.SnowMelting)
            {
                if (cbxRgsmControlMode.SelectedValue == null)
                {
                    rgsmControlMode = _CurrentCircuit.RgsmControlMode;
                }
                else
                {
                    rgsmControlMode = (RgsmControlModes)cbxRgsmControlMode.SelectedValue;
                }

                // Every RGSM mode except SurfaceTemp needs the RTD modes to be choosable.
                CBXRGSM = rgsmControlMode != RgsmControlModes.SurfaceTemp;
            }

            pnlRtdModes.Enabled = (CBXPASC || CBXTEMP || CBXLINE || CBXRGSM || CBXFLHT) && !CBXHWAT;
        }

        /// <summary>
        /// Maps a control mode to its display text from the resources.
        /// </summary>
        private string GetModeString(ControlModes controlMode)
        {
            switch (controlMode)
            {
                case ControlModes.FloorHeating:
                    return Resources.FloorHeating;

                case ControlModes.FrostHeave:
                    return Resources.FrostHeave;

                case ControlModes.FuelOil:
                    return Resources.FuelOil;

                case ControlModes.GreasyWaste:
                    return Resources.GreasyWaste;

                case ControlModes.Hwat:
                    return Resources.Hwat;

                case ControlModes.PipeFreeze:
                    return Resources.PipeFreeze;

                case ControlModes.RoofGutter:
                    return Resources.RoofGutter;

                case ControlModes.SnowMelting:
                    return Resources.SnowMelting;

                case ControlModes.TempMonitor:
                    return Resources.TempMonitor;

                case ControlModes.Unassigned:
                    return Resources.Unassigned;

                // Values with no case, such as a mode cast from a number outside the enum, show
                // the literal text instead of throwing.
                default:
                    return "UNDEFINED";
            }
        }

        /// <summary>
        /// Lists the RTD modes allowed for a slot under a control mode. On a PCM, FloorHeating
        /// gives [AmbientMonitor, LineControl, ExternalControl]. On a C910, FloorHeating gives
        /// slots 1–2 [AmbientMonitor, LineControl] and slot 3 only [ExternalControl]. The result is
        /// empty for modes without a case here (for example FuelOil, PipeFreeze, RoofGutter), for
        /// other device types, and on a C910 for slot 4, or for slot 3 in any mode but
        /// FloorHeating.
        /// </summary>
        private List<RtdModeList> GenerateRtdModeList(ControlModes controlMode, int rtd)
        {
            List<RtdModeList> rtdModes = new List<RtdModeList>();

            DeviceTypes deviceType = GetCurrentCircuitDeviceType();

            if (deviceType == DeviceTypes.PCM)
            {
                switch (controlMode)
                {
                    case ControlModes.Hwat:
                    case ControlModes.TempMonitor:
                        rtdModes.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                        break;

                    case ControlModes.FloorHeating:
                        rtdModes.Add(new RtdModeList(RtdControlModes.AmbientMonitor, ControlModes.FloorHeating));
                        rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, ControlModes.FloorHeating));
                        rtdModes.Add(new RtdModeList(RtdControlModes.ExternalControl, ControlModes.FloorHeating));
                        break;

                    case ControlModes.FrostHeave:
                    case ControlModes.GreasyWaste:
                        rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                        break;
                }
            }
            else if (deviceType == DeviceTypes.C910)
            {
                // On a C910, slots 1 and 2 take the mode-based choices; slot 3 is handled
                // separately below.
                if (rtd <= 2) // RTD's 1 & 2 
                {
                    switch (controlMode)
                    {
                        case ControlModes.Hwat:
                        case ControlModes.TempMonitor:
                            rtdModes.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                            break;

                        case ControlModes.FloorHeating:
                            rtdModes.Add(new RtdModeList(RtdControlModes.AmbientMonitor, ControlModes.FloorHeating));
                            rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, ControlModes.FloorHeating));
                            break;

                        case ControlModes.FrostHeave:
                        case ControlModes.GreasyWaste:
                            rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                            break;
                    }
                }

                if (controlMode == ControlModes.FloorHeating && rtd == 3)  // RTD #3
                {
                    rtdModes.Add(new RtdModeList(RtdControlModes.ExternalControl, ControlModes.FloorHeating));
                }
            }

            return rtdModes;
        }

        /// <summary>
        /// Lists the RTD modes allowed for a slot under a temperature-control mode. Each entry is
        /// tagged with the circuit's stored control mode rather than a passed one, so a circuit
        /// must be selected.
        /// </summary>
        private List<RtdModeList> GenerateRtdModeList(TemperatureControlModes tempControlMode, int rtd)
        {
            List<RtdModeList> rtdModes = new List<RtdModeList>();

            ControlModes controlMode = _CurrentCircuit.ControlMode;
            DeviceTypes deviceType = GetCurrentCircuitDeviceType();

            if (deviceType == DeviceTypes.PCM)
            {
                switch (tempControlMode)
                {
                    case TemperatureControlModes.AmbientControl:
                    case TemperatureControlModes.Pasc:
                        rtdModes.Add(new RtdModeList(RtdControlModes.AmbientControl, controlMode));
                        rtdModes.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                        break;

                    case TemperatureControlModes.LineControl:
                        rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                        break;
                }
                // A PCM always ends with ExternalControl. Example: LineControl gives [LineControl,
                // ExternalControl]. AmbientControl or Pasc gives [AmbientControl, LineMonitor,
                // ExternalControl]. A temperature mode with no case gives just [ExternalControl].
                rtdModes.Add(new RtdModeList(RtdControlModes.ExternalControl, controlMode));
            }
            else if (deviceType == DeviceTypes.C910)
            {
                if (rtd <= 2)
                {
                    switch (tempControlMode)
                    {
                        case TemperatureControlModes.AmbientControl:
                        case TemperatureControlModes.Pasc:
                            rtdModes.Add(new RtdModeList(RtdControlModes.AmbientControl, controlMode));
                            rtdModes.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                            break;

                        case TemperatureControlModes.LineControl:
                            rtdModes.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                            break;
                    }
                }

                // On a C910, slot 3 offers only ExternalControl and slot 4 gets an empty list.
                if (rtd == 3)
                {
                    rtdModes.Add(new RtdModeList(RtdControlModes.ExternalControl, controlMode));
                }
            }

            return rtdModes;
        }

        #endregion Private Methods

        #region Event Handlers

        private void lstCircuitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moving from one item to another deselects first; the editor keeps the last circuit
            // until an item is selected again.
            if (lstCircuitList.SelectedItems.Count == 0)
                return;

            // Handlers come off the previous circuit before switching, so it stops raising binding
            // errors and HWAT changes into this form. Removing by a new delegate works because
            // delegates to the same method on the same target compare equal.
            if (_CurrentCircuit != null)
            {
                _CurrentCircuit.ErrorBinding -= new BindingErrorEventHandler(_CurrentCircuit_ErrorBinding);
                _CurrentCircuit.HwatParameterChanged -= new HwatParameterChangedEventHandler(_CurrentCircuit_HwatParameterChanged);
            }

            _CurrentListViewItem = lstCircuitList.SelectedItems[0];
            // The row's Tag is the key for Circuits.Find. The new circuit's handlers are attached
            // right after, so they are attached once for each time it becomes current.
            _CurrentCircuit = _CircuitDatabase.Circuits.Find((int)_CurrentListViewItem.Tag);
            _CurrentCircuit.ErrorBinding += new BindingErrorEventHandler(_CurrentCircuit_ErrorBinding);
            _CurrentCircuit.HwatParameterChanged += new HwatParameterChangedEventHandler(_CurrentCircuit_HwatParameterChanged);

            // Re-enables the editor that ClearGUI disables when no circuit is shown.
            tabControl.Enabled = true;
            // Also hands the circuit to Constants, which the mode handler reads.
            SetToolTips();
            // The address choices are refreshed before binding, so bound RTD values can find a
            // matching item when the bindings are applied.
            PopulateRtdAddrComboBoxes();

            // Binding raises the mode handler only when the shown mode changes, and the RGSM
            // handler after it whatever the mode; the mode handler has the last word here, and the
            // values are bound again so boxes it enabled show them.
            BindControls();
            cbxControlMode_SelectedValueChanged(cbxControlMode, EventArgs.Empty);
            BindControls();

            UpdateCircuitInfo();
        }

        #endregion Event Handlers
    }
}
