/*
 * A dialog for editing iSCSI CHAP authentication settings. Assigning AuthProps loads its name,
 * secret and enabled flag into the controls. Reading AuthProps writes the current control values
 * back into that same object, or into a new one if none was assigned. ValidateForm rejects enabled
 * CHAP when the name or secret is blank. A checkbox switches the login name between free entry and
 * the stored initiator name, and the enable radio turns the name and secret panel on or off. The
 * constructor flag shows or hides the target-name panel, which also changes the title and layout.
 */
using VmomiHost = Vmomi.Host;
using System;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.iSCSIInitiators
{
	public  class FormCHAPAuthentication : VpxClient.Common.Util.FormPropertiesBase
	{
		#region Controls
		private EvteTo.CustomControls.PanelEx panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label staticLoginName;
		private System.Windows.Forms.CheckBox mUseInitiatorNameCheck;
		private System.Windows.Forms.TextBox mLoginName;
		private System.Windows.Forms.Label staticCHAPSecret;
		private System.Windows.Forms.TextBox mCHAPSecret;
		private System.Windows.Forms.Panel mBasicPanel;
		private System.Windows.Forms.Panel mTargetNamePanel;
		private System.Windows.Forms.Label staticiScsiTargetName;
		private System.Windows.Forms.ComboBox miScsiTargets;
        private System.Windows.Forms.RadioButton mEnableCHAPRadio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton mDisableCHAPRadio;
		#endregion
		#region Member variables
		/// <summary>
		/// Shared by the AuthProps getter and setter. The getter changes it in place, so an object
		/// the caller assigned is itself overwritten.
		/// </summary>
		Vmomi.Host.InternetScsiHba.AuthenticationProperties mAuthProps;
		/// <summary>
		/// Only stored here. Set it before AuthProps, because InitializeForm compares against it
		/// and EnableInitiatorField copies it into the login field.
		/// </summary>
		string mInitiatorName;
		private System.ComponentModel.Container components;
		#endregion
		#region Constructors
		/// <summary>
		/// Unlike the other constructor, this one also applies the common dialog display parameters
		/// and always shows the target-name panel.
		/// </summary>
		public FormCHAPAuthentication()
		{
			InitializeComponent();
            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
			mHelpID = 1176;
			ShowTargetNamesMode(true);
            EnableInitiatorField();
            mUseInitiatorNameCheck.CheckedChanged += new EventHandler(mUseInitiatorNameCheck_CheckedChanged);
            mEnableCHAPRadio.CheckedChanged += new EventHandler(mEnableCHAPRadio_CheckedChanged);
        }

		public FormCHAPAuthentication
            (bool bShowTargetNames)
		{
			InitializeComponent();
			mHelpID = 1176;
			ShowTargetNamesMode(bShowTargetNames);
            EnableInitiatorField();
            mUseInitiatorNameCheck.CheckedChanged += new EventHandler(mUseInitiatorNameCheck_CheckedChanged);
            mEnableCHAPRadio.CheckedChanged += new EventHandler(mEnableCHAPRadio_CheckedChanged);
		}
		#endregion
		#region Public Methods
		public Vmomi.Host.InternetScsiHba.AuthenticationProperties AuthProps
		{
			get 
			{
				// Runs on every read, so each read overwrites the stored object with whatever the
				// controls hold at that moment.
				InitializeAuthProps();
				return mAuthProps;
			}
			set
			{
				mAuthProps = value;
				InitializeForm();
			}
		}

		public string InitiatorName
		{
			get { return mInitiatorName; }
			set { mInitiatorName = value; }
		}
		#endregion
		#region Private Methods
        private void InitializeForm()
        {
            if (mAuthProps != null)
            {
                mLoginName.Text = mAuthProps.ChapName;
                mCHAPSecret.Text = mAuthProps.ChapSecret;
                mDisableCHAPRadio.Checked = !mAuthProps.ChapAuthEnabled;
                // The panel is enabled directly because the radio's CheckedChanged handler fires
                // only if the value actually changes.
                mEnableCHAPRadio.Checked = mAuthProps.ChapAuthEnabled;
                mBasicPanel.Enabled = mAuthProps.ChapAuthEnabled;
                // If this changes the check state, the handler runs EnableInitiatorField and
                // replaces the name just loaded. For example, a checked box set to false clears a
                // loaded name such as "abc".
                mUseInitiatorNameCheck.Checked = mAuthProps.ChapName == mInitiatorName;               
            }
        }

		private void InitializeAuthProps()
		{
			if (mAuthProps == null)
			{
				mAuthProps = new VmomiHost.InternetScsiHba.AuthenticationProperties();
			}
            mAuthProps.ChapAuthEnabled = mEnableCHAPRadio.Checked;
            mAuthProps.ChapName = mLoginName.Text;
            mAuthProps.ChapSecret = mCHAPSecret.Text;
		}

        /// <summary>
        /// Checked disables the field and fills it with the initiator name. Unchecked makes it
        /// editable but empties it, so a custom name is lost whenever the box is toggled.
        /// </summary>
        private void EnableInitiatorField()
        {
            mLoginName.Enabled = !mUseInitiatorNameCheck.Checked;
            if (mLoginName.Enabled)
            {
                mLoginName.Text = "";
            }
            else
            {
                mLoginName.Text = mInitiatorName;
            }
        }

		protected override bool ValidateForm()
		{
            // Trim makes a whitespace-only name fail. When CHAP is disabled, blank values pass and
            // are stored unchanged.
            if (mEnableCHAPRadio.Checked && mLoginName.Text.Trim().Length == 0)
			{
				VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.CHAPNamePls"));
				return false;
			}
            if (mEnableCHAPRadio.Checked && mCHAPSecret.Text.Trim().Length == 0)
			{
				VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.CHAPSecretPls"));
				return false;
			}
			return true;
		}

		void ShowTargetNamesMode(bool bShowTargetName)
		{
			mTargetNamePanel.Visible = bShowTargetName;
			if (bShowTargetName)
			{
				// The basic panel sits 8 px below the target panel's height. The disable radio
				// goes 4 px below the basic panel's bottom edge.
				mBasicPanel.Location = new System.Drawing.Point(24, mTargetNamePanel.Height + 8);
                Text = Resource.GetString("HostConfig.iSCSIInitiators.CustCHAPAuth");
                mDisableCHAPRadio.Location = new System.Drawing.Point(8, mBasicPanel.Location.Y + mBasicPanel.Size.Height + 4);
			}
			else
			{
                mBasicPanel.Location = new System.Drawing.Point(24, 64);
                // Hiding the target panel shrinks the dialog by that panel's height plus 4 px,
                // keeping the width.
                this.Size = new System.Drawing.Size(this.Width, this.Height - mTargetNamePanel.Height - 4);
                Text = Resource.GetString("HostConfig.iSCSIInitiators.CHAPAuth");
                mDisableCHAPRadio.Location = new System.Drawing.Point(8, mBasicPanel.Location.Y + mBasicPanel.Size.Height + 4);
            }
		}
		#endregion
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCHAPAuthentication));
            this.panel1 = new EvteTo.CustomControls.PanelEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mDisableCHAPRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.mEnableCHAPRadio = new System.Windows.Forms.RadioButton();
            this.mTargetNamePanel = new System.Windows.Forms.Panel();
            this.miScsiTargets = new System.Windows.Forms.ComboBox();
            this.staticiScsiTargetName = new System.Windows.Forms.Label();
            this.mBasicPanel = new System.Windows.Forms.Panel();
            this.mCHAPSecret = new System.Windows.Forms.TextBox();
            this.staticCHAPSecret = new System.Windows.Forms.Label();
            this.mLoginName = new System.Windows.Forms.TextBox();
            this.mUseInitiatorNameCheck = new System.Windows.Forms.CheckBox();
            this.staticLoginName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mTargetNamePanel.SuspendLayout();
            this.mBasicPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            this.panel1.Side = System.Windows.Forms.Border3DSide.All;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mDisableCHAPRadio);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mEnableCHAPRadio);
            this.groupBox1.Controls.Add(this.mTargetNamePanel);
            this.groupBox1.Controls.Add(this.mBasicPanel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mDisableCHAPRadio
            // 
            resources.ApplyResources(this.mDisableCHAPRadio, "mDisableCHAPRadio");
            this.mDisableCHAPRadio.Name = "mDisableCHAPRadio";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mEnableCHAPRadio
            // 
            resources.ApplyResources(this.mEnableCHAPRadio, "mEnableCHAPRadio");
            this.mEnableCHAPRadio.Name = "mEnableCHAPRadio";
            // 
            // mTargetNamePanel
            // 
            this.mTargetNamePanel.Controls.Add(this.miScsiTargets);
            this.mTargetNamePanel.Controls.Add(this.staticiScsiTargetName);
            resources.ApplyResources(this.mTargetNamePanel, "mTargetNamePanel");
            this.mTargetNamePanel.Name = "mTargetNamePanel";
            // 
            // miScsiTargets
            // 
            resources.ApplyResources(this.miScsiTargets, "miScsiTargets");
            this.miScsiTargets.Name = "miScsiTargets";
            // 
            // staticiScsiTargetName
            // 
            resources.ApplyResources(this.staticiScsiTargetName, "staticiScsiTargetName");
            this.staticiScsiTargetName.Name = "staticiScsiTargetName";
            // 
            // mBasicPanel
            // 
            this.mBasicPanel.Controls.Add(this.mCHAPSecret);
            this.mBasicPanel.Controls.Add(this.staticCHAPSecret);
            this.mBasicPanel.Controls.Add(this.mLoginName);
            this.mBasicPanel.Controls.Add(this.mUseInitiatorNameCheck);
            this.mBasicPanel.Controls.Add(this.staticLoginName);
            resources.ApplyResources(this.mBasicPanel, "mBasicPanel");
            this.mBasicPanel.Name = "mBasicPanel";
            // 
            // mCHAPSecret
            // 
            resources.ApplyResources(this.mCHAPSecret, "mCHAPSecret");
            this.mCHAPSecret.Name = "mCHAPSecret";
            // 
            // staticCHAPSecret
            // 
            resources.ApplyResources(this.staticCHAPSecret, "staticCHAPSecret");
            this.staticCHAPSecret.Name = "staticCHAPSecret";
            // 
            // mLoginName
            // 
            resources.ApplyResources(this.mLoginName, "mLoginName");
            this.mLoginName.Name = "mLoginName";
            // 
            // mUseInitiatorNameCheck
            // 
            resources.ApplyResources(this.mUseInitiatorNameCheck, "mUseInitiatorNameCheck");
            this.mUseInitiatorNameCheck.Name = "mUseInitiatorNameCheck";
            // 
            // staticLoginName
            // 
            resources.ApplyResources(this.staticLoginName, "staticLoginName");
            this.staticLoginName.Name = "staticLoginName";
            // 
            // FormCHAPAuthentication
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "FormCHAPAuthentication";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.mTargetNamePanel.ResumeLayout(false);
            this.mBasicPanel.ResumeLayout(false);
            this.mBasicPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void mUseInitiatorNameCheck_CheckedChanged(object sender, EventArgs e)
        {
            EnableInitiatorField();
        }

        /// <summary>
        /// Disabling CHAP greys out the name, secret and checkbox but keeps their values, which the
        /// getter still copies.
        /// </summary>
        private void mEnableCHAPRadio_CheckedChanged(object sender, EventArgs e)
        {
            mBasicPanel.Enabled = mEnableCHAPRadio.Checked;
        }
	}
}
