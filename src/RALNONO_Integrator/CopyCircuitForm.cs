/*
 * Lets the user pick destination relays from a collection of circuits the caller supplies. The
 * constructor fills the left list once from that collection. Checking items enables the move
 * button for that list, and a move carries the checked items to the other list, so each item sits
 * in one list at a time. OK turns on only after a move leaves the copy list non-empty, and the
 * caller reads CopyList after the dialog closes to get a new collection of the chosen circuits.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using AccsDatabase;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Dialog for choosing destination relays. Checked items move between the available list and
    /// the copy list, and each item's Tag holds its Circuit.
    /// </summary>
    public class CopyCircuitForm : Form
    {
        #region Class data

        // Form controls
        private ListView lstAvailableRelays;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnCancel;
        private Button btnOK;
        private ListView lstCopyList;
        private Button btnClear;
        private Button btnReset;
        private ColumnHeader clmFromCheckBox;
        private ColumnHeader clmFromRelay;
        private ColumnHeader clmToCheckBox;
        private ColumnHeader clmToRelay;
        /// <summary>
        /// The collection passed in by the caller; this form only reads it to fill the available
        /// list.
        /// </summary>
        private CircuitCollection unassignedCircuitList;

        ArrayList list = new ArrayList();
        private Label lblSeparator;
        private const string TitleTemplate = @"Copy Relay {0}-{1} to...";

        #endregion

        #region Constructor
        /// <summary>
        /// currentAddress and currentRelay are used only in the title, for example address 3, relay
        /// 2 gives "Copy Relay 3-2 to...".
        /// </summary>
        public CopyCircuitForm(CircuitCollection unassignedCircuitList, int currentAddress, int currentRelay)
        {
            // This must run first, because the title and BuildRelayList both use controls that
            // InitializeComponent creates; lstAvailableRelays is null before it runs.
            InitializeComponent();

            Text = string.Format(TitleTemplate, currentAddress, currentRelay);
            this.unassignedCircuitList = unassignedCircuitList;
            // The available list is filled only here, so later changes to the caller's collection
            // do not show in the dialog.
            BuildRelayList();
        }

        #endregion

        #region Form supplied methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstAvailableRelays = new System.Windows.Forms.ListView();
            this.clmFromCheckBox = new System.Windows.Forms.ColumnHeader();
            this.clmFromRelay = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstCopyList = new System.Windows.Forms.ListView();
            this.clmToCheckBox = new System.Windows.Forms.ColumnHeader();
            this.clmToRelay = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstAvailableRelays
            // 
            this.lstAvailableRelays.CheckBoxes = true;
            this.lstAvailableRelays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmFromCheckBox,
            this.clmFromRelay});
            this.lstAvailableRelays.FullRowSelect = true;
            this.lstAvailableRelays.Location = new System.Drawing.Point(12, 12);
            this.lstAvailableRelays.Name = "lstAvailableRelays";
            this.lstAvailableRelays.Size = new System.Drawing.Size(132, 150);
            this.lstAvailableRelays.TabIndex = 8;
            this.lstAvailableRelays.UseCompatibleStateImageBehavior = false;
            this.lstAvailableRelays.View = System.Windows.Forms.View.Details;
            this.lstAvailableRelays.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstBoxes_ItemChecked);
            // 
            // clmFromCheckBox
            // 
            this.clmFromCheckBox.Text = "";
            this.clmFromCheckBox.Width = 20;
            // 
            // clmFromRelay
            // 
            this.clmFromRelay.Text = "Avail. Relays";
            this.clmFromRelay.Width = 90;
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(177, 42);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = ">>";
            this.btnAdd.Click += new System.EventHandler(this.btnAddRemove_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(177, 72);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(40, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "<<";
            this.btnRemove.Click += new System.EventHandler(this.btnAddRemove_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // lstCopyList
            // 
            this.lstCopyList.CheckBoxes = true;
            this.lstCopyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmToCheckBox,
            this.clmToRelay});
            this.lstCopyList.FullRowSelect = true;
            this.lstCopyList.Location = new System.Drawing.Point(248, 12);
            this.lstCopyList.Name = "lstCopyList";
            this.lstCopyList.Size = new System.Drawing.Size(132, 150);
            this.lstCopyList.TabIndex = 4;
            this.lstCopyList.UseCompatibleStateImageBehavior = false;
            this.lstCopyList.View = System.Windows.Forms.View.Details;
            this.lstCopyList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstBoxes_ItemChecked);
            // 
            // clmToCheckBox
            // 
            this.clmToCheckBox.Text = "";
            this.clmToCheckBox.Width = 20;
            // 
            // clmToRelay
            // 
            this.clmToRelay.Text = "Dest. Relays";
            this.clmToRelay.Width = 90;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(305, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(162, 102);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(70, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear All";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(162, 132);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 23);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "Reset";
            // 
            // lblSeparator
            // 
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(12, 165);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(368, 2);
            this.lblSeparator.TabIndex = 14;
            // 
            // CopyCircuitForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 197);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstCopyList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstAvailableRelays);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyCircuitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Relay 1-1 to...";
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Builds a new collection from the copy list each time it is read. Add throws
        /// DeviceAlreadyExistsException on a repeated address and relay, so the Tags must stay
        /// unique.
        /// </summary>
        public CircuitCollection CopyList
        {
            get
            {
                CircuitCollection circuitList = new CircuitCollection();
                foreach (ListViewItem item in lstCopyList.Items)
                {
                    // The Tag is the Circuit object from the caller's collection itself, so the
                    // result holds those same instances, not copies.
                    circuitList.Add((Circuit)item.Tag);
                }

                return circuitList;
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Both move buttons share this handler, and the button that raised the event picks the
        /// direction of the move.
        /// </summary>
        private void btnAddRemove_Click(object sender, EventArgs e)
        {
            AddRemoveCheckedItems(sender as Button);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearAllCheckmarks();
        }

        /// <summary>
        /// Both lists share this handler, and the list that raised the event decides which move
        /// button is updated.
        /// </summary>
        void lstBoxes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            EnableAddRemoveButtons(sender as ListView);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// OK stays disabled while the copy list is empty, so a dialog closed with OK always
        /// returns at least one relay.
        /// </summary>
        private void EnableBtnOK()
        {
            // Checking an item never changes OK; only a move calls this method.
            if (lstCopyList.Items.Count == 0)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }

        }

        private void BuildRelayList()
        {
            ListViewItem item;
            // This walks CircuitCollection's snapshot array, so the rows follow the collection's
            // order at construction time, for example after a Sort.
            foreach (Circuit circuit in unassignedCircuitList)
            {
                item = new ListViewItem();
                // The first column holds only the checkbox, so the "address-relay" text goes in
                // the second column.
                item.SubItems.Add(circuit.Address.ToString() + "-" + circuit.RelayNumber.ToString());
                item.Tag = circuit;
                lstAvailableRelays.Items.Add(item);
            }
        }

        private void AddRemoveCheckedItems(Button sender)
        {
            ListView source;
            ListView destination;

            // Any sender other than btnAdd is handled as the remove button, and so is a null from
            // a failed cast.
            if (sender == btnAdd)
            {
                source = lstAvailableRelays;
                destination = lstCopyList;
            }
            else
            {
                source = lstCopyList;
                destination = lstAvailableRelays;
            }

            // The loop walks a copy of source.Items, so moving an item out skips none.
            foreach (ListViewItem item in new ArrayList(source.Items))
            {
                if (item.Checked == true)
                {
                    // A ListViewItem can belong to only one ListView at a time, so it has to be
                    // removed from the source before it is added to the destination.
                    item.Remove();
                    destination.Items.Add(item);
                    // The check is cleared after the move so the item arrives unchecked and does
                    // not count toward the destination's button state.
                    item.Checked = false;
                }
            }

            EnableBtnOK();
            // Both move buttons are disabled after a move, since no item is left checked until the
            // user checks again.
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
        }

        private void ClearAllCheckmarks()
        {
            // Unchecking an item raises ItemChecked, which reruns EnableAddRemoveButtons for that
            // list, so the move buttons switch off without being set here.
            foreach (ListViewItem item in lstAvailableRelays.Items)
            {
                if (item.Checked == true)
                {
                    item.Checked = false;
                }
            }

            foreach (ListViewItem item in lstCopyList.Items)
            {
                if (item.Checked == true)
                {
                    item.Checked = false;
                }
            }
        }
        /// <summary>
        /// Enables only the move button for the list that raised the event: &gt;&gt; for the
        /// available list and &lt;&lt; for the copy list.
        /// </summary>
        private void EnableAddRemoveButtons(ListView sender)
        {
            // For example, if one of three items in the copy list is checked, the loop stops at
            // that item and enable is true. Only << turns on, and >> keeps its current state.
            bool enable = false;

            foreach (ListViewItem item in sender.Items)
            {
                if (item.Checked == true)
                {
                    enable = true;
                    break;
                }
            }

            // Any list other than lstAvailableRelays is handled as the copy list.
            if (sender == lstAvailableRelays)
            {
                btnAdd.Enabled = enable;
            }
            else
            {
                btnRemove.Enabled = enable;
            }
        }
        #endregion
    }

}
