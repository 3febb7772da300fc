/*
 * A wizard page that lets the user choose how a new floppy drive is backed and whether it connects
 * at power on, keeping those choices in the floppy builder it reaches through GetDeviceBuilder.
 * OnLoad binds the radio buttons, the host drive list and the check box to the builder, and
 * listens for the builder's backing changes. EnableItems then runs after every backing change,
 * every edit of the file name and every activation, so the controls and the Next button follow the
 * current choice. When the user moves on, ValidateData and AddSummaryItems read the builder again.
 * A small page manager gives the single page as both the page list and the page thread.
 */
namespace VpxClient.VMConfig.HWzInternals.FloppyDisk
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClient.Common.Localization;
   using VpxClientCommon.Util;
   using VpxClientCommon.WizardFramework;

   /// <summary>
   /// The floppy drive page of the add hardware wizard: what backs the drive (a drive of the
   /// client, a drive of the host, an existing image or a new image) and whether it connects at
   /// power on. The choices are bound to the floppy builder; an image needs a file name before
   /// the user may go on. The page writes the drive's summary.
   /// </summary>
   internal class FloppyDiskPage : HWzBasePage
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox staticGroupBoxBacking;
      private System.Windows.Forms.RadioButton mRadioButtonClient;
      private System.Windows.Forms.RadioButton mRadioButtonHost;
      private System.Windows.Forms.ComboBox mComboBoxHostDrives;
      private System.Windows.Forms.RadioButton mRadioButtonExisting;
      private System.Windows.Forms.RadioButton mRadioButtonNew;
      private System.Windows.Forms.TextBox mTextBoxImage;
      private System.Windows.Forms.Button mButtonBrowse;
      private System.Windows.Forms.GroupBox staticGroupBoxDeviceStatus;
      private System.Windows.Forms.CheckBox mCheckBoxConnectAtPowerOn;

      public FloppyDiskPage()
      {
         InitializeComponent();
         LoadStrings();
      }

      public FloppyDiskPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         LoadStrings();
         mPageContextID = 1158;
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("HWz.FloppyDiskPage.Title");
         mSubtitle = Resource.GetString("HWz.FloppyDiskPage.SubTitle");
         mTocEntry = Resource.GetString("HWz.FloppyDiskPage.TocEntry");
         mSummaryOption = string.Empty;
      }

      /// <summary>
      /// The cast gives null until a builder is attached, or when the attached builder is not a
      /// floppy builder, which is why every member below checks for null.
      /// </summary>
      private VirtualFloppyBuilder Floppy
      {
         get { return GetDeviceBuilder() as VirtualFloppyBuilder; }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Each radio button carries the BackingOptions value it stands for, and these tags are
         // set before the buttons are bound to the switch.
         mRadioButtonClient.Tag = VirtualFloppyBuilder.BackingOptions.Client;
         mRadioButtonHost.Tag = VirtualFloppyBuilder.BackingOptions.Host;
         mRadioButtonExisting.Tag = VirtualFloppyBuilder.BackingOptions.ExistingImage;
         mRadioButtonNew.Tag = VirtualFloppyBuilder.BackingOptions.NewImage;
         // The page list is built before the builder is attached, so the binding waits for it.
         if (null != Floppy)
         {
            GuiMediator.Bind(Floppy.BackingOptionSwitch, mRadioButtonClient, mRadioButtonHost, mRadioButtonExisting, mRadioButtonNew);
            GuiMediator.Bind(Floppy.HostDrives, mComboBoxHostDrives);
            GuiMediator.Bind(Floppy.ConnectAtPowerOnSwitch, mCheckBoxConnectAtPowerOn);
            // Subscribing to the builder means a backing change from any source refreshes the
            // page, not only a click here.
            Floppy.BackingOptionChanged += new EventHandler(OnBackingOptionChanged);
            // The builder's name is copied in once; if it is not empty, setting Text fires
            // mTextBoxImage_TextChanged, which writes the name back and re-runs EnableItems.
            mTextBoxImage.Text = Floppy.ImageFile;
         }
         // This runs even without a builder, leaving the host list, the file box and Browse
         // disabled.
         EnableItems();
      }

      public override void OnActivate()
      {
         // EnableItems only sets the Next button while the wizard is visible, so it is run again
         // each time the page is shown.
         EnableItems();
         base.OnActivate();
      }

      public override PageValidationResult ValidateData()
      {
         if (null == Floppy)
         {
            // Without a builder the user cannot leave the page.
            return PageValidationResult.Stay;
         }
         // The setter trims, so a name of blanks counts as empty: "   " becomes "", and an image
         // choice then stays on the page with the NoImage error.
         Floppy.ImageFile = mTextBoxImage.Text;
         if (IsImage && Floppy.ImageFile.Length == 0)
         {
            Dialogs.ShowError(Resource.GetString("HWz.FloppyDiskPage.NoImage"), mTitle);
            return PageValidationResult.Stay;
         }
         return PageValidationResult.Valid;
      }

      public override void AddSummaryItems(ListView list)
      {
         if (null == Floppy)
         {
            return;
         }
         ListViewSummaryWriter writer = new ListViewSummaryWriter(list);
         string backing;
         string detail = string.Empty;
         // The default arm takes ExistingImage and any other value, None included.
         switch (Floppy.BackingOption)
         {
            case VirtualFloppyBuilder.BackingOptions.Client:
               backing = "HWz.Floppy.SummaryClientDevice";
               break;
            case VirtualFloppyBuilder.BackingOptions.Host:
               backing = "HWz.Floppy.SummaryHostDevice";
               // With no drive selected the detail stays empty, and the drive row below is
               // skipped.
               detail = Floppy.HostDrives.SelectedItem == null ? string.Empty : Floppy.HostDrives.SelectedItem.ToString();
               break;
            case VirtualFloppyBuilder.BackingOptions.NewImage:
               backing = "HWz.Floppy.SummaryNewImage";
               // This is the same helper the builder uses for a new image's file name, so the
               // summary shows the name that will be built.
               detail = ConfigHelpers.EnsureHasExtension(Floppy.ImageFile, ".flp");
               break;
            default:
               backing = "HWz.Floppy.SummaryExistingImage";
               detail = Floppy.ImageFile;
               break;
         }
         ((ISummaryWriter)writer).AddLocalizedItem2("HWz.Floppy.SummaryConnection", backing);
         // A client drive has no detail, so only the connection and status rows appear.
         if (detail.Length > 0)
         {
            ((ISummaryWriter)writer).AddLocalizedItem(
               Floppy.BackingOption == VirtualFloppyBuilder.BackingOptions.Host ? "HWz.Floppy.SummaryDrive" : "HWz.Floppy.SummaryImageFile",
               detail);
         }
         ((ISummaryWriter)writer).AddLocalizedItem2("HWz.Connectable.SummaryStatus",
            Floppy.ConnectAtPowerOn ? "HWz.Connectable.SummaryYes" : "HWz.Connectable.SummaryNo");
      }

      private bool IsImage
      {
         get
         {
            return null != Floppy
               && (Floppy.BackingOption == VirtualFloppyBuilder.BackingOptions.ExistingImage
                   || Floppy.BackingOption == VirtualFloppyBuilder.BackingOptions.NewImage);
         }
      }

      /// <summary>
      /// The host drives need the host choice, the file name an image; a drive of the client is
      /// never connected at power on. Next needs a file name for an image.
      /// </summary>
      private void EnableItems()
      {
         bool host = null != Floppy && Floppy.BackingOption == VirtualFloppyBuilder.BackingOptions.Host;
         bool client = null != Floppy && Floppy.BackingOption == VirtualFloppyBuilder.BackingOptions.Client;
         mComboBoxHostDrives.Enabled = host;
         mTextBoxImage.Enabled = IsImage;
         // Browse needs an image choice, a datastore browser and that browser's browse privilege.
         mButtonBrowse.Enabled = IsImage && null != Floppy && null != Floppy.DatastoreBrowserUI && Floppy.DatastoreBrowserUI.BrowsePrivilege;
         // A client drive keeps the box disabled; the builder clears ConnectAtPowerOn when Client
         // is chosen.
         mCheckBoxConnectAtPowerOn.Enabled = !client;
         if (mWizard != null && mWizard.Visible)
         {
            // For example, NewImage with the text "  " trims to length 0 and disables Next, while
            // Host enables it whatever the text holds.
            EnableNextPageButton(null != Floppy && Floppy.BackingOption != VirtualFloppyBuilder.BackingOptions.None
                                 && (!IsImage || mTextBoxImage.Text.Trim().Length > 0));
         }
      }

      private void OnBackingOptionChanged(object sender, EventArgs e)
      {
         EnableItems();
      }

      private void mTextBoxImage_TextChanged(object sender, EventArgs e)
      {
         if (null != Floppy)
         {
            // Every keystroke is stored in the builder, trimmed by its setter, so the summary and
            // the built device use the latest name.
            Floppy.ImageFile = mTextBoxImage.Text;
         }
         EnableItems();
      }

      private void mButtonBrowse_Click(object sender, EventArgs e)
      {
         if (null != Floppy && null != Floppy.DatastoreBrowserUI)
         {
            // The trimmed text is the starting file; if the browser returns false, the box is left
            // as it was.
            string file = mTextBoxImage.Text.Trim();
            if (Floppy.DatastoreBrowserUI.BrowseForExistingOrNewFile(ref file))
            {
               // Setting Text fires TextChanged, which stores the new name in the builder and
               // re-runs EnableItems.
               mTextBoxImage.Text = file;
            }
         }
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
         this.staticGroupBoxBacking = new System.Windows.Forms.GroupBox();
         this.mRadioButtonClient = new System.Windows.Forms.RadioButton();
         this.mRadioButtonHost = new System.Windows.Forms.RadioButton();
         this.mComboBoxHostDrives = new System.Windows.Forms.ComboBox();
         this.mRadioButtonExisting = new System.Windows.Forms.RadioButton();
         this.mRadioButtonNew = new System.Windows.Forms.RadioButton();
         this.mTextBoxImage = new System.Windows.Forms.TextBox();
         this.mButtonBrowse = new System.Windows.Forms.Button();
         this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
         this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
         this.staticGroupBoxBacking.SuspendLayout();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxBacking
         // 
         this.staticGroupBoxBacking.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonClient);
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonHost);
         this.staticGroupBoxBacking.Controls.Add(this.mComboBoxHostDrives);
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonExisting);
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonNew);
         this.staticGroupBoxBacking.Controls.Add(this.mTextBoxImage);
         this.staticGroupBoxBacking.Controls.Add(this.mButtonBrowse);
         this.staticGroupBoxBacking.Location = new System.Drawing.Point(8, 8);
         this.staticGroupBoxBacking.Name = "staticGroupBoxBacking";
         this.staticGroupBoxBacking.Size = new System.Drawing.Size(440, 176);
         this.staticGroupBoxBacking.TabStop = false;
         this.staticGroupBoxBacking.Text = Resource.GetString("HWz.FloppyDiskPage.Connection");
         // 
         // mRadioButtonClient
         // 
         this.mRadioButtonClient.Location = new System.Drawing.Point(12, 20);
         this.mRadioButtonClient.Name = "mRadioButtonClient";
         this.mRadioButtonClient.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonClient.Text = Resource.GetString("HWz.FloppyDiskPage.UseClientDevice");
         // 
         // mRadioButtonHost
         // 
         this.mRadioButtonHost.Location = new System.Drawing.Point(12, 44);
         this.mRadioButtonHost.Name = "mRadioButtonHost";
         this.mRadioButtonHost.Size = new System.Drawing.Size(200, 20);
         this.mRadioButtonHost.Text = Resource.GetString("HWz.FloppyDiskPage.UseHostDevice");
         // 
         // mComboBoxHostDrives
         // 
         this.mComboBoxHostDrives.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mComboBoxHostDrives.Location = new System.Drawing.Point(216, 44);
         this.mComboBoxHostDrives.Name = "mComboBoxHostDrives";
         this.mComboBoxHostDrives.Size = new System.Drawing.Size(212, 21);
         // 
         // mRadioButtonExisting
         // 
         this.mRadioButtonExisting.Location = new System.Drawing.Point(12, 70);
         this.mRadioButtonExisting.Name = "mRadioButtonExisting";
         this.mRadioButtonExisting.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonExisting.Text = Resource.GetString("HWz.FloppyDiskPage.UseExistingImage");
         // 
         // mRadioButtonNew
         // 
         this.mRadioButtonNew.Location = new System.Drawing.Point(12, 94);
         this.mRadioButtonNew.Name = "mRadioButtonNew";
         this.mRadioButtonNew.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonNew.Text = Resource.GetString("HWz.FloppyDiskPage.CreateNewImage");
         // 
         // mTextBoxImage
         // 
         this.mTextBoxImage.Location = new System.Drawing.Point(30, 122);
         this.mTextBoxImage.Name = "mTextBoxImage";
         this.mTextBoxImage.Size = new System.Drawing.Size(310, 20);
         this.mTextBoxImage.TextChanged += new System.EventHandler(this.mTextBoxImage_TextChanged);
         // 
         // mButtonBrowse
         // 
         this.mButtonBrowse.Location = new System.Drawing.Point(346, 120);
         this.mButtonBrowse.Name = "mButtonBrowse";
         this.mButtonBrowse.Size = new System.Drawing.Size(82, 24);
         this.mButtonBrowse.Text = Resource.GetString("HWz.FloppyDiskPage.Browse");
         this.mButtonBrowse.Click += new System.EventHandler(this.mButtonBrowse_Click);
         // 
         // staticGroupBoxDeviceStatus
         // 
         this.staticGroupBoxDeviceStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxDeviceStatus.Controls.Add(this.mCheckBoxConnectAtPowerOn);
         this.staticGroupBoxDeviceStatus.Location = new System.Drawing.Point(8, 192);
         this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
         this.staticGroupBoxDeviceStatus.Size = new System.Drawing.Size(440, 48);
         this.staticGroupBoxDeviceStatus.TabStop = false;
         this.staticGroupBoxDeviceStatus.Text = Resource.GetString("HWz.FloppyDiskPage.DeviceStatus");
         // 
         // mCheckBoxConnectAtPowerOn
         // 
         this.mCheckBoxConnectAtPowerOn.Location = new System.Drawing.Point(12, 18);
         this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
         this.mCheckBoxConnectAtPowerOn.Size = new System.Drawing.Size(400, 20);
         this.mCheckBoxConnectAtPowerOn.Text = Resource.GetString("HWz.FloppyDiskPage.ConnectAtPowerOn");
         // 
         // FloppyDiskPage
         // 
         this.Controls.Add(this.staticGroupBoxBacking);
         this.Controls.Add(this.staticGroupBoxDeviceStatus);
         this.Name = "FloppyDiskPage";
         this.Size = new System.Drawing.Size(460, 300);
         this.staticGroupBoxBacking.ResumeLayout(false);
         this.staticGroupBoxBacking.PerformLayout();
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }

   /// <summary>The floppy drive's pages: the one page.</summary>
   internal class FloppyDiskWizardPageManager : HWzPageManager
   {
      private FloppyDiskPage mPage;

      public FloppyDiskWizardPageManager(TocWizard myBoss) : base(myBoss)
      {
         // The page is created with the manager, before any builder is attached; OnLoad handles
         // that case.
         mPage = new FloppyDiskPage(myBoss);
      }

      public override System.Collections.IEnumerable GetPages()
      {
         // Each call gives a new list holding the same single page, so the page list and the page
         // thread are that one page.
         return new System.Collections.ArrayList() { mPage };
      }

      public override System.Collections.IEnumerable GetPageThread()
      {
         return new System.Collections.ArrayList() { mPage };
      }
   }
}
