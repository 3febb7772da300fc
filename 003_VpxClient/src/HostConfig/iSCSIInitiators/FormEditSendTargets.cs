/*
 * A dialog for adding or editing one iSCSI send target, given as a server IP address and a port.
 * The caller sets Target to either null, for adding, or an existing entry, for editing. That
 * choice sets the title and fills the controls. ValidateForm, an override of the base form's
 * check, rejects a bad address, a port outside 1 to 65535, or, when adding, an address and port
 * pair already configured on the adapter. Reading Target then copies the control values into the
 * held send-target object. mInValidationState keeps the port box's own callback from showing a
 * second error while ValidateForm validates it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Vmomi.Host;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class FormEditSendTargets : FormPropertiesBase
   {
      private GroupBox mSendTargetsGroup;
      private Label staticiScsiServer;
      private Label staticAuthInformation;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private const int DEFAULT_TARGET_PORT = 3260;
      private StorageSystem mStorageSystem = null;
      private InternetScsiHba miScsiHba = null;
      private Label staticInfo;
      private InternetScsiHba.SendTarget mTarget = null;
      /// <summary>
      /// Set to true only around DoValidation in ValidateForm, so that OnInputCompleted stays quiet
      /// and the user sees one error message, not two.
      /// </summary>
      private bool mInValidationState = false;

      public FormEditSendTargets(StorageSystem storageSystem, InternetScsiHba iScsiHba)
      {
         mStorageSystem = storageSystem;
         miScsiHba = iScsiHba;
         InitializeComponent();

         // This runs after InitializeComponent on purpose, because the designer sets the port box
         // to the full int range with a value of int.MinValue.
         miScsiServerPort.Min = 1;
         miScsiServerPort.Max = 65535;
         miScsiServerPort.Default = DEFAULT_TARGET_PORT;
         miScsiServerPort.Value = DEFAULT_TARGET_PORT;
         staticInfo.Image = Resource.GetImage("icons/dialogBulletInfo");
         
         mHelpID = 1172;
         DialogsDisplayParams.SetDialogDisplayParams(this);

         // set Onput correctness
         miScsiServerPort.OnInputCompleted = new OnInputCompleted(OnInputCompleted);
      }
      /// <summary>
      /// The port box calls this when input is finished. For an incorrect entry it shows the
      /// allowed range in the message, here 1 and 65535, and puts focus back on the box.
      /// </summary>
      void OnInputCompleted(Control inputCtrl, InputCorrectness corr)
      {
         if (corr != InputCorrectness.Correct && !mInValidationState)
         {
            String message = String.Format(Resource.GetString("ClientSettings.Form.EnterValidValue"), miScsiServerPort.Min, miScsiServerPort.Max);
            Dialogs.ShowError(message);
            miScsiServerPort.Focus();
         }
      }
      protected override bool ValidateForm()
      {

         // The address is checked first, so a bad address is reported and the port is never
         // validated.
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(miScsiServer.AddressString))
         {
            Dialogs.ShowError(Resource.GetString("iSCSIInitiators.Util.SpecifySendTarget"));
            miScsiServer.Focus();
            return false;
         }
         this.mInValidationState = true;
         if (!miScsiServerPort.DoValidation())
         {
            String message = String.Format(Resource.GetString("ClientSettings.Form.EnterValidValue"), miScsiServerPort.Min, miScsiServerPort.Max);
            Dialogs.ShowError(message);
            miScsiServerPort.Focus();
            // The flag is cleared on both the failing path and the passing path, so later edits
            // get their callback message again.
            this.mInValidationState = false;
            return false;
         }
         this.mInValidationState = false;

         // Duplicates are only looked for when adding. A match needs both the address string and
         // the port to be equal, so the same address with port 3261 instead of 3260 is accepted.
         if (mTarget == null)
         {
            InternetScsiHba.SendTargetArray arr = miScsiHba.ConfiguredSendTarget;
            foreach (InternetScsiHba.SendTarget target in arr)
            {
               if (target.Address == miScsiServer.AddressString && target.Port == miScsiServerPort.Value)
               {
                  Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.TargetExists"));
                  return false;
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Writes the current control values into mTarget, creating it on the first read, so repeated
      /// reads return the same object. Any exception is shown to the user and null is returned.
      /// </summary>
      public InternetScsiHba.SendTarget Target
      {
         get
         {
            InternetScsiHba.SendTarget sendTarget = null;
            try
            {
               if (mTarget == null)
               {
                  mTarget = InternetScsiHba.SendTarget.NewInstance();
               }
               sendTarget = mTarget;
               sendTarget.Address = miScsiServer.AddressString;
               sendTarget.Port = (IntOptional)miScsiServerPort.Value;
            }
            catch (Exception e)
            {
               Dialogs.ShowException(e);
               return null;
            }
            return sendTarget;
         }
         // Set this after construction: a non-null target overwrites the default port and address,
         // and changes the title to the edit text.
         set
         {
            mTarget = value;
            if (mTarget == null)
            {
               this.Text = Resource.GetString("iSCSIInitiators.FormEditSendTargets.AddSendTargetsServer");

            }
            else
            {
               this.Text = Resource.GetString("iSCSIInitiators.FormEditSendTargets.EditSendTargetsServer");

               miScsiServer.AddressString = mTarget.Address;
               miScsiServerPort.Value = (int)mTarget.Port;
            }
         }

      }


      private EvteTo.CustomControls.IPAddressEdit miScsiServer;
      private System.Windows.Forms.Label staticPort;
      private EvteTo.CustomControls.NumericTextBox miScsiServerPort;

      private System.ComponentModel.Container components = null;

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
      /// Sizes, positions, texts and visibility come from the form's localized resources.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormEditSendTargets));
         this.mSendTargetsGroup = new System.Windows.Forms.GroupBox();
         this.staticPort = new System.Windows.Forms.Label();
         this.staticiScsiServer = new System.Windows.Forms.Label();
         this.miScsiServer = new EvteTo.CustomControls.IPAddressEdit();
         this.staticAuthInformation = new System.Windows.Forms.Label();
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.staticInfo = new System.Windows.Forms.Label();
         this.miScsiServerPort = new EvteTo.CustomControls.NumericTextBox();
         this.mSendTargetsGroup.SuspendLayout();
         this.panelEx1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mSendTargetsGroup
         // 
         this.mSendTargetsGroup.AccessibleDescription = resources.GetString("mSendTargetsGroup.AccessibleDescription");
         this.mSendTargetsGroup.AccessibleName = resources.GetString("mSendTargetsGroup.AccessibleName");
         this.mSendTargetsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSendTargetsGroup.Anchor")));
         this.mSendTargetsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSendTargetsGroup.BackgroundImage")));
         this.mSendTargetsGroup.Controls.Add(this.miScsiServerPort);
         this.mSendTargetsGroup.Controls.Add(this.staticPort);
         this.mSendTargetsGroup.Controls.Add(this.staticiScsiServer);
         this.mSendTargetsGroup.Controls.Add(this.miScsiServer);
         this.mSendTargetsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSendTargetsGroup.Dock")));
         this.mSendTargetsGroup.Enabled = ((bool)(resources.GetObject("mSendTargetsGroup.Enabled")));
         this.mSendTargetsGroup.Font = ((System.Drawing.Font)(resources.GetObject("mSendTargetsGroup.Font")));
         this.mSendTargetsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSendTargetsGroup.ImeMode")));
         this.mSendTargetsGroup.Location = ((System.Drawing.Point)(resources.GetObject("mSendTargetsGroup.Location")));
         this.mSendTargetsGroup.Name = "mSendTargetsGroup";
         this.mSendTargetsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSendTargetsGroup.RightToLeft")));
         this.mSendTargetsGroup.Size = ((System.Drawing.Size)(resources.GetObject("mSendTargetsGroup.Size")));
         this.mSendTargetsGroup.TabIndex = ((int)(resources.GetObject("mSendTargetsGroup.TabIndex")));
         this.mSendTargetsGroup.TabStop = false;
         this.mSendTargetsGroup.Text = resources.GetString("mSendTargetsGroup.Text");
         this.mSendTargetsGroup.Visible = ((bool)(resources.GetObject("mSendTargetsGroup.Visible")));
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
         // miScsiServer
         // 
         this.miScsiServer.AccessibleDescription = resources.GetString("miScsiServer.AccessibleDescription");
         this.miScsiServer.AccessibleName = resources.GetString("miScsiServer.AccessibleName");
         this.miScsiServer.Address = 0;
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
         // staticAuthInformation
         // 
         this.staticAuthInformation.AccessibleDescription = resources.GetString("staticAuthInformation.AccessibleDescription");
         this.staticAuthInformation.AccessibleName = resources.GetString("staticAuthInformation.AccessibleName");
         this.staticAuthInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticAuthInformation.Anchor")));
         this.staticAuthInformation.AutoSize = ((bool)(resources.GetObject("staticAuthInformation.AutoSize")));
         this.staticAuthInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticAuthInformation.Dock")));
         this.staticAuthInformation.Enabled = ((bool)(resources.GetObject("staticAuthInformation.Enabled")));
         this.staticAuthInformation.Font = ((System.Drawing.Font)(resources.GetObject("staticAuthInformation.Font")));
         this.staticAuthInformation.Image = ((System.Drawing.Image)(resources.GetObject("staticAuthInformation.Image")));
         this.staticAuthInformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticAuthInformation.ImageAlign")));
         this.staticAuthInformation.ImageIndex = ((int)(resources.GetObject("staticAuthInformation.ImageIndex")));
         this.staticAuthInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticAuthInformation.ImeMode")));
         this.staticAuthInformation.Location = ((System.Drawing.Point)(resources.GetObject("staticAuthInformation.Location")));
         this.staticAuthInformation.Name = "staticAuthInformation";
         this.staticAuthInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticAuthInformation.RightToLeft")));
         this.staticAuthInformation.Size = ((System.Drawing.Size)(resources.GetObject("staticAuthInformation.Size")));
         this.staticAuthInformation.TabIndex = ((int)(resources.GetObject("staticAuthInformation.TabIndex")));
         this.staticAuthInformation.Text = resources.GetString("staticAuthInformation.Text");
         this.staticAuthInformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticAuthInformation.TextAlign")));
         this.staticAuthInformation.Visible = ((bool)(resources.GetObject("staticAuthInformation.Visible")));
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
         this.panelEx1.Controls.Add(this.staticAuthInformation);
         this.panelEx1.Controls.Add(this.mSendTargetsGroup);
         this.panelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEx1.Dock")));
         this.panelEx1.Enabled = ((bool)(resources.GetObject("panelEx1.Enabled")));
         this.panelEx1.Font = ((System.Drawing.Font)(resources.GetObject("panelEx1.Font")));
         this.panelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEx1.ImeMode")));
         this.panelEx1.Location = ((System.Drawing.Point)(resources.GetObject("panelEx1.Location")));
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEx1.RightToLeft")));
         this.panelEx1.Side = (System.Windows.Forms.Border3DSide.All);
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
         // FormEditSendTargets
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
         this.Name = "FormEditSendTargets";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Controls.SetChildIndex(this.panelEx1, 0);
         this.mSendTargetsGroup.ResumeLayout(false);
         this.panelEx1.ResumeLayout(false);
         this.ResumeLayout(false);

      }
#endregion
   }
}
