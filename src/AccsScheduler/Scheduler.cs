/*
 * Edits a week of 7 days by 48 half-hour slots in a modal dialog. The constructor copies the
 * incoming ScheduleModes array, as bytes, into a SchedulerWeek. Set, Copy and Clear Week change
 * only that SchedulerWeek, and the panel's Paint handler redraws the chosen day from it. OK builds
 * a new ScheduleModes array from the week and exposes it through Schedule. Otherwise Schedule
 * still returns the caller's array, which the constructor only reads.
 */
using System;
using System.Windows.Forms;
using AccsDatabase;
using Printing;

namespace AccsScheduler
{
    /// <summary>
    /// Dialog for editing a circuit's week of half-hour schedule slots. The edits are made on a
    /// SchedulerWeek and reach Schedule only on OK; otherwise Schedule is the array that came in.
    /// </summary>
    public class Scheduler : Form
    {
        public enum HeaterType { HWAT_Y2, HWAT_R2, FloorHeating, GreasyWaste, FrostHeave }

        #region Class data

        // Form controls
        private Label lblDay;
        private ComboBox cbxDay;
        private Panel pnlSchedule;
        private Label lblStart;
        private ComboBox cbxStart;
        private Label lblEnd;
        private ComboBox cbxEnd;
        private Label lblMode;
        private ComboBox cbxMode;
        private Button btnSchedule;
        private Label lblCopyTo;
        private CheckedListBox clbCopyDays;
        private Button btnCopy;
        private Button btnClearWeek;
        private Button btnCancel;
        private Button btnOK;

        private const string TitleTemplate = @"Schedule for {0}";
        private const int Days = 7;
        private const int Slots = 48;

        /// <summary>
        /// The working copy that every button edits; nothing here reaches _Schedule before OK.
        /// </summary>
        private SchedulerWeek _Week = new SchedulerWeek();
        /// <summary>
        /// Until OK this is the caller's own array. OK points it at a fresh array, so the caller's
        /// original is never written to.
        /// </summary>
        private ScheduleModes[,] _Schedule;

        #endregion

        #region Constructor

        /// <summary>
        /// A HWAT Y2 heater is not offered HeatCycle: the controller runs it as maintain.
        /// </summary>
        public Scheduler(ScheduleModes[,] schedule, HeaterType type, string id)
        {
            InitializeComponent();

            Text = string.Format(TitleTemplate, id);
            _Schedule = schedule;
            // SchedulerWeek works on bytes, so each mode is cast one way here and cast back in
            // Paint and OK. The incoming array must be at least 7 by 48, or the loop throws.
            byte[,] week = new byte[Days, Slots];
            for (int day = 0; day < Days; day++)
            {
                for (int slot = 0; slot < Slots; slot++)
                {
                    week[day, slot] = (byte)schedule[day, slot];
                }
            }
            _Week.setWeek(week);

            // Sunday through Saturday are 0 to 6, so the day list's index matches the day's
            // number, and index 0 below selects Sunday.
            for (DayOfWeek day = DayOfWeek.Sunday; day <= DayOfWeek.Saturday; day++)
            {
                cbxDay.Items.Add(day);
                clbCopyDays.Items.Add(day);
            }
            // For slot i, the start box shows when it begins and the end box shows when it ends.
            // Slot 0 gives 00:00 and 00:30; slot 47 gives 23:30 and 24:00.
            for (int slot = 0; slot < Slots; slot++)
            {
                cbxStart.Items.Add(SlotTime(slot));
                cbxEnd.Items.Add(SlotTime(slot + 1));
            }
            foreach (SchedulerWeek.Mode mode in Enum.GetValues(typeof(SchedulerWeek.Mode)))
            {
                if (mode != SchedulerWeek.Mode.HeatCycle || type != HeaterType.HWAT_Y2)
                {
                    cbxMode.Items.Add(mode);
                }
            }
            cbxDay.SelectedIndex = 0;
            cbxStart.SelectedIndex = 0;
            // Starts with the whole day chosen, from 00:00 to 24:00.
            cbxEnd.SelectedIndex = Slots - 1;
            cbxMode.SelectedIndex = 0;
        }

        #endregion

        #region Form supplied methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDay = new System.Windows.Forms.Label();
            this.cbxDay = new System.Windows.Forms.ComboBox();
            this.pnlSchedule = new System.Windows.Forms.Panel();
            this.lblStart = new System.Windows.Forms.Label();
            this.cbxStart = new System.Windows.Forms.ComboBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.cbxEnd = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbxMode = new System.Windows.Forms.ComboBox();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.lblCopyTo = new System.Windows.Forms.Label();
            this.clbCopyDays = new System.Windows.Forms.CheckedListBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnClearWeek = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(12, 15);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(40, 13);
            this.lblDay.TabIndex = 0;
            this.lblDay.Text = "Day:";
            // 
            // cbxDay
            // 
            this.cbxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDay.Location = new System.Drawing.Point(58, 12);
            this.cbxDay.Name = "cbxDay";
            this.cbxDay.Size = new System.Drawing.Size(100, 21);
            this.cbxDay.TabIndex = 1;
            this.cbxDay.SelectedIndexChanged += new System.EventHandler(this.cbxDay_SelectedIndexChanged);
            // 
            // pnlSchedule
            // 
            this.pnlSchedule.Location = new System.Drawing.Point(12, 42);
            this.pnlSchedule.Name = "pnlSchedule";
            this.pnlSchedule.Size = new System.Drawing.Size(300, 125);
            this.pnlSchedule.TabIndex = 2;
            this.pnlSchedule.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSchedule_Paint);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(325, 15);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(40, 13);
            this.lblStart.TabIndex = 3;
            this.lblStart.Text = "From:";
            // 
            // cbxStart
            // 
            this.cbxStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStart.Location = new System.Drawing.Point(370, 12);
            this.cbxStart.Name = "cbxStart";
            this.cbxStart.Size = new System.Drawing.Size(90, 21);
            this.cbxStart.TabIndex = 4;
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(325, 42);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(40, 13);
            this.lblEnd.TabIndex = 5;
            this.lblEnd.Text = "To:";
            // 
            // cbxEnd
            // 
            this.cbxEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEnd.Location = new System.Drawing.Point(370, 39);
            this.cbxEnd.Name = "cbxEnd";
            this.cbxEnd.Size = new System.Drawing.Size(90, 21);
            this.cbxEnd.TabIndex = 6;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(325, 69);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(40, 13);
            this.lblMode.TabIndex = 7;
            this.lblMode.Text = "Mode:";
            // 
            // cbxMode
            // 
            this.cbxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMode.Location = new System.Drawing.Point(370, 66);
            this.cbxMode.Name = "cbxMode";
            this.cbxMode.Size = new System.Drawing.Size(90, 21);
            this.cbxMode.TabIndex = 8;
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(385, 93);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(75, 23);
            this.btnSchedule.TabIndex = 9;
            this.btnSchedule.Text = "Set";
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // lblCopyTo
            // 
            this.lblCopyTo.AutoSize = true;
            this.lblCopyTo.Location = new System.Drawing.Point(12, 180);
            this.lblCopyTo.Name = "lblCopyTo";
            this.lblCopyTo.Size = new System.Drawing.Size(80, 13);
            this.lblCopyTo.TabIndex = 10;
            this.lblCopyTo.Text = "Copy day to:";
            // 
            // clbCopyDays
            // 
            this.clbCopyDays.CheckOnClick = true;
            this.clbCopyDays.Location = new System.Drawing.Point(98, 177);
            this.clbCopyDays.Name = "clbCopyDays";
            this.clbCopyDays.Size = new System.Drawing.Size(120, 109);
            this.clbCopyDays.TabIndex = 11;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(224, 177);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 12;
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnClearWeek
            // 
            this.btnClearWeek.Location = new System.Drawing.Point(12, 297);
            this.btnClearWeek.Name = "btnClearWeek";
            this.btnClearWeek.Size = new System.Drawing.Size(75, 23);
            this.btnClearWeek.TabIndex = 13;
            this.btnClearWeek.Text = "Clear Week";
            this.btnClearWeek.Click += new System.EventHandler(this.btnClearWeek_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(385, 297);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Scheduler
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 330);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClearWeek);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.clbCopyDays);
            this.Controls.Add(this.lblCopyTo);
            this.Controls.Add(this.btnSchedule);
            this.Controls.Add(this.cbxMode);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.cbxEnd);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.cbxStart);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.pnlSchedule);
            this.Controls.Add(this.cbxDay);
            this.Controls.Add(this.lblDay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Scheduler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schedule";
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties

        public ScheduleModes[,] Schedule
        {
            get { return _Schedule; }
        }

        #endregion

        #region Event handlers

        private void cbxDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlSchedule.Invalidate();
        }

        private void pnlSchedule_Paint(object sender, PaintEventArgs e)
        {
            byte[] slots = _Week.getDay(SelectedDay);
            ScheduleModes[] daySchedule = new ScheduleModes[Slots];
            for (int slot = 0; slot < Slots; slot++)
            {
                daySchedule[slot] = (ScheduleModes)slots[slot];
            }
            ScheduleDrawer.Draw(daySchedule, e.Graphics, 0, 0);
        }

        /// <summary>
        /// The end box lists the end of each slot, so its index + 1 is SchedulerWeek's exclusive
        /// end.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // With From at index 2 (01:00) and To at index 3 (02:00), this calls schedule(day, 2,
            // 4, mode), which sets slots 2 and 3.
            _Week.schedule(SelectedDay, cbxStart.SelectedIndex, cbxEnd.SelectedIndex + 1, (SchedulerWeek.Mode)cbxMode.SelectedItem);
            pnlSchedule.Invalidate();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Only the other days change unless the shown day is itself checked, so the panel is
            // not redrawn.
            foreach (DayOfWeek day in clbCopyDays.CheckedItems)
            {
                _Week.copy(SelectedDay, day);
            }
        }

        private void btnClearWeek_Click(object sender, EventArgs e)
        {
            _Week.clearWeek();
            pnlSchedule.Invalidate();
        }

        /// <summary>
        /// The button's DialogResult closes the dialog once this handler returns, so Schedule
        /// already holds the edits when ShowDialog returns OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            byte[,] week = _Week.getWeek();
            _Schedule = new ScheduleModes[Days, Slots];
            for (int day = 0; day < Days; day++)
            {
                for (int slot = 0; slot < Slots; slot++)
                {
                    _Schedule[day, slot] = (ScheduleModes)week[day, slot];
                }
            }
        }

        #endregion

        #region Private Methods

        private DayOfWeek SelectedDay
        {
            get { return (DayOfWeek)cbxDay.SelectedItem; }
        }

        /// <summary>
        /// Slot 0 starts at 00:00 and each slot is half an hour, so slot 48 gives 24:00.
        /// </summary>
        private static string SlotTime(int slot)
        {
            // For slot 3, 3 / 2 gives 1 and 3 % 2 * 30 gives 30, so the text is 01:30.
            return string.Format("{0:00}:{1:00}", slot / 2, slot % 2 * 30);
        }

        #endregion
    }
}
