/*
 * Shows one SiteDocumentataion value in a fixed dialog for editing. The constructor fills the text
 * boxes, date picker and last-modified label from the value and keeps it. The SiteDocumentation
 * getter writes the current control contents back onto the kept value and returns it. OK and
 * Cancel close the dialog through their DialogResult settings, with no click handlers.
 */
using System;
using System.Windows.Forms;
using AccsDatabase;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Dialog for editing the site documentation. The caller's copy is left alone; the edited
    /// copy is read back through SiteDocumentation.
    /// </summary>
    public class SiteDocForm : Form
    {
        #region Class data

        // Form controls
        private Label lblSiteName;
        private TextBox txtSiteName;
        private Label lblAddress;
        private TextBox txtAddress;
        private Label lblTelephone;
        private TextBox txtTelephone;
        private Label lblExtension;
        private TextBox txtExtension;
        private Label lblSupervisor;
        private TextBox txtSupervisor;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label lblNotes;
        private TextBox txtNotes;
        private Label lblLastModified;
        private Label lblLastModifiedDate;
        private Button btnCancel;
        private Button btnOK;

        /// <summary>
        /// Kept from the constructor so the getter can start from it; members the form has no
        /// control for pass through unchanged.
        /// </summary>
        private SiteDocumentataion _SiteDocumentation;

        #endregion

        #region Constructor

        public SiteDocForm(SiteDocumentataion siteDocumentation)
        {
            // Must run first: it creates the controls that the following lines write into.
            InitializeComponent();

            _SiteDocumentation = siteDocumentation;
            txtSiteName.Text = siteDocumentation.SiteName;
            txtAddress.Text = siteDocumentation.Address;
            txtTelephone.Text = siteDocumentation.Telephone;
            txtExtension.Text = siteDocumentation.TelephoneExt;
            txtSupervisor.Text = siteDocumentation.Supervisor;
            txtNotes.Text = siteDocumentation.Notes;
            // Shown as a plain label, so the user cannot edit it and the getter never writes it
            // back.
            lblLastModifiedDate.Text = siteDocumentation.LastModified;
            // A site that never had a date holds DateTime.MinValue, which the picker cannot show;
            // it then keeps today's date.
            if (siteDocumentation.Date >= DateTimePicker.MinimumDateTime)
            {
                dtpDate.Value = siteDocumentation.Date;
            }
        }

        #endregion

        #region Form supplied methods

        /// <summary>
        /// Only defers to the base class; the form holds no separate components container to
        /// release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSiteName = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.lblExtension = new System.Windows.Forms.Label();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.lblSupervisor = new System.Windows.Forms.Label();
            this.txtSupervisor = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.lblLastModified = new System.Windows.Forms.Label();
            this.lblLastModifiedDate = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new System.Drawing.Point(12, 15);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(80, 13);
            this.lblSiteName.TabIndex = 0;
            this.lblSiteName.Text = "Site Name:";
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(98, 12);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(290, 20);
            this.txtSiteName.TabIndex = 1;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 41);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(80, 13);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Address:";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(98, 38);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(290, 46);
            this.txtAddress.TabIndex = 3;
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Location = new System.Drawing.Point(12, 93);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(80, 13);
            this.lblTelephone.TabIndex = 4;
            this.lblTelephone.Text = "Telephone:";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(98, 90);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(150, 20);
            this.txtTelephone.TabIndex = 5;
            // 
            // lblExtension
            // 
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(258, 93);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(30, 13);
            this.lblExtension.TabIndex = 6;
            this.lblExtension.Text = "Ext:";
            // 
            // txtExtension
            // 
            this.txtExtension.Location = new System.Drawing.Point(298, 90);
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.Size = new System.Drawing.Size(90, 20);
            this.txtExtension.TabIndex = 7;
            // 
            // lblSupervisor
            // 
            this.lblSupervisor.AutoSize = true;
            this.lblSupervisor.Location = new System.Drawing.Point(12, 119);
            this.lblSupervisor.Name = "lblSupervisor";
            this.lblSupervisor.Size = new System.Drawing.Size(80, 13);
            this.lblSupervisor.TabIndex = 8;
            this.lblSupervisor.Text = "Supervisor:";
            // 
            // txtSupervisor
            // 
            this.txtSupervisor.Location = new System.Drawing.Point(98, 116);
            this.txtSupervisor.Name = "txtSupervisor";
            this.txtSupervisor.Size = new System.Drawing.Size(290, 20);
            this.txtSupervisor.TabIndex = 9;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(12, 145);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(80, 13);
            this.lblDate.TabIndex = 10;
            this.lblDate.Text = "Date:";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(98, 142);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(150, 20);
            this.dtpDate.TabIndex = 11;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(12, 171);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(80, 13);
            this.lblNotes.TabIndex = 12;
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(98, 168);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(290, 80);
            this.txtNotes.TabIndex = 13;
            // 
            // lblLastModified
            // 
            this.lblLastModified.AutoSize = true;
            this.lblLastModified.Location = new System.Drawing.Point(12, 257);
            this.lblLastModified.Name = "lblLastModified";
            this.lblLastModified.Size = new System.Drawing.Size(80, 13);
            this.lblLastModified.TabIndex = 14;
            this.lblLastModified.Text = "Last Modified:";
            // 
            // lblLastModifiedDate
            // 
            this.lblLastModifiedDate.AutoSize = true;
            this.lblLastModifiedDate.Location = new System.Drawing.Point(98, 257);
            this.lblLastModifiedDate.Name = "lblLastModifiedDate";
            this.lblLastModifiedDate.Size = new System.Drawing.Size(150, 13);
            this.lblLastModifiedDate.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(232, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(313, 282);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            // 
            // SiteDocForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 315);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblLastModifiedDate);
            this.Controls.Add(this.lblLastModified);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtSupervisor);
            this.Controls.Add(this.lblSupervisor);
            this.Controls.Add(this.txtExtension);
            this.Controls.Add(this.lblExtension);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.lblSiteName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SiteDocForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Site Documentation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The site documentation as it came in, with the edited fields taken from the controls.
        /// LastModified is kept as it came in.
        /// </summary>
        public SiteDocumentataion SiteDocumentation
        {
            // Never checks DialogResult: each read copies whatever the controls hold at that
            // moment, so a read after Cancel still returns the typed edits.
            get
            {
                SiteDocumentataion siteDocumentation = _SiteDocumentation;
                siteDocumentation.SiteName = txtSiteName.Text;
                siteDocumentation.Address = txtAddress.Text;
                siteDocumentation.Telephone = txtTelephone.Text;
                siteDocumentation.TelephoneExt = txtExtension.Text;
                siteDocumentation.Supervisor = txtSupervisor.Text;
                // Drops the time of day, so a picker value of 14:32 on a given day is stored as
                // midnight of that day.
                siteDocumentation.Date = dtpDate.Value.Date;
                siteDocumentation.Notes = txtNotes.Text;
                return siteDocumentation;
            }
        }

        #endregion
    }
}
