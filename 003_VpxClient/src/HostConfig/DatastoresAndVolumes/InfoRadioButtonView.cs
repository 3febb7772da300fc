/*
 * Wraps a radio button, a description label and a picture in one user control, and makes sibling
 * views of this type act as one exclusive group. Checking one view clears Checked on every other
 * InfoRadioButtonView under the same parent, since radio buttons in separate UserControls are not
 * grouped automatically. Setting the description also changes the control's height.
 */
using System.ComponentModel;
using VpxClient.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class InfoRadioButtonView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton mRadioButton;
		private System.Windows.Forms.Label mLabelDescription;
		private System.Windows.Forms.PictureBox mLabelPic;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public InfoRadioButtonView()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			mRadioButton.CheckedChanged += new System.EventHandler(mRadioButton_CheckedChanged);
			// Starting with an empty description makes the control's height end at the radio
			// button's bottom.
			RadioButtonDescription = "";
		}

		public string RadioButtonText 
		{
			get
			{
				return mRadioButton.Text;
			}
			set
			{
				mRadioButton.Text = value;
			}
		}

		public Image RadioLabelPic
		{
			set
			{
				mLabelPic.Image = value;
			}
		}

		public string RadioButtonDescription
		{
			get
			{
				return mLabelDescription.Text;
			}
			set
			{
				// Null or empty text keeps the label's previous text and sets Height to the radio
				// button's bottom. Any other text is stored and the height extends to the label's
				// bottom.
				if (value == "" || value == null)
				{
					Height = mRadioButton.Bottom;
					return;
				}
				mLabelDescription.Text = value;
				Height = mLabelDescription.Bottom;
			}
		}

		public bool Checked
		{
			get
			{
				return mRadioButton.Checked;
			}
			set
			{
				mRadioButton.Checked = value;
			}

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InfoRadioButtonView));
            this.mRadioButton = new System.Windows.Forms.RadioButton();
            this.mLabelDescription = new System.Windows.Forms.Label();
            this.mLabelPic = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // mRadioButton
            // 
            this.mRadioButton.AccessibleDescription = resources.GetString("mRadioButton.AccessibleDescription");
            this.mRadioButton.AccessibleName = resources.GetString("mRadioButton.AccessibleName");
            this.mRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButton.Anchor")));
            this.mRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButton.Appearance")));
            this.mRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButton.BackgroundImage")));
            this.mRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButton.CheckAlign")));
            this.mRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButton.Dock")));
            this.mRadioButton.Enabled = ((bool)(resources.GetObject("mRadioButton.Enabled")));
            this.mRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButton.FlatStyle")));
            this.mRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButton.Font")));
            this.mRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButton.Image")));
            this.mRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButton.ImageAlign")));
            this.mRadioButton.ImageIndex = ((int)(resources.GetObject("mRadioButton.ImageIndex")));
            this.mRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButton.ImeMode")));
            this.mRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButton.Location")));
            this.mRadioButton.Name = "mRadioButton";
            this.mRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButton.RightToLeft")));
            this.mRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButton.Size")));
            this.mRadioButton.TabIndex = ((int)(resources.GetObject("mRadioButton.TabIndex")));
            this.mRadioButton.Text = resources.GetString("mRadioButton.Text");
            this.mRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButton.TextAlign")));
            this.mRadioButton.Visible = ((bool)(resources.GetObject("mRadioButton.Visible")));
            // 
            // mLabelDescription
            // 
            this.mLabelDescription.AccessibleDescription = resources.GetString("mLabelDescription.AccessibleDescription");
            this.mLabelDescription.AccessibleName = resources.GetString("mLabelDescription.AccessibleName");
            this.mLabelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelDescription.Anchor")));
            this.mLabelDescription.AutoSize = ((bool)(resources.GetObject("mLabelDescription.AutoSize")));
            this.mLabelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelDescription.Dock")));
            this.mLabelDescription.Enabled = ((bool)(resources.GetObject("mLabelDescription.Enabled")));
            this.mLabelDescription.Font = ((System.Drawing.Font)(resources.GetObject("mLabelDescription.Font")));
            this.mLabelDescription.Image = ((System.Drawing.Image)(resources.GetObject("mLabelDescription.Image")));
            this.mLabelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.ImageAlign")));
            this.mLabelDescription.ImageIndex = ((int)(resources.GetObject("mLabelDescription.ImageIndex")));
            this.mLabelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelDescription.ImeMode")));
            this.mLabelDescription.Location = ((System.Drawing.Point)(resources.GetObject("mLabelDescription.Location")));
            this.mLabelDescription.Name = "mLabelDescription";
            this.mLabelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelDescription.RightToLeft")));
            this.mLabelDescription.Size = ((System.Drawing.Size)(resources.GetObject("mLabelDescription.Size")));
            this.mLabelDescription.TabIndex = ((int)(resources.GetObject("mLabelDescription.TabIndex")));
            this.mLabelDescription.Text = resources.GetString("mLabelDescription.Text");
            this.mLabelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.TextAlign")));
            this.mLabelDescription.Visible = ((bool)(resources.GetObject("mLabelDescription.Visible")));
            // 
            // mLabelPic
            // 
            this.mLabelPic.AccessibleDescription = resources.GetString("mLabelPic.AccessibleDescription");
            this.mLabelPic.AccessibleName = resources.GetString("mLabelPic.AccessibleName");
            this.mLabelPic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelPic.Anchor")));
            this.mLabelPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLabelPic.BackgroundImage")));
            this.mLabelPic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelPic.Dock")));
            this.mLabelPic.Enabled = ((bool)(resources.GetObject("mLabelPic.Enabled")));
            this.mLabelPic.Font = ((System.Drawing.Font)(resources.GetObject("mLabelPic.Font")));
            this.mLabelPic.Image = ((System.Drawing.Image)(resources.GetObject("mLabelPic.Image")));
            this.mLabelPic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelPic.ImeMode")));
            this.mLabelPic.Location = ((System.Drawing.Point)(resources.GetObject("mLabelPic.Location")));
            this.mLabelPic.Name = "mLabelPic";
            this.mLabelPic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelPic.RightToLeft")));
            this.mLabelPic.Size = ((System.Drawing.Size)(resources.GetObject("mLabelPic.Size")));
            this.mLabelPic.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("mLabelPic.SizeMode")));
            this.mLabelPic.TabIndex = ((int)(resources.GetObject("mLabelPic.TabIndex")));
            this.mLabelPic.TabStop = false;
            this.mLabelPic.Text = resources.GetString("mLabelPic.Text");
            this.mLabelPic.Visible = ((bool)(resources.GetObject("mLabelPic.Visible")));
            // 
            // InfoRadioButtonView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mLabelPic);
            this.Controls.Add(this.mLabelDescription);
            this.Controls.Add(this.mRadioButton);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "InfoRadioButtonView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }
		#endregion
		private void mRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
            // A view not yet placed in a container has no siblings to clear.
            if (Parent == null)
            {
                return;
            }
			// Only checking, not unchecking, clears siblings. Setting a sibling to false raises
			// its own handler, which then does nothing because that sibling is unchecked, so the
			// updates do not loop.
			if (Checked)
			{
				foreach (Control ctrl in Parent.Controls)
				{
					if (ctrl is InfoRadioButtonView && ctrl != this)
					{
						((InfoRadioButtonView) ctrl).Checked = false;
					}
				}
			}
		}
	}
}
