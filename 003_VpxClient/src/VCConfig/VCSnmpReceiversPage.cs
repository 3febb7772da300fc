/*
 * Edits up to four SNMP receivers, each with a community string, URL and port. Receiver 1 has no
 * enable checkbox and its boxes stay editable. Receivers 2 to 4 each have a checkbox that enables
 * their three text boxes. AttachSettings must supply an ISnmpSettings before the page loads,
 * because OnLoad binds every control to it through ControlBinder. ValidateData trims and checks
 * the enabled receivers and requires English text in all four URL boxes. On the first failure it
 * shows an error dialog and returns Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VpxClient.Common;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.VCConfig
{
	internal class VCSnmpReceiversPage : VCBasePage
	{
		#region Private Variables

		private System.Windows.Forms.GroupBox staticGroupBoxRcvs;
		private System.Windows.Forms.Label staticLabelRcv1;

		private System.Windows.Forms.Label staticLabelUrl1;
		private System.Windows.Forms.TextBox mTextBoxUrl1;

        private System.Windows.Forms.CheckBox mCheckBoxRcv2;
		private System.Windows.Forms.Label staticLabelCommStr1;
		private System.Windows.Forms.TextBox mTextBoxCommStr1;
		private System.Windows.Forms.TextBox mTextBoxCommStr2;
		private System.Windows.Forms.TextBox mTextBoxUrl2;
		private System.Windows.Forms.Label staticLabelUrl2;
		private System.Windows.Forms.Label staticLabelUrl3;
		private System.Windows.Forms.TextBox mTextBoxCommStr3;
		private System.Windows.Forms.TextBox mTextBoxUrl3;
        private System.Windows.Forms.CheckBox mCheckBoxRcv3;
		private System.Windows.Forms.Label staticLabelUrl4;
		private System.Windows.Forms.TextBox mTextBoxCommStr4;
		private System.Windows.Forms.TextBox mTextBoxUrl4;
        private System.Windows.Forms.CheckBox mCheckBoxRcv4;
		private ISnmpSettings mSettings;
        private System.Windows.Forms.TextBox mTextBoxPort1;
        private System.Windows.Forms.TextBox mTextBoxPort2;
        private System.Windows.Forms.TextBox mTextBoxPort3;
        private System.Windows.Forms.TextBox mTextBoxPort4;


        private System.ComponentModel.IContainer components;
		#endregion

		#region Public Methods

		public VCSnmpReceiversPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			LoadStrings();
			mPageContextID = 1030;
		}

		void LoadStrings()
		{
			mTitle       = Resource.GetString("VCWz.SnmpReceiversPage.Title");
			mSubtitle    = Resource.GetString("VCWz.SnmpReceiversPage.SubTitle");
			mTocEntry    = Resource.GetString("VCWz.SnmpReceiversPage.TocEntry");
			mSummaryOption = string.Empty;
		}

		/// <summary>
		/// Must be called before OnLoad, which dereferences mSettings and would throw a
		/// NullReferenceException if it were still null.
		/// </summary>
		public void AttachSettings(ISnmpSettings settings) 
		{
			VpxDebug.Assert(settings != null);
			mSettings = settings;
		}

		#endregion

		#region Overrides

		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad (e);

            VisibleChanged += new EventHandler(VCSnmpReceiversPage_VisibleChanged);

            // The settings accessors take receiver numbers 1 to 4. Receiver 1 gets no
            // EnableReceiver binding, matching its lack of a checkbox.
            ControlBinder.Bind(mSettings.SnmpCommunity(1), mTextBoxCommStr1);
			ControlBinder.Bind(mSettings.SnmpReceiverUrl(1), mTextBoxUrl1);
            ControlBinder.Bind(mSettings.SnmpReceiverPort(1), mTextBoxPort1);

            ControlBinder.Bind(mSettings.EnableReceiver(2), mCheckBoxRcv2);
			ControlBinder.Bind(mSettings.SnmpCommunity(2), mTextBoxCommStr2);
            ControlBinder.Bind(mSettings.SnmpReceiverUrl(2), mTextBoxUrl2);
            ControlBinder.Bind(mSettings.SnmpReceiverPort(2), mTextBoxPort2);

            ControlBinder.Bind(mSettings.EnableReceiver(3), mCheckBoxRcv3);
			ControlBinder.Bind(mSettings.SnmpCommunity(3), mTextBoxCommStr3);
			ControlBinder.Bind(mSettings.SnmpReceiverUrl(3), mTextBoxUrl3);
            ControlBinder.Bind(mSettings.SnmpReceiverPort(3), mTextBoxPort3);

            ControlBinder.Bind(mSettings.EnableReceiver(4), mCheckBoxRcv4);
			ControlBinder.Bind(mSettings.SnmpCommunity(4), mTextBoxCommStr4);
			ControlBinder.Bind(mSettings.SnmpReceiverUrl(4), mTextBoxUrl4);
            ControlBinder.Bind(mSettings.SnmpReceiverPort(4), mTextBoxPort4);

            // Called explicitly because binding may leave every checkbox at its default, and then
            // CheckedChanged never fires. In that case the boxes of receivers 2 to 4 would stay
            // enabled while their checkboxes are unchecked.
            mCheckBoxRcvX_UpdateControls();
		}

		public override PageValidationResult ValidateData()
		{
			// All three groups are checked before the URL tests. ValidateGroup trims the text of
			// checked groups as a side effect, so that trimming sticks even if a later URL test
			// cancels.
			bool ok2 = ValidateGroup(mCheckBoxRcv2, mTextBoxCommStr2, mTextBoxUrl2, mTextBoxPort2);
			bool ok3 = ValidateGroup(mCheckBoxRcv3, mTextBoxCommStr3, mTextBoxUrl3, mTextBoxPort3);
			bool ok4 = ValidateGroup(mCheckBoxRcv4, mTextBoxCommStr4, mTextBoxUrl4, mTextBoxPort4);

            // The URL tests run in order 1 to 4 and cover disabled receivers' text too. The first
            // failing box receives focus and validation stops there.
            if (!I18N.IsEnglishText(mTextBoxUrl1.Text))
            {
                Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                mTextBoxUrl1.Select();
                return PageValidationResult.Cancel;
            }

            if (!I18N.IsEnglishText(mTextBoxUrl2.Text))
            {
                Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                mTextBoxUrl2.Select();
                return PageValidationResult.Cancel;
            }

            if (!I18N.IsEnglishText(mTextBoxUrl3.Text))
            {
                Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                mTextBoxUrl3.Select();
                return PageValidationResult.Cancel;
            }

            if (!I18N.IsEnglishText(mTextBoxUrl4.Text))
            {
                Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                mTextBoxUrl4.Select();
                return PageValidationResult.Cancel;
            }
		
            // An incomplete group is reported only after all four URLs pass. One combined message
            // covers any failing receiver without naming which one.
            if (ok2 && ok3 && ok4)
			{
				return base.ValidateData();
			}
			else
			{
				Dialogs.ShowError(Resource.GetString("VCConfig.VCSnmpReceiversPage.SNMPReceiver"), Title);
				return PageValidationResult.Cancel;
			}
		}

		/// <summary>
		/// An unchecked receiver always passes, whatever its boxes contain. A checked receiver
		/// passes only if all three trimmed fields are non-empty. For example, community "public",
		/// URL "host" and port "  " trims the port to "" and fails. The port text is not parsed as
		/// a number.
		/// </summary>
		private bool ValidateGroup(CheckBox checkBoxRcv, TextBox textBoxCommStr, TextBox textBoxUrl, TextBox textBoxPort)
		{
			if (checkBoxRcv.Checked)
			{
				textBoxCommStr.Text = textBoxCommStr.Text.Trim();
				textBoxUrl.Text = textBoxUrl.Text.Trim();
                textBoxPort.Text = textBoxPort.Text.Trim();

				bool communityStringExists = (textBoxCommStr.Text.Length > 0);
				bool receiverUrlExists = (textBoxUrl.Text.Length > 0);
                bool receiverPortExists = (textBoxPort.Text.Length > 0);

				if (communityStringExists && receiverUrlExists && receiverPortExists)
					return true;
				else
					return false;
			}

			return true;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The base class then disposes the child
			// controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer Infrastructure
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCSnmpReceiversPage));
            this.staticGroupBoxRcvs = new System.Windows.Forms.GroupBox();
            this.mTextBoxPort4 = new System.Windows.Forms.TextBox();
            this.mTextBoxPort3 = new System.Windows.Forms.TextBox();
            this.mTextBoxPort2 = new System.Windows.Forms.TextBox();
            this.mTextBoxPort1 = new System.Windows.Forms.TextBox();
            this.staticLabelUrl4 = new System.Windows.Forms.Label();
            this.mTextBoxCommStr4 = new System.Windows.Forms.TextBox();
            this.mTextBoxUrl4 = new System.Windows.Forms.TextBox();
            this.mCheckBoxRcv4 = new System.Windows.Forms.CheckBox();
            this.staticLabelUrl3 = new System.Windows.Forms.Label();
            this.mTextBoxCommStr3 = new System.Windows.Forms.TextBox();
            this.mTextBoxUrl3 = new System.Windows.Forms.TextBox();
            this.mCheckBoxRcv3 = new System.Windows.Forms.CheckBox();
            this.staticLabelUrl2 = new System.Windows.Forms.Label();
            this.mTextBoxCommStr2 = new System.Windows.Forms.TextBox();
            this.mTextBoxUrl2 = new System.Windows.Forms.TextBox();
            this.mTextBoxCommStr1 = new System.Windows.Forms.TextBox();
            this.staticLabelCommStr1 = new System.Windows.Forms.Label();
            this.mCheckBoxRcv2 = new System.Windows.Forms.CheckBox();
            this.mTextBoxUrl1 = new System.Windows.Forms.TextBox();
            this.staticLabelUrl1 = new System.Windows.Forms.Label();
            this.staticLabelRcv1 = new System.Windows.Forms.Label();
            this.staticGroupBoxRcvs.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticGroupBoxRcvs
            // 
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxPort4);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxPort3);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxPort2);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxPort1);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelUrl4);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxCommStr4);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxUrl4);
            this.staticGroupBoxRcvs.Controls.Add(this.mCheckBoxRcv4);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelUrl3);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxCommStr3);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxUrl3);
            this.staticGroupBoxRcvs.Controls.Add(this.mCheckBoxRcv3);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelUrl2);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxCommStr2);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxUrl2);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxCommStr1);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelCommStr1);
            this.staticGroupBoxRcvs.Controls.Add(this.mCheckBoxRcv2);
            this.staticGroupBoxRcvs.Controls.Add(this.mTextBoxUrl1);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelUrl1);
            this.staticGroupBoxRcvs.Controls.Add(this.staticLabelRcv1);
            resources.ApplyResources(this.staticGroupBoxRcvs, "staticGroupBoxRcvs");
            this.staticGroupBoxRcvs.Name = "staticGroupBoxRcvs";
            this.staticGroupBoxRcvs.TabStop = false;
            // 
            // mTextBoxPort4
            // 
            resources.ApplyResources(this.mTextBoxPort4, "mTextBoxPort4");
            this.mTextBoxPort4.Name = "mTextBoxPort4";
            // 
            // mTextBoxPort3
            // 
            resources.ApplyResources(this.mTextBoxPort3, "mTextBoxPort3");
            this.mTextBoxPort3.Name = "mTextBoxPort3";
            // 
            // mTextBoxPort2
            // 
            resources.ApplyResources(this.mTextBoxPort2, "mTextBoxPort2");
            this.mTextBoxPort2.Name = "mTextBoxPort2";
            // 
            // mTextBoxPort1
            // 
            resources.ApplyResources(this.mTextBoxPort1, "mTextBoxPort1");
            this.mTextBoxPort1.Name = "mTextBoxPort1";
            // 
            // staticLabelUrl4
            // 
            resources.ApplyResources(this.staticLabelUrl4, "staticLabelUrl4");
            this.staticLabelUrl4.Name = "staticLabelUrl4";
            // 
            // mTextBoxCommStr4
            // 
            resources.ApplyResources(this.mTextBoxCommStr4, "mTextBoxCommStr4");
            this.mTextBoxCommStr4.Name = "mTextBoxCommStr4";
            // 
            // mTextBoxUrl4
            // 
            resources.ApplyResources(this.mTextBoxUrl4, "mTextBoxUrl4");
            this.mTextBoxUrl4.Name = "mTextBoxUrl4";
            // 
            // mCheckBoxRcv4
            // 
            resources.ApplyResources(this.mCheckBoxRcv4, "mCheckBoxRcv4");
            this.mCheckBoxRcv4.Name = "mCheckBoxRcv4";
            this.mCheckBoxRcv4.CheckedChanged += new System.EventHandler(this.mCheckBoxRcv_CheckedChanged);
            // 
            // staticLabelUrl3
            // 
            resources.ApplyResources(this.staticLabelUrl3, "staticLabelUrl3");
            this.staticLabelUrl3.Name = "staticLabelUrl3";
            // 
            // mTextBoxCommStr3
            // 
            resources.ApplyResources(this.mTextBoxCommStr3, "mTextBoxCommStr3");
            this.mTextBoxCommStr3.Name = "mTextBoxCommStr3";
            // 
            // mTextBoxUrl3
            // 
            resources.ApplyResources(this.mTextBoxUrl3, "mTextBoxUrl3");
            this.mTextBoxUrl3.Name = "mTextBoxUrl3";
            // 
            // mCheckBoxRcv3
            // 
            resources.ApplyResources(this.mCheckBoxRcv3, "mCheckBoxRcv3");
            this.mCheckBoxRcv3.Name = "mCheckBoxRcv3";
            this.mCheckBoxRcv3.CheckedChanged += new System.EventHandler(this.mCheckBoxRcv_CheckedChanged);
            // 
            // staticLabelUrl2
            // 
            resources.ApplyResources(this.staticLabelUrl2, "staticLabelUrl2");
            this.staticLabelUrl2.Name = "staticLabelUrl2";
            // 
            // mTextBoxCommStr2
            // 
            resources.ApplyResources(this.mTextBoxCommStr2, "mTextBoxCommStr2");
            this.mTextBoxCommStr2.Name = "mTextBoxCommStr2";
            // 
            // mTextBoxUrl2
            // 
            resources.ApplyResources(this.mTextBoxUrl2, "mTextBoxUrl2");
            this.mTextBoxUrl2.Name = "mTextBoxUrl2";
            // 
            // mTextBoxCommStr1
            // 
            resources.ApplyResources(this.mTextBoxCommStr1, "mTextBoxCommStr1");
            this.mTextBoxCommStr1.Name = "mTextBoxCommStr1";
            // 
            // staticLabelCommStr1
            // 
            resources.ApplyResources(this.staticLabelCommStr1, "staticLabelCommStr1");
            this.staticLabelCommStr1.Name = "staticLabelCommStr1";
            // 
            // mCheckBoxRcv2
            // 
            resources.ApplyResources(this.mCheckBoxRcv2, "mCheckBoxRcv2");
            this.mCheckBoxRcv2.Name = "mCheckBoxRcv2";
            this.mCheckBoxRcv2.CheckedChanged += new System.EventHandler(this.mCheckBoxRcv_CheckedChanged);
            // 
            // mTextBoxUrl1
            // 
            resources.ApplyResources(this.mTextBoxUrl1, "mTextBoxUrl1");
            this.mTextBoxUrl1.Name = "mTextBoxUrl1";
            // 
            // staticLabelUrl1
            // 
            resources.ApplyResources(this.staticLabelUrl1, "staticLabelUrl1");
            this.staticLabelUrl1.Name = "staticLabelUrl1";
            // 
            // staticLabelRcv1
            // 
            resources.ApplyResources(this.staticLabelRcv1, "staticLabelRcv1");
            this.staticLabelRcv1.Name = "staticLabelRcv1";
            // 
            // VCSnmpReceiversPage
            // 
            this.Controls.Add(this.staticGroupBoxRcvs);
            resources.ApplyResources(this, "$this");
            this.Name = "VCSnmpReceiversPage";
            this.staticGroupBoxRcvs.ResumeLayout(false);
            this.staticGroupBoxRcvs.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Shared by the checkboxes of receivers 2, 3 and 4. It refreshes every row rather than
        /// only the sender's.
        /// </summary>
        private void mCheckBoxRcv_CheckedChanged(object sender, EventArgs e)
        {
            mCheckBoxRcvX_UpdateControls();
        }

        /// <summary>
        /// Each row's three text boxes take their Enabled state from its checkbox. Receiver 1 is
        /// never touched, so its boxes stay as the designer left them.
        /// </summary>
        private void mCheckBoxRcvX_UpdateControls()
        {
            mTextBoxCommStr2.Enabled = mTextBoxUrl2.Enabled = mTextBoxPort2.Enabled = mCheckBoxRcv2.Checked;
            mTextBoxCommStr3.Enabled = mTextBoxUrl3.Enabled = mTextBoxPort3.Enabled = mCheckBoxRcv3.Checked;
            mTextBoxCommStr4.Enabled = mTextBoxUrl4.Enabled = mTextBoxPort4.Enabled = mCheckBoxRcv4.Checked;
        }

        private void VCSnmpReceiversPage_VisibleChanged(object sender, EventArgs e)
        {
        }
	}
}
