/*
 * A dialog, built on FormPropertiesBase, with two check boxes that choose which storage rescans to
 * run. Callers read ScanHBAs and ScanVMFSs to learn the choices. InitializeComponent starts both
 * boxes checked and loads layout, text and visibility from the form's resource file.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Util;
namespace VpxClient.HostConfig {
	/// <summary>
	/// Summary description for FormRescanStorage.
	/// </summary>
	public class FormRescanStorage : FormPropertiesBase {
		private EvteTo.CustomControls.PanelEx panelEx1;
		private System.Windows.Forms.CheckBox mCheckboxRescanHBAs;
		private System.Windows.Forms.Label staticHBAHelp;
		private System.Windows.Forms.CheckBox mCheckboxRescanVMFSs;
		private System.Windows.Forms.Label staticVMFSHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormRescanStorage() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mHelpID = 1177;
		}


		/// <summary>
		/// Reads the box's live Checked state rather than a stored copy. It stays true unless the
		/// user clears the box.
		/// </summary>
		public bool ScanHBAs {
			get {
				return this.mCheckboxRescanHBAs.Checked;
			}
		}
		
		/// <summary>
		/// Like ScanHBAs, this defaults to true because the designer code starts the box checked.
		/// </summary>
		public bool ScanVMFSs {
			get {
				return this.mCheckboxRescanVMFSs.Checked;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( this.components != null ) {
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormRescanStorage));
			this.mCheckboxRescanHBAs = new System.Windows.Forms.CheckBox();
			this.staticHBAHelp = new System.Windows.Forms.Label();
			this.mCheckboxRescanVMFSs = new System.Windows.Forms.CheckBox();
			this.staticVMFSHelp = new System.Windows.Forms.Label();
			this.panelEx1 = new EvteTo.CustomControls.PanelEx();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mCheckboxRescanHBAs
			// 
			this.mCheckboxRescanHBAs.AccessibleDescription = resources.GetString("mCheckboxRescanHBAs.AccessibleDescription");
			this.mCheckboxRescanHBAs.AccessibleName = resources.GetString("mCheckboxRescanHBAs.AccessibleName");
			this.mCheckboxRescanHBAs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckboxRescanHBAs.Anchor")));
			this.mCheckboxRescanHBAs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckboxRescanHBAs.Appearance")));
			this.mCheckboxRescanHBAs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckboxRescanHBAs.BackgroundImage")));
			this.mCheckboxRescanHBAs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanHBAs.CheckAlign")));
			this.mCheckboxRescanHBAs.Checked = true;
			this.mCheckboxRescanHBAs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mCheckboxRescanHBAs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckboxRescanHBAs.Dock")));
			this.mCheckboxRescanHBAs.Enabled = ((bool)(resources.GetObject("mCheckboxRescanHBAs.Enabled")));
			this.mCheckboxRescanHBAs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckboxRescanHBAs.FlatStyle")));
			this.mCheckboxRescanHBAs.Font = ((System.Drawing.Font)(resources.GetObject("mCheckboxRescanHBAs.Font")));
			this.mCheckboxRescanHBAs.Image = ((System.Drawing.Image)(resources.GetObject("mCheckboxRescanHBAs.Image")));
			this.mCheckboxRescanHBAs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanHBAs.ImageAlign")));
			this.mCheckboxRescanHBAs.ImageIndex = ((int)(resources.GetObject("mCheckboxRescanHBAs.ImageIndex")));
			this.mCheckboxRescanHBAs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckboxRescanHBAs.ImeMode")));
			this.mCheckboxRescanHBAs.Location = ((System.Drawing.Point)(resources.GetObject("mCheckboxRescanHBAs.Location")));
			this.mCheckboxRescanHBAs.Name = "mCheckboxRescanHBAs";
			this.mCheckboxRescanHBAs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckboxRescanHBAs.RightToLeft")));
			this.mCheckboxRescanHBAs.Size = ((System.Drawing.Size)(resources.GetObject("mCheckboxRescanHBAs.Size")));
			this.mCheckboxRescanHBAs.TabIndex = ((int)(resources.GetObject("mCheckboxRescanHBAs.TabIndex")));
			this.mCheckboxRescanHBAs.Text = resources.GetString("mCheckboxRescanHBAs.Text");
			this.mCheckboxRescanHBAs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanHBAs.TextAlign")));
			this.mCheckboxRescanHBAs.Visible = ((bool)(resources.GetObject("mCheckboxRescanHBAs.Visible")));
			// 
			// staticHBAHelp
			// 
			this.staticHBAHelp.AccessibleDescription = resources.GetString("staticHBAHelp.AccessibleDescription");
			this.staticHBAHelp.AccessibleName = resources.GetString("staticHBAHelp.AccessibleName");
			this.staticHBAHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticHBAHelp.Anchor")));
			this.staticHBAHelp.AutoSize = ((bool)(resources.GetObject("staticHBAHelp.AutoSize")));
			this.staticHBAHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticHBAHelp.Dock")));
			this.staticHBAHelp.Enabled = ((bool)(resources.GetObject("staticHBAHelp.Enabled")));
			this.staticHBAHelp.Font = ((System.Drawing.Font)(resources.GetObject("staticHBAHelp.Font")));
			this.staticHBAHelp.Image = ((System.Drawing.Image)(resources.GetObject("staticHBAHelp.Image")));
			this.staticHBAHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticHBAHelp.ImageAlign")));
			this.staticHBAHelp.ImageIndex = ((int)(resources.GetObject("staticHBAHelp.ImageIndex")));
			this.staticHBAHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticHBAHelp.ImeMode")));
			this.staticHBAHelp.Location = ((System.Drawing.Point)(resources.GetObject("staticHBAHelp.Location")));
			this.staticHBAHelp.Name = "staticHBAHelp";
			this.staticHBAHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticHBAHelp.RightToLeft")));
			this.staticHBAHelp.Size = ((System.Drawing.Size)(resources.GetObject("staticHBAHelp.Size")));
			this.staticHBAHelp.TabIndex = ((int)(resources.GetObject("staticHBAHelp.TabIndex")));
			this.staticHBAHelp.Text = resources.GetString("staticHBAHelp.Text");
			this.staticHBAHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticHBAHelp.TextAlign")));
			this.staticHBAHelp.Visible = ((bool)(resources.GetObject("staticHBAHelp.Visible")));
			// 
			// mCheckboxRescanVMFSs
			// 
			this.mCheckboxRescanVMFSs.AccessibleDescription = resources.GetString("mCheckboxRescanVMFSs.AccessibleDescription");
			this.mCheckboxRescanVMFSs.AccessibleName = resources.GetString("mCheckboxRescanVMFSs.AccessibleName");
			this.mCheckboxRescanVMFSs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckboxRescanVMFSs.Anchor")));
			this.mCheckboxRescanVMFSs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckboxRescanVMFSs.Appearance")));
			this.mCheckboxRescanVMFSs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckboxRescanVMFSs.BackgroundImage")));
			this.mCheckboxRescanVMFSs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanVMFSs.CheckAlign")));
			this.mCheckboxRescanVMFSs.Checked = true;
			this.mCheckboxRescanVMFSs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mCheckboxRescanVMFSs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckboxRescanVMFSs.Dock")));
			this.mCheckboxRescanVMFSs.Enabled = ((bool)(resources.GetObject("mCheckboxRescanVMFSs.Enabled")));
			this.mCheckboxRescanVMFSs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckboxRescanVMFSs.FlatStyle")));
			this.mCheckboxRescanVMFSs.Font = ((System.Drawing.Font)(resources.GetObject("mCheckboxRescanVMFSs.Font")));
			this.mCheckboxRescanVMFSs.Image = ((System.Drawing.Image)(resources.GetObject("mCheckboxRescanVMFSs.Image")));
			this.mCheckboxRescanVMFSs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanVMFSs.ImageAlign")));
			this.mCheckboxRescanVMFSs.ImageIndex = ((int)(resources.GetObject("mCheckboxRescanVMFSs.ImageIndex")));
			this.mCheckboxRescanVMFSs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckboxRescanVMFSs.ImeMode")));
			this.mCheckboxRescanVMFSs.Location = ((System.Drawing.Point)(resources.GetObject("mCheckboxRescanVMFSs.Location")));
			this.mCheckboxRescanVMFSs.Name = "mCheckboxRescanVMFSs";
			this.mCheckboxRescanVMFSs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckboxRescanVMFSs.RightToLeft")));
			this.mCheckboxRescanVMFSs.Size = ((System.Drawing.Size)(resources.GetObject("mCheckboxRescanVMFSs.Size")));
			this.mCheckboxRescanVMFSs.TabIndex = ((int)(resources.GetObject("mCheckboxRescanVMFSs.TabIndex")));
			this.mCheckboxRescanVMFSs.Text = resources.GetString("mCheckboxRescanVMFSs.Text");
			this.mCheckboxRescanVMFSs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxRescanVMFSs.TextAlign")));
			this.mCheckboxRescanVMFSs.Visible = ((bool)(resources.GetObject("mCheckboxRescanVMFSs.Visible")));
			// 
			// staticVMFSHelp
			// 
			this.staticVMFSHelp.AccessibleDescription = resources.GetString("staticVMFSHelp.AccessibleDescription");
			this.staticVMFSHelp.AccessibleName = resources.GetString("staticVMFSHelp.AccessibleName");
			this.staticVMFSHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticVMFSHelp.Anchor")));
			this.staticVMFSHelp.AutoSize = ((bool)(resources.GetObject("staticVMFSHelp.AutoSize")));
			this.staticVMFSHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticVMFSHelp.Dock")));
			this.staticVMFSHelp.Enabled = ((bool)(resources.GetObject("staticVMFSHelp.Enabled")));
			this.staticVMFSHelp.Font = ((System.Drawing.Font)(resources.GetObject("staticVMFSHelp.Font")));
			this.staticVMFSHelp.Image = ((System.Drawing.Image)(resources.GetObject("staticVMFSHelp.Image")));
			this.staticVMFSHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVMFSHelp.ImageAlign")));
			this.staticVMFSHelp.ImageIndex = ((int)(resources.GetObject("staticVMFSHelp.ImageIndex")));
			this.staticVMFSHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticVMFSHelp.ImeMode")));
			this.staticVMFSHelp.Location = ((System.Drawing.Point)(resources.GetObject("staticVMFSHelp.Location")));
			this.staticVMFSHelp.Name = "staticVMFSHelp";
			this.staticVMFSHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticVMFSHelp.RightToLeft")));
			this.staticVMFSHelp.Size = ((System.Drawing.Size)(resources.GetObject("staticVMFSHelp.Size")));
			this.staticVMFSHelp.TabIndex = ((int)(resources.GetObject("staticVMFSHelp.TabIndex")));
			this.staticVMFSHelp.Text = resources.GetString("staticVMFSHelp.Text");
			this.staticVMFSHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVMFSHelp.TextAlign")));
			this.staticVMFSHelp.Visible = ((bool)(resources.GetObject("staticVMFSHelp.Visible")));
			// 
			// panelEx1
			// 
			this.panelEx1.AccessibleDescription = resources.GetString("panelEx1.AccessibleDescription");
			this.panelEx1.AccessibleName = resources.GetString("panelEx1.AccessibleName");
			this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEx1.Anchor")));
			this.panelEx1.AutoScroll = ((bool)(resources.GetObject("panelEx1.AutoScroll")));
			this.panelEx1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMargin")));
			this.panelEx1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMinSize")));
			this.panelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.BackgroundImage")));
			this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
			this.panelEx1.Controls.Add(this.staticHBAHelp);
			this.panelEx1.Controls.Add(this.mCheckboxRescanVMFSs);
			this.panelEx1.Controls.Add(this.mCheckboxRescanHBAs);
			this.panelEx1.Controls.Add(this.staticVMFSHelp);
			this.panelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEx1.Dock")));
			this.panelEx1.Enabled = ((bool)(resources.GetObject("panelEx1.Enabled")));
			this.panelEx1.Font = ((System.Drawing.Font)(resources.GetObject("panelEx1.Font")));
			this.panelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEx1.ImeMode")));
			this.panelEx1.Location = ((System.Drawing.Point)(resources.GetObject("panelEx1.Location")));
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEx1.RightToLeft")));
			this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
			this.panelEx1.Size = ((System.Drawing.Size)(resources.GetObject("panelEx1.Size")));
			this.panelEx1.TabIndex = ((int)(resources.GetObject("panelEx1.TabIndex")));
			this.panelEx1.Text = resources.GetString("panelEx1.Text");
			this.panelEx1.Visible = ((bool)(resources.GetObject("panelEx1.Visible")));
			// 
			// FormRescanStorage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panelEx1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FormRescanStorage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.panelEx1, 0);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
