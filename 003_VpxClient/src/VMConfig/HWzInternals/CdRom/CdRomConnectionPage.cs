/*
 * First CD/DVD page of the add hardware wizard, choosing between a physical drive and an ISO
 * image. OnLoad tags the two radios with backing options, binds them to the builder's backing
 * switch and subscribes to its change event, but only if a builder is attached. Next is enabled
 * only while the backing option is not None, both on activation and on each change, and
 * ValidateData keeps the user on the page otherwise. The summary is built by a CdRomSummaryBuilder
 * that writes into the wizard's list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.CdRom
{
   /// <summary>
   /// First CD/DVD page of the add hardware wizard: what the new drive connects to, a physical
   /// drive or an ISO image. The choice is bound to the builder's backing option, whose change
   /// makes the page manager thread the drive page or the image page next. A backing the host
   /// does not offer is disabled. The page writes the whole drive's summary.
   /// </summary>
   internal class CdRomConnectionPage : CdRomBasePage
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label staticLabelPageTitle;
      private System.Windows.Forms.GroupBox staticGroupBoxConnection;
      private System.Windows.Forms.RadioButton mRadioButtonPhysical;
      private System.Windows.Forms.Label staticLabelPhysical;
      private System.Windows.Forms.RadioButton mRadioButtonIso;
      private System.Windows.Forms.Label staticLabelIso;

      public CdRomConnectionPage()
      {
         InitializeComponent();
         LoadStrings();
         mPageContextID = 1157;
      }

      public CdRomConnectionPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         LoadStrings();
         mPageContextID = 1157;
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("HWz.CdRomConnectionPage.Title");
         mSubtitle = Resource.GetString("HWz.CdRomConnectionPage.SubTitle");
         mTocEntry = Resource.GetString("HWz.CdRomConnectionPage.TocEntry");
         // Left empty; the page gives its summary through AddSummaryItems.
         mSummaryOption = string.Empty;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // The tags carry the backing option each radio stands for and are set before the binding.
         mRadioButtonPhysical.Tag = VirtualCdRomBuilder.BackingOptions.DiskDrive;
         mRadioButtonIso.Tag = VirtualCdRomBuilder.BackingOptions.FileImage;
         // The page list is built before the builder is attached, so the binding waits for it.
         if (null != CdRom)
         {
            GuiMediator.Bind(CdRom.BackingOptionSwitch, mRadioButtonPhysical, mRadioButtonIso);
            CdRom.BackingOptionChanged += new EventHandler(OnBackingOptionChanged);
         }
      }

      public override void OnActivate()
      {
         // Next stays disabled without a builder or while no backing is chosen.
         EnableNextPageButton(null != CdRom && VirtualCdRomBuilder.BackingOptions.None != CdRom.BackingOption);
         base.OnActivate();
      }

      public override PageValidationResult ValidateData()
      {
         if (null == CdRom || VirtualCdRomBuilder.BackingOptions.None == CdRom.BackingOption)
         {
            // Stay keeps the wizard on this page.
            return PageValidationResult.Stay;
         }
         return PageValidationResult.Valid;
      }

      /// <summary>The summary covers the whole drive, not just this page.</summary>
      public override void AddSummaryItems(ListView list)
      {
         if (null != CdRom)
         {
            // The builder and writer must both be attached before BuildDeviceSummary runs.
            IDeviceSummaryBuilder summaryBuilder = new CdRomSummaryBuilder();
            summaryBuilder.AttachDeviceBuilder(CdRom);
            summaryBuilder.AttachSummaryWriter(new ListViewSummaryWriter(list));
            summaryBuilder.BuildDeviceSummary();
         }
      }

      private void OnBackingOptionChanged(object sender, EventArgs e)
      {
         // No null check is needed, since this handler is only subscribed when CdRom was set.
         EnableNextPageButton(VirtualCdRomBuilder.BackingOptions.None != CdRom.BackingOption);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         this.staticLabelPageTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxConnection = new System.Windows.Forms.GroupBox();
         this.mRadioButtonPhysical = new System.Windows.Forms.RadioButton();
         this.staticLabelPhysical = new System.Windows.Forms.Label();
         this.mRadioButtonIso = new System.Windows.Forms.RadioButton();
         this.staticLabelIso = new System.Windows.Forms.Label();
         this.staticGroupBoxConnection.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticLabelPageTitle
         // 
         this.staticLabelPageTitle.Location = new System.Drawing.Point(8, 8);
         this.staticLabelPageTitle.Name = "staticLabelPageTitle";
         this.staticLabelPageTitle.Size = new System.Drawing.Size(440, 20);
         this.staticLabelPageTitle.Text = Resource.GetString("HWz.CdRomConnectionPage.Prompt");
         // 
         // staticGroupBoxConnection
         // 
         this.staticGroupBoxConnection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxConnection.Controls.Add(this.mRadioButtonPhysical);
         this.staticGroupBoxConnection.Controls.Add(this.staticLabelPhysical);
         this.staticGroupBoxConnection.Controls.Add(this.mRadioButtonIso);
         this.staticGroupBoxConnection.Controls.Add(this.staticLabelIso);
         this.staticGroupBoxConnection.Location = new System.Drawing.Point(8, 32);
         this.staticGroupBoxConnection.Name = "staticGroupBoxConnection";
         this.staticGroupBoxConnection.Size = new System.Drawing.Size(440, 140);
         this.staticGroupBoxConnection.TabStop = false;
         this.staticGroupBoxConnection.Text = Resource.GetString("HWz.CdRomConnectionPage.Connection");
         // 
         // mRadioButtonPhysical
         // 
         this.mRadioButtonPhysical.Location = new System.Drawing.Point(12, 20);
         this.mRadioButtonPhysical.Name = "mRadioButtonPhysical";
         this.mRadioButtonPhysical.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonPhysical.Text = Resource.GetString("HWz.CdRomConnectionPage.UsePhysical");
         // 
         // staticLabelPhysical
         // 
         this.staticLabelPhysical.Location = new System.Drawing.Point(30, 42);
         this.staticLabelPhysical.Name = "staticLabelPhysical";
         this.staticLabelPhysical.Size = new System.Drawing.Size(398, 30);
         this.staticLabelPhysical.Text = Resource.GetString("HWz.CdRomConnectionPage.UsePhysicalNote");
         // 
         // mRadioButtonIso
         // 
         this.mRadioButtonIso.Location = new System.Drawing.Point(12, 78);
         this.mRadioButtonIso.Name = "mRadioButtonIso";
         this.mRadioButtonIso.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonIso.Text = Resource.GetString("HWz.CdRomConnectionPage.UseIso");
         // 
         // staticLabelIso
         // 
         this.staticLabelIso.Location = new System.Drawing.Point(30, 100);
         this.staticLabelIso.Name = "staticLabelIso";
         this.staticLabelIso.Size = new System.Drawing.Size(398, 30);
         this.staticLabelIso.Text = Resource.GetString("HWz.CdRomConnectionPage.UseIsoNote");
         // 
         // CdRomConnectionPage
         // 
         this.Controls.Add(this.staticGroupBoxConnection);
         this.Controls.Add(this.staticLabelPageTitle);
         this.Name = "CdRomConnectionPage";
         this.Size = new System.Drawing.Size(460, 300);
         this.staticGroupBoxConnection.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
