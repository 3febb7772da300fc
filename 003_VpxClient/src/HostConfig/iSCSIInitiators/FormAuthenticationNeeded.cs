/*
 * A modal dialog that offers a choice between two credential options held by a pair of radio
 * buttons, with a group of custom fields (login name, a checkbox and a secret box) that can only
 * be edited while the custom option is selected. The constructor loads the layout from resources,
 * then syncs the custom panel's enabled state and hooks two handlers. The Configure button opens a
 * second modal dialog. The OK and Cancel buttons close the form through their DialogResult values.
 * ErrorMessage lets other code put text into a label on the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClient.Common.Util;
using EvteTo.CustomControls;

namespace VpxClient.HostConfig.iSCSIInitiators
{
    /// <summary>
    /// Summary description for FormAuthenticationNeeded.
    /// </summary>
    /// 
    public class FormAuthenticationNeeded : Form
    {
        private GroupBox mCredentialsGroup;
        private RadioButton mUseDefaultCHAPRadio;
        private Label staticUseDefaultCHAPDesc;
        private Button mConfigureButton;
        private LabelEx mCredentialInfo;
        private RadioButton mUseCustomCHAPRadio;
        private Label staticUseCustomCHAPDesc;
        private Panel mCustomCredPanel;
        private TextBox mCHAPSecret;
        private Label staticCHAPSecret;
        private TextBox mLoginName;
        private CheckBox mUseInitiatorNameCheck;
        private Label staticLoginName;
        private PanelEx panelEx1;
        private Button mOKButton;
        private Button mCancelButton;
        private Button mHelpButton;
        private Label mErrorMessage;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it creates
        /// them.
        /// </summary>
        public FormAuthenticationNeeded()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            DialogsDisplayParams.SetDialogDisplayParams(this);
            // Runs once here so the panel matches the radio's checked state loaded from resources;
            // the handler hooked below only reacts to later changes.
            SetCustomControlsEnabled();

            this.mUseCustomCHAPRadio.CheckedChanged += new EventHandler(mUseCustomCHAPRadio_CheckedChanged);
            this.mConfigureButton.Click += new EventHandler(mConfigureButton_Click);
        }

        /// <summary>
        /// Passes straight through to the label's Text, so the label shows whatever is set here.
        /// </summary>
        public string ErrorMessage
        {
            set { mErrorMessage.Text = value; }
            get { return mErrorMessage.Text; }
        }

        // Enables the custom credentials UI if the radio is checked
        public void SetCustomControlsEnabled()
        {
            // Disabling the panel also disables every control inside it, so all three custom
            // fields follow this one flag.
            this.mCustomCredPanel.Enabled = mUseCustomCHAPRadio.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAuthenticationNeeded));
            this.mErrorMessage = new System.Windows.Forms.Label();
            this.mCredentialsGroup = new System.Windows.Forms.GroupBox();
            this.mCustomCredPanel = new System.Windows.Forms.Panel();
            this.mCHAPSecret = new System.Windows.Forms.TextBox();
            this.staticCHAPSecret = new System.Windows.Forms.Label();
            this.mLoginName = new System.Windows.Forms.TextBox();
            this.mUseInitiatorNameCheck = new System.Windows.Forms.CheckBox();
            this.staticLoginName = new System.Windows.Forms.Label();
            this.staticUseCustomCHAPDesc = new System.Windows.Forms.Label();
            this.mUseCustomCHAPRadio = new System.Windows.Forms.RadioButton();
            this.mCredentialInfo = new EvteTo.CustomControls.LabelEx();
            this.mConfigureButton = new System.Windows.Forms.Button();
            this.staticUseDefaultCHAPDesc = new System.Windows.Forms.Label();
            this.mUseDefaultCHAPRadio = new System.Windows.Forms.RadioButton();
            this.panelEx1 = new EvteTo.CustomControls.PanelEx();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.mCredentialsGroup.SuspendLayout();
            this.mCustomCredPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mErrorMessage
            // 
            this.mErrorMessage.AccessibleDescription = resources.GetString("mErrorMessage.AccessibleDescription");
            this.mErrorMessage.AccessibleName = resources.GetString("mErrorMessage.AccessibleName");
            this.mErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mErrorMessage.Anchor")));
            this.mErrorMessage.AutoSize = ((bool)(resources.GetObject("mErrorMessage.AutoSize")));
            this.mErrorMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mErrorMessage.Dock")));
            this.mErrorMessage.Enabled = ((bool)(resources.GetObject("mErrorMessage.Enabled")));
            this.mErrorMessage.Font = ((System.Drawing.Font)(resources.GetObject("mErrorMessage.Font")));
            this.mErrorMessage.Image = ((System.Drawing.Image)(resources.GetObject("mErrorMessage.Image")));
            this.mErrorMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mErrorMessage.ImageAlign")));
            this.mErrorMessage.ImageIndex = ((int)(resources.GetObject("mErrorMessage.ImageIndex")));
            this.mErrorMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mErrorMessage.ImeMode")));
            this.mErrorMessage.Location = ((System.Drawing.Point)(resources.GetObject("mErrorMessage.Location")));
            this.mErrorMessage.Name = "mErrorMessage";
            this.mErrorMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mErrorMessage.RightToLeft")));
            this.mErrorMessage.Size = ((System.Drawing.Size)(resources.GetObject("mErrorMessage.Size")));
            this.mErrorMessage.TabIndex = ((int)(resources.GetObject("mErrorMessage.TabIndex")));
            this.mErrorMessage.Text = resources.GetString("mErrorMessage.Text");
            this.mErrorMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mErrorMessage.TextAlign")));
            this.mErrorMessage.Visible = ((bool)(resources.GetObject("mErrorMessage.Visible")));
            // 
            // mCredentialsGroup
            // 
            this.mCredentialsGroup.AccessibleDescription = resources.GetString("mCredentialsGroup.AccessibleDescription");
            this.mCredentialsGroup.AccessibleName = resources.GetString("mCredentialsGroup.AccessibleName");
            this.mCredentialsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCredentialsGroup.Anchor")));
            this.mCredentialsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCredentialsGroup.BackgroundImage")));
            this.mCredentialsGroup.Controls.Add(this.mCustomCredPanel);
            this.mCredentialsGroup.Controls.Add(this.staticUseCustomCHAPDesc);
            this.mCredentialsGroup.Controls.Add(this.mUseCustomCHAPRadio);
            this.mCredentialsGroup.Controls.Add(this.mCredentialInfo);
            this.mCredentialsGroup.Controls.Add(this.mConfigureButton);
            this.mCredentialsGroup.Controls.Add(this.staticUseDefaultCHAPDesc);
            this.mCredentialsGroup.Controls.Add(this.mUseDefaultCHAPRadio);
            this.mCredentialsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCredentialsGroup.Dock")));
            this.mCredentialsGroup.Enabled = ((bool)(resources.GetObject("mCredentialsGroup.Enabled")));
            this.mCredentialsGroup.Font = ((System.Drawing.Font)(resources.GetObject("mCredentialsGroup.Font")));
            this.mCredentialsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCredentialsGroup.ImeMode")));
            this.mCredentialsGroup.Location = ((System.Drawing.Point)(resources.GetObject("mCredentialsGroup.Location")));
            this.mCredentialsGroup.Name = "mCredentialsGroup";
            this.mCredentialsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCredentialsGroup.RightToLeft")));
            this.mCredentialsGroup.Size = ((System.Drawing.Size)(resources.GetObject("mCredentialsGroup.Size")));
            this.mCredentialsGroup.TabIndex = ((int)(resources.GetObject("mCredentialsGroup.TabIndex")));
            this.mCredentialsGroup.TabStop = false;
            this.mCredentialsGroup.Text = resources.GetString("mCredentialsGroup.Text");
            this.mCredentialsGroup.Visible = ((bool)(resources.GetObject("mCredentialsGroup.Visible")));
            // 
            // mCustomCredPanel
            // 
            this.mCustomCredPanel.AccessibleDescription = resources.GetString("mCustomCredPanel.AccessibleDescription");
            this.mCustomCredPanel.AccessibleName = resources.GetString("mCustomCredPanel.AccessibleName");
            this.mCustomCredPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCustomCredPanel.Anchor")));
            this.mCustomCredPanel.AutoScroll = ((bool)(resources.GetObject("mCustomCredPanel.AutoScroll")));
            this.mCustomCredPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mCustomCredPanel.AutoScrollMargin")));
            this.mCustomCredPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mCustomCredPanel.AutoScrollMinSize")));
            this.mCustomCredPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCustomCredPanel.BackgroundImage")));
            this.mCustomCredPanel.Controls.Add(this.mCHAPSecret);
            this.mCustomCredPanel.Controls.Add(this.staticCHAPSecret);
            this.mCustomCredPanel.Controls.Add(this.mLoginName);
            this.mCustomCredPanel.Controls.Add(this.mUseInitiatorNameCheck);
            this.mCustomCredPanel.Controls.Add(this.staticLoginName);
            this.mCustomCredPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCustomCredPanel.Dock")));
            this.mCustomCredPanel.Enabled = ((bool)(resources.GetObject("mCustomCredPanel.Enabled")));
            this.mCustomCredPanel.Font = ((System.Drawing.Font)(resources.GetObject("mCustomCredPanel.Font")));
            this.mCustomCredPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCustomCredPanel.ImeMode")));
            this.mCustomCredPanel.Location = ((System.Drawing.Point)(resources.GetObject("mCustomCredPanel.Location")));
            this.mCustomCredPanel.Name = "mCustomCredPanel";
            this.mCustomCredPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCustomCredPanel.RightToLeft")));
            this.mCustomCredPanel.Size = ((System.Drawing.Size)(resources.GetObject("mCustomCredPanel.Size")));
            this.mCustomCredPanel.TabIndex = ((int)(resources.GetObject("mCustomCredPanel.TabIndex")));
            this.mCustomCredPanel.Text = resources.GetString("mCustomCredPanel.Text");
            this.mCustomCredPanel.Visible = ((bool)(resources.GetObject("mCustomCredPanel.Visible")));
            // 
            // mCHAPSecret
            // 
            this.mCHAPSecret.AccessibleDescription = resources.GetString("mCHAPSecret.AccessibleDescription");
            this.mCHAPSecret.AccessibleName = resources.GetString("mCHAPSecret.AccessibleName");
            this.mCHAPSecret.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCHAPSecret.Anchor")));
            this.mCHAPSecret.AutoSize = ((bool)(resources.GetObject("mCHAPSecret.AutoSize")));
            this.mCHAPSecret.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCHAPSecret.BackgroundImage")));
            this.mCHAPSecret.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCHAPSecret.Dock")));
            this.mCHAPSecret.Enabled = ((bool)(resources.GetObject("mCHAPSecret.Enabled")));
            this.mCHAPSecret.Font = ((System.Drawing.Font)(resources.GetObject("mCHAPSecret.Font")));
            this.mCHAPSecret.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCHAPSecret.ImeMode")));
            this.mCHAPSecret.Location = ((System.Drawing.Point)(resources.GetObject("mCHAPSecret.Location")));
            this.mCHAPSecret.MaxLength = ((int)(resources.GetObject("mCHAPSecret.MaxLength")));
            this.mCHAPSecret.Multiline = ((bool)(resources.GetObject("mCHAPSecret.Multiline")));
            this.mCHAPSecret.Name = "mCHAPSecret";
            this.mCHAPSecret.PasswordChar = ((char)(resources.GetObject("mCHAPSecret.PasswordChar")));
            this.mCHAPSecret.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCHAPSecret.RightToLeft")));
            this.mCHAPSecret.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mCHAPSecret.ScrollBars")));
            this.mCHAPSecret.Size = ((System.Drawing.Size)(resources.GetObject("mCHAPSecret.Size")));
            this.mCHAPSecret.TabIndex = ((int)(resources.GetObject("mCHAPSecret.TabIndex")));
            this.mCHAPSecret.Text = resources.GetString("mCHAPSecret.Text");
            this.mCHAPSecret.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mCHAPSecret.TextAlign")));
            this.mCHAPSecret.Visible = ((bool)(resources.GetObject("mCHAPSecret.Visible")));
            this.mCHAPSecret.WordWrap = ((bool)(resources.GetObject("mCHAPSecret.WordWrap")));
            // 
            // staticCHAPSecret
            // 
            this.staticCHAPSecret.AccessibleDescription = resources.GetString("staticCHAPSecret.AccessibleDescription");
            this.staticCHAPSecret.AccessibleName = resources.GetString("staticCHAPSecret.AccessibleName");
            this.staticCHAPSecret.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticCHAPSecret.Anchor")));
            this.staticCHAPSecret.AutoSize = ((bool)(resources.GetObject("staticCHAPSecret.AutoSize")));
            this.staticCHAPSecret.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticCHAPSecret.Dock")));
            this.staticCHAPSecret.Enabled = ((bool)(resources.GetObject("staticCHAPSecret.Enabled")));
            this.staticCHAPSecret.Font = ((System.Drawing.Font)(resources.GetObject("staticCHAPSecret.Font")));
            this.staticCHAPSecret.Image = ((System.Drawing.Image)(resources.GetObject("staticCHAPSecret.Image")));
            this.staticCHAPSecret.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPSecret.ImageAlign")));
            this.staticCHAPSecret.ImageIndex = ((int)(resources.GetObject("staticCHAPSecret.ImageIndex")));
            this.staticCHAPSecret.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticCHAPSecret.ImeMode")));
            this.staticCHAPSecret.Location = ((System.Drawing.Point)(resources.GetObject("staticCHAPSecret.Location")));
            this.staticCHAPSecret.Name = "staticCHAPSecret";
            this.staticCHAPSecret.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticCHAPSecret.RightToLeft")));
            this.staticCHAPSecret.Size = ((System.Drawing.Size)(resources.GetObject("staticCHAPSecret.Size")));
            this.staticCHAPSecret.TabIndex = ((int)(resources.GetObject("staticCHAPSecret.TabIndex")));
            this.staticCHAPSecret.Text = resources.GetString("staticCHAPSecret.Text");
            this.staticCHAPSecret.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticCHAPSecret.TextAlign")));
            this.staticCHAPSecret.Visible = ((bool)(resources.GetObject("staticCHAPSecret.Visible")));
            // 
            // mLoginName
            // 
            this.mLoginName.AccessibleDescription = resources.GetString("mLoginName.AccessibleDescription");
            this.mLoginName.AccessibleName = resources.GetString("mLoginName.AccessibleName");
            this.mLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLoginName.Anchor")));
            this.mLoginName.AutoSize = ((bool)(resources.GetObject("mLoginName.AutoSize")));
            this.mLoginName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLoginName.BackgroundImage")));
            this.mLoginName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLoginName.Dock")));
            this.mLoginName.Enabled = ((bool)(resources.GetObject("mLoginName.Enabled")));
            this.mLoginName.Font = ((System.Drawing.Font)(resources.GetObject("mLoginName.Font")));
            this.mLoginName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLoginName.ImeMode")));
            this.mLoginName.Location = ((System.Drawing.Point)(resources.GetObject("mLoginName.Location")));
            this.mLoginName.MaxLength = ((int)(resources.GetObject("mLoginName.MaxLength")));
            this.mLoginName.Multiline = ((bool)(resources.GetObject("mLoginName.Multiline")));
            this.mLoginName.Name = "mLoginName";
            this.mLoginName.PasswordChar = ((char)(resources.GetObject("mLoginName.PasswordChar")));
            this.mLoginName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLoginName.RightToLeft")));
            this.mLoginName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mLoginName.ScrollBars")));
            this.mLoginName.Size = ((System.Drawing.Size)(resources.GetObject("mLoginName.Size")));
            this.mLoginName.TabIndex = ((int)(resources.GetObject("mLoginName.TabIndex")));
            this.mLoginName.Text = resources.GetString("mLoginName.Text");
            this.mLoginName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mLoginName.TextAlign")));
            this.mLoginName.Visible = ((bool)(resources.GetObject("mLoginName.Visible")));
            this.mLoginName.WordWrap = ((bool)(resources.GetObject("mLoginName.WordWrap")));
            // 
            // mUseInitiatorNameCheck
            // 
            this.mUseInitiatorNameCheck.AccessibleDescription = resources.GetString("mUseInitiatorNameCheck.AccessibleDescription");
            this.mUseInitiatorNameCheck.AccessibleName = resources.GetString("mUseInitiatorNameCheck.AccessibleName");
            this.mUseInitiatorNameCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseInitiatorNameCheck.Anchor")));
            this.mUseInitiatorNameCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseInitiatorNameCheck.Appearance")));
            this.mUseInitiatorNameCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseInitiatorNameCheck.BackgroundImage")));
            this.mUseInitiatorNameCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseInitiatorNameCheck.CheckAlign")));
            this.mUseInitiatorNameCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseInitiatorNameCheck.Dock")));
            this.mUseInitiatorNameCheck.Enabled = ((bool)(resources.GetObject("mUseInitiatorNameCheck.Enabled")));
            this.mUseInitiatorNameCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseInitiatorNameCheck.FlatStyle")));
            this.mUseInitiatorNameCheck.Font = ((System.Drawing.Font)(resources.GetObject("mUseInitiatorNameCheck.Font")));
            this.mUseInitiatorNameCheck.Image = ((System.Drawing.Image)(resources.GetObject("mUseInitiatorNameCheck.Image")));
            this.mUseInitiatorNameCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseInitiatorNameCheck.ImageAlign")));
            this.mUseInitiatorNameCheck.ImageIndex = ((int)(resources.GetObject("mUseInitiatorNameCheck.ImageIndex")));
            this.mUseInitiatorNameCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseInitiatorNameCheck.ImeMode")));
            this.mUseInitiatorNameCheck.Location = ((System.Drawing.Point)(resources.GetObject("mUseInitiatorNameCheck.Location")));
            this.mUseInitiatorNameCheck.Name = "mUseInitiatorNameCheck";
            this.mUseInitiatorNameCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseInitiatorNameCheck.RightToLeft")));
            this.mUseInitiatorNameCheck.Size = ((System.Drawing.Size)(resources.GetObject("mUseInitiatorNameCheck.Size")));
            this.mUseInitiatorNameCheck.TabIndex = ((int)(resources.GetObject("mUseInitiatorNameCheck.TabIndex")));
            this.mUseInitiatorNameCheck.Text = resources.GetString("mUseInitiatorNameCheck.Text");
            this.mUseInitiatorNameCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseInitiatorNameCheck.TextAlign")));
            this.mUseInitiatorNameCheck.Visible = ((bool)(resources.GetObject("mUseInitiatorNameCheck.Visible")));
            // 
            // staticLoginName
            // 
            this.staticLoginName.AccessibleDescription = resources.GetString("staticLoginName.AccessibleDescription");
            this.staticLoginName.AccessibleName = resources.GetString("staticLoginName.AccessibleName");
            this.staticLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLoginName.Anchor")));
            this.staticLoginName.AutoSize = ((bool)(resources.GetObject("staticLoginName.AutoSize")));
            this.staticLoginName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLoginName.Dock")));
            this.staticLoginName.Enabled = ((bool)(resources.GetObject("staticLoginName.Enabled")));
            this.staticLoginName.Font = ((System.Drawing.Font)(resources.GetObject("staticLoginName.Font")));
            this.staticLoginName.Image = ((System.Drawing.Image)(resources.GetObject("staticLoginName.Image")));
            this.staticLoginName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLoginName.ImageAlign")));
            this.staticLoginName.ImageIndex = ((int)(resources.GetObject("staticLoginName.ImageIndex")));
            this.staticLoginName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLoginName.ImeMode")));
            this.staticLoginName.Location = ((System.Drawing.Point)(resources.GetObject("staticLoginName.Location")));
            this.staticLoginName.Name = "staticLoginName";
            this.staticLoginName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLoginName.RightToLeft")));
            this.staticLoginName.Size = ((System.Drawing.Size)(resources.GetObject("staticLoginName.Size")));
            this.staticLoginName.TabIndex = ((int)(resources.GetObject("staticLoginName.TabIndex")));
            this.staticLoginName.Text = resources.GetString("staticLoginName.Text");
            this.staticLoginName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLoginName.TextAlign")));
            this.staticLoginName.Visible = ((bool)(resources.GetObject("staticLoginName.Visible")));
            // 
            // staticUseCustomCHAPDesc
            // 
            this.staticUseCustomCHAPDesc.AccessibleDescription = resources.GetString("staticUseCustomCHAPDesc.AccessibleDescription");
            this.staticUseCustomCHAPDesc.AccessibleName = resources.GetString("staticUseCustomCHAPDesc.AccessibleName");
            this.staticUseCustomCHAPDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticUseCustomCHAPDesc.Anchor")));
            this.staticUseCustomCHAPDesc.AutoSize = ((bool)(resources.GetObject("staticUseCustomCHAPDesc.AutoSize")));
            this.staticUseCustomCHAPDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticUseCustomCHAPDesc.Dock")));
            this.staticUseCustomCHAPDesc.Enabled = ((bool)(resources.GetObject("staticUseCustomCHAPDesc.Enabled")));
            this.staticUseCustomCHAPDesc.Font = ((System.Drawing.Font)(resources.GetObject("staticUseCustomCHAPDesc.Font")));
            this.staticUseCustomCHAPDesc.Image = ((System.Drawing.Image)(resources.GetObject("staticUseCustomCHAPDesc.Image")));
            this.staticUseCustomCHAPDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUseCustomCHAPDesc.ImageAlign")));
            this.staticUseCustomCHAPDesc.ImageIndex = ((int)(resources.GetObject("staticUseCustomCHAPDesc.ImageIndex")));
            this.staticUseCustomCHAPDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticUseCustomCHAPDesc.ImeMode")));
            this.staticUseCustomCHAPDesc.Location = ((System.Drawing.Point)(resources.GetObject("staticUseCustomCHAPDesc.Location")));
            this.staticUseCustomCHAPDesc.Name = "staticUseCustomCHAPDesc";
            this.staticUseCustomCHAPDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticUseCustomCHAPDesc.RightToLeft")));
            this.staticUseCustomCHAPDesc.Size = ((System.Drawing.Size)(resources.GetObject("staticUseCustomCHAPDesc.Size")));
            this.staticUseCustomCHAPDesc.TabIndex = ((int)(resources.GetObject("staticUseCustomCHAPDesc.TabIndex")));
            this.staticUseCustomCHAPDesc.Text = resources.GetString("staticUseCustomCHAPDesc.Text");
            this.staticUseCustomCHAPDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUseCustomCHAPDesc.TextAlign")));
            this.staticUseCustomCHAPDesc.Visible = ((bool)(resources.GetObject("staticUseCustomCHAPDesc.Visible")));
            // 
            // mUseCustomCHAPRadio
            // 
            this.mUseCustomCHAPRadio.AccessibleDescription = resources.GetString("mUseCustomCHAPRadio.AccessibleDescription");
            this.mUseCustomCHAPRadio.AccessibleName = resources.GetString("mUseCustomCHAPRadio.AccessibleName");
            this.mUseCustomCHAPRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseCustomCHAPRadio.Anchor")));
            this.mUseCustomCHAPRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseCustomCHAPRadio.Appearance")));
            this.mUseCustomCHAPRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseCustomCHAPRadio.BackgroundImage")));
            this.mUseCustomCHAPRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseCustomCHAPRadio.CheckAlign")));
            this.mUseCustomCHAPRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseCustomCHAPRadio.Dock")));
            this.mUseCustomCHAPRadio.Enabled = ((bool)(resources.GetObject("mUseCustomCHAPRadio.Enabled")));
            this.mUseCustomCHAPRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseCustomCHAPRadio.FlatStyle")));
            this.mUseCustomCHAPRadio.Font = ((System.Drawing.Font)(resources.GetObject("mUseCustomCHAPRadio.Font")));
            this.mUseCustomCHAPRadio.Image = ((System.Drawing.Image)(resources.GetObject("mUseCustomCHAPRadio.Image")));
            this.mUseCustomCHAPRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseCustomCHAPRadio.ImageAlign")));
            this.mUseCustomCHAPRadio.ImageIndex = ((int)(resources.GetObject("mUseCustomCHAPRadio.ImageIndex")));
            this.mUseCustomCHAPRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseCustomCHAPRadio.ImeMode")));
            this.mUseCustomCHAPRadio.Location = ((System.Drawing.Point)(resources.GetObject("mUseCustomCHAPRadio.Location")));
            this.mUseCustomCHAPRadio.Name = "mUseCustomCHAPRadio";
            this.mUseCustomCHAPRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseCustomCHAPRadio.RightToLeft")));
            this.mUseCustomCHAPRadio.Size = ((System.Drawing.Size)(resources.GetObject("mUseCustomCHAPRadio.Size")));
            this.mUseCustomCHAPRadio.TabIndex = ((int)(resources.GetObject("mUseCustomCHAPRadio.TabIndex")));
            this.mUseCustomCHAPRadio.Text = resources.GetString("mUseCustomCHAPRadio.Text");
            this.mUseCustomCHAPRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseCustomCHAPRadio.TextAlign")));
            this.mUseCustomCHAPRadio.Visible = ((bool)(resources.GetObject("mUseCustomCHAPRadio.Visible")));
            // 
            // mCredentialInfo
            // 
            this.mCredentialInfo.AccessibleDescription = resources.GetString("mCredentialInfo.AccessibleDescription");
            this.mCredentialInfo.AccessibleName = resources.GetString("mCredentialInfo.AccessibleName");
            this.mCredentialInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCredentialInfo.Anchor")));
            this.mCredentialInfo.AntiAliasedText = false;
            this.mCredentialInfo.AutoSize = ((bool)(resources.GetObject("mCredentialInfo.AutoSize")));
            this.mCredentialInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCredentialInfo.Dock")));
            this.mCredentialInfo.Enabled = ((bool)(resources.GetObject("mCredentialInfo.Enabled")));
            this.mCredentialInfo.Font = ((System.Drawing.Font)(resources.GetObject("mCredentialInfo.Font")));
            this.mCredentialInfo.Image = ((System.Drawing.Image)(resources.GetObject("mCredentialInfo.Image")));
            this.mCredentialInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCredentialInfo.ImageAlign")));
            this.mCredentialInfo.ImageIndex = ((int)(resources.GetObject("mCredentialInfo.ImageIndex")));
            this.mCredentialInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCredentialInfo.ImeMode")));
            this.mCredentialInfo.Location = ((System.Drawing.Point)(resources.GetObject("mCredentialInfo.Location")));
            this.mCredentialInfo.Name = "mCredentialInfo";
            this.mCredentialInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCredentialInfo.RightToLeft")));
            this.mCredentialInfo.Size = ((System.Drawing.Size)(resources.GetObject("mCredentialInfo.Size")));
            this.mCredentialInfo.TabIndex = ((int)(resources.GetObject("mCredentialInfo.TabIndex")));
            this.mCredentialInfo.Text = resources.GetString("mCredentialInfo.Text");
            this.mCredentialInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCredentialInfo.TextAlign")));
            this.mCredentialInfo.Visible = ((bool)(resources.GetObject("mCredentialInfo.Visible")));
            // 
            // mConfigureButton
            // 
            this.mConfigureButton.AccessibleDescription = resources.GetString("mConfigureButton.AccessibleDescription");
            this.mConfigureButton.AccessibleName = resources.GetString("mConfigureButton.AccessibleName");
            this.mConfigureButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mConfigureButton.Anchor")));
            this.mConfigureButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mConfigureButton.BackgroundImage")));
            this.mConfigureButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mConfigureButton.Dock")));
            this.mConfigureButton.Enabled = ((bool)(resources.GetObject("mConfigureButton.Enabled")));
            this.mConfigureButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mConfigureButton.FlatStyle")));
            this.mConfigureButton.Font = ((System.Drawing.Font)(resources.GetObject("mConfigureButton.Font")));
            this.mConfigureButton.Image = ((System.Drawing.Image)(resources.GetObject("mConfigureButton.Image")));
            this.mConfigureButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureButton.ImageAlign")));
            this.mConfigureButton.ImageIndex = ((int)(resources.GetObject("mConfigureButton.ImageIndex")));
            this.mConfigureButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mConfigureButton.ImeMode")));
            this.mConfigureButton.Location = ((System.Drawing.Point)(resources.GetObject("mConfigureButton.Location")));
            this.mConfigureButton.Name = "mConfigureButton";
            this.mConfigureButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mConfigureButton.RightToLeft")));
            this.mConfigureButton.Size = ((System.Drawing.Size)(resources.GetObject("mConfigureButton.Size")));
            this.mConfigureButton.TabIndex = ((int)(resources.GetObject("mConfigureButton.TabIndex")));
            this.mConfigureButton.Text = resources.GetString("mConfigureButton.Text");
            this.mConfigureButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureButton.TextAlign")));
            this.mConfigureButton.Visible = ((bool)(resources.GetObject("mConfigureButton.Visible")));
            // 
            // staticUseDefaultCHAPDesc
            // 
            this.staticUseDefaultCHAPDesc.AccessibleDescription = resources.GetString("staticUseDefaultCHAPDesc.AccessibleDescription");
            this.staticUseDefaultCHAPDesc.AccessibleName = resources.GetString("staticUseDefaultCHAPDesc.AccessibleName");
            this.staticUseDefaultCHAPDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticUseDefaultCHAPDesc.Anchor")));
            this.staticUseDefaultCHAPDesc.AutoSize = ((bool)(resources.GetObject("staticUseDefaultCHAPDesc.AutoSize")));
            this.staticUseDefaultCHAPDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticUseDefaultCHAPDesc.Dock")));
            this.staticUseDefaultCHAPDesc.Enabled = ((bool)(resources.GetObject("staticUseDefaultCHAPDesc.Enabled")));
            this.staticUseDefaultCHAPDesc.Font = ((System.Drawing.Font)(resources.GetObject("staticUseDefaultCHAPDesc.Font")));
            this.staticUseDefaultCHAPDesc.Image = ((System.Drawing.Image)(resources.GetObject("staticUseDefaultCHAPDesc.Image")));
            this.staticUseDefaultCHAPDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUseDefaultCHAPDesc.ImageAlign")));
            this.staticUseDefaultCHAPDesc.ImageIndex = ((int)(resources.GetObject("staticUseDefaultCHAPDesc.ImageIndex")));
            this.staticUseDefaultCHAPDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticUseDefaultCHAPDesc.ImeMode")));
            this.staticUseDefaultCHAPDesc.Location = ((System.Drawing.Point)(resources.GetObject("staticUseDefaultCHAPDesc.Location")));
            this.staticUseDefaultCHAPDesc.Name = "staticUseDefaultCHAPDesc";
            this.staticUseDefaultCHAPDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticUseDefaultCHAPDesc.RightToLeft")));
            this.staticUseDefaultCHAPDesc.Size = ((System.Drawing.Size)(resources.GetObject("staticUseDefaultCHAPDesc.Size")));
            this.staticUseDefaultCHAPDesc.TabIndex = ((int)(resources.GetObject("staticUseDefaultCHAPDesc.TabIndex")));
            this.staticUseDefaultCHAPDesc.Text = resources.GetString("staticUseDefaultCHAPDesc.Text");
            this.staticUseDefaultCHAPDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUseDefaultCHAPDesc.TextAlign")));
            this.staticUseDefaultCHAPDesc.Visible = ((bool)(resources.GetObject("staticUseDefaultCHAPDesc.Visible")));
            // 
            // mUseDefaultCHAPRadio
            // 
            this.mUseDefaultCHAPRadio.AccessibleDescription = resources.GetString("mUseDefaultCHAPRadio.AccessibleDescription");
            this.mUseDefaultCHAPRadio.AccessibleName = resources.GetString("mUseDefaultCHAPRadio.AccessibleName");
            this.mUseDefaultCHAPRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUseDefaultCHAPRadio.Anchor")));
            this.mUseDefaultCHAPRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUseDefaultCHAPRadio.Appearance")));
            this.mUseDefaultCHAPRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUseDefaultCHAPRadio.BackgroundImage")));
            this.mUseDefaultCHAPRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDefaultCHAPRadio.CheckAlign")));
            this.mUseDefaultCHAPRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUseDefaultCHAPRadio.Dock")));
            this.mUseDefaultCHAPRadio.Enabled = ((bool)(resources.GetObject("mUseDefaultCHAPRadio.Enabled")));
            this.mUseDefaultCHAPRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUseDefaultCHAPRadio.FlatStyle")));
            this.mUseDefaultCHAPRadio.Font = ((System.Drawing.Font)(resources.GetObject("mUseDefaultCHAPRadio.Font")));
            this.mUseDefaultCHAPRadio.Image = ((System.Drawing.Image)(resources.GetObject("mUseDefaultCHAPRadio.Image")));
            this.mUseDefaultCHAPRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDefaultCHAPRadio.ImageAlign")));
            this.mUseDefaultCHAPRadio.ImageIndex = ((int)(resources.GetObject("mUseDefaultCHAPRadio.ImageIndex")));
            this.mUseDefaultCHAPRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUseDefaultCHAPRadio.ImeMode")));
            this.mUseDefaultCHAPRadio.Location = ((System.Drawing.Point)(resources.GetObject("mUseDefaultCHAPRadio.Location")));
            this.mUseDefaultCHAPRadio.Name = "mUseDefaultCHAPRadio";
            this.mUseDefaultCHAPRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUseDefaultCHAPRadio.RightToLeft")));
            this.mUseDefaultCHAPRadio.Size = ((System.Drawing.Size)(resources.GetObject("mUseDefaultCHAPRadio.Size")));
            this.mUseDefaultCHAPRadio.TabIndex = ((int)(resources.GetObject("mUseDefaultCHAPRadio.TabIndex")));
            this.mUseDefaultCHAPRadio.Text = resources.GetString("mUseDefaultCHAPRadio.Text");
            this.mUseDefaultCHAPRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUseDefaultCHAPRadio.TextAlign")));
            this.mUseDefaultCHAPRadio.Visible = ((bool)(resources.GetObject("mUseDefaultCHAPRadio.Visible")));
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
            this.panelEx1.Controls.Add(this.mErrorMessage);
            this.panelEx1.Controls.Add(this.mCredentialsGroup);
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
            // mOKButton
            // 
            this.mOKButton.AccessibleDescription = resources.GetString("mOKButton.AccessibleDescription");
            this.mOKButton.AccessibleName = resources.GetString("mOKButton.AccessibleName");
            this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mOKButton.Anchor")));
            this.mOKButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.BackgroundImage")));
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mOKButton.Dock")));
            this.mOKButton.Enabled = ((bool)(resources.GetObject("mOKButton.Enabled")));
            this.mOKButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mOKButton.FlatStyle")));
            this.mOKButton.Font = ((System.Drawing.Font)(resources.GetObject("mOKButton.Font")));
            this.mOKButton.Image = ((System.Drawing.Image)(resources.GetObject("mOKButton.Image")));
            this.mOKButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mOKButton.ImageAlign")));
            this.mOKButton.ImageIndex = ((int)(resources.GetObject("mOKButton.ImageIndex")));
            this.mOKButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mOKButton.ImeMode")));
            this.mOKButton.Location = ((System.Drawing.Point)(resources.GetObject("mOKButton.Location")));
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mOKButton.RightToLeft")));
            this.mOKButton.Size = ((System.Drawing.Size)(resources.GetObject("mOKButton.Size")));
            this.mOKButton.TabIndex = ((int)(resources.GetObject("mOKButton.TabIndex")));
            this.mOKButton.Text = resources.GetString("mOKButton.Text");
            this.mOKButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mOKButton.TextAlign")));
            this.mOKButton.Visible = ((bool)(resources.GetObject("mOKButton.Visible")));
            // 
            // mCancelButton
            // 
            this.mCancelButton.AccessibleDescription = resources.GetString("mCancelButton.AccessibleDescription");
            this.mCancelButton.AccessibleName = resources.GetString("mCancelButton.AccessibleName");
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCancelButton.Anchor")));
            this.mCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.BackgroundImage")));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCancelButton.Dock")));
            this.mCancelButton.Enabled = ((bool)(resources.GetObject("mCancelButton.Enabled")));
            this.mCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCancelButton.FlatStyle")));
            this.mCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("mCancelButton.Font")));
            this.mCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("mCancelButton.Image")));
            this.mCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCancelButton.ImageAlign")));
            this.mCancelButton.ImageIndex = ((int)(resources.GetObject("mCancelButton.ImageIndex")));
            this.mCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCancelButton.ImeMode")));
            this.mCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("mCancelButton.Location")));
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCancelButton.RightToLeft")));
            this.mCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("mCancelButton.Size")));
            this.mCancelButton.TabIndex = ((int)(resources.GetObject("mCancelButton.TabIndex")));
            this.mCancelButton.Text = resources.GetString("mCancelButton.Text");
            this.mCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCancelButton.TextAlign")));
            this.mCancelButton.Visible = ((bool)(resources.GetObject("mCancelButton.Visible")));
            // 
            // mHelpButton
            // 
            this.mHelpButton.AccessibleDescription = resources.GetString("mHelpButton.AccessibleDescription");
            this.mHelpButton.AccessibleName = resources.GetString("mHelpButton.AccessibleName");
            this.mHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mHelpButton.Anchor")));
            this.mHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mHelpButton.BackgroundImage")));
            this.mHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mHelpButton.Dock")));
            this.mHelpButton.Enabled = ((bool)(resources.GetObject("mHelpButton.Enabled")));
            this.mHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mHelpButton.FlatStyle")));
            this.mHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("mHelpButton.Font")));
            this.mHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("mHelpButton.Image")));
            this.mHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.ImageAlign")));
            this.mHelpButton.ImageIndex = ((int)(resources.GetObject("mHelpButton.ImageIndex")));
            this.mHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mHelpButton.ImeMode")));
            this.mHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("mHelpButton.Location")));
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mHelpButton.RightToLeft")));
            this.mHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("mHelpButton.Size")));
            this.mHelpButton.TabIndex = ((int)(resources.GetObject("mHelpButton.TabIndex")));
            this.mHelpButton.Text = resources.GetString("mHelpButton.Text");
            this.mHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.TextAlign")));
            this.mHelpButton.Visible = ((bool)(resources.GetObject("mHelpButton.Visible")));
            // 
            // FormAuthenticationNeeded
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.panelEx1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FormAuthenticationNeeded";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.mCredentialsGroup.ResumeLayout(false);
            this.mCustomCredPanel.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, so picking the other radio also
        /// disables the panel.
        /// </summary>
        private void mUseCustomCHAPRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.SetCustomControlsEnabled();
        }

        private void mConfigureButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the child dialog after it closes; its result is ignored and
            // nothing from it is copied into this form.
            using (FormCHAPAuthentication form = new FormCHAPAuthentication(false))
            {
                form.ShowDialog(this);
            }
        }
    }
}
