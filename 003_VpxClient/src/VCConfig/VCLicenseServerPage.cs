/*
 * A wizard page for choosing how licensing is served: an evaluation checkbox, a choice between a
 * local license server and a remote one with an optional port, a host-settings checkbox and an
 * edition list, all bound to an ILicenseServerSettings object. AttachSettings must run before the
 * page loads, since OnLoad reads the settings at once and binds every control to them. Checking
 * evaluation disables the other licensing controls, and ToggleEvaluationControls keeps the host
 * checkbox in step with a value saved at load time. On validation, a remote server string is
 * accepted either as "port@host" or as "host:port", with the port optional.
 */
using System;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Licensing;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;

namespace VpxClient.VCConfig
{
   internal class VCLicenseServerPage : VCBasePage
   {
      private System.Windows.Forms.GroupBox staticGroupBox;
      private System.Windows.Forms.RadioButton mRadioButtonEnableLicense;
      private System.Windows.Forms.RadioButton mRadioButtonUseServer;
      private System.Windows.Forms.CheckBox mCheckBoxHostSettings;
      private System.Windows.Forms.TextBox mTextBoxRemoteServer;
      private System.Windows.Forms.Label mLabelDisabled;
      private System.Windows.Forms.Label labelNoLicensePermissions;
      private System.Windows.Forms.Label staticVCEdition;
      private System.Windows.Forms.ComboBox mComboVCEdition;
      private System.Windows.Forms.CheckBox mUseEvaluation;
      private System.ComponentModel.IContainer components;

      //last known setting of host-settings checkbox, before it flipped as a result of evaluation checkbox
      bool mDefaultMatchHostToVc;

      ILicenseServerSettings mSettings;

      public VCLicenseServerPage()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         LoadStrings();

         mUseEvaluation.Click += new EventHandler(mUseEvaluation_Click);

         mPageContextID = 1025;
      }

      /// <summary>
      /// Runs after the click has already flipped Checked, so an unchecked box here means the user
      /// is leaving evaluation.
      /// </summary>
      void mUseEvaluation_Click(object sender, EventArgs e)
      {
         if (!mUseEvaluation.Checked)
         {
            Vmomi.LicenseManager.EvaluationLicense source = VpxClient.Common.Globals.Vmomi.ServiceContent.LicenseManager.GetSource() as Vmomi.LicenseManager.EvaluationLicense;

            if (null != source)
            {
               // If the current license source is an evaluation license and ShowEvalExit returns
               // false, the box is re-checked, which cancels the uncheck; the controls are then
               // toggled either way.
               if (false == VpxClient.Licensing.Util.ShowEvalExit(false, source))
               {
                  mUseEvaluation.Checked = true;
               }
            }
         }

         ToggleEvaluationControls();
      }

      public void AttachSettings(ILicenseServerSettings settings)
      {
         VpxDebug.Assert(null != settings);

         mSettings = settings;
      }

      /// <summary>
      /// With evaluation on, every licensing control is disabled and the host checkbox is cleared;
      /// otherwise the remote text box is enabled only while the use-server radio is checked.
      /// </summary>
      private void ToggleEvaluationControls()
      {
         bool evalSelected = mUseEvaluation.Checked;

         mRadioButtonEnableLicense.Enabled = false == evalSelected;
         mRadioButtonUseServer.Enabled = false == evalSelected;
         mTextBoxRemoteServer.Enabled = false == evalSelected && mRadioButtonUseServer.Checked;
         mCheckBoxHostSettings.Enabled = false == evalSelected;
         staticVCEdition.Enabled = false == evalSelected;
         mComboVCEdition.Enabled = false == evalSelected;

         if (mUseEvaluation.Checked)
         {
            mCheckBoxHostSettings.Checked = false;
         }
         else
         {
            mCheckBoxHostSettings.Checked = mDefaultMatchHostToVc;
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // The whole page is disabled when the settings report no support or no permission, and
         // the matching label explains why.
         this.Enabled = !mSettings.NotSupported && !mSettings.NoPermission;

         mLabelDisabled.Visible = mSettings.NotSupported;

         labelNoLicensePermissions.Visible = mSettings.NoPermission;

         VpxDebug.Assert(null != mSettings);

         ControlBinder.Bind(mSettings.LocalServerBoolSwitch, mRadioButtonEnableLicense, mRadioButtonUseServer);
         ControlBinder.Bind(mSettings.OverrideHostBoolSwitch, mCheckBoxHostSettings);
         ControlBinder.Bind(mSettings.UseEvaluation, mUseEvaluation);
         ControlBinder.Bind(mSettings.RemoteHostString, mTextBoxRemoteServer);
         ControlBinder.Bind(mSettings.VCLicenseEdition, mComboVCEdition);
         // Set after binding so the text box follows the radio state the binding just applied.
         mTextBoxRemoteServer.Enabled = mRadioButtonUseServer.Checked;

         // Snapshot taken before ToggleEvaluationControls, because that call clears the checkbox
         // when evaluation is on and a later read would capture false.
         mDefaultMatchHostToVc = mSettings.OverrideHostBoolSwitch.State;
         ToggleEvaluationControls();

         this.Validating += new System.ComponentModel.CancelEventHandler(VCLicenseServerPage_Validating);
      }

      public override PageValidationResult ValidateData()
      {
         // If the connection string fails, the page returns Invalid and the base validation is
         // skipped.
         if(false == this.DoValidateConnectionString())
         {
            return PageValidationResult.Invalid;
         }

         return base.ValidateData();
      }

      /// <summary>
      /// The remote string is checked only when evaluation is off and the local server is not
      /// chosen; an ApplicationException from ParseConnectionString is not caught here and reaches
      /// the caller.
      /// </summary>
      private bool DoValidateConnectionString()
      {
         mTextBoxRemoteServer.Text = mTextBoxRemoteServer.Text.Trim();

         if (false == mSettings.UseEvaluation.State &&
             false == mSettings.LocalServerBoolSwitch.State &&
             false == ValidateConnectionString(mSettings.RemoteHostString.Text))
         {
            Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("VCConfig.VCLicenseServerPage.LicenseServer"), mTitle);
            return false;
         }

         return true;
      }

      private void LoadStrings()
      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("VCWz.LicenseServerPage.Title");
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("VCWz.LicenseServerPage.SubTitle");
         mTocEntry = VpxClient.Common.Localization.Resource.GetString("VCWz.LicenseServerPage.TocEntry");
         mSummaryOption = string.Empty;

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

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCLicenseServerPage));
         this.staticGroupBox = new System.Windows.Forms.GroupBox();
         this.mUseEvaluation = new System.Windows.Forms.CheckBox();
         this.mComboVCEdition = new System.Windows.Forms.ComboBox();
         this.staticVCEdition = new System.Windows.Forms.Label();
         this.labelNoLicensePermissions = new System.Windows.Forms.Label();
         this.mTextBoxRemoteServer = new System.Windows.Forms.TextBox();
         this.mCheckBoxHostSettings = new System.Windows.Forms.CheckBox();
         this.mRadioButtonUseServer = new System.Windows.Forms.RadioButton();
         this.mRadioButtonEnableLicense = new System.Windows.Forms.RadioButton();
         this.mLabelDisabled = new System.Windows.Forms.Label();
         this.staticGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBox
         // 
         this.staticGroupBox.Controls.Add(this.mUseEvaluation);
         this.staticGroupBox.Controls.Add(this.mComboVCEdition);
         this.staticGroupBox.Controls.Add(this.staticVCEdition);
         this.staticGroupBox.Controls.Add(this.labelNoLicensePermissions);
         this.staticGroupBox.Controls.Add(this.mTextBoxRemoteServer);
         this.staticGroupBox.Controls.Add(this.mCheckBoxHostSettings);
         this.staticGroupBox.Controls.Add(this.mRadioButtonUseServer);
         this.staticGroupBox.Controls.Add(this.mRadioButtonEnableLicense);
         this.staticGroupBox.Controls.Add(this.mLabelDisabled);
         resources.ApplyResources(this.staticGroupBox, "staticGroupBox");
         this.staticGroupBox.Name = "staticGroupBox";
         this.staticGroupBox.TabStop = false;
         // 
         // mUseEvaluation
         // 
         resources.ApplyResources(this.mUseEvaluation, "mUseEvaluation");
         this.mUseEvaluation.Name = "mUseEvaluation";
         this.mUseEvaluation.UseVisualStyleBackColor = true;
         // 
         // mComboVCEdition
         // 
         this.mComboVCEdition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mComboVCEdition.FormattingEnabled = true;
         this.mComboVCEdition.Items.AddRange(new object[] {
            resources.GetString("mComboVCEdition.Items"),
            resources.GetString("mComboVCEdition.Items1")});
         resources.ApplyResources(this.mComboVCEdition, "mComboVCEdition");
         this.mComboVCEdition.Name = "mComboVCEdition";
         // 
         // staticVCEdition
         // 
         resources.ApplyResources(this.staticVCEdition, "staticVCEdition");
         this.staticVCEdition.Name = "staticVCEdition";
         // 
         // labelNoLicensePermissions
         // 
         resources.ApplyResources(this.labelNoLicensePermissions, "labelNoLicensePermissions");
         this.labelNoLicensePermissions.Name = "labelNoLicensePermissions";
         // 
         // mTextBoxRemoteServer
         // 
         resources.ApplyResources(this.mTextBoxRemoteServer, "mTextBoxRemoteServer");
         this.mTextBoxRemoteServer.Name = "mTextBoxRemoteServer";
         this.mTextBoxRemoteServer.Validating += new System.ComponentModel.CancelEventHandler(this.mTextBoxRemoteServer_Validating);
         // 
         // mCheckBoxHostSettings
         // 
         resources.ApplyResources(this.mCheckBoxHostSettings, "mCheckBoxHostSettings");
         this.mCheckBoxHostSettings.Name = "mCheckBoxHostSettings";
         // 
         // mRadioButtonUseServer
         // 
         resources.ApplyResources(this.mRadioButtonUseServer, "mRadioButtonUseServer");
         this.mRadioButtonUseServer.Name = "mRadioButtonUseServer";
         this.mRadioButtonUseServer.CheckedChanged += new System.EventHandler(this.mRadioButtonUseServer_CheckedChanged);
         // 
         // mRadioButtonEnableLicense
         // 
         resources.ApplyResources(this.mRadioButtonEnableLicense, "mRadioButtonEnableLicense");
         this.mRadioButtonEnableLicense.Name = "mRadioButtonEnableLicense";
         this.mRadioButtonEnableLicense.CheckedChanged += new System.EventHandler(this.mRadioButtonUseServer_CheckedChanged);
         // 
         // mLabelDisabled
         // 
         resources.ApplyResources(this.mLabelDisabled, "mLabelDisabled");
         this.mLabelDisabled.Name = "mLabelDisabled";
         // 
         // VCLicenseServerPage
         // 
         this.Controls.Add(this.staticGroupBox);
         resources.ApplyResources(this, "$this");
         this.Name = "VCLicenseServerPage";
         this.staticGroupBox.ResumeLayout(false);
         this.staticGroupBox.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Both radio buttons share this handler, so switching the selection fires it for each
      /// button.
      /// </summary>
      private void mRadioButtonUseServer_CheckedChanged(object sender, EventArgs e)
      {
         this.SetEnabledLicensedControls();
      }

      /// <summary>
      /// Unlike ToggleEvaluationControls, this looks only at the radio and ignores the evaluation
      /// box.
      /// </summary>
      private void SetEnabledLicensedControls()
      {
         mTextBoxRemoteServer.Enabled = mRadioButtonUseServer.Checked;
      }

      /// <summary>
      /// "srv:902" gives host "srv" and port "902", and both are checked; "srv" alone gives an
      /// empty port, so only the host is checked; an empty string gives an empty host and returns
      /// false.
      /// </summary>
      private bool ValidateConnectionString(string server)
      {
         string host = string.Empty;
         string port = string.Empty;

         this.ParseConnectionString(server, out host, out port);

         if (string.Empty == host)
         {
            return false;
         }

         if (false == this.IsHostStringValid(host))
         {
            return false;
         }

         if (string.Empty != port)
         {
            if (false == this.IsPortStringValid(port))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Only the first '@' or ':' is used: "902@srv" gives port "902" and host "srv", and "h:1:2"
      /// gives host "h" and port "1:2", which the port check then rejects. A string holding both
      /// separators throws, and so does "srv:" because its port is empty.
      /// </summary>
      private void ParseConnectionString(string server, out string host, out string port)
      {
         host = string.Empty;
         port = string.Empty;
         int atLocation = server.IndexOf('@');
         int colonLocation = server.IndexOf(':');

         if (-1 != atLocation && -1 != colonLocation)
         {
            throw new ApplicationException("Use either '@' or ':' to separate optional port");
         }

         if (-1 == atLocation && -1 == colonLocation)
         {
            host = server;
            port = string.Empty;
            return;
         }

         if (-1 != atLocation)
         {
            port = server.Substring(0, atLocation);
            host = server.Substring(atLocation + 1);
         }
         else if (-1 != colonLocation)
         {
            host = server.Substring(0, colonLocation);
            port = server.Substring(colonLocation + 1);
         }

         if (string.Empty == host || string.Empty == port)
         {
            throw new ApplicationException("Empty host or port string");
         }
      }

      private bool IsHostStringValid(string host)
      {
         HostNameValidater hostvalidate = new HostNameValidater(host);

         return hostvalidate.IsValidNoConnect();
      }

      /// <summary>
      /// This accepts anything UInt16.Parse accepts, so the range is 0 to 65535: "65536" overflows
      /// and "abc" fails to parse, and both return false.
      /// </summary>
      private bool IsPortStringValid(string hostString)
      {
         try
         {
            UInt16 x = System.UInt16.Parse(hostString);
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }

      private void VCLicenseServerPage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {

      }

      private void mTextBoxRemoteServer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {

      }

   }
}
