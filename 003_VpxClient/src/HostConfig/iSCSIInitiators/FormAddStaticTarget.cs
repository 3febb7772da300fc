/*
 * A dialog for adding or editing one static iSCSI target on an iSCSI HBA, made of a server IP
 * address, a port and a target name. Callers set StaticTarget to fill the fields: null gives add
 * mode with empty fields and the default port, and a target gives edit mode with its values.
 * Reading StaticTarget afterwards writes the current field values into the held target and returns
 * it. ValidateForm overrides the base form's check and stops at the first bad field.
 * OnValueEntered reports an out-of-range port as soon as input in that box is completed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using Vmomi.Host;

namespace VpxClient.HostConfig.iSCSIInitiators
{
    public class FormAddStaticTarget : FormPropertiesBase
    {        
        private IPAddressEdit miScsiServer;
        private EvteTo.CustomControls.PanelEx panelEx1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label staticiScsiServer;
        private System.Windows.Forms.Label staticiScsiTargetName;
        private System.Windows.Forms.TextBox miScsiTargetName;
        private System.Windows.Forms.Label staticAuthDesc;
        private StorageSystem mStorageSystem;
        private InternetScsiHba miScsiHba;
        private InternetScsiHba.StaticTarget mStaticTarget;
        private System.Windows.Forms.Label staticInfo;
        private NumericTextBox miScsiServerPort;
        /// <summary>
        /// Used as the port box's default and restored whenever the form switches to add mode.
        /// </summary>
        private const int DEFAULT_TARGET_PORT = 3260;
        private Label staticPort;
        private System.ComponentModel.Container components;

        public FormAddStaticTarget(StorageSystem storageSystem, InternetScsiHba iScsiHba)
        {
            mStorageSystem = storageSystem;
            miScsiHba = iScsiHba;
            InitializeComponent();
            // These lines must run after InitializeComponent, because the designer sets Min and
            // Max to the full int range and Default to 0. Running them later narrows the accepted
            // port to 1–65535.
            miScsiServerPort.Min = 1;
            miScsiServerPort.Max = 65535;
            miScsiServerPort.Default = DEFAULT_TARGET_PORT;
            miScsiServerPort.OnInputCompleted += new OnInputCompleted(OnValueEntered);
            this.staticInfo.Image = VpxClient.Common.Localization.Resource.GetImage("icons/dialogBulletInfo");

            //set the help ID
            this.mHelpID = 1174;
            DialogsDisplayParams.SetDialogDisplayParams(this);
        }      
                
        /// <summary>
        /// Only a NumericTextBox gets a message, built from its own Min and Max; with the limits
        /// set in the constructor it reads with 1 and 65535. An invalid result from any other
        /// control returns without showing an error or moving focus.
        /// </summary>
        void OnValueEntered(Control editCtrl, InputCorrectness validity)
        {
            if (validity == InputCorrectness.INVALID)
            {
                string message = String.Empty;
                if (editCtrl is NumericTextBox)
                {
                    NumericTextBox numericTextBox = (NumericTextBox)editCtrl;
                    message = String.Format(VpxClient.Common.Localization.Resource.GetString("ClientSettings.Form.EnterValidValue"), numericTextBox.Min, numericTextBox.Max);
                }
                else
                {
                    return;
                }
                Dialogs.ShowError(message);
                editCtrl.Focus();
            }
        }

        protected override bool ValidateForm()
        {
            // The checks run in the order server, port, then name. Each failure shows one error,
            // focuses the offending field and returns false, so only the first problem is
            // reported.
            if (!IPAddressEdit.CheckIp(this.miScsiServer.AddressString))
            {
                Dialogs.ShowError(Resource.GetString("iSCSIInitiators.Util.SpecifyStaticTarget"));
                this.miScsiServer.Focus();
                return false;
            }

            if (!Util.IsValidPort(this.miScsiServerPort.Text))
            {
                Dialogs.ShowError(Resource.GetString("iSCSIInitiators.Util.SpecifyPort"));
                this.miScsiServerPort.Focus();
                return false;
            }

            // A name made only of spaces counts as empty, but the untrimmed text is what gets
            // compared and stored.
            if (this.miScsiTargetName.Text.Trim().Length == 0)
            {
                Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.SpecifyName"));
                this.miScsiTargetName.Focus();
                return false;
            }

            // The duplicate scan runs only while no target is held, which is add mode. An edited
            // target is therefore never rejected for matching its own existing entry.
            if (this.mStaticTarget == null)
            {
                InternetScsiHba.StaticTargetArray staticTargets = miScsiHba.ConfiguredStaticTarget;
                foreach (InternetScsiHba.StaticTarget staticTarget in staticTargets)
                {
                    // Address, port and name are compared, so a second target on the same server
                    // and port with a different name is accepted.
                    if (staticTarget.Address == this.miScsiServer.AddressString
                        && staticTarget.Port == this.miScsiServerPort.Value
                        && staticTarget.IScsiName == this.miScsiTargetName.Text)
                    {
                        Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.TargetExists"));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each read copies the current field values into mStaticTarget, creating one first when
        /// none is held, so two reads return the same object.
        /// </summary>
        public InternetScsiHba.StaticTarget StaticTarget
        {
            get
            {
                InitStaticTarget();
                return mStaticTarget;
            }
            set
            {
                if (value != null)
                {
                    // The form keeps the result of ValueClone rather than the caller's instance.
                    this.mStaticTarget = value.ValueClone() as InternetScsiHba.StaticTarget;
                }
                else
                {
                    this.mStaticTarget = null;
                }
                InitializeForm();
            }
        }

    #region private_helpers
    /// <summary>
    /// The title text and the field contents both follow whether a target is held.
    /// </summary>
    private void InitializeForm()
    {
        if (this.mStaticTarget == null)
        {
            this.Text = VpxClient.Common.Localization.Resource.GetString("iSCSIInitiators.FormEditStaticTargets.AddStaticTargetsServer");
            this.miScsiServer.Text = "";
            this.miScsiTargetName.Text = "";
            this.miScsiServerPort.Value = DEFAULT_TARGET_PORT;
        }
        else
        {
            this.Text = VpxClient.Common.Localization.Resource.GetString("iSCSIInitiators.FormEditStaticTargets.EditStaticTargetsServer");
            this.miScsiServer.AddressString = this.mStaticTarget.Address;
            // The target's port is cast to int for the numeric box; InitStaticTarget casts it back
            // to IntOptional.
            this.miScsiServerPort.Value = (int)this.mStaticTarget.Port;
            this.miScsiTargetName.Text = this.mStaticTarget.IScsiName;
        }
    }

    /// <summary>
    /// Writes the three field values straight into the target with no checks of its own, so callers
    /// should rely on ValidateForm having passed.
    /// </summary>
    private void InitStaticTarget()
    {
        if (this.mStaticTarget == null)
        {
            this.mStaticTarget = new InternetScsiHba.StaticTarget();
        }
        this.mStaticTarget.Address = this.miScsiServer.AddressString;
        this.mStaticTarget.Port = (IntOptional)this.miScsiServerPort.Value;
        this.mStaticTarget.IScsiName = this.miScsiTargetName.Text;
    }
    #endregion       
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, not when finalizing.
			if( disposing )
			{
				if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAddStaticTarget));
            this.panelEx1 = new EvteTo.CustomControls.PanelEx();
            this.staticInfo = new System.Windows.Forms.Label();
            this.staticAuthDesc = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.miScsiServerPort = new EvteTo.CustomControls.NumericTextBox();
            this.staticPort = new System.Windows.Forms.Label();
            this.miScsiServer = new EvteTo.CustomControls.IPAddressEdit();
            this.miScsiTargetName = new System.Windows.Forms.TextBox();
            this.staticiScsiTargetName = new System.Windows.Forms.Label();
            this.staticiScsiServer = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.panelEx1.Controls.Add(this.staticInfo);
            this.panelEx1.Controls.Add(this.staticAuthDesc);
            this.panelEx1.Controls.Add(this.groupBox1);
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
            // staticInfo
            // 
            this.staticInfo.AccessibleDescription = resources.GetString("staticInfo.AccessibleDescription");
            this.staticInfo.AccessibleName = resources.GetString("staticInfo.AccessibleName");
            this.staticInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticInfo.Anchor")));
            this.staticInfo.AutoSize = ((bool)(resources.GetObject("staticInfo.AutoSize")));
            this.staticInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticInfo.Dock")));
            this.staticInfo.Enabled = ((bool)(resources.GetObject("staticInfo.Enabled")));
            this.staticInfo.Font = ((System.Drawing.Font)(resources.GetObject("staticInfo.Font")));
            this.staticInfo.Image = ((System.Drawing.Image)(resources.GetObject("staticInfo.Image")));
            this.staticInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticInfo.ImageAlign")));
            this.staticInfo.ImageIndex = ((int)(resources.GetObject("staticInfo.ImageIndex")));
            this.staticInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticInfo.ImeMode")));
            this.staticInfo.Location = ((System.Drawing.Point)(resources.GetObject("staticInfo.Location")));
            this.staticInfo.Name = "staticInfo";
            this.staticInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticInfo.RightToLeft")));
            this.staticInfo.Size = ((System.Drawing.Size)(resources.GetObject("staticInfo.Size")));
            this.staticInfo.TabIndex = ((int)(resources.GetObject("staticInfo.TabIndex")));
            this.staticInfo.Text = resources.GetString("staticInfo.Text");
            this.staticInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticInfo.TextAlign")));
            this.staticInfo.Visible = ((bool)(resources.GetObject("staticInfo.Visible")));
            // 
            // staticAuthDesc
            // 
            this.staticAuthDesc.AccessibleDescription = resources.GetString("staticAuthDesc.AccessibleDescription");
            this.staticAuthDesc.AccessibleName = resources.GetString("staticAuthDesc.AccessibleName");
            this.staticAuthDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticAuthDesc.Anchor")));
            this.staticAuthDesc.AutoSize = ((bool)(resources.GetObject("staticAuthDesc.AutoSize")));
            this.staticAuthDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticAuthDesc.Dock")));
            this.staticAuthDesc.Enabled = ((bool)(resources.GetObject("staticAuthDesc.Enabled")));
            this.staticAuthDesc.Font = ((System.Drawing.Font)(resources.GetObject("staticAuthDesc.Font")));
            this.staticAuthDesc.Image = ((System.Drawing.Image)(resources.GetObject("staticAuthDesc.Image")));
            this.staticAuthDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticAuthDesc.ImageAlign")));
            this.staticAuthDesc.ImageIndex = ((int)(resources.GetObject("staticAuthDesc.ImageIndex")));
            this.staticAuthDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticAuthDesc.ImeMode")));
            this.staticAuthDesc.Location = ((System.Drawing.Point)(resources.GetObject("staticAuthDesc.Location")));
            this.staticAuthDesc.Name = "staticAuthDesc";
            this.staticAuthDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticAuthDesc.RightToLeft")));
            this.staticAuthDesc.Size = ((System.Drawing.Size)(resources.GetObject("staticAuthDesc.Size")));
            this.staticAuthDesc.TabIndex = ((int)(resources.GetObject("staticAuthDesc.TabIndex")));
            this.staticAuthDesc.Text = resources.GetString("staticAuthDesc.Text");
            this.staticAuthDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticAuthDesc.TextAlign")));
            this.staticAuthDesc.Visible = ((bool)(resources.GetObject("staticAuthDesc.Visible")));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.Add(this.miScsiServerPort);
            this.groupBox1.Controls.Add(this.staticPort);
            this.groupBox1.Controls.Add(this.miScsiServer);
            this.groupBox1.Controls.Add(this.miScsiTargetName);
            this.groupBox1.Controls.Add(this.staticiScsiTargetName);
            this.groupBox1.Controls.Add(this.staticiScsiServer);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // miScsiServerPort
            // 
            this.miScsiServerPort.AccessibleDescription = resources.GetString("miScsiServerPort.AccessibleDescription");
            this.miScsiServerPort.AccessibleName = resources.GetString("miScsiServerPort.AccessibleName");
            this.miScsiServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miScsiServerPort.Anchor")));
            this.miScsiServerPort.AutoSize = ((bool)(resources.GetObject("miScsiServerPort.AutoSize")));
            this.miScsiServerPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miScsiServerPort.BackgroundImage")));
            this.miScsiServerPort.Default = 0;
            this.miScsiServerPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miScsiServerPort.Dock")));
            this.miScsiServerPort.Enabled = ((bool)(resources.GetObject("miScsiServerPort.Enabled")));
            this.miScsiServerPort.Font = ((System.Drawing.Font)(resources.GetObject("miScsiServerPort.Font")));
            this.miScsiServerPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miScsiServerPort.ImeMode")));
            this.miScsiServerPort.Location = ((System.Drawing.Point)(resources.GetObject("miScsiServerPort.Location")));
            this.miScsiServerPort.Max = 2147483647;
            this.miScsiServerPort.MaxLength = ((int)(resources.GetObject("miScsiServerPort.MaxLength")));
            this.miScsiServerPort.Min = -2147483648;
            this.miScsiServerPort.Multiline = ((bool)(resources.GetObject("miScsiServerPort.Multiline")));
            this.miScsiServerPort.Name = "miScsiServerPort";
            this.miScsiServerPort.PasswordChar = ((char)(resources.GetObject("miScsiServerPort.PasswordChar")));
            this.miScsiServerPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miScsiServerPort.RightToLeft")));
            this.miScsiServerPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miScsiServerPort.ScrollBars")));
            this.miScsiServerPort.Size = ((System.Drawing.Size)(resources.GetObject("miScsiServerPort.Size")));
            this.miScsiServerPort.TabIndex = ((int)(resources.GetObject("miScsiServerPort.TabIndex")));
            this.miScsiServerPort.Text = resources.GetString("miScsiServerPort.Text");
            this.miScsiServerPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miScsiServerPort.TextAlign")));
            this.miScsiServerPort.Value = -2147483648;
            this.miScsiServerPort.Visible = ((bool)(resources.GetObject("miScsiServerPort.Visible")));
            this.miScsiServerPort.WordWrap = ((bool)(resources.GetObject("miScsiServerPort.WordWrap")));
            // 
            // staticPort
            // 
            this.staticPort.AccessibleDescription = resources.GetString("staticPort.AccessibleDescription");
            this.staticPort.AccessibleName = resources.GetString("staticPort.AccessibleName");
            this.staticPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticPort.Anchor")));
            this.staticPort.AutoSize = ((bool)(resources.GetObject("staticPort.AutoSize")));
            this.staticPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticPort.Dock")));
            this.staticPort.Enabled = ((bool)(resources.GetObject("staticPort.Enabled")));
            this.staticPort.Font = ((System.Drawing.Font)(resources.GetObject("staticPort.Font")));
            this.staticPort.Image = ((System.Drawing.Image)(resources.GetObject("staticPort.Image")));
            this.staticPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPort.ImageAlign")));
            this.staticPort.ImageIndex = ((int)(resources.GetObject("staticPort.ImageIndex")));
            this.staticPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticPort.ImeMode")));
            this.staticPort.Location = ((System.Drawing.Point)(resources.GetObject("staticPort.Location")));
            this.staticPort.Name = "staticPort";
            this.staticPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticPort.RightToLeft")));
            this.staticPort.Size = ((System.Drawing.Size)(resources.GetObject("staticPort.Size")));
            this.staticPort.TabIndex = ((int)(resources.GetObject("staticPort.TabIndex")));
            this.staticPort.Text = resources.GetString("staticPort.Text");
            this.staticPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPort.TextAlign")));
            this.staticPort.Visible = ((bool)(resources.GetObject("staticPort.Visible")));
            // 
            // miScsiServer
            // 
            this.miScsiServer.AccessibleDescription = resources.GetString("miScsiServer.AccessibleDescription");
            this.miScsiServer.AccessibleName = resources.GetString("miScsiServer.AccessibleName");
            this.miScsiServer.Address = ((uint)(0));
            this.miScsiServer.AddressString = "";
            this.miScsiServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miScsiServer.Anchor")));
            this.miScsiServer.AutoScroll = ((bool)(resources.GetObject("miScsiServer.AutoScroll")));
            this.miScsiServer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("miScsiServer.AutoScrollMargin")));
            this.miScsiServer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("miScsiServer.AutoScrollMinSize")));
            this.miScsiServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miScsiServer.BackgroundImage")));
            this.miScsiServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miScsiServer.Dock")));
            this.miScsiServer.Enabled = ((bool)(resources.GetObject("miScsiServer.Enabled")));
            this.miScsiServer.Font = ((System.Drawing.Font)(resources.GetObject("miScsiServer.Font")));
            this.miScsiServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miScsiServer.ImeMode")));
            this.miScsiServer.Location = ((System.Drawing.Point)(resources.GetObject("miScsiServer.Location")));
            this.miScsiServer.Name = "miScsiServer";
            this.miScsiServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miScsiServer.RightToLeft")));
            this.miScsiServer.Size = ((System.Drawing.Size)(resources.GetObject("miScsiServer.Size")));
            this.miScsiServer.TabIndex = ((int)(resources.GetObject("miScsiServer.TabIndex")));
            this.miScsiServer.Visible = ((bool)(resources.GetObject("miScsiServer.Visible")));
            // 
            // miScsiTargetName
            // 
            this.miScsiTargetName.AccessibleDescription = resources.GetString("miScsiTargetName.AccessibleDescription");
            this.miScsiTargetName.AccessibleName = resources.GetString("miScsiTargetName.AccessibleName");
            this.miScsiTargetName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miScsiTargetName.Anchor")));
            this.miScsiTargetName.AutoSize = ((bool)(resources.GetObject("miScsiTargetName.AutoSize")));
            this.miScsiTargetName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miScsiTargetName.BackgroundImage")));
            this.miScsiTargetName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miScsiTargetName.Dock")));
            this.miScsiTargetName.Enabled = ((bool)(resources.GetObject("miScsiTargetName.Enabled")));
            this.miScsiTargetName.Font = ((System.Drawing.Font)(resources.GetObject("miScsiTargetName.Font")));
            this.miScsiTargetName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miScsiTargetName.ImeMode")));
            this.miScsiTargetName.Location = ((System.Drawing.Point)(resources.GetObject("miScsiTargetName.Location")));
            this.miScsiTargetName.MaxLength = ((int)(resources.GetObject("miScsiTargetName.MaxLength")));
            this.miScsiTargetName.Multiline = ((bool)(resources.GetObject("miScsiTargetName.Multiline")));
            this.miScsiTargetName.Name = "miScsiTargetName";
            this.miScsiTargetName.PasswordChar = ((char)(resources.GetObject("miScsiTargetName.PasswordChar")));
            this.miScsiTargetName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miScsiTargetName.RightToLeft")));
            this.miScsiTargetName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miScsiTargetName.ScrollBars")));
            this.miScsiTargetName.Size = ((System.Drawing.Size)(resources.GetObject("miScsiTargetName.Size")));
            this.miScsiTargetName.TabIndex = ((int)(resources.GetObject("miScsiTargetName.TabIndex")));
            this.miScsiTargetName.Text = resources.GetString("miScsiTargetName.Text");
            this.miScsiTargetName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miScsiTargetName.TextAlign")));
            this.miScsiTargetName.Visible = ((bool)(resources.GetObject("miScsiTargetName.Visible")));
            this.miScsiTargetName.WordWrap = ((bool)(resources.GetObject("miScsiTargetName.WordWrap")));
            // 
            // staticiScsiTargetName
            // 
            this.staticiScsiTargetName.AccessibleDescription = resources.GetString("staticiScsiTargetName.AccessibleDescription");
            this.staticiScsiTargetName.AccessibleName = resources.GetString("staticiScsiTargetName.AccessibleName");
            this.staticiScsiTargetName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiScsiTargetName.Anchor")));
            this.staticiScsiTargetName.AutoSize = ((bool)(resources.GetObject("staticiScsiTargetName.AutoSize")));
            this.staticiScsiTargetName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiScsiTargetName.Dock")));
            this.staticiScsiTargetName.Enabled = ((bool)(resources.GetObject("staticiScsiTargetName.Enabled")));
            this.staticiScsiTargetName.Font = ((System.Drawing.Font)(resources.GetObject("staticiScsiTargetName.Font")));
            this.staticiScsiTargetName.Image = ((System.Drawing.Image)(resources.GetObject("staticiScsiTargetName.Image")));
            this.staticiScsiTargetName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiTargetName.ImageAlign")));
            this.staticiScsiTargetName.ImageIndex = ((int)(resources.GetObject("staticiScsiTargetName.ImageIndex")));
            this.staticiScsiTargetName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiScsiTargetName.ImeMode")));
            this.staticiScsiTargetName.Location = ((System.Drawing.Point)(resources.GetObject("staticiScsiTargetName.Location")));
            this.staticiScsiTargetName.Name = "staticiScsiTargetName";
            this.staticiScsiTargetName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiScsiTargetName.RightToLeft")));
            this.staticiScsiTargetName.Size = ((System.Drawing.Size)(resources.GetObject("staticiScsiTargetName.Size")));
            this.staticiScsiTargetName.TabIndex = ((int)(resources.GetObject("staticiScsiTargetName.TabIndex")));
            this.staticiScsiTargetName.Text = resources.GetString("staticiScsiTargetName.Text");
            this.staticiScsiTargetName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiTargetName.TextAlign")));
            this.staticiScsiTargetName.Visible = ((bool)(resources.GetObject("staticiScsiTargetName.Visible")));
            // 
            // staticiScsiServer
            // 
            this.staticiScsiServer.AccessibleDescription = resources.GetString("staticiScsiServer.AccessibleDescription");
            this.staticiScsiServer.AccessibleName = resources.GetString("staticiScsiServer.AccessibleName");
            this.staticiScsiServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiScsiServer.Anchor")));
            this.staticiScsiServer.AutoSize = ((bool)(resources.GetObject("staticiScsiServer.AutoSize")));
            this.staticiScsiServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiScsiServer.Dock")));
            this.staticiScsiServer.Enabled = ((bool)(resources.GetObject("staticiScsiServer.Enabled")));
            this.staticiScsiServer.Font = ((System.Drawing.Font)(resources.GetObject("staticiScsiServer.Font")));
            this.staticiScsiServer.Image = ((System.Drawing.Image)(resources.GetObject("staticiScsiServer.Image")));
            this.staticiScsiServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiServer.ImageAlign")));
            this.staticiScsiServer.ImageIndex = ((int)(resources.GetObject("staticiScsiServer.ImageIndex")));
            this.staticiScsiServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiScsiServer.ImeMode")));
            this.staticiScsiServer.Location = ((System.Drawing.Point)(resources.GetObject("staticiScsiServer.Location")));
            this.staticiScsiServer.Name = "staticiScsiServer";
            this.staticiScsiServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiScsiServer.RightToLeft")));
            this.staticiScsiServer.Size = ((System.Drawing.Size)(resources.GetObject("staticiScsiServer.Size")));
            this.staticiScsiServer.TabIndex = ((int)(resources.GetObject("staticiScsiServer.TabIndex")));
            this.staticiScsiServer.Text = resources.GetString("staticiScsiServer.Text");
            this.staticiScsiServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiServer.TextAlign")));
            this.staticiScsiServer.Visible = ((bool)(resources.GetObject("staticiScsiServer.Visible")));
            // 
            // FormAddStaticTarget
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FormAddStaticTarget";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.panelEx1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
