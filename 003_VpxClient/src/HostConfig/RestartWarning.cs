/*
 * A user control that shows one label carrying the restart-warning image, with its layout and text
 * loaded from localized resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

namespace VpxClient.HostConfig
{
	public class RestartWarning : System.Windows.Forms.UserControl
	{
		private Label mLabelRestart;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RestartWarning()
		{
			InitializeComponent();
            // Set after InitializeComponent so this image replaces any image the resources
            // assigned to the label.
            mLabelRestart.Image = Common.Localization.Resource.GetImage("icons/restartWarning");
            
			// Keeps keyboard tabbing from stopping on this display-only control.
			TabStop = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RestartWarning));
			this.mLabelRestart = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLabelRestart
            // 
            this.mLabelRestart.AccessibleDescription = resources.GetString("mLabelRestart.AccessibleDescription");
            this.mLabelRestart.AccessibleName = resources.GetString("mLabelRestart.AccessibleName");
            this.mLabelRestart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelRestart.Anchor")));
            this.mLabelRestart.AutoSize = ((bool)(resources.GetObject("mLabelRestart.AutoSize")));
            this.mLabelRestart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelRestart.Dock")));
            this.mLabelRestart.Enabled = ((bool)(resources.GetObject("mLabelRestart.Enabled")));
            this.mLabelRestart.Font = ((System.Drawing.Font)(resources.GetObject("mLabelRestart.Font")));
            this.mLabelRestart.Image = ((System.Drawing.Image)(resources.GetObject("mLabelRestart.Image")));
            this.mLabelRestart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelRestart.ImageAlign")));
            this.mLabelRestart.ImageIndex = ((int)(resources.GetObject("mLabelRestart.ImageIndex")));
            this.mLabelRestart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelRestart.ImeMode")));
            this.mLabelRestart.Location = ((System.Drawing.Point)(resources.GetObject("mLabelRestart.Location")));
            this.mLabelRestart.Name = "mLabelRestart";
            this.mLabelRestart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelRestart.RightToLeft")));
            this.mLabelRestart.Size = ((System.Drawing.Size)(resources.GetObject("mLabelRestart.Size")));
            this.mLabelRestart.TabIndex = ((int)(resources.GetObject("mLabelRestart.TabIndex")));
            this.mLabelRestart.Text = resources.GetString("mLabelRestart.Text");
            this.mLabelRestart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelRestart.TextAlign")));
            this.mLabelRestart.Visible = ((bool)(resources.GetObject("mLabelRestart.Visible")));
            // 
            // RestartWarning
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mLabelRestart);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "RestartWarning";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion

	}
}
