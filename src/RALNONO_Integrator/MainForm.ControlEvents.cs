/*
 * Handles the main form's control events for editing one circuit at a time. Format handlers turn
 * enum items, wrapped in EnumToComboBox, into resource text, and selection handlers write the
 * user's choices into _CurrentCircuit and rebuild the controls that depend on them. The RTD
 * handlers keep slots A to D free of clashes, both in the edited circuit and in the circuit that
 * owns a chosen sensor. The _OkToSaveRtd flag is cleared while the code itself sets RTD combo
 * values, so the handlers those assignments raise neither save nor re-check. Three internal
 * methods serve command-line work, and closing the form offers to save unsaved changes.
 */
namespace RALNONO_Integrator
{
    using AccsDatabase;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Supplies the display text for each item of the RgsmControlModes box from the resources;
        /// the item is an EnumToComboBox whose Value holds the mode. A value outside the four cases
        /// leaves e.Value as the control would have shown it.
        /// </summary>
        private void cbxRgsmControlMode_Format(object sender, ListControlConvertEventArgs e)
        {
            RgsmControlModes mode = (RgsmControlModes) ((EnumToComboBox) e.ListItem).Value;
            switch (mode)
            {
                case RgsmControlModes.AmbientTemp:
                    e.Value = Properties.Resources.AmbientTemp;
                    return;

                case RgsmControlModes.BracketedAmbient:
                    e.Value = Properties.Resources.BracketedAmbient;
                    return;

                case RgsmControlModes.ExternalDevice:
                    e.Value = Properties.Resources.ExternalDevice;
                    return;

                case RgsmControlModes.SurfaceTemp:
                    e.Value = Properties.Resources.SurfaceTemp;
                    return;
            }
        }

        /// <summary>
        /// Uses the same mapping for TemperatureControlModes, but a mode with no resource string
        /// falls through the switch to the fallback below instead of keeping the control's default
        /// text.
        /// </summary>
        private void cbxTempControlMode_Format(object sender, ListControlConvertEventArgs e)
        {
            TemperatureControlModes mode = (TemperatureControlModes) ((EnumToComboBox) e.ListItem).Value;
            switch (mode)
            {
                case TemperatureControlModes.LineControl:
                    e.Value = Properties.Resources.LineControl;
                    return;

                case TemperatureControlModes.AmbientControl:
                    e.Value = Properties.Resources.AmbientControl;
                    return;

                case TemperatureControlModes.Pasc:
                    e.Value = Properties.Resources.Pasc;
                    return;
            }
            // The fallback text is the enum member's identifier; Enum.GetName returns null for a
            // number that names no member.
            e.Value = Enum.GetName(typeof(TemperatureControlModes), mode);
        }

        /// <summary>
        /// Maps each HwatVoltages item to its resource string; unmatched values keep the control's
        /// default text.
        /// </summary>
        private void cbxHwatVoltage_Format(object sender, ListControlConvertEventArgs e)
        {
            HwatVoltages voltage = (HwatVoltages) ((EnumToComboBox) e.ListItem).Value;
            switch (voltage)
            {
                case HwatVoltages._208V:
                    e.Value = Properties.Resources._208V;
                    return;

                case HwatVoltages._240V:
                    e.Value = Properties.Resources._240V;
                    return;

                case HwatVoltages._277V:
                    e.Value = Properties.Resources._277V;
                    return;
            }
        }

        /// <summary>
        /// Formats items from the Voltages enum. When the event comes from cbxHwatVoltage, whose
        /// items hold HwatVoltages values, the value is shifted before the lookup.
        /// </summary>
        private void cbxVoltage_Format(object sender, ListControlConvertEventArgs e)
        {
            Voltages voltage = (Voltages) ((EnumToComboBox) e.ListItem).Value;
            if (sender == this.cbxHwatVoltage)
            {
                // The HwatVoltages number is read as a Voltages number one higher. An item with
                // underlying value 0 gets the text of the Voltages member whose value is 1, value
                // 1 gets that of value 2, and so on.
                voltage += 1;
            }
            switch (voltage)
            {
                case Voltages._120V:
                    e.Value = Properties.Resources._120V;
                    return;

                case Voltages._208V:
                    e.Value = Properties.Resources._208V;
                    return;

                case Voltages._240V:
                    e.Value = Properties.Resources._240V;
                    return;

                case Voltages._277V:
                    e.Value = Properties.Resources._277V;
                    return;

                case Voltages._480V:
                    e.Value = Properties.Resources._480V;
                    return;

                case Voltages._480V_3P:
                    e.Value = Properties.Resources._480V_3P;
                    return;

                case Voltages._600V:
                    e.Value = Properties.Resources._600V;
                    return;

                case Voltages._600V_3P:
                    e.Value = Properties.Resources._600V_3P;
                    return;
            }
        }

        /// <summary>
        /// Acts only while a circuit is loaded. Any of the four 480V and 600V choices counts as
        /// custom, and a warning box appears each time one is selected. The on-form label stays
        /// visible only if the circuit is also in FrostHeave mode.
        /// </summary>
        private void cbxVoltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isCustomVoltage;
            if (this._CurrentCircuit != null)
            {
                Voltages selectedValue = (Voltages) this.cbxVoltage.SelectedValue;
                switch (selectedValue)
                {
                    case Voltages._480V:
                    case Voltages._480V_3P:
                    case Voltages._600V:
                    case Voltages._600V_3P:
                        isCustomVoltage = true;
                        break;

                    default:
                        isCustomVoltage = false;
                        break;
                }
                if (isCustomVoltage)
                {
                    MessageBox.Show(Properties.Resources.CustomVoltageMessage, Properties.Resources.CustomVoltageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The label is recomputed on every change, so switching back to, say, _208V hides
                // it again.
                this.lblVoltageWarning.Visible = isCustomVoltage && (this._CurrentCircuit.ControlMode == ControlModes.FrostHeave);
            }
        }

        /// <summary>
        /// Maps PowerCycleIntervals items to resource text; other values keep the default text.
        /// </summary>
        private void cbxPowerCycleInterval_Format(object sender, ListControlConvertEventArgs e)
        {
            PowerCycleIntervals interval = (PowerCycleIntervals) ((EnumToComboBox) e.ListItem).Value;
            switch (interval)
            {
                case PowerCycleIntervals.Daily:
                    e.Value = Properties.Resources.Daily;
                    return;

                case PowerCycleIntervals.Monthly:
                    e.Value = Properties.Resources.Monthly;
                    return;

                case PowerCycleIntervals.Never:
                    e.Value = Properties.Resources.Never;
                    return;

                case PowerCycleIntervals.Weekly:
                    e.Value = Properties.Resources.Weekly;
                    return;
            }
        }

        /// <summary>
        /// Reports a failed binding of the current circuit with the event's own message text, under
        /// the out-of-range caption.
        /// </summary>
        private void _CurrentCircuit_ErrorBinding(object sender, BindingErrorEventArgs e)
        {
            MessageBox.Show(e.Message, Properties.Resources.ValueNotInRangeCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Rebuilds the tooltips whenever the circuit reports a Hwat parameter change.
        /// </summary>
        private void _CurrentCircuit_HwatParameterChanged(object sender, EventArgs e)
        {
            this.SetToolTips();
        }

        /// <summary>
        /// Keeps sub-item 1 of the list row, the ID column that txtID also writes, in step with the
        /// circuit's ID.
        /// </summary>
        private void _CurrentCircuit_IDChanged(object sender, EventArgs e)
        {
            this._CurrentListViewItem.SubItems[1].Text = this._CurrentCircuit.ID;
        }

        /// <summary>
        /// PopulateRtdModeComboBoxes takes the circuit's control mode, so the RTD mode choices are
        /// refilled when the temperature control mode changes.
        /// </summary>
        private void _CurrentCircuit_TemperatureControlModeChanged(object sender, EventArgs e)
        {
            this.PopulateRtdModeComboBoxes(this._CurrentCircuit.ControlMode);
        }

        /// <summary>
        /// Any change to the circuit collection redraws the list.
        /// </summary>
        private void Circuits_CircuitListChanged(object sender, EventArgs e)
        {
            this.UpdateCircuitList();
        }

        private void btnEditDevices_Click(object sender, EventArgs e)
        {
            this.LaunchDeviceList();
        }

        /// <summary>
        /// Picks the scheduler's heater type from the circuit's control mode. Hwat splits on cable
        /// type: R2 gives HWAT_R2 and any other type gives HWAT_Y2. Every mode without its own case
        /// also falls back to HWAT_Y2, so a PipeFreeze circuit opens the scheduler as HWAT_Y2.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            AccsScheduler.Scheduler.HeaterType heaterType;
            switch (this._CurrentCircuit.ControlMode)
            {
                case ControlModes.Hwat:
                    heaterType = this._CurrentCircuit.HwatCableType == HwatCableTypes.R2 ? AccsScheduler.Scheduler.HeaterType.HWAT_R2 : AccsScheduler.Scheduler.HeaterType.HWAT_Y2;
                    break;

                case ControlModes.FloorHeating:
                    heaterType = AccsScheduler.Scheduler.HeaterType.FloorHeating;
                    break;

                case ControlModes.GreasyWaste:
                    heaterType = AccsScheduler.Scheduler.HeaterType.GreasyWaste;
                    break;

                case ControlModes.FrostHeave:
                    heaterType = AccsScheduler.Scheduler.HeaterType.FrostHeave;
                    break;

                default:
                    heaterType = AccsScheduler.Scheduler.HeaterType.HWAT_Y2;
                    break;
            }
            // The scheduler starts from the circuit's current schedule and is given its ID. It is
            // modal, so the lines after ShowDialog run only once it closes.
            AccsScheduler.Scheduler scheduler = new AccsScheduler.Scheduler(this._CurrentCircuit.Schedule, heaterType, this._CurrentCircuit.ID);
            scheduler.ShowDialog();
            // The scheduler's Schedule is written back however the dialog was closed, since
            // ShowDialog's result is not checked. The dialog is disposed afterwards because a form
            // shown with ShowDialog is not disposed when it closes.
            this._CurrentCircuit.Schedule = scheduler.Schedule;
            scheduler.Dispose();
        }

        private void btnCopyCircuit_Click(object sender, EventArgs e)
        {
            // The copy dialog is offered the unassigned circuits and the current circuit's address
            // and relay number. On OK, every circuit in CopyList receives the current circuit's
            // settings through CopyTo and the list is redrawn; the dialog is disposed in both
            // cases.
            CopyCircuitForm form = new CopyCircuitForm(this._CircuitDatabase.UnassignedCircuits, this._CurrentCircuit.Address, this._CurrentCircuit.RelayNumber);
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                foreach (Circuit circuit in form.CopyList)
                {
                    this._CurrentCircuit.CopyTo(circuit);
                }
                this.UpdateCircuitList();
            }
            form.Dispose();
        }

        /// <summary>
        /// Maps the pressed delete button to its slot. Only the A, B and C buttons are tested, so
        /// any other sender, the D button included, deletes slot D.
        /// </summary>
        private void btnDeleteRtd_Click(object sender, EventArgs e)
        {
            RtdLetters rtdLetter = RtdLetters.A;
            bool flag = sender == this.btnDeleteRtdA;
            if (flag)
            {
                rtdLetter = RtdLetters.A;
            }
            else
            {
                flag = sender == this.btnDeleteRtdB;
                if (flag)
                {
                    rtdLetter = RtdLetters.B;
                }
                else
                {
                    flag = sender == this.btnDeleteRtdC;
                    rtdLetter = flag ? RtdLetters.C : RtdLetters.D;
                }
            }
            this.DeleteRtd(rtdLetter);
        }

        private void chk24Hr_CheckedChanged(object sender, EventArgs e)
        {
            // The format H:mm shows a quarter past two in the afternoon as 14:15; h:mm tt shows it
            // with a 12-hour clock and the culture's AM/PM designator.
            this.dtpPowerCycleStartTime.CustomFormat = this.chk24Hr.Checked ? "H:mm" : "h:mm tt";
        }

        private void chkHideUnassigned_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateCircuitList();
        }

        /// <summary>
        /// Warns each time the mode list is opened on a circuit whose mode is already something
        /// other than TempMonitor; opening the list changes nothing by itself.
        /// </summary>
        private void cbxControlMode_DropDown(object sender, EventArgs e)
        {
            if (this._CurrentCircuit.ControlMode != ControlModes.TempMonitor)
            {
                MessageBox.Show(Properties.Resources.ModeChangeWarningMessage, Properties.Resources.ModeChangeWarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs on any change of the selected value, including those raised while the box is
        /// filled. A new mode is written to the circuit and the selection handler is re-run. A
        /// value equal to the circuit's mode lays out tabs, groups and RTD boxes for it, and no
        /// selected value lays the form out as for TempMonitor.
        /// </summary>
        private void cbxControlMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((this._CurrentCircuit != null) && (this.cbxControlMode.SelectedValue != null))
            {
                ControlModes selectedValue = (ControlModes) this.cbxControlMode.SelectedValue;
                // A mode the user chose reaches the circuit (and its defaults) first, then the
                // editor is built and bound again as on selection, so every box shows the circuit.
                if (selectedValue != this._CurrentCircuit.ControlMode)
                {
                    this._CurrentCircuit.ControlMode = selectedValue;
                    this.lstCircuitList_SelectedIndexChanged(this.lstCircuitList, EventArgs.Empty);
                    return;
                }
                // Reached on the second pass, or whenever the box already matches the circuit. The
                // tabs, the enabled controls and the circuit-mode list then follow the selected
                // mode.
                bool isRoofGutter = selectedValue == ControlModes.RoofGutter;
                bool isSnowMelting = selectedValue == ControlModes.SnowMelting;
                this.ConfigureTabs(selectedValue);
                this.EnableControls(selectedValue);
                this.PopulateCircuitModeComboBox(selectedValue);
                // RoofGutter and SnowMelting share one options group box and only its title
                // differs. Its controls and its size follow the circuit's stored RgsmControlMode.
                if (isRoofGutter || isSnowMelting)
                {
                    if (isRoofGutter)
                    {
                        this.gbxRgsmControl.Text = "Roof and Gutter Options";
                    }
                    else if (isSnowMelting)
                    {
                        this.gbxRgsmControl.Text = "Snow Melting Options";
                    }
                    this.EnableRgsmControls(this._CurrentCircuit.RgsmControlMode);
                    this.PopulateRgsmComboBox(selectedValue);
                    this.ResizeRgsmGbx(this._CurrentCircuit.RgsmControlMode);
                }
                // Sub-item 2 holds the mode text and sub-item 1 the ID, both taken from what the
                // form currently shows.
                this._CurrentListViewItem.SubItems[2].Text = this.cbxControlMode.Text;
                this._CurrentListViewItem.SubItems[1].Text = this.txtID.Text;
                // The RTD boxes are refilled in this order: mode choices for the mode, then the
                // address choices, then the circuit's stored values loaded into them.
                this.PopulateRtdModeComboBoxes(selectedValue);
                this.PopulateRtdAddrComboBoxes();
                this.LoadRtdValues();
                // The three unassign controls and the three copy controls (menu item, toolbar
                // button and form button) all follow the same Constants.CopyButtonEnabled value.
                this.tsmUnassign.Enabled = Constants.CopyButtonEnabled;
                this.tspUnassign.Enabled = Constants.CopyButtonEnabled;
                this.btnUnassignCircuit.Enabled = Constants.CopyButtonEnabled;
                this.tsmCopy.Enabled = Constants.CopyButtonEnabled;
                this.tspCopy.Enabled = Constants.CopyButtonEnabled;
                this.btnCopyCircuit.Enabled = Constants.CopyButtonEnabled;
                return;
            }
            // With a circuit loaded but no value selected, the form falls back to the TempMonitor
            // layout with the mode-specific groups hidden.
            if (this._CurrentCircuit != null)
            {
                this.PopulateCircuitModeComboBox(ControlModes.TempMonitor);
                // Constants.ControlMode is assigned before ControlModeEnabled and
                // CopyButtonEnabled are read below. While the real mode box is disabled,
                // cbxFakeControlMode is shown in its place.
                Constants.ControlMode = this._CurrentCircuit.ControlMode;
                this.cbxControlMode.Enabled = Constants.ControlModeEnabled;
                this.cbxFakeControlMode.Visible = !Constants.ControlModeEnabled;
                this.gbxAlarmValues.Enabled = true;
                this.gbxCutoutAlarms.Visible = false;
                this.gbxFlhtOptions.Visible = false;
                this.gbxHWAT.Visible = false;
                this.gbxRgsmControl.Visible = false;
                this.gbxRtds.Enabled = true;
                this.gbxTempControl.Visible = false;
                this.pnlRtdModes.Enabled = false;
                this.tsmUnassign.Enabled = Constants.CopyButtonEnabled;
                this.tspUnassign.Enabled = Constants.CopyButtonEnabled;
                this.btnUnassignCircuit.Enabled = Constants.CopyButtonEnabled;
                this.tsmCopy.Enabled = Constants.CopyButtonEnabled;
                this.tspCopy.Enabled = Constants.CopyButtonEnabled;
                this.btnCopyCircuit.Enabled = Constants.CopyButtonEnabled;
                // The tabs follow the circuit's stored mode, not TempMonitor.
                this.ConfigureTabs(this._CurrentCircuit.ControlMode);
            }
        }

        /// <summary>
        /// Acts only when a circuit is loaded and the box has a selected value.
        /// </summary>
        private void cbxRgsmControlMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((this._CurrentCircuit != null) && (this.cbxRgsmControlMode.SelectedValue != null))
            {
                // When the user changes the mode on a C910 (the box then differs from the circuit),
                // external-device mode ties slot C to the circuit's own address as number 3. Any
                // other mode clears slot C to address 0, number 0.
                bool flag = this._CurrentCircuit.DeviceType == DeviceTypes.C910 && ((RgsmControlModes) this.cbxRgsmControlMode.SelectedValue) != this._CurrentCircuit.RgsmControlMode;
                if (flag)
                {
                    flag = ((RgsmControlModes) this.cbxRgsmControlMode.SelectedValue) == RgsmControlModes.ExternalDevice;
                    if (flag)
                    {
                        this._CurrentCircuit.RtdC.Address = this._CurrentCircuit.Address;
                        this._CurrentCircuit.RtdC.Number = 3;
                    }
                    else
                    {
                        this._CurrentCircuit.RtdC.Address = 0;
                        this._CurrentCircuit.RtdC.Number = 0;
                    }
                }
                // These steps follow the box's value on every call, whether or not it differs from
                // the circuit's stored mode. The RTD mode lists are rebuilt for the circuit's
                // control mode.
                this.EnableRgsmControls((RgsmControlModes) this.cbxRgsmControlMode.SelectedValue);
                this.PopulateRtdModeComboBoxes(this._CurrentCircuit.ControlMode);
                this.ResizeRgsmGbx((RgsmControlModes) this.cbxRgsmControlMode.SelectedValue);
                this.EnableRTDPanel();
            }
        }

        /// <summary>
        /// Pairs the changed address box with its number box and channel (A=1, B=2, C=3, D=4). A
        /// sender other than the A, B or C box is taken as D.
        /// </summary>
        private void cbxRtdAddr_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox box;
            int channel = 1;
            if (sender == this.cbxRtdAddrA)
            {
                box = this.cbxRtdNumA;
                channel = 1;
            }
            else if (sender == this.cbxRtdAddrB)
            {
                box = this.cbxRtdNumB;
                channel = 2;
            }
            else if (sender == this.cbxRtdAddrC)
            {
                box = this.cbxRtdNumC;
                channel = 3;
            }
            else
            {
                box = this.cbxRtdNumD;
                channel = 4;
            }
            // A Device object instead of an int address, or no value at all, leaves the number box
            // disabled without touching its list.
            if ((((ComboBox) sender).SelectedValue is Device) || (((ComboBox) sender).SelectedValue == null))
            {
                box.Enabled = false;
            }
            else
            {
                // Saving is off while the number list is replaced and cleared. Setting DataSource
                // and SelectedIndex can raise cbxRtdNum_SelectedValueChanged, which would
                // otherwise save the slot and run its clash checks on an empty selection.
                this._OkToSaveRtd = false;
                // The device list builds the number list for the chosen address and this channel.
                // The list ends with nothing selected, so a number has to be picked.
                box.DataSource = this._CircuitDatabase.DeviceList.GenerateNumberDataSource((int) ((ComboBox) sender).SelectedValue, channel);
                box.ValueMember = "Number";
                box.DisplayMember = "Number";
                box.SelectedIndex = -1;
                box.Enabled = true;
                this._OkToSaveRtd = true;
            }
        }

        /// <summary>
        /// Writes the chosen mode into the matching slot only when the value is already an
        /// RtdControlModes and saving is on. Values seen while the box is filled, or set by code
        /// with _OkToSaveRtd cleared, are ignored. A sender other than the A, B or C box writes
        /// slot D.
        /// </summary>
        private void cbxRtdMode_SelectedValueChanged(object sender, EventArgs e)
        {
            bool flag;
            if (((sender as ComboBox).SelectedValue is RtdControlModes) && this._OkToSaveRtd)
            {
                RtdControlModes selectedValue = (RtdControlModes) (sender as ComboBox).SelectedValue;
                flag = sender == this.cbxRtdModeA;
                if (flag)
                {
                    this._CurrentCircuit.RtdA.TempControlMode = selectedValue;
                }
                else
                {
                    flag = sender == this.cbxRtdModeB;
                    if (flag)
                    {
                        this._CurrentCircuit.RtdB.TempControlMode = selectedValue;
                    }
                    else
                    {
                        flag = sender == this.cbxRtdModeC;
                        if (flag)
                        {
                            this._CurrentCircuit.RtdC.TempControlMode = selectedValue;
                        }
                        else
                        {
                            this._CurrentCircuit.RtdD.TempControlMode = selectedValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a new RTD number in slot A to D. It rejects a sensor already used by another
        /// slot of this circuit, then adds the sensor to the circuit that owns it when that circuit
        /// lacks it, or rejects it if that circuit is full. It then saves the slot, moves the
        /// circuit's own sensor to slot A and sets whether the slot's mode box is usable.
        /// </summary>
        private void cbxRtdNum_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this._OkToSaveRtd)
            {
                ComboBox cbxRtdMode;
                RtdLetters rtdLetter;
                int rtdAddress = 0;
                int rtdNumber = 0;
                bool flag = sender == this.cbxRtdNumA;
                if (flag)
                {
                    cbxRtdMode = this.cbxRtdModeA;
                    rtdLetter = RtdLetters.A;
                    // An empty address or number box counts as 0, the address an empty slot holds.
                    rtdAddress = this.cbxRtdAddrA.SelectedValue == null ? 0 : ((int) this.cbxRtdAddrA.SelectedValue);
                    rtdNumber = this.cbxRtdNumA.SelectedValue == null ? 0 : ((int) this.cbxRtdNumA.SelectedValue);
                }
                else
                {
                    flag = sender == this.cbxRtdNumB;
                    if (flag)
                    {
                        cbxRtdMode = this.cbxRtdModeB;
                        rtdLetter = RtdLetters.B;
                        rtdAddress = this.cbxRtdAddrB.SelectedValue == null ? 0 : ((int) this.cbxRtdAddrB.SelectedValue);
                        rtdNumber = this.cbxRtdNumB.SelectedValue == null ? 0 : ((int) this.cbxRtdNumB.SelectedValue);
                    }
                    else
                    {
                        flag = sender == this.cbxRtdNumC;
                        if (flag)
                        {
                            cbxRtdMode = this.cbxRtdModeC;
                            rtdLetter = RtdLetters.C;
                            rtdAddress = this.cbxRtdAddrC.SelectedValue == null ? 0 : ((int) this.cbxRtdAddrC.SelectedValue);
                            rtdNumber = this.cbxRtdNumC.SelectedValue == null ? 0 : ((int) this.cbxRtdNumC.SelectedValue);
                        }
                        else
                        {
                            cbxRtdMode = this.cbxRtdModeD;
                            rtdLetter = RtdLetters.D;
                            rtdAddress = this.cbxRtdAddrD.SelectedValue == null ? 0 : ((int) this.cbxRtdAddrD.SelectedValue);
                            rtdNumber = this.cbxRtdNumD.SelectedValue == null ? 0 : ((int) this.cbxRtdNumD.SelectedValue);
                        }
                    }
                }
                // Checks for a clash with the other slots. Rtds is indexed by the RtdLetters
                // value, the edited slot is skipped, and a slot with address 0 is empty and never
                // clashes. Example: slot A holds address 5, number 2; choosing 5 and 2 in slot B
                // finds A and rejects the choice.
                flag = false;
                for (int i = 0; i < this._CurrentCircuit.Rtds.Length; i++)
                {
                    if (i != ((int) rtdLetter))
                    {
                        bool isEmptySlot = this._CurrentCircuit.Rtds[i].Address == 0;
                        bool sameAddress = this._CurrentCircuit.Rtds[i].Address == rtdAddress;
                        bool sameNumber = this._CurrentCircuit.Rtds[i].Number == rtdNumber;
                        if (!isEmptySlot && (sameAddress && sameNumber))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                {
                    MessageBox.Show(Properties.Resources.RtdInUseMessage, Properties.Resources.RtdInUseCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The box is put back to the number the slot already stores. Saving is off
                    // meanwhile, so the event that assignment raises returns at once.
                    this._OkToSaveRtd = false;
                    (sender as ComboBox).SelectedValue = this._CurrentCircuit.Rtds[(int) rtdLetter].Number;
                    this._OkToSaveRtd = true;
                    return;
                }
                // A sensor that is not the current circuit's own address and relay number is
                // looked up as a circuit, by the number Circuit.CalculateCircuitNumber derives
                // from the pair. An address of 0 skips this step.
                if ((rtdAddress != 0) && ((rtdAddress != this._CurrentCircuit.Address) || (rtdNumber != this._CurrentCircuit.RelayNumber)))
                {
                    Circuit circuit = this._CircuitDatabase.Circuits.Find(Circuit.CalculateCircuitNumber(rtdAddress, rtdNumber));
                    if (circuit != null)
                    {
                        flag = false;
                        // If that circuit already lists this sensor in any slot, nothing changes
                        // there.
                        foreach (Rtd rtd in circuit.Rtds)
                        {
                            if ((rtd.Address == rtdAddress) && (rtd.Number == rtdNumber))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            flag = false;
                            // Otherwise that circuit needs an empty slot, one with address 0, to
                            // take the sensor.
                            foreach (Rtd rtd2 in circuit.Rtds)
                            {
                                if (rtd2.Address == 0)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag)
                            {
                                // With slot A empty, the sensor goes straight into A. Otherwise
                                // A's current sensor moves to the first empty slot after A, and A
                                // receives that circuit's own address and relay number. Example: A
                                // holds 7/1 and B is empty; afterwards B holds 7/1 and A holds the
                                // circuit's address and relay number.
                                if (circuit.RtdA.Address == 0)
                                {
                                    circuit.RtdA.Address = rtdAddress;
                                    circuit.RtdA.Number = rtdNumber;
                                }
                                else
                                {
                                    for (int j = 1; j < circuit.Rtds.Length; j++)
                                    {
                                        if (circuit.Rtds[j].Address == 0)
                                        {
                                            int address = circuit.RtdA.Address;
                                            int number = circuit.RtdA.Number;
                                            // The address and number are copied out first because
                                            // Reset clears slot A before they are rewritten.
                                            circuit.RtdA.Reset();
                                            circuit.Rtds[j].Address = address;
                                            circuit.Rtds[j].Number = number;
                                            circuit.RtdA.Address = circuit.Address;
                                            circuit.RtdA.Number = circuit.RelayNumber;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No empty slot is left, so the number is put back before the
                                // message and, as for a sensor in use, the slot is not saved.
                                this._OkToSaveRtd = false;
                                (sender as ComboBox).SelectedValue = this._CurrentCircuit.Rtds[(int) rtdLetter].Number;
                                this._OkToSaveRtd = true;
                                MessageBox.Show(string.Format(Properties.Resources.NoFreeRTDSlotMessage, rtdAddress, rtdNumber), Properties.Resources.NoFreeRTDSlotCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }
                }
                // Saving is skipped if _OkToSaveRtd has been cleared by this point.
                if ((this._CurrentCircuit != null) && this._OkToSaveRtd)
                {
                    this.SaveRtd(rtdLetter);
                }
                // When the slot now holds the circuit's own sensor and the circuit is not in
                // ExternalDevice mode, that sensor moves into slot A, the boxes are reloaded and
                // focus goes to slot A's number box. The mode box handled below is slot A's when
                // the edit was in slot A, and the edited slot's otherwise.
                if (((rtdAddress == this._CurrentCircuit.Address) && (rtdNumber == this._CurrentCircuit.RelayNumber)) && (this._CurrentCircuit.RgsmControlMode != RgsmControlModes.ExternalDevice))
                {
                    if (rtdLetter == RtdLetters.A)
                    {
                        cbxRtdMode = this.cbxRtdModeA;
                    }
                    this.MoveOwnRtdToSlotA(this._CurrentCircuit, rtdLetter);
                    this.LoadRtdValues();
                    this.cbxRtdNumA.Focus();
                }
                // A Hwat circuit never allows an RTD mode to be edited. Otherwise the mode box is
                // usable only when a number is selected and the box offers more than one mode. On
                // a C910, slot A's mode box stays disabled.
                if (this._CurrentCircuit.ControlMode == ControlModes.Hwat)
                {
                    cbxRtdMode.Enabled = false;
                }
                else
                {
                    cbxRtdMode.Enabled = ((sender as ComboBox).SelectedValue != null) && (cbxRtdMode.Items.Count > 1);
                    if ((this._CurrentCircuit.DeviceType == DeviceTypes.C910) && (cbxRtdMode == this.cbxRtdModeA))
                    {
                        cbxRtdMode.Enabled = false;
                    }
                }
                // Slot A's label is refreshed after every change, since sensors may have moved
                // between slots.
                this.SetRtdALabel();
            }
        }

        /// <summary>
        /// Swaps the circuit's own sensor from the given slot into slot A, and gives slot A the
        /// mode the circuit's control mode calls for. Used by cbxRtdNum_SelectedValueChanged for
        /// the edited circuit and by RecalculatePrimaries for every circuit.
        /// </summary>
        private void MoveOwnRtdToSlotA(Circuit circuit, RtdLetters rtdLetter)
        {
            if (rtdLetter != RtdLetters.A)
            {
                // The Rtd objects themselves are swapped: the chosen slot's object becomes A and
                // the old A object takes the chosen slot, so each slot's other settings travel
                // with its sensor.
                Rtd oldRtdA = circuit.RtdA;
                circuit.RtdA = circuit.Rtds[(int) rtdLetter];
                switch (rtdLetter)
                {
                    case RtdLetters.A:
                        circuit.RtdA = oldRtdA;
                        break;

                    case RtdLetters.B:
                        circuit.RtdB = oldRtdA;
                        break;

                    case RtdLetters.C:
                        circuit.RtdC = oldRtdA;
                        break;

                    case RtdLetters.D:
                        circuit.RtdD = oldRtdA;
                        break;
                }
            }
            // Slot A's mode is left as it is for Hwat; otherwise it is derived. FuelOil and
            // PipeFreeze follow TemperatureControlMode, where AmbientControl and Pasc both give
            // AmbientControl. RoofGutter and SnowMelting follow RgsmControlMode, and any other
            // case gives LineControl. Example: a SnowMelting circuit in BracketedAmbient gets
            // AmbientControl.
            if (circuit.ControlMode != ControlModes.Hwat)
            {
                RtdControlModes controlMode = RtdControlModes.LineControl;
                switch (circuit.ControlMode)
                {
                    case ControlModes.FuelOil:
                    case ControlModes.PipeFreeze:
                        switch (circuit.TemperatureControlMode)
                        {
                            case TemperatureControlModes.LineControl:
                                controlMode = RtdControlModes.LineControl;
                                break;

                            case TemperatureControlModes.AmbientControl:
                            case TemperatureControlModes.Pasc:
                                controlMode = RtdControlModes.AmbientControl;
                                break;
                        }
                        break;

                    case ControlModes.RoofGutter:
                    case ControlModes.SnowMelting:
                        switch (circuit.RgsmControlMode)
                        {
                            case RgsmControlModes.AmbientTemp:
                                controlMode = RtdControlModes.AmbientControl;
                                break;

                            case RgsmControlModes.ExternalDevice:
                                controlMode = RtdControlModes.ExternalControl;
                                break;

                            case RgsmControlModes.SurfaceTemp:
                                controlMode = RtdControlModes.LineControl;
                                break;

                            case RgsmControlModes.BracketedAmbient:
                                controlMode = RtdControlModes.AmbientControl;
                                break;
                        }
                        break;
                }
                circuit.RtdA.TempControlMode = controlMode;
            }
        }

        /// <summary>
        /// The command line's load: opens the file named by _CurrentFilePath as File > Open does.
        /// True when the file loaded.
        /// </summary>
        internal bool ImportFile()
        {
            // Success is judged by whether OpenFile replaced the database object. If
            // _CircuitDatabase is still the same instance afterwards, false is returned.
            AccsCircuitDatabase before = this._CircuitDatabase;
            this.OpenFile(this._CurrentFilePath);
            return this._CircuitDatabase != before;
        }

        /// <summary>
        /// -backfill: every device of the list that has no circuits gets them as the device
        /// dialog adds them, then the file is saved.
        /// </summary>
        internal void BackfillBuses()
        {
            // A device counts as covered when any circuit shares its address, and each uncovered
            // device is passed to Circuits.Add. The file is saved even if nothing was added.
            foreach (Device device in this._CircuitDatabase.DeviceList)
            {
                bool hasCircuits = false;
                foreach (Circuit circuit in this._CircuitDatabase.Circuits)
                {
                    if (circuit.Address == device.Address)
                    {
                        hasCircuits = true;
                        break;
                    }
                }
                if (!hasCircuits)
                {
                    this._CircuitDatabase.Circuits.Add(device);
                }
            }
            this.SaveFile();
        }

        /// <summary>
        /// -redundancy: in every circuit whose own sensor sits in slot B, C or D, that sensor
        /// moves into slot A, then the file is saved.
        /// </summary>
        internal void RecalculatePrimaries()
        {
            // Slots B to D are scanned in order, and only the first one holding the circuit's own
            // address and relay number is moved, once per circuit. Circuits in ExternalDevice mode
            // are left alone. The file is saved at the end whether or not anything moved.
            foreach (Circuit circuit in this._CircuitDatabase.Circuits)
            {
                for (int i = (int) RtdLetters.B; i <= (int) RtdLetters.D; i++)
                {
                    if ((circuit.Rtds[i].Address == circuit.Address) && (circuit.Rtds[i].Number == circuit.RelayNumber) && (circuit.RgsmControlMode != RgsmControlModes.ExternalDevice))
                    {
                        this.MoveOwnRtdToSlotA(circuit, (RtdLetters) i);
                        break;
                    }
                }
            }
            this.SaveFile();
        }

        private void cbxSetpointMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((this._CurrentCircuit != null) && (this.cbxSetpointMode.SelectedValue != null))
            {
                // The schedule button is enabled only for Variable. For a FrostHeave circuit the
                // economy box stays disabled and the schedule warning shows instead.
                bool isVariable = ((SetpointModes) this.cbxSetpointMode.SelectedValue) == SetpointModes.Variable;
                this.btnSchedule.Enabled = isVariable;
                this.txtEconomy.Enabled = isVariable && (this._CurrentCircuit.ControlMode != ControlModes.FrostHeave);
                this.lblScheduleWarning.Visible = isVariable && (this._CurrentCircuit.ControlMode == ControlModes.FrostHeave);
            }
        }

        /// <summary>
        /// Applies only to PipeFreeze and FuelOil circuits.
        /// </summary>
        private void cbxTempControlMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this._CurrentCircuit != null)
            {
                bool isPipeFreeze = this._CurrentCircuit.ControlMode == ControlModes.PipeFreeze;
                bool isFuelOil = this._CurrentCircuit.ControlMode == ControlModes.FuelOil;
                if (isPipeFreeze || isFuelOil)
                {
                    // Position 2, the third item, is treated as Pasc: it disables the maintain and
                    // deadband boxes and shows the Pasc group. This depends on the box listing the
                    // modes in that order.
                    this.txtMaintain.Enabled = this.cbxTempControlMode.SelectedIndex != 2;
                    bool isPasc = this.cbxTempControlMode.SelectedIndex == 2;
                    this.EnableRTDPanel();
                    this.txtDeadband.Enabled = !isPasc;
                    this.gbxPasc.Visible = isPasc;
                    if (this._CurrentCircuit != null)
                    {
                        this.PopulateRtdModeComboBoxes(this._CurrentCircuit.ControlMode);
                    }
                    // On a C910 the address lists and the stored values are reloaded as well.
                    if (this._CurrentCircuit.DeviceType == DeviceTypes.C910)
                    {
                        this.PopulateRtdAddrComboBoxes();
                        this.LoadRtdValues();
                    }
                }
            }
        }

        /// <summary>
        /// The copy and unassign menu items mirror their form buttons while a circuit is loaded. If
        /// copy, paste and unassign are all disabled, opening is cancelled, so a menu with nothing
        /// usable is not shown.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool flag = this._CurrentCircuit != null;
            if (flag)
            {
                this.tsmCopy.Enabled = this.btnCopyCircuit.Enabled;
                this.tsmUnassign.Enabled = this.btnUnassignCircuit.Enabled;
            }
            flag = (this.tsmCopy.Enabled || this.tsmPaste.Enabled) || this.tsmUnassign.Enabled;
            if (!flag)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rebuilds the RTD address boxes and reloads the stored values whenever the device list
        /// reports a change.
        /// </summary>
        private void DeviceList_DeviceListChanged(object sender, EventArgs e)
        {
            this.PopulateRtdAddrComboBoxes();
            this.LoadRtdValues();
        }

        /// <summary>
        /// Blocks every typed character except digits, backspace, '.' and '-'. Only the single key
        /// is checked, not the text it would produce, and char.IsDigit also accepts decimal digits
        /// from other scripts.
        /// </summary>
        private void NumericKeyPressFilter(object sender, KeyPressEventArgs e)
        {
            bool isDigit = char.IsDigit(e.KeyChar);
            bool isBackspace = e.KeyChar == '\b';
            bool isPoint = e.KeyChar == '.';
            bool isMinus = e.KeyChar == '-';
            if (!isDigit && ((!isBackspace && !isPoint) && !isMinus))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pressing Delete on the circuit list unassigns the selected circuits.
        /// </summary>
        private void lstCircuitList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.UnassignSelectedCircuits();
            }
        }

        /// <summary>
        /// Yes saves and then closes, or keeps the form open if nothing was saved; No closes
        /// without saving; Cancel keeps the form open. User settings are saved only when the close
        /// goes ahead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._CircuitDatabase.DataChanged)
            {
                // The prompt names the file by its short name.
                DialogResult result = MessageBox.Show(string.Format(Properties.Resources.DataChangedMessage, this._CurrentFileShortName), Properties.Resources.DataChangedCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                switch (result)
                {
                    case DialogResult.No:
                        e.Cancel = false;
                        break;

                    case DialogResult.Yes:
                        this.SaveFile();
                        // If DataChanged is still set after SaveFile, nothing was saved and the
                        // form stays open.
                        e.Cancel = this._CircuitDatabase.DataChanged;
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                e.Cancel = false;
            }
            if (!e.Cancel)
            {
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Guards tab changes for the loaded circuit. A TempMonitor circuit is held on the General
        /// tab. A circuit that does not allow alarms is sent from the Alarms tab to the RTD tab,
        /// with a message except for RoofGutter and SnowMelting. Setting SelectedTab here raises
        /// this handler again, so the inner call also handles the redirected tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool flag = this._CurrentCircuit != null;
            if (flag)
            {
                flag = (this._CurrentCircuit.ControlMode == ControlModes.TempMonitor) && (this.tabControl.SelectedTab != this.tpgGeneral);
                if (flag)
                {
                    this.tabControl.SelectedTab = this.tpgGeneral;
                    MessageBox.Show(Properties.Resources.SelectControlModeMessage, Properties.Resources.SelectControlModeCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                flag = !this._CurrentCircuit.AllowAlarms && (this.tabControl.SelectedTab == this.tpgAlarms);
                if (flag)
                {
                    this.tabControl.SelectedTab = this.tpgRtds;
                    flag = (this._CurrentCircuit.ControlMode != ControlModes.RoofGutter) && (this._CurrentCircuit.ControlMode != ControlModes.SnowMelting);
                    if (flag)
                    {
                        MessageBox.Show(Properties.Resources.RtdAlarmMessage, Properties.Resources.RtdAlarmCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                // Entering the RTD tab rebuilds its address and mode boxes and then loads the
                // stored values into them.
                flag = this.tabControl.SelectedTab == this.tpgRtds;
                if (flag)
                {
                    this.PopulateRtdAddrComboBoxes();
                    this.PopulateRtdModeComboBoxes(this._CurrentCircuit.ControlMode);
                    this.LoadRtdValues();
                }
                // _LastTab records the tab that ends up selected, after any redirect.
                this._LastTab = this.tabControl.SelectedTab;
            }
        }

        /// <summary>
        /// Copies the ID into list column 1 and refreshes the circuit info as each key is released.
        /// </summary>
        private void txtID_KeyUp(object sender, KeyEventArgs e)
        {
            this._CurrentListViewItem.SubItems[1].Text = this.txtID.Text;
            this.UpdateCircuitInfo();
        }

        /// <summary>
        /// Also covers text changes that do not come from a key, such as text set by code or pasted
        /// with the mouse.
        /// </summary>
        private void txtID_TextChanged(object sender, EventArgs e)
        {
            this._CurrentListViewItem.SubItems[1].Text = this.txtID.Text;
            this.UpdateCircuitInfo();
        }
    }
}
