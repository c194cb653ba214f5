using System;
using System.Reflection;
using System.Windows.Forms;
using RALNONO_Integrator.Properties;

namespace RALNONO_Integrator
{
    /// <summary>
    /// Shows the program's title and version.
    /// </summary>
    public class AboutBox : Form
    {
        #region Class data

        // Form controls
        private Label lblTitle;
        private Label lblVersion;
        private Button btnOK;

        private const string VersionTemplate = @"Version {0}";

        #endregion

        #region Constructor

        public AboutBox()
        {
            InitializeComponent();

            // The window caption and the heading both come from the DefaultTitle resource.
            Text = "About " + Resources.DefaultTitle;
            lblTitle.Text = Resources.DefaultTitle;
            // Reads the version of the assembly holding this code, shown with all four parts, for
            // example Version 1.2.0.0.
            lblVersion.Text = string.Format(VersionTemplate, Assembly.GetExecutingAssembly().GetName().Version);
        }

        #endregion

        #region Form supplied methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(276, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Program Integrator";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(276, 13);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Version";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(213, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 101);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
