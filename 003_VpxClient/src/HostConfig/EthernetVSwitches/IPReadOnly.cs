/*
 * Read-only user control that shows an IP address, subnet mask and MAC address as label text
 * inside one group box. InitializeComponent loads every label's layout, captions and initial text
 * from the class's resources. The three-argument constructor then overwrites the value labels.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.HostConfig.EthernetVSwitches
{
	public class IPReadOnly : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox mTitleGroupBox;
		private System.Windows.Forms.Label staticIPAddress;
		private System.Windows.Forms.Label mIPAddress;
		private System.Windows.Forms.Label staticSubnetMask;
		private System.Windows.Forms.Label mSubnetMask;
		private System.Windows.Forms.Label mStaticMac;
		private System.Windows.Forms.Label mMACAddress;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public IPReadOnly()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The values are assigned only after InitializeComponent, since the labels don't exist
		/// before it runs and it resets their Text from resources.
		/// </summary>
		public IPReadOnly(string ipAddress, string subnetMask, string mac)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			IPAddress = ipAddress;
			SubnetMask = subnetMask;
			// The MAC has no property, so it can be set only here.
			mMACAddress.Text = mac;
		}

		/// <summary>
		/// Reads and writes the label text directly, with no parsing or validation.
		/// </summary>
		public string IPAddress
		{
			get { return mIPAddress.Text; }
			set { mIPAddress.Text = value; }
		}

		public string SubnetMask
		{
			get { return mSubnetMask.Text; }
			set { mSubnetMask.Text = value; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup runs when disposing is true. The base class is always disposed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IPReadOnly));
			this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
			this.mSubnetMask = new System.Windows.Forms.Label();
			this.staticSubnetMask = new System.Windows.Forms.Label();
			this.mIPAddress = new System.Windows.Forms.Label();
			this.staticIPAddress = new System.Windows.Forms.Label();
			this.mStaticMac = new System.Windows.Forms.Label();
			this.mMACAddress = new System.Windows.Forms.Label();
			this.mTitleGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mTitleGroupBox
			// 
			this.mTitleGroupBox.AccessibleDescription = resources.GetString("mTitleGroupBox.AccessibleDescription");
			this.mTitleGroupBox.AccessibleName = resources.GetString("mTitleGroupBox.AccessibleName");
			this.mTitleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTitleGroupBox.Anchor")));
			this.mTitleGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTitleGroupBox.BackgroundImage")));
			this.mTitleGroupBox.Controls.Add(this.mMACAddress);
			this.mTitleGroupBox.Controls.Add(this.mStaticMac);
			this.mTitleGroupBox.Controls.Add(this.mSubnetMask);
			this.mTitleGroupBox.Controls.Add(this.staticSubnetMask);
			this.mTitleGroupBox.Controls.Add(this.mIPAddress);
			this.mTitleGroupBox.Controls.Add(this.staticIPAddress);
			this.mTitleGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTitleGroupBox.Dock")));
			this.mTitleGroupBox.Enabled = ((bool)(resources.GetObject("mTitleGroupBox.Enabled")));
			this.mTitleGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mTitleGroupBox.Font")));
			this.mTitleGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTitleGroupBox.ImeMode")));
			this.mTitleGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mTitleGroupBox.Location")));
			this.mTitleGroupBox.Name = "mTitleGroupBox";
			this.mTitleGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTitleGroupBox.RightToLeft")));
			this.mTitleGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mTitleGroupBox.Size")));
			this.mTitleGroupBox.TabIndex = ((int)(resources.GetObject("mTitleGroupBox.TabIndex")));
			this.mTitleGroupBox.TabStop = false;
			this.mTitleGroupBox.Text = resources.GetString("mTitleGroupBox.Text");
			this.mTitleGroupBox.Visible = ((bool)(resources.GetObject("mTitleGroupBox.Visible")));
			// 
			// mSubnetMask
			// 
			this.mSubnetMask.AccessibleDescription = resources.GetString("mSubnetMask.AccessibleDescription");
			this.mSubnetMask.AccessibleName = resources.GetString("mSubnetMask.AccessibleName");
			this.mSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSubnetMask.Anchor")));
			this.mSubnetMask.AutoSize = ((bool)(resources.GetObject("mSubnetMask.AutoSize")));
			this.mSubnetMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSubnetMask.Dock")));
			this.mSubnetMask.Enabled = ((bool)(resources.GetObject("mSubnetMask.Enabled")));
			this.mSubnetMask.Font = ((System.Drawing.Font)(resources.GetObject("mSubnetMask.Font")));
			this.mSubnetMask.Image = ((System.Drawing.Image)(resources.GetObject("mSubnetMask.Image")));
			this.mSubnetMask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSubnetMask.ImageAlign")));
			this.mSubnetMask.ImageIndex = ((int)(resources.GetObject("mSubnetMask.ImageIndex")));
			this.mSubnetMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSubnetMask.ImeMode")));
			this.mSubnetMask.Location = ((System.Drawing.Point)(resources.GetObject("mSubnetMask.Location")));
			this.mSubnetMask.Name = "mSubnetMask";
			this.mSubnetMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSubnetMask.RightToLeft")));
			this.mSubnetMask.Size = ((System.Drawing.Size)(resources.GetObject("mSubnetMask.Size")));
			this.mSubnetMask.TabIndex = ((int)(resources.GetObject("mSubnetMask.TabIndex")));
			this.mSubnetMask.Text = resources.GetString("mSubnetMask.Text");
			this.mSubnetMask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSubnetMask.TextAlign")));
			this.mSubnetMask.Visible = ((bool)(resources.GetObject("mSubnetMask.Visible")));
			// 
			// staticSubnetMask
			// 
			this.staticSubnetMask.AccessibleDescription = resources.GetString("staticSubnetMask.AccessibleDescription");
			this.staticSubnetMask.AccessibleName = resources.GetString("staticSubnetMask.AccessibleName");
			this.staticSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSubnetMask.Anchor")));
			this.staticSubnetMask.AutoSize = ((bool)(resources.GetObject("staticSubnetMask.AutoSize")));
			this.staticSubnetMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSubnetMask.Dock")));
			this.staticSubnetMask.Enabled = ((bool)(resources.GetObject("staticSubnetMask.Enabled")));
			this.staticSubnetMask.Font = ((System.Drawing.Font)(resources.GetObject("staticSubnetMask.Font")));
			this.staticSubnetMask.Image = ((System.Drawing.Image)(resources.GetObject("staticSubnetMask.Image")));
			this.staticSubnetMask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSubnetMask.ImageAlign")));
			this.staticSubnetMask.ImageIndex = ((int)(resources.GetObject("staticSubnetMask.ImageIndex")));
			this.staticSubnetMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSubnetMask.ImeMode")));
			this.staticSubnetMask.Location = ((System.Drawing.Point)(resources.GetObject("staticSubnetMask.Location")));
			this.staticSubnetMask.Name = "staticSubnetMask";
			this.staticSubnetMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSubnetMask.RightToLeft")));
			this.staticSubnetMask.Size = ((System.Drawing.Size)(resources.GetObject("staticSubnetMask.Size")));
			this.staticSubnetMask.TabIndex = ((int)(resources.GetObject("staticSubnetMask.TabIndex")));
			this.staticSubnetMask.Text = resources.GetString("staticSubnetMask.Text");
			this.staticSubnetMask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSubnetMask.TextAlign")));
			this.staticSubnetMask.Visible = ((bool)(resources.GetObject("staticSubnetMask.Visible")));
			// 
			// mIPAddress
			// 
			this.mIPAddress.AccessibleDescription = resources.GetString("mIPAddress.AccessibleDescription");
			this.mIPAddress.AccessibleName = resources.GetString("mIPAddress.AccessibleName");
			this.mIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mIPAddress.Anchor")));
			this.mIPAddress.AutoSize = ((bool)(resources.GetObject("mIPAddress.AutoSize")));
			this.mIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mIPAddress.Dock")));
			this.mIPAddress.Enabled = ((bool)(resources.GetObject("mIPAddress.Enabled")));
			this.mIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("mIPAddress.Font")));
			this.mIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("mIPAddress.Image")));
			this.mIPAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mIPAddress.ImageAlign")));
			this.mIPAddress.ImageIndex = ((int)(resources.GetObject("mIPAddress.ImageIndex")));
			this.mIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mIPAddress.ImeMode")));
			this.mIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("mIPAddress.Location")));
			this.mIPAddress.Name = "mIPAddress";
			this.mIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mIPAddress.RightToLeft")));
			this.mIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("mIPAddress.Size")));
			this.mIPAddress.TabIndex = ((int)(resources.GetObject("mIPAddress.TabIndex")));
			this.mIPAddress.Text = resources.GetString("mIPAddress.Text");
			this.mIPAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mIPAddress.TextAlign")));
			this.mIPAddress.Visible = ((bool)(resources.GetObject("mIPAddress.Visible")));
			// 
			// staticIPAddress
			// 
			this.staticIPAddress.AccessibleDescription = resources.GetString("staticIPAddress.AccessibleDescription");
			this.staticIPAddress.AccessibleName = resources.GetString("staticIPAddress.AccessibleName");
			this.staticIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticIPAddress.Anchor")));
			this.staticIPAddress.AutoSize = ((bool)(resources.GetObject("staticIPAddress.AutoSize")));
			this.staticIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticIPAddress.Dock")));
			this.staticIPAddress.Enabled = ((bool)(resources.GetObject("staticIPAddress.Enabled")));
			this.staticIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("staticIPAddress.Font")));
			this.staticIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("staticIPAddress.Image")));
			this.staticIPAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPAddress.ImageAlign")));
			this.staticIPAddress.ImageIndex = ((int)(resources.GetObject("staticIPAddress.ImageIndex")));
			this.staticIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticIPAddress.ImeMode")));
			this.staticIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("staticIPAddress.Location")));
			this.staticIPAddress.Name = "staticIPAddress";
			this.staticIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticIPAddress.RightToLeft")));
			this.staticIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("staticIPAddress.Size")));
			this.staticIPAddress.TabIndex = ((int)(resources.GetObject("staticIPAddress.TabIndex")));
			this.staticIPAddress.Text = resources.GetString("staticIPAddress.Text");
			this.staticIPAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPAddress.TextAlign")));
			this.staticIPAddress.Visible = ((bool)(resources.GetObject("staticIPAddress.Visible")));
			// 
			// mStaticMac
			// 
			this.mStaticMac.AccessibleDescription = resources.GetString("mStaticMac.AccessibleDescription");
			this.mStaticMac.AccessibleName = resources.GetString("mStaticMac.AccessibleName");
			this.mStaticMac.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mStaticMac.Anchor")));
			this.mStaticMac.AutoSize = ((bool)(resources.GetObject("mStaticMac.AutoSize")));
			this.mStaticMac.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mStaticMac.Dock")));
			this.mStaticMac.Enabled = ((bool)(resources.GetObject("mStaticMac.Enabled")));
			this.mStaticMac.Font = ((System.Drawing.Font)(resources.GetObject("mStaticMac.Font")));
			this.mStaticMac.Image = ((System.Drawing.Image)(resources.GetObject("mStaticMac.Image")));
			this.mStaticMac.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mStaticMac.ImageAlign")));
			this.mStaticMac.ImageIndex = ((int)(resources.GetObject("mStaticMac.ImageIndex")));
			this.mStaticMac.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mStaticMac.ImeMode")));
			this.mStaticMac.Location = ((System.Drawing.Point)(resources.GetObject("mStaticMac.Location")));
			this.mStaticMac.Name = "mStaticMac";
			this.mStaticMac.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mStaticMac.RightToLeft")));
			this.mStaticMac.Size = ((System.Drawing.Size)(resources.GetObject("mStaticMac.Size")));
			this.mStaticMac.TabIndex = ((int)(resources.GetObject("mStaticMac.TabIndex")));
			this.mStaticMac.Text = resources.GetString("mStaticMac.Text");
			this.mStaticMac.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mStaticMac.TextAlign")));
			this.mStaticMac.Visible = ((bool)(resources.GetObject("mStaticMac.Visible")));
			// 
			// mMACAddress
			// 
			this.mMACAddress.AccessibleDescription = resources.GetString("mMACAddress.AccessibleDescription");
			this.mMACAddress.AccessibleName = resources.GetString("mMACAddress.AccessibleName");
			this.mMACAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMACAddress.Anchor")));
			this.mMACAddress.AutoSize = ((bool)(resources.GetObject("mMACAddress.AutoSize")));
			this.mMACAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMACAddress.Dock")));
			this.mMACAddress.Enabled = ((bool)(resources.GetObject("mMACAddress.Enabled")));
			this.mMACAddress.Font = ((System.Drawing.Font)(resources.GetObject("mMACAddress.Font")));
			this.mMACAddress.Image = ((System.Drawing.Image)(resources.GetObject("mMACAddress.Image")));
			this.mMACAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMACAddress.ImageAlign")));
			this.mMACAddress.ImageIndex = ((int)(resources.GetObject("mMACAddress.ImageIndex")));
			this.mMACAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMACAddress.ImeMode")));
			this.mMACAddress.Location = ((System.Drawing.Point)(resources.GetObject("mMACAddress.Location")));
			this.mMACAddress.Name = "mMACAddress";
			this.mMACAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMACAddress.RightToLeft")));
			this.mMACAddress.Size = ((System.Drawing.Size)(resources.GetObject("mMACAddress.Size")));
			this.mMACAddress.TabIndex = ((int)(resources.GetObject("mMACAddress.TabIndex")));
			this.mMACAddress.Text = resources.GetString("mMACAddress.Text");
			this.mMACAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMACAddress.TextAlign")));
			this.mMACAddress.Visible = ((bool)(resources.GetObject("mMACAddress.Visible")));
			// 
			// IPReadOnly
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mTitleGroupBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "IPReadOnly";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.mTitleGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
