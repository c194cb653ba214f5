using System;
using System.Windows.Forms;
using AccsDatabase;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Dialog for choosing the type and address of a new device. Only the free addresses in the
    /// chosen type's range are offered.
    /// </summary>
    public class AddDevice : Form
    {
        #region Class data

        // Form controls
        private Label lblDeviceType;
        private ComboBox cbxDeviceType;
        private Label lblAddress;
        private ComboBox cbxAddress;
        private Button btnCancel;
        private Button btnOK;

        private const int MinAddress = 1;
        private const int MaxAddress = 99;
        private const int MinRmmAddress = 32;
        /// <summary>
        /// Both ranges are inclusive at each end.
        /// </summary>
        private const int MaxRmmAddress = 47;

        /// <summary>
        /// Addresses already in use. This must not be null, since it is searched on every type
        /// change.
        /// </summary>
        private int[] _AddressTaken;

        #endregion

        #region Constructor

        public AddDevice(int[] addressTaken)
        {
            InitializeComponent();

            _AddressTaken = addressTaken;
            cbxDeviceType.Items.AddRange(new object[] { DeviceTypes.PCM, DeviceTypes.C910, DeviceTypes.RMM2 });
            // Setting the index raises SelectedIndexChanged, which fills the address box, so
            // _AddressTaken must already be set.
            cbxDeviceType.SelectedIndex = 0;
        }

        #endregion

        #region Form supplied methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.cbxDeviceType = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.cbxAddress = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.AutoSize = true;
            this.lblDeviceType.Location = new System.Drawing.Point(12, 15);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new System.Drawing.Size(70, 13);
            this.lblDeviceType.TabIndex = 0;
            this.lblDeviceType.Text = "Device:";
            // 
            // cbxDeviceType
            // 
            this.cbxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDeviceType.Location = new System.Drawing.Point(88, 12);
            this.cbxDeviceType.Name = "cbxDeviceType";
            this.cbxDeviceType.Size = new System.Drawing.Size(80, 21);
            this.cbxDeviceType.TabIndex = 1;
            this.cbxDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbxDeviceType_SelectedIndexChanged);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 42);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(70, 13);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Address:";
            // 
            // cbxAddress
            // 
            this.cbxAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAddress.Location = new System.Drawing.Point(88, 39);
            this.cbxAddress.Name = "cbxAddress";
            this.cbxAddress.Size = new System.Drawing.Size(80, 21);
            this.cbxAddress.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(93, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // AddDevice
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(180, 105);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.cbxDeviceType);
            this.Controls.Add(this.lblDeviceType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDevice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Device";
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Properties

        public int Address
        {
            // Unboxing fails if nothing is selected. OK is only enabled when an address is
            // selected.
            get { return (int)cbxAddress.SelectedItem; }
        }

        public DeviceTypes DeviceType
        {
            get { return (DeviceTypes)cbxDeviceType.SelectedItem; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// An RMM2 sits at 32-47, the other devices anywhere in 1-99; addresses already taken are
        /// left out. OK stays disabled while no address is free.
        /// </summary>
        private void cbxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool rmm = DeviceType == DeviceTypes.RMM2;
            cbxAddress.Items.Clear();
            for (int address = rmm ? MinRmmAddress : MinAddress; address <= (rmm ? MaxRmmAddress : MaxAddress); address++)
            {
                if (Array.IndexOf(_AddressTaken, address) == -1)
                {
                    cbxAddress.Items.Add(address);
                }
            }

            btnOK.Enabled = cbxAddress.Items.Count > 0;
            if (btnOK.Enabled)
            {
                cbxAddress.SelectedIndex = 0;
            }
        }

        #endregion
    }
}
