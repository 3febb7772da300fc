/*
 * A user control for editing a port group's network label and VLAN ID, with a checkbox tied to the
 * VMotionSystem's selected virtual NIC. The three-argument constructor fills the fields from the
 * port group spec and that net config, and callers read the results back through the properties.
 * Call IsFormatValid before using NetworkLabel, since it trims the label in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using VpxClient.Common;
using Vim = Vmomi.Host;
using VpxClient.CommonUtils;
using EvteTo.CustomControls;

namespace VpxClient.HostConfig.EthernetVSwitches
{
	public class VMotionPortGroupPropertiesEdit : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox mTitleGroupBox;
		private System.Windows.Forms.Label staticVLANID;
		private System.Windows.Forms.Label staticNetworkLabel;
		private System.Windows.Forms.Label staticMigrations;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox mCheckboxVmotion;
		private Vim.PortGroup mPortGroup;
		private Vim.VMotionSystem mVmotionSystem;
		private NumericTextBox mVLANID;
		private ValidatingTextBox mNetworkLabel;
		private Vim.VirtualNic mVMotionVnic;

		public string NetworkLabel {
			get { return mNetworkLabel.Text; }
		}

		public string VlanId {
			get { return mVLANID.Text; }
		}

		public bool EnableVmotion {
			get { return mCheckboxVmotion.Checked; }
		}

		/// <summary>
		/// Reading this changes the text box: leading and trailing spaces are removed before
		/// validating, so NetworkLabel returns the trimmed text afterwards.
		/// </summary>
		public bool IsFormatValid {
			get { 
				mNetworkLabel.Text = mNetworkLabel.Text.Trim();
				return mNetworkLabel.FormatValid(); 
			}
		}
		
		public VMotionPortGroupPropertiesEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public VMotionPortGroupPropertiesEdit(Vim.VMotionSystem vmotionSystem, Vim.PortGroup portGroup, Vim.VirtualNic vnic) {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mVmotionSystem = vmotionSystem;
			mPortGroup = portGroup;
            mNetworkLabel.Text = mPortGroup.Spec.Name;
            mVLANID.Text = Convert.ToString(mPortGroup.Spec.VlanId);
			// The two special VLAN numbers are compared in text form and replaced by their display
			// strings; mVLANID_TextChanged lets those strings through.
			if (mVLANID.Text == Util.VLAN_NUM_NONE.ToString()) {
				mVLANID.Text = Util.VLAN_NONE;
			}	else if (mVLANID.Text == Util.VLAN_NUM_ALL.ToString()) {
				mVLANID.Text = Util.VLAN_ALL;
			}
			mVMotionVnic = mVmotionSystem.GetNetConfig().SelectedVnic;
			// The object cast makes this a reference null check. It is checked only when a vnic is
			// selected and its Device equals the passed vnic's Device.
			mCheckboxVmotion.Checked = (object)mVMotionVnic != null && mVMotionVnic.Device == vnic.Device;

			mNetworkLabel.FinalFormat = Util.NETWORK_LABEL;
			mNetworkLabel.InputFormat = Util.NETWORK_LABEL_INPUT;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VMotionPortGroupPropertiesEdit));
            this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
            this.mNetworkLabel = new EvteTo.CustomControls.ValidatingTextBox();
            this.mVLANID = new EvteTo.CustomControls.NumericTextBox();
            this.mCheckboxVmotion = new System.Windows.Forms.CheckBox();
            this.staticMigrations = new System.Windows.Forms.Label();
            this.staticVLANID = new System.Windows.Forms.Label();
            this.staticNetworkLabel = new System.Windows.Forms.Label();
            this.mTitleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitleGroupBox
            // 
            this.mTitleGroupBox.AccessibleDescription = resources.GetString("mTitleGroupBox.AccessibleDescription");
            this.mTitleGroupBox.AccessibleName = resources.GetString("mTitleGroupBox.AccessibleName");
            this.mTitleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTitleGroupBox.Anchor")));
            this.mTitleGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTitleGroupBox.BackgroundImage")));
            this.mTitleGroupBox.Controls.Add(this.mNetworkLabel);
            this.mTitleGroupBox.Controls.Add(this.mVLANID);
            this.mTitleGroupBox.Controls.Add(this.mCheckboxVmotion);
            this.mTitleGroupBox.Controls.Add(this.staticMigrations);
            this.mTitleGroupBox.Controls.Add(this.staticVLANID);
            this.mTitleGroupBox.Controls.Add(this.staticNetworkLabel);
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
            // mNetworkLabel
            // 
            this.mNetworkLabel.AccessibleDescription = resources.GetString("mNetworkLabel.AccessibleDescription");
            this.mNetworkLabel.AccessibleName = resources.GetString("mNetworkLabel.AccessibleName");
            this.mNetworkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNetworkLabel.Anchor")));
            this.mNetworkLabel.AutoSize = ((bool)(resources.GetObject("mNetworkLabel.AutoSize")));
            this.mNetworkLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNetworkLabel.BackgroundImage")));
            this.mNetworkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNetworkLabel.Dock")));
            this.mNetworkLabel.Enabled = ((bool)(resources.GetObject("mNetworkLabel.Enabled")));
            this.mNetworkLabel.FinalFormat = "";
            this.mNetworkLabel.Font = ((System.Drawing.Font)(resources.GetObject("mNetworkLabel.Font")));
            this.mNetworkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNetworkLabel.ImeMode")));
            this.mNetworkLabel.InputFormat = "";
            this.mNetworkLabel.Location = ((System.Drawing.Point)(resources.GetObject("mNetworkLabel.Location")));
            this.mNetworkLabel.MaxLength = ((int)(resources.GetObject("mNetworkLabel.MaxLength")));
            this.mNetworkLabel.Multiline = ((bool)(resources.GetObject("mNetworkLabel.Multiline")));
            this.mNetworkLabel.Name = "mNetworkLabel";
            this.mNetworkLabel.PasswordChar = ((char)(resources.GetObject("mNetworkLabel.PasswordChar")));
            this.mNetworkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNetworkLabel.RightToLeft")));
            this.mNetworkLabel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mNetworkLabel.ScrollBars")));
            this.mNetworkLabel.Size = ((System.Drawing.Size)(resources.GetObject("mNetworkLabel.Size")));
            this.mNetworkLabel.TabIndex = ((int)(resources.GetObject("mNetworkLabel.TabIndex")));
            this.mNetworkLabel.Text = resources.GetString("mNetworkLabel.Text");
            this.mNetworkLabel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNetworkLabel.TextAlign")));
            this.mNetworkLabel.Visible = ((bool)(resources.GetObject("mNetworkLabel.Visible")));
            this.mNetworkLabel.WordWrap = ((bool)(resources.GetObject("mNetworkLabel.WordWrap")));
            // 
            // mVLANID
            // 
            this.mVLANID.AccessibleDescription = resources.GetString("mVLANID.AccessibleDescription");
            this.mVLANID.AccessibleName = resources.GetString("mVLANID.AccessibleName");
            this.mVLANID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mVLANID.Anchor")));
            this.mVLANID.AutoSize = ((bool)(resources.GetObject("mVLANID.AutoSize")));
            this.mVLANID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mVLANID.BackgroundImage")));
            this.mVLANID.Default = 0;
            this.mVLANID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mVLANID.Dock")));
            this.mVLANID.Enabled = ((bool)(resources.GetObject("mVLANID.Enabled")));
            this.mVLANID.Font = ((System.Drawing.Font)(resources.GetObject("mVLANID.Font")));
            this.mVLANID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mVLANID.ImeMode")));
            this.mVLANID.Location = ((System.Drawing.Point)(resources.GetObject("mVLANID.Location")));
            this.mVLANID.Max = 4095;
            this.mVLANID.MaxLength = ((int)(resources.GetObject("mVLANID.MaxLength")));
            this.mVLANID.Min = 0;
            this.mVLANID.Multiline = ((bool)(resources.GetObject("mVLANID.Multiline")));
            this.mVLANID.Name = "mVLANID";
            this.mVLANID.PasswordChar = ((char)(resources.GetObject("mVLANID.PasswordChar")));
            this.mVLANID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mVLANID.RightToLeft")));
            this.mVLANID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mVLANID.ScrollBars")));
            this.mVLANID.Size = ((System.Drawing.Size)(resources.GetObject("mVLANID.Size")));
            this.mVLANID.TabIndex = ((int)(resources.GetObject("mVLANID.TabIndex")));
            this.mVLANID.Text = resources.GetString("mVLANID.Text");
            this.mVLANID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mVLANID.TextAlign")));
            this.mVLANID.Value = 0;
            this.mVLANID.Visible = ((bool)(resources.GetObject("mVLANID.Visible")));
            this.mVLANID.WordWrap = ((bool)(resources.GetObject("mVLANID.WordWrap")));
            this.mVLANID.TextChanged += new System.EventHandler(this.mVLANID_TextChanged);
            // 
            // mCheckboxVmotion
            // 
            this.mCheckboxVmotion.AccessibleDescription = resources.GetString("mCheckboxVmotion.AccessibleDescription");
            this.mCheckboxVmotion.AccessibleName = resources.GetString("mCheckboxVmotion.AccessibleName");
            this.mCheckboxVmotion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckboxVmotion.Anchor")));
            this.mCheckboxVmotion.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckboxVmotion.Appearance")));
            this.mCheckboxVmotion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckboxVmotion.BackgroundImage")));
            this.mCheckboxVmotion.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.CheckAlign")));
            this.mCheckboxVmotion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckboxVmotion.Dock")));
            this.mCheckboxVmotion.Enabled = ((bool)(resources.GetObject("mCheckboxVmotion.Enabled")));
            this.mCheckboxVmotion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckboxVmotion.FlatStyle")));
            this.mCheckboxVmotion.Font = ((System.Drawing.Font)(resources.GetObject("mCheckboxVmotion.Font")));
            this.mCheckboxVmotion.Image = ((System.Drawing.Image)(resources.GetObject("mCheckboxVmotion.Image")));
            this.mCheckboxVmotion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.ImageAlign")));
            this.mCheckboxVmotion.ImageIndex = ((int)(resources.GetObject("mCheckboxVmotion.ImageIndex")));
            this.mCheckboxVmotion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckboxVmotion.ImeMode")));
            this.mCheckboxVmotion.Location = ((System.Drawing.Point)(resources.GetObject("mCheckboxVmotion.Location")));
            this.mCheckboxVmotion.Name = "mCheckboxVmotion";
            this.mCheckboxVmotion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckboxVmotion.RightToLeft")));
            this.mCheckboxVmotion.Size = ((System.Drawing.Size)(resources.GetObject("mCheckboxVmotion.Size")));
            this.mCheckboxVmotion.TabIndex = ((int)(resources.GetObject("mCheckboxVmotion.TabIndex")));
            this.mCheckboxVmotion.Text = resources.GetString("mCheckboxVmotion.Text");
            this.mCheckboxVmotion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.TextAlign")));
            this.mCheckboxVmotion.Visible = ((bool)(resources.GetObject("mCheckboxVmotion.Visible")));
            // 
            // staticMigrations
            // 
            this.staticMigrations.AccessibleDescription = resources.GetString("staticMigrations.AccessibleDescription");
            this.staticMigrations.AccessibleName = resources.GetString("staticMigrations.AccessibleName");
            this.staticMigrations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticMigrations.Anchor")));
            this.staticMigrations.AutoSize = ((bool)(resources.GetObject("staticMigrations.AutoSize")));
            this.staticMigrations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticMigrations.Dock")));
            this.staticMigrations.Enabled = ((bool)(resources.GetObject("staticMigrations.Enabled")));
            this.staticMigrations.Font = ((System.Drawing.Font)(resources.GetObject("staticMigrations.Font")));
            this.staticMigrations.Image = ((System.Drawing.Image)(resources.GetObject("staticMigrations.Image")));
            this.staticMigrations.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMigrations.ImageAlign")));
            this.staticMigrations.ImageIndex = ((int)(resources.GetObject("staticMigrations.ImageIndex")));
            this.staticMigrations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticMigrations.ImeMode")));
            this.staticMigrations.Location = ((System.Drawing.Point)(resources.GetObject("staticMigrations.Location")));
            this.staticMigrations.Name = "staticMigrations";
            this.staticMigrations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticMigrations.RightToLeft")));
            this.staticMigrations.Size = ((System.Drawing.Size)(resources.GetObject("staticMigrations.Size")));
            this.staticMigrations.TabIndex = ((int)(resources.GetObject("staticMigrations.TabIndex")));
            this.staticMigrations.Text = resources.GetString("staticMigrations.Text");
            this.staticMigrations.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMigrations.TextAlign")));
            this.staticMigrations.Visible = ((bool)(resources.GetObject("staticMigrations.Visible")));
            // 
            // staticVLANID
            // 
            this.staticVLANID.AccessibleDescription = resources.GetString("staticVLANID.AccessibleDescription");
            this.staticVLANID.AccessibleName = resources.GetString("staticVLANID.AccessibleName");
            this.staticVLANID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticVLANID.Anchor")));
            this.staticVLANID.AutoSize = ((bool)(resources.GetObject("staticVLANID.AutoSize")));
            this.staticVLANID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticVLANID.Dock")));
            this.staticVLANID.Enabled = ((bool)(resources.GetObject("staticVLANID.Enabled")));
            this.staticVLANID.Font = ((System.Drawing.Font)(resources.GetObject("staticVLANID.Font")));
            this.staticVLANID.Image = ((System.Drawing.Image)(resources.GetObject("staticVLANID.Image")));
            this.staticVLANID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVLANID.ImageAlign")));
            this.staticVLANID.ImageIndex = ((int)(resources.GetObject("staticVLANID.ImageIndex")));
            this.staticVLANID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticVLANID.ImeMode")));
            this.staticVLANID.Location = ((System.Drawing.Point)(resources.GetObject("staticVLANID.Location")));
            this.staticVLANID.Name = "staticVLANID";
            this.staticVLANID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticVLANID.RightToLeft")));
            this.staticVLANID.Size = ((System.Drawing.Size)(resources.GetObject("staticVLANID.Size")));
            this.staticVLANID.TabIndex = ((int)(resources.GetObject("staticVLANID.TabIndex")));
            this.staticVLANID.Text = resources.GetString("staticVLANID.Text");
            this.staticVLANID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVLANID.TextAlign")));
            this.staticVLANID.Visible = ((bool)(resources.GetObject("staticVLANID.Visible")));
            // 
            // staticNetworkLabel
            // 
            this.staticNetworkLabel.AccessibleDescription = resources.GetString("staticNetworkLabel.AccessibleDescription");
            this.staticNetworkLabel.AccessibleName = resources.GetString("staticNetworkLabel.AccessibleName");
            this.staticNetworkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticNetworkLabel.Anchor")));
            this.staticNetworkLabel.AutoSize = ((bool)(resources.GetObject("staticNetworkLabel.AutoSize")));
            this.staticNetworkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticNetworkLabel.Dock")));
            this.staticNetworkLabel.Enabled = ((bool)(resources.GetObject("staticNetworkLabel.Enabled")));
            this.staticNetworkLabel.Font = ((System.Drawing.Font)(resources.GetObject("staticNetworkLabel.Font")));
            this.staticNetworkLabel.Image = ((System.Drawing.Image)(resources.GetObject("staticNetworkLabel.Image")));
            this.staticNetworkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticNetworkLabel.ImageAlign")));
            this.staticNetworkLabel.ImageIndex = ((int)(resources.GetObject("staticNetworkLabel.ImageIndex")));
            this.staticNetworkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticNetworkLabel.ImeMode")));
            this.staticNetworkLabel.Location = ((System.Drawing.Point)(resources.GetObject("staticNetworkLabel.Location")));
            this.staticNetworkLabel.Name = "staticNetworkLabel";
            this.staticNetworkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticNetworkLabel.RightToLeft")));
            this.staticNetworkLabel.Size = ((System.Drawing.Size)(resources.GetObject("staticNetworkLabel.Size")));
            this.staticNetworkLabel.TabIndex = ((int)(resources.GetObject("staticNetworkLabel.TabIndex")));
            this.staticNetworkLabel.Text = resources.GetString("staticNetworkLabel.Text");
            this.staticNetworkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticNetworkLabel.TextAlign")));
            this.staticNetworkLabel.Visible = ((bool)(resources.GetObject("staticNetworkLabel.Visible")));
            // 
            // VMotionPortGroupPropertiesEdit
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
            this.Name = "VMotionPortGroupPropertiesEdit";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.mTitleGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void mVLANID_TextChanged(object sender, System.EventArgs e)
		{
			NumericTextBox t = (NumericTextBox)sender;
			// Text ending in a letter, other than the two display strings, is reset. For example,
			// "12a" becomes "0". That reset raises TextChanged again, but "0" ends in a digit, so
			// it stops there.
			if (t.Text != Util.VLAN_NONE && t.Text != Util.VLAN_ALL && Regex.IsMatch(t.Text, "[A-Za-z]$")) {
				((NumericTextBox)sender).Text = "0";
			}
		}

    }
}
