/*
 * Creates, opens and saves the circuit database as XML, edits its device list, and fills and
 * rebuilds the combo boxes that show a circuit's settings and its four RTD slots, A to D. The
 * fields _CircuitDatabase, _CurrentCircuit, _CurrentFilePath and _OkToSaveRtd are shared by these
 * methods. Rebuilding a bound combo box follows a fixed order: stop its bindings writing, clear
 * them, swap the data source, set the members, then bind again. GenerateRtdModeList supplies each
 * slot's mode list, and LoadRtdValues then copies the current circuit's RTD settings into the
 * boxes and shows or hides slots C and D by device type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using AccsDatabase;
using AccsXmlIO;
using RALNONO_Integrator.Properties;

namespace RALNONO_Integrator
{
    public partial class MainForm : Form
    {
        #region Private Methods

        /// <summary>
        /// This returns the RTD modes allowed for one sensor slot (1 to 4) under an RGSM mode. The
        /// list is empty for devices other than PCM and C910, and for combinations not listed. A
        /// PCM gives the same choices to every slot. On a C910, slots 1 and 2 share the choices,
        /// slot 3 gets only ExternalControl under ExternalDevice, and slot 4 always gets an empty
        /// list.
        /// </summary>
        private List<RtdModeList> GenerateRtdModeList(RgsmControlModes rgsmControlMode, int rtd)
        {
            var rtdModeList = new List<RtdModeList>();
            // Each entry pairs the RTD mode with the current circuit's control mode;
            // _CurrentCircuit is read without a null check, so a circuit must be selected before
            // this is called.
            ControlModes controlMode = _CurrentCircuit.ControlMode;
            DeviceTypes deviceType = GetCurrentCircuitDeviceType();

            if (deviceType == DeviceTypes.PCM)
            {
                switch (rgsmControlMode)
                {
                    case RgsmControlModes.AmbientTemp:
                    case RgsmControlModes.BracketedAmbient:
                        rtdModeList.Add(new RtdModeList(RtdControlModes.AmbientControl, controlMode));
                        rtdModeList.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                        break;
                    case RgsmControlModes.ExternalDevice:
                        rtdModeList.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                        rtdModeList.Add(new RtdModeList(RtdControlModes.ExternalControl, controlMode));
                        break;
                    case RgsmControlModes.SurfaceTemp:
                        rtdModeList.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                        break;
                }
            }
            else if (deviceType == DeviceTypes.C910)
            {
                // Any slot number of 2 or less, including 0 or a negative number, takes this
                // branch; 3, 4 and anything larger go to the else branch.
                if (rtd <= 2)
                {
                    switch (rgsmControlMode)
                    {
                        case RgsmControlModes.AmbientTemp:
                        case RgsmControlModes.BracketedAmbient:
                            rtdModeList.Add(new RtdModeList(RtdControlModes.AmbientControl, controlMode));
                            rtdModeList.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                            break;
                        case RgsmControlModes.ExternalDevice:
                            // Unlike the PCM, a C910 puts ExternalControl only on slot 3, so
                            // slots 1 and 2 get just LineMonitor here.
                            rtdModeList.Add(new RtdModeList(RtdControlModes.LineMonitor, controlMode));
                            break;
                        case RgsmControlModes.SurfaceTemp:
                            rtdModeList.Add(new RtdModeList(RtdControlModes.LineControl, controlMode));
                            break;
                    }
                }
                else
                {
                    // Slot 3 under any other RGSM mode, and any slot above 4, also gets the empty
                    // list.
                    if (rgsmControlMode == RgsmControlModes.ExternalDevice && rtd == 3)
                    {
                        rtdModeList.Add(new RtdModeList(RtdControlModes.ExternalControl, controlMode));
                    }
                }
            }
            return rtdModeList;
        }

        /// <summary>
        /// Shows the device list dialog for the database's device list. On OK it applies the
        /// dialog's removals and additions to the circuits, keeps the temperature monitor entry
        /// only while a real device exists, and refreshes the circuit list and selection. On any
        /// other result nothing changes.
        /// </summary>
        private void LaunchDeviceList()
        {
            var dialog = new DeviceListForm(_CircuitDatabase.DeviceList);
            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Removals run before additions and before the empty check, so that check sees the
                // circuits left after removal, and an address in both lists ends up added.
                foreach (int addr in dialog.RemovalList)
                {
                    foreach (Circuit circuit in _CircuitDatabase.Circuits)
                    {
                        if (circuit.Address == addr)
                            _CircuitDatabase.Circuits.Remove(circuit);
                    }
                }

                // True only when removals left no circuits and the dialog adds at least one
                // device. For example, deleting the last device and adding a new one in the same
                // run gives true, and the temperature monitor entry is then added after the new
                // devices.
                bool isListEmpty = _CircuitDatabase.Circuits.Count == 0 && dialog.AdditionList.Length > 0;

                foreach (int addr in dialog.AdditionList)
                {
                    // The device type comes from the dialog's list for that address, and the new
                    // Device is built from the address and type alone.
                    DeviceTypes type = dialog.List.Find(addr).DeviceType;
                    _CircuitDatabase.Circuits.Add(new Device(addr, type));
                }

                if (isListEmpty)
                {
                    // The monitor entry at Constants.TMDeviceNumber is added only when the list
                    // was rebuilt from empty, not on runs that leave other circuits in place.
                    _CircuitDatabase.Circuits.Add(new Device(Constants.TMDeviceNumber, DeviceTypes.TemperatureMonitor));
                }

                /* Loop through circuits.  If it finds a device (not a temperature monitor) stop 
                * and continue.  If none is found, delete the temperature monitor.*/
                bool isDevicePresent = false;
                foreach (Circuit circuit in _CircuitDatabase.Circuits)
                {
                    if (circuit.Address != Constants.TMDeviceNumber)
                    {
                        isDevicePresent = true;
                        break;
                    }
                }

                // With only the monitor left, or no circuits at all, the whole list is emptied, so
                // a monitor never stays on its own.
                if (!isDevicePresent)
                {
                    _CircuitDatabase.Circuits.Clear();
                }

                // The circuit list is redrawn only when the dialog reported at least one change.
                if (dialog.AdditionList.Length > 0 || dialog.RemovalList.Length > 0)
                    UpdateCircuitList();

                // If the selected circuit was among those removed, the selection is dropped and
                // the first list item is selected instead, when the list has one.
                if (_CurrentCircuit != null && _CircuitDatabase.Circuits.Find(_CurrentCircuit.CircuitNumber) == null)
                {
                    _CurrentCircuit = null;
                    if (lstCircuitList.Items.Count > 0)
                        lstCircuitList.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Copies the current circuit's four RTD slots into the address, number and mode boxes and
        /// sets which boxes are enabled and visible for the device type. It does nothing when no
        /// circuit is selected. Device types other than PCM, TemperatureMonitor and C910 leave
        /// slots C and D and the delete buttons as they were.
        /// </summary>
        private void LoadRtdValues()
        {
            if (_CurrentCircuit != null)
            {
                DeviceTypes device = _CurrentCircuit.DeviceType;
                // _OkToSaveRtd is held false while the boxes are set and is put back to its
                // earlier value at the end, so code that checks it while these values change sees
                // false.
                bool okToSaveRtd = _OkToSaveRtd;
                _OkToSaveRtd = false;
                bool unassignedCircuit = _CurrentCircuit.ControlMode == ControlModes.Unassigned;
                bool hwat = _CurrentCircuit.ControlMode == ControlModes.Hwat;
                bool floorHeat = _CurrentCircuit.ControlMode == ControlModes.FloorHeating;
                bool roofGutter = _CurrentCircuit.ControlMode == ControlModes.RoofGutter;
                bool snowMelt = _CurrentCircuit.ControlMode == ControlModes.SnowMelting;
                bool pipeFreeze = _CurrentCircuit.ControlMode == ControlModes.PipeFreeze;
                bool fuelOil = _CurrentCircuit.ControlMode == ControlModes.FuelOil;
                // RoofGutter and SnowMelting are the two RGSM control modes, grouped here as
                // extController.
                bool extController = roofGutter || snowMelt;
                // A two-RTD panel means floor heating, pipe freeze, fuel oil, or an RGSM mode set
                // to ExternalDevice; for example, SnowMelting with AmbientTemp is not one.
                bool is2rtdPanel = floorHeat || 
                                   (pipeFreeze || 
                                   fuelOil || (extController && _CurrentCircuit.RgsmControlMode == RgsmControlModes.ExternalDevice));
                // lineControl needs LineControl temperature control and none of floor heating,
                // pipe freeze or fuel oil, and lineMonitor further excludes the RGSM modes. When
                // lineMonitor holds, every mode box that is filled below shows LineControl instead
                // of the slot's stored mode.
                bool lineControl = _CurrentCircuit.TemperatureControlMode == TemperatureControlModes.LineControl && !floorHeat && !pipeFreeze && !fuelOil;
                bool lineMonitor = lineControl && !extController;
                
                // On a C910 with an assigned, non-HWAT control mode, slot A is pinned to the
                // circuit's own address and sensor 1, written into the circuit itself. The only
                // case skipped is an RGSM mode with ExternalDevice, where extController and
                // is2rtdPanel are both true.
                if (device == DeviceTypes.C910
                    && !hwat && !unassignedCircuit)
                {
                    if (!extController || !is2rtdPanel)
                    {
                        _CurrentCircuit.RtdA.Address = _CurrentCircuit.Address;
                        _CurrentCircuit.RtdA.Number = 1;
                    }
                }

                // RtdA
                cbxRtdAddrA.SelectedValue = _CurrentCircuit.RtdA.Address;
                cbxRtdNumA.SelectedValue = _CurrentCircuit.RtdA.Number;
                cbxRtdModeA.SelectedValue = (lineMonitor
                                                 ? RtdControlModes.LineControl
                                                 : _CurrentCircuit.RtdA.TempControlMode);
                // A sensor number of 0 marks an empty slot, so its number and mode boxes are
                // disabled. On a C910, slot A's mode box is disabled whatever the number.
                cbxRtdNumA.Enabled = _CurrentCircuit.RtdA.Number != 0;
                cbxRtdModeA.Enabled = _CurrentCircuit.RtdA.Number != 0;
                if (device == DeviceTypes.C910)
                {
                    cbxRtdModeA.Enabled = false;
                }

                // RtdB
                cbxRtdAddrB.SelectedValue = _CurrentCircuit.RtdB.Address;
                cbxRtdNumB.SelectedValue = _CurrentCircuit.RtdB.Number;
                cbxRtdModeB.SelectedValue = (lineMonitor
                                                 ? RtdControlModes.LineControl
                                                 : _CurrentCircuit.RtdB.TempControlMode);
                cbxRtdNumB.Enabled = _CurrentCircuit.RtdB.Number != 0;
                cbxRtdModeB.Enabled = _CurrentCircuit.RtdB.Number != 0;
                if (device == DeviceTypes.C910)
                {
                    // On a C910, slot B's mode box is enabled only when its list offers more than
                    // one mode, which replaces the number check above; for example, under RGSM
                    // SurfaceTemp the list holds only LineControl, so the box stays locked.
                    cbxRtdModeB.Enabled = cbxRtdModeB.Items.Count > 1;
                }

                // RtdC
                if (device == DeviceTypes.PCM || device == DeviceTypes.TemperatureMonitor)
                {
                    cbxRtdAddrC.SelectedValue = _CurrentCircuit.RtdC.Address;
                    cbxRtdNumC.SelectedValue = _CurrentCircuit.RtdC.Number;
                    cbxRtdModeC.SelectedValue = (lineMonitor
                                                 ? RtdControlModes.LineControl
                                                 : _CurrentCircuit.RtdC.TempControlMode);
                    cbxRtdNumC.Enabled = _CurrentCircuit.RtdC.Number != 0;
                    cbxRtdModeC.Enabled = _CurrentCircuit.RtdC.Number != 0;

                    cbxRtdAddrC.Visible = true;
                    cbxRtdNumC.Visible = true;
                    cbxRtdModeC.Visible = true;
                    lblRtdC.Visible = true;
                }
                else if (device == DeviceTypes.C910)
                {
                    // On a C910, slot C is shown only for a two-RTD panel, and its mode box always
                    // shows ExternalControl rather than the stored mode.
                    if (is2rtdPanel)
                    {
                        cbxRtdAddrC.SelectedValue = _CurrentCircuit.RtdC.Address;
                        cbxRtdNumC.SelectedValue = _CurrentCircuit.RtdC.Number;
                        cbxRtdModeC.SelectedValue = RtdControlModes.ExternalControl;
                        cbxRtdNumC.Enabled = _CurrentCircuit.RtdC.Number != 0;
                        cbxRtdModeC.Enabled = _CurrentCircuit.RtdC.Number != 0;

                        cbxRtdAddrC.Visible = true;
                        cbxRtdNumC.Visible = true;
                        cbxRtdModeC.Visible = true;
                        lblRtdC.Visible = true;
                    }
                    else
                    {
                        cbxRtdAddrC.Visible = false;
                        cbxRtdNumC.Visible = false;
                        cbxRtdModeC.Visible = false;
                        lblRtdC.Visible = false;
                    }
                    // This runs after both branches, so on a C910 slot C's mode box is enabled by
                    // its item count alone, even when hidden, overriding the number check above.
                    cbxRtdModeC.Enabled = cbxRtdModeC.Items.Count > 1;
                }

                // RtdD
                if (device == DeviceTypes.PCM || device == DeviceTypes.TemperatureMonitor)
                {
                    cbxRtdAddrD.SelectedValue = _CurrentCircuit.RtdD.Address;
                    cbxRtdNumD.SelectedValue = _CurrentCircuit.RtdD.Number;
                    cbxRtdModeD.SelectedValue = (lineMonitor
                                                 ? RtdControlModes.LineControl
                                                 : _CurrentCircuit.RtdD.TempControlMode);
                    cbxRtdNumD.Enabled = _CurrentCircuit.RtdD.Number != 0;
                    cbxRtdModeD.Enabled = _CurrentCircuit.RtdD.Number != 0;

                    cbxRtdAddrD.Visible = true;
                    cbxRtdNumD.Visible = true;
                    cbxRtdModeD.Visible = true;
                    lblRtdD.Visible = true;
                }
                else if (device == DeviceTypes.C910)
                {
                    // A C910 has no slot D, so its controls are hidden and their values are left
                    // untouched.
                    cbxRtdAddrD.Visible = false;
                    cbxRtdNumD.Visible = false;
                    cbxRtdModeD.Visible = false;
                    lblRtdD.Visible = false;
                }

                if (device == DeviceTypes.PCM || device == DeviceTypes.TemperatureMonitor)
                {
                    btnDeleteRtdA.Visible = true;
                    btnDeleteRtdB.Visible = true;
                    btnDeleteRtdC.Visible = true;
                    btnDeleteRtdD.Visible = true;
                }
                else if (device == DeviceTypes.C910)
                {
                    // On a C910, slot A can be cleared only for HWAT circuits, where it is not
                    // pinned above. Slot B can always be cleared, and slot C only for a two-RTD
                    // panel outside the RGSM modes.
                    if (hwat)
                        btnDeleteRtdA.Visible = true;
                    else
                        btnDeleteRtdA.Visible = false;

                    btnDeleteRtdB.Visible = true;

                    if (is2rtdPanel && !extController)
                        btnDeleteRtdC.Visible = true;
                    else
                        btnDeleteRtdC.Visible = false;

                    btnDeleteRtdD.Visible = false;
                }

                // The flag is restored before SetRtdALabel, so that call runs with the earlier
                // value.
                _OkToSaveRtd = okToSaveRtd;
                SetRtdALabel();
            }
        }

        /// <summary>
        /// Moves the setpoint mode group box by the selected control mode: HWAT puts it where the
        /// fail-safe box is, and any other mode puts it back at the PASC box. Each move happens
        /// only when the box sits exactly at the other position, so a box placed anywhere else is
        /// left alone and repeated calls change nothing.
        /// </summary>
        private void MoveSetpointModeGbx()
        {
            if ((ControlModes) cbxControlMode.SelectedValue == ControlModes.Hwat)
            {
                if (gbxSetpointMode.Location.Equals(gbxPasc.Location))
                {
                    gbxSetpointMode.Location = gbxFailSafe.Location;
                }
            }
            else if ((ControlModes) cbxControlMode.SelectedValue != ControlModes.Hwat)
            {
                if (gbxSetpointMode.Location.Equals(gbxFailSafe.Location))
                {
                    gbxSetpointMode.Location = gbxPasc.Location;
                }
            }
        }

        /// <summary>
        /// Starts an empty, untitled database with no file path, so the next save goes through Save
        /// As. ResetDataChanged runs before the list refresh, so a fresh database does not count as
        /// unsaved.
        /// </summary>
        private void NewFile()
        {
            _CircuitDatabase = new AccsCircuitDatabase();
            _CurrentCircuit = null;
            _CurrentFilePath = null;
            _CurrentFileShortName = Resources.UntitledFileName;
            _CircuitDatabase.ResetDataChanged();
            UpdateCircuitList();
            chkHideUnassigned.Checked = false;
        }

        private void OpenFileDialog()
        {
            // The General tab is selected after every OK, even when OpenFile reported an invalid
            // file and kept the old database.
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                OpenFile(openFileDialog.FileName);
                tabControl.SelectedTab = tpgGeneral;
            }
        }

        private void OpenFile(string filePath)
        {
            try
            {
                // The file is first parsed into an XmlDocument with external resources not
                // resolved. Malformed XML throws XmlException here, before _CircuitDatabase is
                // replaced, so a bad file leaves the current data and path as they were. Only
                // XmlException is caught, and other exceptions leave this method.
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(filePath);
                _CircuitDatabase = XmlIO.LoadFromXml(filePath);
                _CurrentFilePath = filePath;
                // Both unit menu checks follow the loaded units, and every tab in _TabOrder has
                // its temperature labels changed to match.
                tspFahrenheit.Checked = _CircuitDatabase.TemperatureUnits == TemperatureUnits.F;
                tspCelsius.Checked = _CircuitDatabase.TemperatureUnits == TemperatureUnits.C;
                foreach (TabPage page in _TabOrder)
                    ChangeTempLabels(page);
                UpdateCircuitList();
                PopulateRtdAddrComboBoxes();
                // ResetDataChanged comes last, after the list and RTD boxes are refreshed, so the
                // loaded database starts as unchanged.
                _CircuitDatabase.ResetDataChanged();
            }
            catch (XmlException)
            {
                MessageBox.Show("The selected XML file is either corrupt or invalid.", "Invalid XML File",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Binds each settings combo box to a list built from its enum, showing EscapedValue and
        /// returning Value, with ControlModes.Unassigned passed for every box. SelectedIndex -1
        /// leaves each box with nothing selected. The circuit mode and RGSM boxes are rebuilt later
        /// for the chosen control mode.
        /// </summary>
        private void PopulateComboBoxes()
        {
            // General -----------------------------------------------
            cbxCableType.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (HwatCableTypes), ControlModes.Unassigned);
            cbxCableType.DisplayMember = "EscapedValue";
            cbxCableType.ValueMember = "Value";
            cbxCableType.SelectedIndex = -1;

            cbxControlMode.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (ControlModes), ControlModes.Unassigned);
            cbxControlMode.DisplayMember = "EscapedValue";
            cbxControlMode.ValueMember = "Value";
            cbxControlMode.SelectedIndex = -1;

            cbxCircuitMode.DataSource = EnumToComboBox.CreateDataSourceFor(typeof (CircuitModes), ControlModes.Unassigned);
            cbxCircuitMode.DisplayMember = "EscapedValue";
            cbxCircuitMode.ValueMember = "Value";
            cbxCircuitMode.SelectedIndex = -1;

            cbxFailSafe.DataSource = EnumToComboBox.CreateDataSourceFor(typeof (FailsafeModes), ControlModes.Unassigned);
            cbxFailSafe.DisplayMember = "EscapedValue";
            cbxFailSafe.ValueMember = "Value";
            cbxFailSafe.SelectedIndex = -1;

            cbxMinPipeSize.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (PascPipeSizes), ControlModes.Unassigned);
            cbxMinPipeSize.DisplayMember = "EscapedValue";
            cbxMinPipeSize.ValueMember = "Value";
            cbxMinPipeSize.SelectedIndex = -1;

            cbxPipeType.DataSource = EnumToComboBox.CreateDataSourceFor(typeof (HwatPipeTypes), ControlModes.Unassigned);
            cbxPipeType.DisplayMember = "EscapedValue";
            cbxPipeType.ValueMember = "Value";
            cbxPipeType.SelectedIndex = -1;

            cbxRgsmControlMode.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (RgsmControlModes), ControlModes.Unassigned);
            cbxRgsmControlMode.DisplayMember = "EscapedValue";
            cbxRgsmControlMode.ValueMember = "Value";
            cbxRgsmControlMode.SelectedIndex = -1;

            cbxSetpointMode.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (SetpointModes), ControlModes.Unassigned);
            cbxSetpointMode.DisplayMember = "EscapedValue";
            cbxSetpointMode.ValueMember = "Value";
            cbxSetpointMode.SelectedIndex = -1;

            cbxTempControlMode.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (TemperatureControlModes), ControlModes.Unassigned);
            cbxTempControlMode.DisplayMember = "EscapedValue";
            cbxTempControlMode.ValueMember = "Value";
            cbxTempControlMode.SelectedIndex = -1;

            cbxHwatVoltage.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (HwatVoltages), ControlModes.Unassigned);
            cbxHwatVoltage.DisplayMember = "EscapedValue";
            cbxHwatVoltage.ValueMember = "Value";
            cbxHwatVoltage.SelectedIndex = -1;

            cbxVoltage.DataSource = EnumToComboBox.CreateDataSourceFor(typeof (Voltages), ControlModes.Unassigned);
            cbxVoltage.DisplayMember = "EscapedValue";
            cbxVoltage.ValueMember = "Value";
            cbxVoltage.SelectedIndex = -1;

            cbxPowerCycleInterval.DataSource =
                EnumToComboBox.CreateDataSourceFor(typeof (PowerCycleIntervals), ControlModes.Unassigned);
            cbxPowerCycleInterval.DisplayMember = "EscapedValue";
            cbxPowerCycleInterval.ValueMember = "Value";
            cbxPowerCycleInterval.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills the four RTD address boxes from the device list for the current circuit's address
        /// and selects each slot's stored address. Nothing changes when no circuit is selected.
        /// </summary>
        private void PopulateRtdAddrComboBoxes()
        {
            if (_CurrentCircuit != null)
            {
                // Each box gets its own list from a separate call. Boxes bound to one shared list
                // would share one CurrencyManager in the form's BindingContext, so picking an
                // address in one box would move the others.
                cbxRtdAddrA.DataSource = _CircuitDatabase.DeviceList.GenerateAddressDataSource(_CurrentCircuit.Address);
                cbxRtdAddrA.ValueMember = "Address";
                cbxRtdAddrA.DisplayMember = "Address";

                cbxRtdAddrB.DataSource = _CircuitDatabase.DeviceList.GenerateAddressDataSource(_CurrentCircuit.Address);
                cbxRtdAddrB.ValueMember = "Address";
                cbxRtdAddrB.DisplayMember = "Address";

                cbxRtdAddrC.DataSource = _CircuitDatabase.DeviceList.GenerateAddressDataSource(_CurrentCircuit.Address);
                cbxRtdAddrC.ValueMember = "Address";
                cbxRtdAddrC.DisplayMember = "Address";

                cbxRtdAddrD.DataSource = _CircuitDatabase.DeviceList.GenerateAddressDataSource(_CurrentCircuit.Address);
                cbxRtdAddrD.ValueMember = "Address";
                cbxRtdAddrD.DisplayMember = "Address";

                if (_CurrentCircuit != null)
                {
                    // SelectedValue is set only after ValueMember, because it is matched against
                    // the Address member.
                    cbxRtdAddrA.SelectedValue = _CurrentCircuit.RtdA.Address;
                    cbxRtdAddrB.SelectedValue = _CurrentCircuit.RtdB.Address;
                    cbxRtdAddrC.SelectedValue = _CurrentCircuit.RtdC.Address;
                    cbxRtdAddrD.SelectedValue = _CurrentCircuit.RtdD.Address;
                }
            }
        }

        private void PopulateCircuitModeComboBox(ControlModes controlMode)
        {
            // The list is rebuilt only when its size does not suit the mode. TempMonitor is taken
            // to need a list whose length differs from the full enum, and any other mode needs all
            // values. For example, with the full list showing, choosing TempMonitor rebuilds it,
            // while choosing another mode leaves it alone.
            int numOfCircModes = Enum.GetValues(typeof (CircuitModes)).Length;

            // Clear and repopulate cbxCircuitMode
            bool clearCircuitModeList =
                (controlMode == ControlModes.TempMonitor && cbxCircuitMode.Items.Count == numOfCircModes)
                || (controlMode != ControlModes.TempMonitor && cbxCircuitMode.Items.Count != numOfCircModes);

            if (clearCircuitModeList)
            {
                // Mono keeps a cleared binding listening, so it stops writing first.
                foreach (Binding binding in cbxCircuitMode.DataBindings)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                cbxCircuitMode.DataBindings.Clear();
                cbxCircuitMode.DataSource = null;
                cbxCircuitMode.Items.Clear();
                List<object> circuitModeSource =
                    EnumToComboBox.CreateDataSourceFor(typeof (CircuitModes), controlMode);
                cbxCircuitMode.DataSource = circuitModeSource;
                cbxCircuitMode.DisplayMember = "EscapedValue";
                cbxCircuitMode.ValueMember = "Value";
                cbxCircuitMode.SelectedIndex = -1;
                // When it is added, the binding reads _CCCircuitMode into SelectedValue, so the
                // box shows the current value. After that, it writes every selection change back
                // to that form property.
                cbxCircuitMode.DataBindings.Add("SelectedValue", this, "_CCCircuitMode", false,
                                                DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        private void PopulateRgsmComboBox(ControlModes controlMode)
        {
            // RoofGutter needs every RgsmControlModes value and SnowMelting one fewer. The list is
            // rebuilt only when its count does not match, and any other control mode leaves it as
            // it is. For example, with five enum values, RoofGutter wants five items and
            // SnowMelting four.
            int numOfRgsmModes = Enum.GetValues(typeof (RgsmControlModes)).Length;

            // Clear and repopulate cbxRgsmControlMode
            bool clearRgsmModeList =
                (controlMode == ControlModes.RoofGutter && cbxRgsmControlMode.Items.Count != numOfRgsmModes)
                || (controlMode == ControlModes.SnowMelting && cbxRgsmControlMode.Items.Count != numOfRgsmModes - 1);
            if (clearRgsmModeList)
            {
                // The binding is removed and DataSource set to null before Items.Clear(), because
                // Items cannot be changed while a DataSource is set. The binding is added again
                // only after the new source and members are in place, so it never reads a
                // half-built list. Mono keeps a cleared binding listening, so it stops writing first.
                foreach (Binding binding in cbxRgsmControlMode.DataBindings)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                cbxRgsmControlMode.DataBindings.Clear();
                cbxRgsmControlMode.DataSource = null;
                cbxRgsmControlMode.Items.Clear();
                List<object> rgsmModeSource =
                    EnumToComboBox.CreateDataSourceFor(typeof (RgsmControlModes), controlMode);
                // For SnowMelting, the entry at index 3, the fourth in the built list, is dropped,
                // which gives the one-fewer count checked above. The list must hold at least four
                // entries.
                if (controlMode == ControlModes.SnowMelting)
                    rgsmModeSource.RemoveAt(3);
                cbxRgsmControlMode.DataSource = rgsmModeSource;
                cbxRgsmControlMode.DisplayMember = "EscapedValue";
                cbxRgsmControlMode.ValueMember = "Value";
                cbxRgsmControlMode.SelectedIndex = -1;
                cbxRgsmControlMode.DataBindings.Add("SelectedValue", this, "_CCRGSMControlMode", false,
                                                    DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        /// <summary>
        /// Rebuilds the mode lists of all four RTD slots. FuelOil and PipeFreeze build them from
        /// the temperature control mode, RoofGutter and SnowMelting from the RGSM mode, and any
        /// other control mode is passed straight through.
        /// </summary>
        private void PopulateRtdModeComboBoxes(ControlModes controlMode)
        {
            _OkToSaveRtd = false;

            if (controlMode == ControlModes.FuelOil || controlMode == ControlModes.PipeFreeze)
            {
                TemperatureControlModes tempControlMode;
                // With nothing selected in the box, the circuit's stored value is used, so
                // _CurrentCircuit must be set on this path; the RGSM branch below does the same.
                if (cbxTempControlMode.SelectedValue == null)
                {
                    tempControlMode = _CurrentCircuit.TemperatureControlMode;
                }
                else
                {
                    tempControlMode = (TemperatureControlModes) cbxTempControlMode.SelectedValue;
                }

                cbxRtdModeA.DataSource = GenerateRtdModeList(tempControlMode, 1);
                cbxRtdModeB.DataSource = GenerateRtdModeList(tempControlMode, 2);
                cbxRtdModeC.DataSource = GenerateRtdModeList(tempControlMode, 3);
                cbxRtdModeD.DataSource = GenerateRtdModeList(tempControlMode, 4);
            }
            else if (controlMode == ControlModes.RoofGutter || controlMode == ControlModes.SnowMelting)
            {
                RgsmControlModes rgsmControlMode;
                if (cbxRgsmControlMode.SelectedValue == null)
                {
                    rgsmControlMode = _CurrentCircuit.RgsmControlMode;
                }
                else
                {
                    rgsmControlMode = (RgsmControlModes) cbxRgsmControlMode.SelectedValue;
                }
                cbxRtdModeA.DataSource = GenerateRtdModeList(rgsmControlMode, 1);
                cbxRtdModeB.DataSource = GenerateRtdModeList(rgsmControlMode, 2);
                cbxRtdModeC.DataSource = GenerateRtdModeList(rgsmControlMode, 3);
                cbxRtdModeD.DataSource = GenerateRtdModeList(rgsmControlMode, 4);
            }
            else
            {
                cbxRtdModeA.DataSource = GenerateRtdModeList(controlMode, 1);
                cbxRtdModeB.DataSource = GenerateRtdModeList(controlMode, 2);
                cbxRtdModeC.DataSource = GenerateRtdModeList(controlMode, 3);
                cbxRtdModeD.DataSource = GenerateRtdModeList(controlMode, 4);
            }

            // The value and display member names come from resource strings and are set after each
            // DataSource is assigned.
            cbxRtdModeA.ValueMember = Resources.RtdModeValueMemberString;
            cbxRtdModeA.DisplayMember = Resources.RtdModeDisplayMemberString;

            cbxRtdModeB.ValueMember = Resources.RtdModeValueMemberString;
            cbxRtdModeB.DisplayMember = Resources.RtdModeDisplayMemberString;

            cbxRtdModeC.ValueMember = Resources.RtdModeValueMemberString;
            cbxRtdModeC.DisplayMember = Resources.RtdModeDisplayMemberString;

            cbxRtdModeD.ValueMember = Resources.RtdModeValueMemberString;
            cbxRtdModeD.DisplayMember = Resources.RtdModeDisplayMemberString;

            // Unlike LoadRtdValues, which restores the earlier value, this always leaves
            // _OkToSaveRtd true.
            _OkToSaveRtd = true;
        }

        private void RemoveTabs(params TabPage[] tabPages)
        {
            // Each given page is taken off the tab control, and the page objects are not disposed.
            foreach (TabPage tp in tabPages)
            {
                tabControl.TabPages.Remove(tp);
            }
        }

        /// <summary>
        /// Detaches every settings control from the current circuit. Only txtID also has its shown
        /// text cleared; the other controls keep showing what they had.
        /// </summary>
        private void RemoveBindings()
        {
            // Mono keeps a cleared binding listening to its control, so clearing a box below
            // would still write into the current circuit; such bindings stop writing first.
            foreach (Binding binding in BindingContext[this].Bindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;

            // No Circuit Selected
            txtID.DataBindings.Clear();
            txtID.Clear();
            cbxCircuitMode.DataBindings.Clear();

            // Circuit Exists But Is Not Configured
            cbxControlMode.DataBindings.Clear();

            // General
            cbxTempControlMode.DataBindings.Clear();
            cbxRgsmControlMode.DataBindings.Clear();
            cbxCableType.DataBindings.Clear();
            cbxHwatVoltage.DataBindings.Clear();
            cbxPipeType.DataBindings.Clear();
            cbxSetpointMode.DataBindings.Clear();
            cbxMinPipeSize.DataBindings.Clear();
            cbxFailSafe.DataBindings.Clear();
            cbxVoltage.DataBindings.Clear();
            cbxPowerCycleInterval.DataBindings.Clear();
            dtpPowerCycleStartTime.DataBindings.Clear();

            txtAmbient.DataBindings.Clear();
            txtPowerFactor.DataBindings.Clear();

            txtMaintain.DataBindings.Clear();
            txtEconomy.DataBindings.Clear();
            txtDeadband.DataBindings.Clear();
            txtPowerAdjust.DataBindings.Clear();
            txtMinAmbient.DataBindings.Clear();
            txtAmbientOverride.DataBindings.Clear();

            // Slow Changing Alarms
            txtLowTempAlarm.DataBindings.Clear();
            txtHighTempAlarm.DataBindings.Clear();
            txtAlarmFilter.DataBindings.Clear();

            txtHighTempCutout.DataBindings.Clear();
            txtRgsmHighTempOverride.DataBindings.Clear();
            txtRgsmPowerOffDelay.DataBindings.Clear();
            chkCutoutEnabled.DataBindings.Clear();
            
            // Ground Fault
            txtGFAlarm.DataBindings.Clear();
            txtGFTrip.DataBindings.Clear();

            txtRgsmAmbientControlRangeMin.DataBindings.Clear();
            txtRgsmAmbientControlRangeMax.DataBindings.Clear();
        }

        private void ResizeRgsmGbx(RgsmControlModes rgsmControlMode)
        {
            // BindingAmbient uses a group box height of 130 and every other RGSM mode uses 100.
            // The height is set only when it differs, so a call with an unchanged mode leaves the
            // box alone.
            if (rgsmControlMode == RgsmControlModes.BracketedAmbient)
            {
                if (gbxRgsmControl.Height != 130)
                    gbxRgsmControl.Height = 130;
            }
            else
            {
                if (gbxRgsmControl.Height != 100)
                    gbxRgsmControl.Height = 100;
            }
        }

        private void SaveAsFile()
        {
            // Moving focus to the circuit list first makes the control being edited lose focus and
            // validate, so a value still pending in a binding that writes on validation reaches
            // the database before it is written.
            lstCircuitList.Focus();
            DialogResult result = saveFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The chosen path becomes the current file path before writing, so later plain
                // saves reuse it. Cancelling the dialog changes nothing and leaves DataChanged
                // set.
                _CurrentFilePath = saveFileDialog.FileName;
                Cursor = Cursors.WaitCursor;
                XmlIO.SaveToXml(_CurrentFilePath, _CircuitDatabase);
                Cursor = Cursors.Default;
                _CircuitDatabase.ResetDataChanged();
            }
        }

        private void SaveFile()
        {
            lstCircuitList.Focus();
            // With no path yet, as after NewFile, saving falls through to Save As.
            if (_CurrentFilePath == null)
            {
                SaveAsFile();
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                XmlIO.SaveToXml(_CurrentFilePath, _CircuitDatabase);
                Cursor = Cursors.Default;
                _CircuitDatabase.ResetDataChanged();
            }
        }

        private DialogResult SaveChangesPrompt()
        {
            // The message is formatted with the file's short name, which is the untitled name
            // after NewFile. No and Cancel are returned as they are.
            DialogResult result = MessageBox.Show(
                String.Format(Resources.SaveChangesMessage, _CurrentFileShortName), Resources.SaveChangesCaption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Yes saves before returning. A Yes that wrote nothing (a cancelled Save As) answers
            // Cancel, so the caller stops and the edits stay.
            if (result == DialogResult.Yes)
            {
                SaveFile();
                if (_CircuitDatabase.DataChanged)
                    result = DialogResult.Cancel;
            }

            return result;
        }

        /// <summary>
        /// Writes the address and sensor number chosen in one slot's boxes back into the current
        /// circuit. A box with nothing selected gives 0, and a number of 0 is what LoadRtdValues
        /// treats as an empty slot. The mode box is not written here.
        /// </summary>
        private void SaveRtd(RtdLetters rtdLetter)
        {
            switch (rtdLetter)
            {
                case RtdLetters.A:
                    _CurrentCircuit.RtdA.Address = cbxRtdAddrA.SelectedValue == null ? 0 : (int) cbxRtdAddrA.SelectedValue;
                    _CurrentCircuit.RtdA.Number = cbxRtdNumA.SelectedValue == null ? 0 : (int) cbxRtdNumA.SelectedValue;
                    break;
                case RtdLetters.B:
                    _CurrentCircuit.RtdB.Address = cbxRtdAddrB.SelectedValue == null ? 0 : (int) cbxRtdAddrB.SelectedValue;
                    _CurrentCircuit.RtdB.Number = cbxRtdNumB.SelectedValue == null ? 0 : (int) cbxRtdNumB.SelectedValue;
                    break;
                case RtdLetters.C:
                    _CurrentCircuit.RtdC.Address = cbxRtdAddrC.SelectedValue == null ? 0 : (int) cbxRtdAddrC.SelectedValue;
                    _CurrentCircuit.RtdC.Number = cbxRtdNumC.SelectedValue == null ? 0 : (int) cbxRtdNumC.SelectedValue;
                    break;
                case RtdLetters.D:
                    _CurrentCircuit.RtdD.Address = cbxRtdAddrD.SelectedValue == null ? 0 : (int) cbxRtdAddrD.SelectedValue;
                    _CurrentCircuit.RtdD.Number = cbxRtdNumD.SelectedValue == null ? 0 : (int) cbxRtdNumD.SelectedValue;
                    break;
            }
        }

        #endregion
    }
}
