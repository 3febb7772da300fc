/*
 * A wizard page for the Windows product ID and an optional server license mode. OnActivate reads
 * the Sysprep identity from the wizard's spec: a null LicenseFilePrintData unchecks the include
 * box and hides the license controls, otherwise it selects per-server or per-seat. ValidateData
 * requires a max-connections value in per-server mode, then writes the product ID and either
 * rebuilds LicenseFilePrintData or sets it to null. AddSummaryItems builds its rows from the
 * controls, not from the spec. Event handlers keep the license controls' visibility and the
 * max-connections box's enabled state in step with the checkbox and radio buttons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vmomi.Vm.Customization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;


namespace VpxClient.ImageCustomization
{
/// <summary>
/// Summary description for WzCustomizeProductLicense.
/// </summary>
public class WzCustomizeProductLicense : TocWzPage
{
   private System.Windows.Forms.Label headerlabel;
   private System.Windows.Forms.Label label1;
   private System.Windows.Forms.TextBox mTxtProductId;

   // THe bottom half of the page is for server license setting.
   private System.Windows.Forms.RadioButton mRadioPerServer;
   private System.Windows.Forms.RadioButton mRadioPerSeat;
   private System.Windows.Forms.Label mLabelServerLicenseMode;
   private Label mLabelMaxConnections;
   private CheckBox mIncludeServerLicense;
   /// <summary>
   /// Configured in InitializeComponent with Min 5, Max 9999 and a default of 5; enabled only while
   /// per-server is selected.
   /// </summary>
   private NumericTextBox mTxtMaxConnections;

   private System.ComponentModel.Container components = null;


   public WzCustomizeProductLicense(TocWizard wizard) : base(wizard)
   {
      InitializeComponent();

      mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Title");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.SubTitle");	
      mTocEntry = mTitle;
      mPageContextID = 1113;

      // attach a validator event handler for the numbertextbox
      mTxtMaxConnections.OnInputCompleted +=
         new OnInputCompleted(this.OnMaxConnectionsEntered);
   }

   /// <summary>
   /// Reports bad numeric input only when the box is visible, so a hidden license section raises no
   /// dialog; the message is filled with the box's Min and Max (5 and 9999 as configured), and
   /// focus is then returned to the box.
   /// </summary>
   private void OnMaxConnectionsEntered(Control inputCtrl, InputCorrectness validity) {
      if (validity != InputCorrectness.OK && inputCtrl.Visible) {
         if (inputCtrl is NumericTextBox) {
            NumericTextBox numCtrl = (NumericTextBox) inputCtrl;
            string msg = String.Format(
               VpxClient.Common.Localization.Resource.GetString(
               "ImageCustomization.WzCustomizeProductLicense.InvalidMaxConnections"),
               numCtrl.Min, 
               numCtrl.Max);

            Dialogs.ShowError(msg, mTitle);
            inputCtrl.Focus();
         }
      }
   }

   #region TocWzPage overrides

   public override void OnActivate() {
      mTxtProductId.Focus();

      WzCustomize wzCust = (WzCustomize) mWizard;   
      GuestOSType type = wzCust.GuestOS;
      
      try {
        // In debug builds this asserts that a Linux guest never reaches this page, since the
        // identity is cast to Sysprep next.
        VpxDebug.Assert(type != GuestOSType.Linux);
        Sysprep sysPrep = (Sysprep) wzCust.SpecData.Identity;
        mTxtProductId.Text = sysPrep.UserData.ProductId;

        LicenseFilePrintData licenseData =
             sysPrep.LicenseFilePrintData;

        // Visibility is set here as well as by the checkbox handler, because setting Checked to a
        // value it already holds raises no CheckedChanged event.
        if (licenseData == null) {
           mRadioPerSeat.Visible = false;
           mRadioPerServer.Visible = false;
           mTxtMaxConnections.Visible = false;
           mLabelServerLicenseMode.Visible = false;
           mLabelMaxConnections.Visible = false;
           mIncludeServerLicense.Checked = false;
        }
        else {
           mRadioPerSeat.Visible = true;
           mRadioPerServer.Visible = true;
           mTxtMaxConnections.Visible = true;
           mLabelServerLicenseMode.Visible = true;
           mLabelMaxConnections.Visible = true;
           mIncludeServerLicense.Checked = true;

           // Checking per-server fires its CheckedChanged handler, which enables the
           // max-connections box. When AutoUsers is null the box keeps its previous text.
           if (licenseData.AutoMode_ == LicenseFilePrintData.AutoMode.perServer) {
              mRadioPerServer.Checked = true;
              if (licenseData != null && licenseData.AutoUsers != null) {
                 mTxtMaxConnections.Text = licenseData.AutoUsers.ToString();
              }
           }
           else {
              mRadioPerSeat.Checked = true;
           }
        }
      }
      catch(Exception e)
      {
        // The exception is consumed before the dialog, and controls keep whatever was set before
        // the failure.
        VpxClient.Common.Util.Helper.ConsumeException(e);
        Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
      }
   }

   /// <summary>
   /// The emptiness check trims first, so a box holding only spaces counts as empty, and returning
   /// NOT_OK here leaves the spec untouched.
   /// </summary>
   public override PageValidationResult ValidateData() {
      // A valid value must be entered for max connections, if the user has selected
      // per_server mode
      if (mRadioPerServer.Checked && mTxtMaxConnections.Text.Trim() == "") {
         Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.EnterMaxConn"), mTitle);
         return PageValidationResult.NOT_OK;
      }

      WzCustomize wzCust = (WzCustomize) mWizard;
      Sysprep sysPrep = (Sysprep) wzCust.SpecData.Identity;
      sysPrep.UserData.ProductId = mTxtProductId.Text;

      if (mIncludeServerLicense.Checked) {
         // A fresh object replaces any existing one on each pass, so no earlier license field is
         // carried over.
         sysPrep.LicenseFilePrintData = new LicenseFilePrintData();

         if (mRadioPerServer.Checked) {
            // The numeric box's text is parsed with Convert.ToInt32, so "12" is stored as 12.
            sysPrep.LicenseFilePrintData.AutoMode_ = LicenseFilePrintData.AutoMode.perServer;
            // Save the number in the Text box Maxconnections
            sysPrep.LicenseFilePrintData.AutoUsers =
                  Convert.ToInt32(this.mTxtMaxConnections.Text);
         }
         else {
            // We assume that perSeat is selected if perServer is not.
            Debug.Assert(mRadioPerSeat.Checked == true);
            sysPrep.LicenseFilePrintData.AutoMode_ =
                  LicenseFilePrintData.AutoMode.perSeat;
         }
      }
      else {
         // Clearing the data here makes the next OnActivate treat the license section as excluded.
         sysPrep.LicenseFilePrintData = null;
      }

      return PageValidationResult.OK;
   }

   #endregion

   /// <summary>
   /// Adds up to three rows: the product ID if non-empty, the license mode if the section is
   /// included, and max connections only for per-server.
   /// </summary>
   public override void AddSummaryItems(ListView list) {
      ListViewItem item; 
      if (mTxtProductId.Text.Length > 0) {
         item = new ListViewItem(
            VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Summary1"));                        
         item.SubItems.Add(mTxtProductId.Text);
         list.Items.Add(item);
      }
      if (mIncludeServerLicense.Checked) {
         item = new ListViewItem(
            VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Summary2"));
         if (mRadioPerServer.Checked) {
            item.SubItems.Add(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Summary3"));
         }
         else {
            item.SubItems.Add(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Summary4"));
         }
         list.Items.Add(item);

         // Show the max connections value if perServer is selected
         if (mRadioPerServer.Checked) {
            item = new ListViewItem(
               VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeProductLicense.Summary5"));                           
            item.SubItems.Add(mTxtMaxConnections.Text);
            list.Items.Add(item);
         }
      }
   }

   protected override void Dispose( bool disposing )
   {
      if(disposing && components != null)
      {
         components.Dispose();
      }
      base.Dispose( disposing );
   }

   #region Component Designer generated code
   /// <summary>
   /// Per-seat starts checked, and three handlers are attached here: product-ID trimming,
   /// per-server toggling and the include-license checkbox.
   /// </summary>
   private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeProductLicense));
      this.headerlabel = new System.Windows.Forms.Label();
      this.mTxtProductId = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.mLabelServerLicenseMode = new System.Windows.Forms.Label();
      this.mRadioPerSeat = new System.Windows.Forms.RadioButton();
      this.mRadioPerServer = new System.Windows.Forms.RadioButton();
      this.mLabelMaxConnections = new System.Windows.Forms.Label();
      this.mIncludeServerLicense = new System.Windows.Forms.CheckBox();
      this.mTxtMaxConnections = new EvteTo.CustomControls.NumericTextBox();
      this.SuspendLayout();
      // 
      // headerlabel
      // 
      resources.ApplyResources(this.headerlabel, "headerlabel");
      this.headerlabel.Name = "headerlabel";
      // 
      // mTxtProductId
      // 
      resources.ApplyResources(this.mTxtProductId, "mTxtProductId");
      this.mTxtProductId.Name = "mTxtProductId";
      this.mTxtProductId.Leave += new System.EventHandler(this.mTxtProductId_Leave);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mLabelServerLicenseMode
      // 
      resources.ApplyResources(this.mLabelServerLicenseMode, "mLabelServerLicenseMode");
      this.mLabelServerLicenseMode.Name = "mLabelServerLicenseMode";
      // 
      // mRadioPerSeat
      // 
      this.mRadioPerSeat.Checked = true;
      resources.ApplyResources(this.mRadioPerSeat, "mRadioPerSeat");
      this.mRadioPerSeat.Name = "mRadioPerSeat";
      this.mRadioPerSeat.TabStop = true;
      // 
      // mRadioPerServer
      // 
      resources.ApplyResources(this.mRadioPerServer, "mRadioPerServer");
      this.mRadioPerServer.Name = "mRadioPerServer";
      this.mRadioPerServer.CheckedChanged += new System.EventHandler(this.mRadioPerServer_CheckedChanged);
      // 
      // mLabelMaxConnections
      // 
      resources.ApplyResources(this.mLabelMaxConnections, "mLabelMaxConnections");
      this.mLabelMaxConnections.Name = "mLabelMaxConnections";
      // 
      // mIncludeServerLicense
      // 
      resources.ApplyResources(this.mIncludeServerLicense, "mIncludeServerLicense");
      this.mIncludeServerLicense.Name = "mIncludeServerLicense";
      this.mIncludeServerLicense.CheckedChanged += new System.EventHandler(this.mIncludeServerLicense_CheckedChanged);
      // 
      // mTxtMaxConnections
      // 
      this.mTxtMaxConnections.Default = 5;
      resources.ApplyResources(this.mTxtMaxConnections, "mTxtMaxConnections");
      this.mTxtMaxConnections.Max = 9999;
      this.mTxtMaxConnections.Min = 5;
      this.mTxtMaxConnections.Name = "mTxtMaxConnections";
      this.mTxtMaxConnections.Value = 5;
      // 
      // WzCustomizeProductLicense
      // 
      this.Controls.Add(mTxtMaxConnections);
      this.Controls.Add(mIncludeServerLicense);
      this.Controls.Add(mLabelMaxConnections);
      this.Controls.Add(mRadioPerSeat);
      this.Controls.Add(mRadioPerServer);
      this.Controls.Add(mLabelServerLicenseMode);
      this.Controls.Add(headerlabel);
      this.Controls.Add(mTxtProductId);
      this.Controls.Add(label1);
      this.Name = "WzCustomizeProductLicense";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
      this.PerformLayout();

   }
   #endregion

   private void mRadioPerServer_CheckedChanged(object sender, EventArgs e)
   {
      // Selecting per-seat unchecks per-server and fires this handler, which disables the box.
      this.mTxtMaxConnections.Enabled = this.mRadioPerServer.Checked;
   }

   /// <summary>
   /// Keeps all five license controls' visibility equal to the include checkbox.
   /// </summary>
   private void mIncludeServerLicense_CheckedChanged(object sender, EventArgs e)
   {
      mRadioPerSeat.Visible = mIncludeServerLicense.Checked;
      mRadioPerServer.Visible = mIncludeServerLicense.Checked;
      mTxtMaxConnections.Visible = mIncludeServerLicense.Checked;
      mLabelServerLicenseMode.Visible = mIncludeServerLicense.Checked;
      mLabelMaxConnections.Visible = mIncludeServerLicense.Checked;
   }
   private void mTxtProductId_Leave(object sender, EventArgs e)
   {
      // Once focus has left the box, ValidateData and AddSummaryItems see the product ID without
      // surrounding whitespace.
      mTxtProductId.Text = mTxtProductId.Text.Trim();
   }
}
}
