using System;
using System.Net;
using System.Windows.Forms;
using EltaRia;
using RALNONO_Integrator.Properties;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Sends the current file to the controller, or reads the controller into a file, and shows
    /// the transfer's progress messages.
    /// </summary>
    public class ImportExport : Form
    {
        #region Class data

        // Form controls
        private Label lblPort;
        private ComboBox cbxPort;
        private Label lblBaudRate;
        private ComboBox cbxBaudRate;
        private Label lblIPAddress;
        private TextBox txtIPAddress;
        private Label lblModbusAddress;
        private NumericUpDown numModbusAddress;
        private Label lblFileName;
        private TextBox txtFileName;
        private Button btnBrowse;
        private TextBox txtOutput;
        private Button btnSend;
        private Button btnReceive;
        private Button btnClose;
        private SaveFileDialog saveFileDialog;

        private string _CurrentFilePath;
        private tempUnits _Units;
        private LoadDataSetXMLData _Transfer = new LoadDataSetXMLData();
        /// <summary>
        /// True while a read from the controller runs, so its end can set LoadFile.
        /// </summary>
        private bool _Reading;
        private bool _LoadFile;
        private string _FilePath;

        #endregion

        #region Constructor

        public ImportExport(string currentFilePath, tempUnits units)
        {
            InitializeComponent();

            _CurrentFilePath = currentFilePath;
            _Units = units;
            cbxPort.Items.AddRange(new object[] { Resources.Com1, Resources.Com2, Resources.Com3, Resources.Com4,
                Resources.Com5, Resources.Com6, Resources.Com7, Resources.Com8, Resources.Com9, Resources.TCPIP });
            cbxBaudRate.Items.AddRange(new object[] { Resources.Baud2400, Resources.Baud4800, Resources.Baud9600,
                Resources.Baud19200, Resources.Baud38400, Resources.Baud57600 });
            // comPort and baudRate list their values in the order of these items.
            cbxPort.SelectedIndex = (int)Comm.commPort;
            cbxBaudRate.SelectedIndex = (int)Comm.baudRate;
            txtIPAddress.Text = Comm.ipAddress;
            numModbusAddress.Value = Comm.modbusAddress;
            btnSend.Enabled = !String.IsNullOrEmpty(_CurrentFilePath);

            Print.TextChanged += Print_TextChanged;
            XML.Finished += XML_Finished;
        }

        #endregion

        #region Form supplied methods

        protected override void Dispose(bool disposing)
        {
            Print.TextChanged -= Print_TextChanged;
            XML.Finished -= XML_Finished;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPort = new System.Windows.Forms.Label();
            this.cbxPort = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbxBaudRate = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblModbusAddress = new System.Windows.Forms.Label();
            this.numModbusAddress = new System.Windows.Forms.NumericUpDown();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnReceive = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(12, 15);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(100, 17);
            this.lblPort.TabIndex = 0;
            this.lblPort.Text = "Port:";
            // 
            // cbxPort
            // 
            this.cbxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPort.Location = new System.Drawing.Point(118, 12);
            this.cbxPort.Name = "cbxPort";
            this.cbxPort.Size = new System.Drawing.Size(121, 21);
            this.cbxPort.TabIndex = 1;
            this.cbxPort.SelectedIndexChanged += new System.EventHandler(this.cbxPort_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(12, 42);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(100, 17);
            this.lblBaudRate.TabIndex = 2;
            this.lblBaudRate.Text = "Baud rate:";
            // 
            // cbxBaudRate
            // 
            this.cbxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBaudRate.Location = new System.Drawing.Point(118, 39);
            this.cbxBaudRate.Name = "cbxBaudRate";
            this.cbxBaudRate.Size = new System.Drawing.Size(121, 21);
            this.cbxBaudRate.TabIndex = 3;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(12, 69);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(100, 17);
            this.lblIPAddress.TabIndex = 4;
            this.lblIPAddress.Text = "IP address:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(118, 66);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(121, 20);
            this.txtIPAddress.TabIndex = 5;
            // 
            // lblModbusAddress
            // 
            this.lblModbusAddress.Location = new System.Drawing.Point(12, 95);
            this.lblModbusAddress.Name = "lblModbusAddress";
            this.lblModbusAddress.Size = new System.Drawing.Size(100, 17);
            this.lblModbusAddress.TabIndex = 6;
            this.lblModbusAddress.Text = "Modbus address:";
            // 
            // numModbusAddress
            // 
            this.numModbusAddress.Location = new System.Drawing.Point(118, 92);
            this.numModbusAddress.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.numModbusAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numModbusAddress.Name = "numModbusAddress";
            this.numModbusAddress.Size = new System.Drawing.Size(60, 20);
            this.numModbusAddress.TabIndex = 7;
            this.numModbusAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(12, 121);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(100, 17);
            this.lblFileName.TabIndex = 8;
            this.lblFileName.Text = "Read into file:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(118, 118);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(264, 20);
            this.txtFileName.TabIndex = 9;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(388, 116);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 10;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(12, 146);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(451, 180);
            this.txtOutput.TabIndex = 11;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 334);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(140, 23);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "Send to controller";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnReceive
            // 
            this.btnReceive.Location = new System.Drawing.Point(158, 334);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(140, 23);
            this.btnReceive.TabIndex = 13;
            this.btnReceive.Text = "Read from controller";
            this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(388, 334);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.Filter = "XML files (*.xml)|*.xml";
            // 
            // ImportExport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(475, 369);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReceive);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.numModbusAddress);
            this.Controls.Add(this.lblModbusAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.cbxBaudRate);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.cbxPort);
            this.Controls.Add(this.lblPort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import/Export";
            ((System.ComponentModel.ISupportInitialize)(this.numModbusAddress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// True once a read from the controller has finished without failure.
        /// </summary>
        public bool LoadFile
        {
            get { return _LoadFile; }
        }

        /// <summary>
        /// The file the controller was read into.
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
        }

        #endregion

        #region Event handlers

        private void cbxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool tcpIp = cbxPort.SelectedIndex == (int)comPort.Ethernet;
            cbxBaudRate.Enabled = !tcpIp;
            txtIPAddress.Enabled = tcpIp;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtFileName.Text = saveFileDialog.FileName;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (SetPortSettings())
            {
                _Reading = false;
                _Transfer.LoadRALNONO_UITXmlDocument(_CurrentFilePath);
            }
        }

        private void btnReceive_Click(object sender, EventArgs e)
        {
            if (txtFileName.Text == String.Empty)
            {
                btnBrowse_Click(sender, e);
            }
            if (txtFileName.Text != String.Empty && SetPortSettings())
            {
                _Reading = true;
                LoadDataSetXMLData.degreesMode = _Units;
                _Transfer.SaveRALNONO_UITXmlDocument(txtFileName.Text);
            }
        }

        /// <summary>
        /// Raised on the transfer's thread.
        /// </summary>
        private void Print_TextChanged(object sender, EltaRia.TextChangedEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate { txtOutput.AppendText(e.Text); });
        }

        /// <summary>
        /// Raised on the transfer's thread.
        /// </summary>
        private void XML_Finished(object sender, EngineFinishedEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                if (_Reading && !e.Failed)
                {
                    _LoadFile = true;
                    _FilePath = txtFileName.Text;
                }
                EnableTransferButtons(true);
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the chosen settings to Comm and disables the transfer buttons; false with the
        /// InvalidIP message when TCP/IP has a malformed address.
        /// </summary>
        private bool SetPortSettings()
        {
            IPAddress address;
            Comm.commPort = (comPort)cbxPort.SelectedIndex;
            if (Comm.commPort == comPort.Ethernet
                && (!IPAddress.TryParse(txtIPAddress.Text, out address) || txtIPAddress.Text.Split('.').Length != 4))
            {
                MessageBox.Show(this, Resources.InvalidIP, Resources.InvalidIPCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Comm.ipAddress = txtIPAddress.Text;
            Comm.baudRate = (baudRate)cbxBaudRate.SelectedIndex;
            Comm.modbusAddress = (int)numModbusAddress.Value;
            EnableTransferButtons(false);
            return true;
        }

        private void EnableTransferButtons(bool enable)
        {
            btnSend.Enabled = enable && !String.IsNullOrEmpty(_CurrentFilePath);
            btnReceive.Enabled = enable;
            btnBrowse.Enabled = enable;
        }

        #endregion
    }
}
