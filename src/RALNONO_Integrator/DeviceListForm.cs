/*
 * A dialog that edits a device collection in place: Add and Remove change the collection and the
 * list view at once, and record PCM and C910 addresses in an addition list and a removal list.
 * Closing with OK first cancels out addresses that were both added and removed, then asks for
 * confirmation when removals remain. If confirmed it commits the collection; if declined it
 * discards every pending edit, reloads the view and stays open. Closing with Cancel discards the
 * edits. AdditionList and RemovalList return the recorded addresses only after an OK result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccsDatabase;

namespace RALNONO_Integrator
{
	public class DeviceListForm : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView lstDevices;
		private System.Windows.Forms.ColumnHeader clmAddress;
		private System.Windows.Forms.ColumnHeader clmDevice;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Add and Remove edit this collection directly; the changes stay pending until
		/// CommitChanges or DiscardChanges runs on closing.
		/// </summary>
		private AccsDatabase.DeviceCollection _DeviceList;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "1",
            "CRM",
            "5 Relays; RTDs 1, 2, 3, 4, 5"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "32",
            "RMM2",
            "RTDs 1, 2, 3, 4, 5, 6, 7, 8"}, -1);
            this.lstDevices = new System.Windows.Forms.ListView();
            this.clmAddress = new System.Windows.Forms.ColumnHeader();
            this.clmDevice = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstDevices
            // 
            this.lstDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmAddress,
            this.clmDevice});
            this.lstDevices.FullRowSelect = true;
            this.lstDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstDevices.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.lstDevices.Location = new System.Drawing.Point(12, 12);
            this.lstDevices.Name = "lstDevices";
            this.lstDevices.Size = new System.Drawing.Size(124, 201);
            this.lstDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstDevices.TabIndex = 0;
            this.lstDevices.UseCompatibleStateImageBehavior = false;
            this.lstDevices.View = System.Windows.Forms.View.Details;
            // 
            // clmAddress
            // 
            this.clmAddress.Text = "Address";
            this.clmAddress.Width = 50;
            // 
            // clmDevice
            // 
            this.clmDevice.Text = "Device";
            this.clmDevice.Width = 46;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(142, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(142, 39);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(142, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(142, 192);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // DeviceListForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(229, 225);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(235, 250);
            this.Name = "DeviceListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceListForm_FormClosing);
            this.ResumeLayout(false);

		}
		/// <summary>
		/// Holds the addresses, boxed as ints, of PCM and C910 devices added or removed in this
		/// session; other device types are not recorded.
		/// </summary>
		private ArrayList _AdditionList = new ArrayList();
		private ArrayList _RemovalList = new ArrayList();
		public DeviceListForm( DeviceCollection deviceList )
		{
			_DeviceList = deviceList;
			this.InitializeComponent(); // Must follow. Our stuff overrides what the initialize component does
			// Clears the two sample rows the designer adds, then fills the view from the
			// collection.
			this.PopulateDeviceList();
			// A width of -2 sizes each column to fit its header and contents, replacing the
			// designer widths.
			this.lstDevices.Columns[0].Width = -2;
			this.lstDevices.Columns[1].Width = -2;
		}

		#endregion

		private void btnAdd_Click( object sender, EventArgs e )
		{
			List<int> addressTaken = new List<int>();
			foreach ( ListViewItem item in this.lstDevices.Items )
			{
				// The item text is the zero-padded address, e.g. "05", which converts back to 5.
				addressTaken.Add( Convert.ToInt32( item.Text ) );
			}
			AddDevice dlg = new AddDevice(addressTaken.ToArray());
			if ( dlg.ShowDialog() == DialogResult.OK )
			{
				this.AddDevice( new Device( dlg.Address, dlg.DeviceType ) );
			}
			// Forms shown with ShowDialog are not disposed on close, so it is disposed here.
			dlg.Dispose();
		}

		private void btnRemove_Click( object sender, EventArgs e )
		{
			foreach ( ListViewItem item in this.lstDevices.SelectedItems )
			{
				// Tag holds the Device that AddDeviceListItem stored.
				this.RemoveDevice( ( Device )item.Tag );
			}
		}

		private void DeviceListForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			if ( this.DialogResult == DialogResult.OK )
			{
				// Runs first so that an address added and then removed in the same session neither
				// triggers the warning nor appears in either list.
				CleanChangesLists();
				if ( this._RemovalList.Count > 0 )
				{
					// True means the user chose Cancel in the warning, which keeps the dialog
					// open.
					e.Cancel = ConfirmDelete();
				}
				if ( !e.Cancel )
				{
					this._DeviceList.CommitChanges();
				}
				else
				{
					// Rolls back every pending edit, additions included and not just the removals,
					// then rebuilds the view from the restored collection.
					this._DeviceList.DiscardChanges();
					this._RemovalList.Clear();
					this._AdditionList.Clear();
					this.PopulateDeviceList();
				}
			}
			else if ( this.DialogResult == DialogResult.Cancel )
			{
				_DeviceList.DiscardChanges();
			}
		}

		/// <summary>
		/// Returns true when the user declines, matching the meaning of
		/// FormClosingEventArgs.Cancel.
		/// </summary>
		private bool ConfirmDelete()
		{
			DialogResult result = MessageBox.Show
							( "Warning, all data on deleted circuits will be lost!",
							  "Warning",
							  MessageBoxButtons.OKCancel,
							  MessageBoxIcon.Warning
							);
			if ( result == DialogResult.Cancel )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void AddDevice( Device device )
		{
			_DeviceList.Add( device );
			AddDeviceListItem( device, true );
			// Only PCM and C910 addresses are recorded; an RMM2 still joins the collection and the
			// view.
			if ( device.DeviceType == DeviceTypes.PCM )
			{
				_AdditionList.Add( device.Address );
			}
			else if ( device.DeviceType == DeviceTypes.C910 )
			{
				_AdditionList.Add( device.Address );
			}
		}
		private void RemoveDevice( Device device )
		{
			_DeviceList.Remove( device );
			RemoveDeviceListItem( device );
			if ( device.DeviceType == DeviceTypes.PCM )
			{
				_RemovalList.Add( device.Address );
			}
			else if ( device.DeviceType == DeviceTypes.C910 )
			{
				_RemovalList.Add( device.Address );
			}
		}

		private void PopulateDeviceList()
		{
			this.lstDevices.Items.Clear();
			foreach ( Device dev in _DeviceList )
			{
				this.AddDeviceListItem( dev, false );
			}
			this.lstDevices.Sort();
		}
		private void AddDeviceListItem( Device device, bool sort )
		{
			string address = DeriveAddressString( device.Address );
			string devString = DeriveDeviceString( device.DeviceType );
			ListViewItem item = new ListViewItem( address );
			item.SubItems.Add( devString );
			item.Tag = device;
			this.lstDevices.Items.Add( item );
			if ( sort )
			{
				this.lstDevices.Sort();
			}
		}
		private void RemoveDeviceListItem( Device device )
		{
			string address = DeriveAddressString( device.Address );
			foreach ( ListViewItem item in this.lstDevices.Items )
			{
				// SubItems[0] is the item text, the padded address; only the first matching row is
				// removed.
				if ( item.SubItems[0].Text == address )
				{
					this.lstDevices.Items.Remove( item );
					break;
				}
			}
		}

		private String DeriveAddressString( int address )
		{
			// Pads to two digits, e.g. 5 becomes "05", so the ascending text sort puts 05 before
			// 32.
			return address.ToString().PadLeft( 2, '0' );
		}
		private String DeriveDeviceString( DeviceTypes deviceType )
		{
			if ( deviceType == DeviceTypes.PCM )
			{
				return "PCM";
			}
			else if ( deviceType == DeviceTypes.C910 )
			{
				return "C910";
			}
			else if ( deviceType == DeviceTypes.RMM2 )
			{
				return "RMM2";
			}
			else
			{
				// Fallback label for any other device type.
				return "N/A";
			}
		}
		private void CleanChangesLists()
		{
			// Matches are gathered first because removing from _AdditionList inside its own
			// foreach would throw. For example, adding address 7 and then removing it leaves 7 in
			// both lists, and both copies are dropped.
			ArrayList addedThenRemoved = new ArrayList();
			foreach ( int item in this._AdditionList )
			{
				if ( this._RemovalList.IndexOf( item )!=-1 )
				{
					addedThenRemoved.Add( item );
				}
			}
			foreach ( int item in addedThenRemoved )
			{
				this._AdditionList.Remove( item );
				this._RemovalList.Remove( item );
			}
		}


		public DeviceCollection List
		{
			get { return _DeviceList; }
			set
			{
				_DeviceList = value;
				// Replacing the collection refreshes the view; the change lists are left as they
				// are.
				this.PopulateDeviceList();
			}
		}
		public int[] AdditionList
		{
			get
			{
				// Any result other than OK returns an empty array, so callers see no changes after
				// Cancel.
				if ( this.DialogResult == DialogResult.OK )
				{
					// ToArray with typeof(int) unboxes the stored values into an int[].
					return ( int[] )this._AdditionList.ToArray( typeof( int ) );
				}
				else
				{
					return new int[0];
				}
			}
		}
		public int[] RemovalList
		{
			get
			{
				if ( this.DialogResult == DialogResult.OK )
				{
					return ( int[] )this._RemovalList.ToArray( typeof( int ) );
				}
				else
				{
					return new int[0];
				}
			}
		}
	}
}
