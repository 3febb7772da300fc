/*
 * Presents a wizard page for runtime settings (a TCP port, a unique ID and a managed IP address),
 * all backed by an IRuntimeSettings object. AttachSettings must supply that object before the page
 * loads, because OnLoad binds each of the three settings to its control through ControlBinder.
 * ValidateData rejects a managed IP that is filled in but fails the IPAddressEdit check, and
 * otherwise defers to VCBasePage. The designer code lays out the controls from localized resources
 * via ApplyResources.
 */
namespace VpxClient.VCConfig
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClientCommon.WizardFramework;

   internal class VCRuntimePage : VpxClient.VCConfig.VCBasePage
   {
      #region Variables
      /// <summary>
      /// Null until AttachSettings is called; OnLoad reads it without a check.
      /// </summary>
      private IRuntimeSettings mSettings;
      #endregion

      private System.Windows.Forms.Label staticLabelTitle;
      private System.Windows.Forms.GroupBox staticGroupBoxUniqueID;
      private System.Windows.Forms.GroupBox staticGroupBoxPort;
      private System.Windows.Forms.Label staticLabelUniqueID;
      private System.Windows.Forms.TextBox mTextBoxUniqueID;
      private System.Windows.Forms.TextBox mTextBoxPort;
      private System.Windows.Forms.Label staticLabelTcpPort;
      private System.Windows.Forms.Label staticLabelRestart;
      private System.Windows.Forms.GroupBox groupBoxManagedIP;
      private System.Windows.Forms.Label labelManagedIP;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      /// <summary>
      /// IP address entry control whose AddressString is checked in ValidateData.
      /// </summary>
      private EvteTo.CustomControls.IPAddressEdit mManagedIp;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #region Construction/Destruction

      // ************************************************************************

      public VCRuntimePage() : base()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         LoadStrings();

         // Context identifier kept in the field inherited from VCBasePage.
         mPageContextID = 1027;
      }

      // ************************************************************************

      #endregion

      #region Private methods

      // ************************************************************************

      private void LoadStrings()
      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("VCWz.RuntimePage.Title");
         mSubtitle   = VpxClient.Common.Localization.Resource.GetString("VCWz.RuntimePage.SubTitle");
         mTocEntry = VpxClient.Common.Localization.Resource.GetString("VCWz.RuntimePage.TocEntry");
         mSummaryOption = string.Empty;
      }

      // ************************************************************************

      #endregion

      #region Public methods

      // ************************************************************************

      public void AttachSettings(IRuntimeSettings settings)
      {
         VpxDebug.Assert(null != settings);

         mSettings = settings;
      }

      #endregion

      #region Event handlers

      // ************************************************************************

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         ControlBinder.Bind(mSettings.VirtualCenterTcpPort, mTextBoxPort);
         ControlBinder.Bind(mSettings.VirtualCenterUniqueID, mTextBoxUniqueID);
         // Unlike the other two settings, the managed IP is bound to an IPAddressEdit rather than
         // a TextBox.
         ControlBinder.Bind(mSettings.VirtualCenterManagedIp, mManagedIp);
      }

      // ************************************************************************

      public override PageValidationResult ValidateData()
      {
         // An empty AddressString is accepted, and because of the short-circuit, CheckIp only runs
         // when something was entered; a non-empty string that CheckIp rejects fails the page.
         if (mManagedIp.AddressString != String.Empty && !EvteTo.CustomControls.IPAddressEdit.CheckIp(mManagedIp.AddressString))
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("IpError"));
            // Focus returns to the IP control so the user can correct the entry right after
            // dismissing the error.
            mManagedIp.Focus();
            return PageValidationResult.Error;
         }

         // The base class runs its own validation only when the managed IP passes.
         return base.ValidateData();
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
               components.Dispose();
         }
         // Components are released only on explicit disposal; the base call follows in both cases.
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCRuntimePage));
         this.staticLabelTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxUniqueID = new System.Windows.Forms.GroupBox();
         this.label2 = new System.Windows.Forms.Label();
         this.mTextBoxUniqueID = new System.Windows.Forms.TextBox();
         this.staticLabelUniqueID = new System.Windows.Forms.Label();
         this.staticGroupBoxPort = new System.Windows.Forms.GroupBox();
         this.mTextBoxPort = new System.Windows.Forms.TextBox();
         this.staticLabelRestart = new System.Windows.Forms.Label();
         this.staticLabelTcpPort = new System.Windows.Forms.Label();
         this.groupBoxManagedIP = new System.Windows.Forms.GroupBox();
         this.label1 = new System.Windows.Forms.Label();
         this.mManagedIp = new EvteTo.CustomControls.IPAddressEdit();
         this.labelManagedIP = new System.Windows.Forms.Label();
         this.staticGroupBoxUniqueID.SuspendLayout();
         this.staticGroupBoxPort.SuspendLayout();
         this.groupBoxManagedIP.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticLabelTitle
         // 
         resources.ApplyResources(this.staticLabelTitle, "staticLabelTitle");
         this.staticLabelTitle.Name = "staticLabelTitle";
         // 
         // staticGroupBoxUniqueID
         // 
         this.staticGroupBoxUniqueID.Controls.Add(this.label2);
         this.staticGroupBoxUniqueID.Controls.Add(this.mTextBoxUniqueID);
         this.staticGroupBoxUniqueID.Controls.Add(this.staticLabelUniqueID);
         resources.ApplyResources(this.staticGroupBoxUniqueID, "staticGroupBoxUniqueID");
         this.staticGroupBoxUniqueID.Name = "staticGroupBoxUniqueID";
         this.staticGroupBoxUniqueID.TabStop = false;
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // mTextBoxUniqueID
         // 
         resources.ApplyResources(this.mTextBoxUniqueID, "mTextBoxUniqueID");
         this.mTextBoxUniqueID.Name = "mTextBoxUniqueID";
         // 
         // staticLabelUniqueID
         // 
         resources.ApplyResources(this.staticLabelUniqueID, "staticLabelUniqueID");
         this.staticLabelUniqueID.Name = "staticLabelUniqueID";
         // 
         // staticGroupBoxPort
         // 
         this.staticGroupBoxPort.Controls.Add(this.mTextBoxPort);
         this.staticGroupBoxPort.Controls.Add(this.staticLabelRestart);
         this.staticGroupBoxPort.Controls.Add(this.staticLabelTcpPort);
         resources.ApplyResources(this.staticGroupBoxPort, "staticGroupBoxPort");
         this.staticGroupBoxPort.Name = "staticGroupBoxPort";
         this.staticGroupBoxPort.TabStop = false;
         // 
         // mTextBoxPort
         // 
         resources.ApplyResources(this.mTextBoxPort, "mTextBoxPort");
         this.mTextBoxPort.Name = "mTextBoxPort";
         // 
         // staticLabelRestart
         // 
         resources.ApplyResources(this.staticLabelRestart, "staticLabelRestart");
         this.staticLabelRestart.Name = "staticLabelRestart";
         // 
         // staticLabelTcpPort
         // 
         resources.ApplyResources(this.staticLabelTcpPort, "staticLabelTcpPort");
         this.staticLabelTcpPort.Name = "staticLabelTcpPort";
         // 
         // groupBoxManagedIP
         // 
         this.groupBoxManagedIP.Controls.Add(this.label1);
         this.groupBoxManagedIP.Controls.Add(this.mManagedIp);
         this.groupBoxManagedIP.Controls.Add(this.labelManagedIP);
         resources.ApplyResources(this.groupBoxManagedIP, "groupBoxManagedIP");
         this.groupBoxManagedIP.Name = "groupBoxManagedIP";
         this.groupBoxManagedIP.TabStop = false;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mManagedIp
         // 
         this.mManagedIp.Address = ((System.UInt32)(0));
         this.mManagedIp.AddressString = "";
         this.mManagedIp.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.mManagedIp, "mManagedIp");
         this.mManagedIp.Name = "mManagedIp";
         // 
         // labelManagedIP
         // 
         resources.ApplyResources(this.labelManagedIP, "labelManagedIP");
         this.labelManagedIP.Name = "labelManagedIP";
         // 
         // VCRuntimePage
         // 
         this.Controls.Add(this.groupBoxManagedIP);
         this.Controls.Add(this.staticGroupBoxPort);
         this.Controls.Add(this.staticGroupBoxUniqueID);
         this.Controls.Add(this.staticLabelTitle);
         resources.ApplyResources(this, "$this");
         this.Name = "VCRuntimePage";
         this.staticGroupBoxUniqueID.ResumeLayout(false);
         this.staticGroupBoxUniqueID.PerformLayout();
         this.staticGroupBoxPort.ResumeLayout(false);
         this.staticGroupBoxPort.PerformLayout();
         this.groupBoxManagedIP.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
