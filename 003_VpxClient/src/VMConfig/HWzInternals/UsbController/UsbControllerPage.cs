/*
 * Wizard page for the USB controller step; it holds only a group box with a label and offers no
 * input controls. Its title, subtitle and table-of-contents entry are loaded from localized
 * resources when it is constructed. Its summary rows are produced by a UsbControllerSummaryBuilder
 * that reads the page's device builder.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbController
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Windows.Forms.VisualStyles;

   using VpxClient.Common.Localization;
  
   internal class UsbControllerPage : HWzBasePage
   {
      private System.Windows.Forms.Label mLabel1;
      private System.Windows.Forms.GroupBox mGroupBox;

      public UsbControllerPage()
      {
         InitializeComponent();
         LoadStrings();
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e); 

         BindData(); 
      }

      /// <summary>
      /// Left empty because the page has no editable controls to bind.
      /// </summary>
      private void BindData()
      {
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbControllerPage));
         this.mGroupBox = new System.Windows.Forms.GroupBox();
         this.mLabel1 = new System.Windows.Forms.Label();
         this.mGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGroupBox
         // 
         resources.ApplyResources(this.mGroupBox, "mGroupBox");
         this.mGroupBox.Controls.Add(this.mLabel1);
         this.mGroupBox.Name = "mGroupBox";
         this.mGroupBox.TabStop = false;
         // 
         // mLabel1
         // 
         resources.ApplyResources(this.mLabel1, "mLabel1");
         this.mLabel1.Name = "mLabel1";
         // 
         // UsbControllerPage
         // 
         this.Controls.Add(this.mGroupBox);
         resources.ApplyResources(this, "$this");
         this.Name = "UsbControllerPage";
         this.mGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      private void LoadStrings()
      {
         mTitle      = Resource.GetString("HWz.UsbControllerPage.Title");         
         mSubtitle   = Resource.GetString("HWz.UsbControllerPage.SubTitle");
         mTocEntry   = Resource.GetString("HWz.UsbControllerPage.TocEntry");
         // The summary option is left as empty text.
         mSummaryOption = String.Empty;
      }

      public override void AddSummaryItems(ListView list)
      {
         VpxDebug.Assert(null!=list);
         // Without a list, nothing is written; debug builds also assert.
         if (null != list)
         {
            ISummaryWriter writer = new ListViewSummaryWriter(list);

            DeviceSummaryBuilder summaryBuilder = new UsbControllerSummaryBuilder();
            summaryBuilder.AttachSummaryWriter(writer);
            summaryBuilder.AttachDeviceBuilder(GetDeviceBuilder());

            summaryBuilder.BuildDeviceSummary();
         }
      }
   }
}
