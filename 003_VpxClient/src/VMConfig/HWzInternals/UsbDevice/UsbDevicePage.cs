/*
 * Wizard page where the user picks a host USB device. On load it binds the
 * UserControlUsbDeviceList to the builder's UsbDeviceList and subscribes to that list's
 * SelectionChanged, so every change re-evaluates the Next button. Next is enabled only when the
 * selected device has a null Summary, which the list control shows as available. Summary rows come
 * from a UsbDeviceSummaryBuilder over the same builder.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbDevice
{
   using System;
   using System.Resources;
   using System.ComponentModel;
   using System.Windows.Forms;

   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.ControlBinding;
   using VpxClient.Common.Localization;
   using Vmomi.Vm;

   internal class UsbDevicePage : HWzBasePage
   {
      private System.Windows.Forms.Label mStaticInstructions;
      private UserControlUsbDeviceList mUserControlUsbDeviceList;

      public UsbDevicePage()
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
      /// Null when the wizard's device builder is not a UsbDeviceBuilder; every caller checks for
      /// that.
      /// </summary>
      private UsbDeviceBuilder UsbDeviceBuilder
      {
         get
         {
            return GetDeviceBuilder() as UsbDeviceBuilder;
         }
      }

      private void BindData()
      {
         // The builder must already be initialized. Initialize replaces UsbDeviceList, so a
         // handler attached to the earlier list would never be raised.
         if ( (null!=UsbDeviceBuilder) && (null!=UsbDeviceBuilder.UsbDeviceList))
         {
            UsbDeviceBuilder.UsbDeviceList.SelectionChanged +=
               new EventHandler(UsbDeviceList_SelectionChanged);
            mUserControlUsbDeviceList.Bind(UsbDeviceBuilder.UsbDeviceList);
         }

         // Runs even without a builder, which leaves Next disabled.
         UpdateButtonNext();
      }

      private void UpdateButtonNext()
      {
         // Next is disabled first, so every path that finds no available selection leaves it off.
         // For example, with no selection, or with a device whose Summary is set (listed under a
         // config name), Next stays disabled.
         EnableNextPageButton(false);

         if ( (null!=UsbDeviceBuilder) && (null!=UsbDeviceBuilder.UsbDeviceList) )
         {
            UsbInfo info = UsbDeviceBuilder.UsbDeviceList.SelectedItem as UsbInfo;
            if ( (null!=info) && (null==info.Summary) )
            {
               EnableNextPageButton(true);
            }
         }
      }

      private void UsbDeviceList_SelectionChanged(object sender, EventArgs e)
      {
         UpdateButtonNext();
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbDevicePage));
         this.mUserControlUsbDeviceList = new VpxClient.VMConfig.HWzInternals.UsbDevice.UserControlUsbDeviceList();
         this.mStaticInstructions = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mUserControlUsbDeviceList
         // 
         resources.ApplyResources(this.mUserControlUsbDeviceList, "mUserControlUsbDeviceList");
         this.mUserControlUsbDeviceList.Name = "mUserControlUsbDeviceList";
         // 
         // mStaticInstructions
         // 
         resources.ApplyResources(this.mStaticInstructions, "mStaticInstructions");
         this.mStaticInstructions.Name = "mStaticInstructions";
         // 
         // UsbDevicePage
         // 
         this.Controls.Add(this.mStaticInstructions);
         this.Controls.Add(this.mUserControlUsbDeviceList);
         resources.ApplyResources(this, "$this");
         this.Name = "UsbDevicePage";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private void LoadStrings()
      {
         mTitle      = Resource.GetString("UsbDevice.UsbDevicePage.SelectUSBdevice");         
         mSubtitle   = Resource.GetString("UsbDevice.UsbDevicePage.WhichUSBdevicetouse");
         mTocEntry   = Resource.GetString("UsbDevice.UsbDevicePage.USBdevice");
         mSummaryOption = String.Empty;
      }

      /// <summary>
      /// Uses a new writer and summary builder on each call; the list must be non-null for anything
      /// to be added.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
         VpxDebug.Assert(null!=list);
         if (null != list)
         {
            ISummaryWriter writer = new ListViewSummaryWriter(list);

            DeviceSummaryBuilder summaryBuilder = new UsbDeviceSummaryBuilder();
            summaryBuilder.AttachSummaryWriter(writer);
            summaryBuilder.AttachDeviceBuilder(GetDeviceBuilder());

            summaryBuilder.BuildDeviceSummary();
         }
      }
   }
}
