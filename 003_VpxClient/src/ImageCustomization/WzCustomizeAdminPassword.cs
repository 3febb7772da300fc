/*
 * Edits the administrator password and auto-logon settings in the spec's Sysprep identity.
 * OnActivate loads the password, the auto-logon flag and the count from the wizard's SpecData.
 * ValidateData writes them back, first encrypting a newly typed password with the key from the
 * customization spec manager and storing that key on the spec. m_pwChanged links the two: typing
 * sets it, and it is cleared once the text holds ciphertext.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using Vmomi;
using Vmomi.Vm.Customization;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
    /// <summary>
    /// Windows specific
    /// </summary>
    public class WzCustomizeAdminPassword : TocWzPage
    {
        private System.Windows.Forms.Label headerlabel;
        private System.Windows.Forms.TextBox mTxtConfirmPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mTxtPassword;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.CheckBox mAutoLogon;
        private System.Windows.Forms.NumericUpDown mLogonCount;
        private System.Windows.Forms.Label mTimesLabel;

        /// <summary>
        /// True while the text boxes hold plain text that still needs encrypting; seeded from the
        /// spec's PlainText flag and set by TextChanged.
        /// </summary>
        bool m_pwChanged;

        public WzCustomizeAdminPassword(TocWizard wizard)
            : base(wizard)
        {
            InitializeComponent();
            mTitle = Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.Title");
            mSubtitle = Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.SubTitle");

            mTocEntry = mTitle;
            mPageContextID = (int)WizardHelpID.ID_WzCustomizeAdminPassword;
        }

        public override void OnActivate()
        {
            mAutoLogon.Checked = false;
            mLogonCount.Enabled = false;
            mTimesLabel.Enabled = false;

            WzCustomize wz = (WzCustomize)this.mWizard;
            // The cast requires Identity to be a Sysprep; reads of its fields below are inside the
            // try, so a missing part shows an error instead of propagating.
            Sysprep sp = (Sysprep)wz.SpecData.Identity;

            try
            {
                mTxtPassword.Text = sp.GuiUnattended.Password.Value;
                mTxtConfirmPassword.Text = mTxtPassword.Text;
                // Assigning Text above fires TextChanged and sets m_pwChanged, so it is
                // overwritten here with the stored flag; an encrypted password loaded from the
                // spec is therefore not encrypted again.
                m_pwChanged = sp.GuiUnattended.Password.PlainText;

                mAutoLogon.Checked = sp.GuiUnattended.AutoLogon;
                if( mAutoLogon.Checked == true )
                {
                    // The count is loaded only when auto-logon is on; otherwise the control keeps
                    // its current value.
                    mLogonCount.Value = (System.Decimal)sp.GuiUnattended.AutoLogonCount;
                    mLogonCount.Enabled = true;
                    mTimesLabel.Enabled = true;
                }
            }
            catch (Exception e)
            {
                Helper.ConsumeException( e );
                Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), this.mTitle);
            }

            mTxtPassword.Focus();
        }

        public override PageValidationResult ValidateData()
        {
            // A mismatch fails before anything is written to the spec.
            if (mTxtPassword.Text != mTxtConfirmPassword.Text)
            {
                Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.PasswordsDontMatch"),
                    Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.Title"));
                return PageValidationResult.Failure;
            }

            // A blank or whitespace-only password needs confirmation; accepting it puts an
            // asterisk in both boxes, and that TextChanged marks it for encryption below.
            if (mTxtPassword.Text.Trim() == "")
            {
                if (Dialogs.ShowWarning(
                    Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.BlankPasswordWarning"),
                    Resource.GetString("Common.Util.Warning"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2)
                    == DialogResult.No)
                {
                    return PageValidationResult.Failure;
                }
                mTxtPassword.Text = "*";
                mTxtConfirmPassword.Text = "*";
            }

            SbyteArray key=null;
            int i;
            // Encrypts only text that changed; each key element is cast to a byte to build the key
            // array.
            if (m_pwChanged)
            {
                try
                {
                    ServiceInstanceContent sic = Globals.Vmomi.ServiceContent;
                    CustomizationSpecManager csm = sic.CustomizationSpecManager;

                    key = csm.GetEncryptionKey();
                    byte[] TheKey = new byte[key.Count];
                    for (i = 0; i < key.Count; ++i)
                        TheKey[i] = (byte)key[i];

                    // We need key to decrypt the password in the subsequest calls
                    mTxtPassword.Text = CryptoSupport.Encrypter.Encrypt(TheKey, mTxtPassword.Text);
                    mTxtConfirmPassword.Text = mTxtPassword.Text;

                    // Setting Text above fired TextChanged again; clearing afterwards writes
                    // PlainText as false and keeps a later pass through this page from encrypting
                    // the ciphertext twice.
                    m_pwChanged = false;
                }
                catch (Exception e)
                {
                    Helper.ConsumeException( e );
                    // On failure both boxes are emptied and the page fails, so no value reaches
                    // the spec.
                    mTxtPassword.Text = "";
                    mTxtConfirmPassword.Text = "";
                    Log.Trace(e.Message);
                    Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.EncryptionError"), mTitle);
                    return PageValidationResult.Failure;
                }
            }

            WzCustomize wz = (WzCustomize)this.mWizard;
            Sysprep sp = (Sysprep)wz.SpecData.Identity;

            sp.GuiUnattended.Password.Value = mTxtPassword.Text;
            sp.GuiUnattended.Password.PlainText = m_pwChanged;
            sp.GuiUnattended.AutoLogon = mAutoLogon.Checked;
            // The count is written as 0 when auto-logon is off.
            sp.GuiUnattended.AutoLogonCount = mAutoLogon.Checked ? System.Convert.ToInt32(mLogonCount.Value) : 0;

            // Set on every successful validation; it is null when no encryption ran during this
            // call.
            wz.SpecData.EncryptionKey = key;

            return PageValidationResult.Success;
        }

        /// <summary>
        /// The summary never shows the password, only a fixed line and, with auto-logon on, the
        /// count.
        /// </summary>
        public override void AddSummaryItems(ListView list)
        {
            ListViewItem item = new ListViewItem(Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.Summary1"));
            item.SubItems.Add( Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.Summary2") );
            list.Items.Add(item);

            if (mAutoLogon.Checked)
            {
                item = new ListViewItem(Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.Summary3"));
                item.SubItems.Add(mLogonCount.Value.ToString());
                list.Items.Add(item);
            }
        }

        #region Clean up after use
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WzCustomizeAdminPassword));
            this.headerlabel = new System.Windows.Forms.Label();
            this.mTxtConfirmPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mTxtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mAutoLogon = new System.Windows.Forms.CheckBox();
            this.mLogonCount = new System.Windows.Forms.NumericUpDown();
            this.mTimesLabel = new System.Windows.Forms.Label();
            ((ISupportInitialize)(this.mLogonCount)).BeginInit();
            base.SuspendLayout();
            // 
            // headerlabel
            // 
            resources.ApplyResources(this.headerlabel, "headerlabel");
            this.headerlabel.Name = "headerlabel";
            // 
            // mTxtConfirmPassword
            // 
            resources.ApplyResources(this.mTxtConfirmPassword, "mTxtConfirmPassword");
            this.mTxtConfirmPassword.Name = "mTxtConfirmPassword";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mTxtPassword
            // 
            resources.ApplyResources(this.mTxtPassword, "mTxtPassword");
            this.mTxtPassword.Name = "mTxtPassword";
            this.mTxtPassword.TextChanged += new System.EventHandler(this.mTxtPassword_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mAutoLogon
            // 
            resources.ApplyResources(this.mAutoLogon, "mAutoLogon");
            this.mAutoLogon.Name = "mAutoLogon";
            this.mAutoLogon.CheckedChanged += new System.EventHandler(this.mAutoLogon_CheckedChanged);
            // 
            // mLogonCount
            // 
            resources.ApplyResources(this.mLogonCount, "mLogonCount");
            this.mLogonCount.Minimum = new System.Decimal(new int[4] { 1, 0, 0, 0 });
            this.mLogonCount.Name = "mLogonCount";
            this.mLogonCount.Value = new System.Decimal(new int[4] { 1, 0, 0, 0 });
            this.mLogonCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mLogonCount_KeyPress);
            this.mLogonCount.Validating += new System.ComponentModel.CancelEventHandler(this.mLogonCount_Validating);
            // 
            // mTimesLabel
            // 
            resources.ApplyResources(this.mTimesLabel, "mTimesLabel");
            this.mTimesLabel.Name = "mTimesLabel";
            // 
            // WzCustomizeAdminPassword
            // 
            base.Controls.Add(this.mAutoLogon);
            base.Controls.Add(this.mLogonCount);
            base.Controls.Add(this.mTimesLabel);
            base.Controls.Add(this.headerlabel);
            base.Controls.Add(this.mTxtConfirmPassword);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.mTxtPassword);
            base.Controls.Add(this.label1);
            base.Name = "WzCustomizeAdminPassword";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(this.mLogonCount)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();

        }
        #endregion

        private void mTxtPassword_TextChanged(object sender, EventArgs e)
        {
            m_pwChanged = true;
        }

        private void mAutoLogon_CheckedChanged(object sender, EventArgs e)
        {
           mLogonCount.Enabled = mAutoLogon.Checked;
           mTimesLabel.Enabled = mAutoLogon.Checked;
        }

        private void mLogonCount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An emptied count box is reset to 1, the control's minimum.
            if( mLogonCount.Text.Trim() == string.Empty )
            {
                mLogonCount.Value = 1;
                mLogonCount.Text = mLogonCount.Value.ToString();
            }
        }

        private void mLogonCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace reach the control, so signs and separators cannot be
            // typed.
            if (e.KeyChar != (char)Keys.Back
                && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
