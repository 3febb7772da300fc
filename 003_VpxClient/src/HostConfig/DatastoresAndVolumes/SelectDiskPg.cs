/*
 * Lists the disks that can hold a new datastore, an extent or a diagnostic partition, and hands
 * the chosen disk to the owning wizard. Each activation disables Next and rebuilds the list. For
 * the diagnostic type, disks come from the diagnostic system's partition-create options; otherwise
 * they come from the datastore system's VMFS query. Each row shows the device name, a LUN cut from
 * the text after its last colon, the capacity, a SAN identifier, and free space summed over
 * partitions of type "none". Next stays enabled only while exactly one row is selected.
 * ValidateData copies that row's disk to the wizard and, for diagnostic partitions, fills the VMFS
 * option layout from a queried create description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;

using EvteTo.CustomControls;
using Vmomi.Host;

namespace VpxClient.HostConfig.DatastoresAndVolumes {
   public class SelectDiskPg : TocWzPage {

      private System.ComponentModel.IContainer components = null;
      private DiskLunSelector mDiskLunSelector;
      private AddDatastoreWizard mParent;
      /// <summary>
      /// Partition info is fetched on the first refresh that finds disks and is reused on later
      /// refreshes, since nothing in this class resets it to null.
      /// </summary>
      private DiskPartitionInfoArray mArrDiskPartition;

      public DiskLunSelector DiskSelector {
         get { return mDiskLunSelector; }
      }

      /// <summary>
      /// Subscribes only to PopulateList and leaves mParent null, so refreshing or validating needs
      /// the constructor that takes a wizard.
      /// </summary>
      public SelectDiskPg() 
      {
         InitializeComponent();
         // A PopulateList request from the device list leads to OnPopulateList, which rebuilds the
         // rows.
         mDiskLunSelector.DeviceList.PopulateList += new PopulateDatastoresList(this.OnPopulateList);

      }
      public SelectDiskPg(VpxClientCommon.WizardFramework.TocWizard parent) : base(parent)
      {
         InitializeComponent();
         mDiskLunSelector.DeviceList.PopulateList += new PopulateDatastoresList(this.OnPopulateList);
         // Both this handler and the SelectedIndexChanged one below apply the same rule: Next is
         // enabled only when exactly one row is selected.
         mDiskLunSelector.SelectedDiskChanged += new System.EventHandler(this.mDiskLunSelector_SelectedDiskChanged);
         mParent = (AddDatastoreWizard) parent;

         // In extent mode the page sits at group depth 0 and uses the extent title and TOC text.
         // Otherwise it sits one level deeper and uses the plain title and TOC text.
         if (mParent.IsAddExtent) {
            mGroupDepth   = 0;
         } else {
            mGroupDepth   = 1;
         }

         if (mParent.IsAddExtent) {
            mTitle        = Resource.GetString("AddDatastoreWizard.SelectDiskPage.ExtentTitle"    );
            mTocEntry     = Resource.GetString("AddDatastoreWizard.SelectDiskPage.ExtentTOCentry" );
         } else {
            mTitle        = Resource.GetString("AddDatastoreWizard.SelectDiskPage.Title"          );
            mTocEntry     = Resource.GetString("AddDatastoreWizard.SelectDiskPage.TOCentry"       );
         }
         mSubtitle        = Resource.GetString("AddDatastoreWizard.SelectDiskPage.SubTitle"       );

         mDiskLunSelector.DeviceList.SelectedIndexChanged += new System.EventHandler(this.DeviceList_SelectedIndexChanged);
      }


      public override void AddSummaryItems (System.Windows.Forms.ListView list) {
         mSummaryOption   = Resource.GetString("AddDatastoreWizard.Summary.DiskLUN");
         // The summary value is a fixed literal, not the name of the chosen disk.
         mSummaryValue    = "Selected Disk";
         base.AddSummaryItems (list);
      }


      public override void OnActivate() {
         base.OnActivate();
         // Next is disabled before the rebuild. Only the selection handlers turn it back on, so it
         // stays off when no disks are found or the query fails.
         mParent.NextEnabled = false;
         RefreshListItems ();
      }

      private void RefreshListItems () {

         System.Windows.Forms.Application.DoEvents();
         // Clears both the cached items and the visible items before the host is queried again.
         mDiskLunSelector.DeviceList.RemoveCachedItems();
         mDiskLunSelector.DeviceList.RemoveItems(false);

         Vmomi.Host.DatastoreSystem dsSystem = mParent.DatastoreSystem;
         Vmomi.Host.ScsiDiskArray availableDisks = null;
         try {
            // Loading stays true only while the host is queried. The finally block below resets it
            // before any rows are added.
            mDiskLunSelector.DeviceList.Loading = true;
            if (mParent.Type == AddDatastoreWizard.DatastoreType.Diagnostic) {
               Vmomi.Host.DiagnosticPartition.CreateOptionArray optionArray = mParent.DiagnosticSystem.QueryPartitionCreateOptions(mParent.StorageType, mParent.DiagnosticType);
               availableDisks = new Vmomi.Host.ScsiDiskArray ();
               // Each create option contributes its Disk, so the list holds one disk per option.
               // DoEvents keeps the window responsive between appends.
               for (int opts = 0; opts < optionArray.Count; opts ++) {
                  availableDisks.Append (optionArray[opts].Disk);
                  System.Windows.Forms.Application.DoEvents();
               }
            } else {
               availableDisks = dsSystem.QueryAvailableDisksForVmfs (mParent.ExtendDatastore);
            }

            // With no disks the method returns here, still running the finally block, so the list
            // stays empty and Next stays disabled.
            if (availableDisks.Count == 0)
               return;

            StringArray arrDiskDevicePath = new StringArray();
            foreach (Vmomi.Host.ScsiDisk disk in availableDisks) {
               arrDiskDevicePath.Append (disk.DevicePath);
               System.Windows.Forms.Application.DoEvents();
            }
            // retrieve controller diskPartition info for getting the free space of the device
            if (mArrDiskPartition == null && arrDiskDevicePath.Count > 0) {
               mArrDiskPartition = mParent.StorageSystem.RetrieveDiskPartitionInfo (arrDiskDevicePath);
            }
         } catch (Exception ex) {
            // On any failure the error is shown and the rows are not rebuilt, leaving the list
            // empty.
            VpxClientCommon.Util.Dialogs.ShowException (ex);
            return;
         } finally {
            // Loading needs to be false before we populate the list. If the
            // list is populated while Loading is true, then the list will cache
            // all the items while they're being added. This creates a space
            // leak which cannot be garbage collected because the cached items
            // cannot be freed while the list has a reference to them.
            mDiskLunSelector.DeviceList.Loading = false;
         }

        {
         Vmomi.Host.StorageDeviceInfo storageInfo = mParent.StorageInfo;
         ScsiTopology types = storageInfo.ScsiTopology;

         // Redraw and update are suspended while rows are added, and resumed after the first row
         // is preselected.
         mDiskLunSelector.DeviceList.EnableSetRedraw = false;
         mDiskLunSelector.DeviceList.BeginUpdate();
         // Now get the partition info  
         foreach (Vmomi.Host.ScsiDisk disk in availableDisks) {

            string strSANIdentifier = Util.GetSANIdentifier (storageInfo, disk.Uuid);

            // Get device information
            string strDevice = disk.CanonicalName.ToString();

            string strCapacity = Util.LbaToString(disk.Capacity);

            // Get lun number from Canonical name
            string strLun          = "";
            // The LUN is every character after the last colon. For "a:0:12" the last colon is at
            // index 3, so indices 4 and 5 are appended, giving "12". With no colon, or a colon as
            // the final character, strLun stays empty.
            int nLastColonPos =  strDevice.LastIndexOf(":", strDevice.Length - 1);
            if (nLastColonPos != -1) {
               strLun = "";
               while (nLastColonPos != strDevice.Length -1) {
                  nLastColonPos++;
                  strLun += strDevice[nLastColonPos].ToString();
               }
            }

            // retrieve available space
            string strAvailable = "";
            // Scans the cached partition info for the entry whose DeviceName equals this disk's
            // DevicePath. If none matches, strAvailable stays empty.
            for (int i=0; (mArrDiskPartition != null) && (i < mArrDiskPartition.Count); i ++) {
               if (mArrDiskPartition[i].DeviceName == disk.DevicePath) {
                  strAvailable = GetDiskFreeSpace(mArrDiskPartition[i]);
                  break;
               }
            }
            // tmp is assigned field by field without new, which C# allows only for a struct value.
            ScsiDevice tmp;
            tmp.Device = strDevice;
            tmp.Capacity = strCapacity;
            tmp.Available = strAvailable;
            tmp.ID = strSANIdentifier;
            tmp.Lun = strLun;
            // The disk object is stored as the row's tag. ValidateData reads it back with
            // GetItemTag.
            mDiskLunSelector.DeviceList.AddItem (disk, tmp);
         }  // end of "foreach (Vmomi.Host.ScsiDisk disk in availableDisks)

         if (mDiskLunSelector.DeviceList.Items.Count > 0) {
            // Preselects the first disk. Next itself is enabled only through the selection
            // handlers, which require exactly one selected row.
            mDiskLunSelector.DeviceList.Items[0].Selected = true; 
         }

         mDiskLunSelector.DeviceList.EnableSetRedraw = true;
         mDiskLunSelector.DeviceList.EndUpdate();
        } 
      }

      /// <summary>
      ///  Determin printable space for the partition
      /// </summary>
      private String GetDiskFreeSpace(DiskPartitionInfo info)
      {
         // Adds up the partitions of type "none" as (End − Start) × the End block size in bytes, a
         // block size of zero counting as 512. For example, blocks 100 to 2148 at 512 bytes give
         // 1,048,576 bytes, shown in 1024-based units. A total of zero returns the localized "None"
         // text.
         long end;
         long start;
         long bsize;
         long blocks = 0;
         for (int p=0; p < info.Layout_.Partition.Count; p++) {
            if (info.Layout_.Partition[p].Type == "none") {
               end = info.Layout_.Partition[p].End.Block;
               start = info.Layout_.Partition[p].Start.Block;
               bsize = info.Layout_.Partition[p].End.BlockSize == 0 ? 512 : info.Layout_.Partition[p].End.BlockSize;
               // sum of the unused space
               blocks = blocks + ((end - start) * bsize) ;
            }
         }
         if (blocks != 0)
            return Format.Storage ((float)blocks, 2, null, null, "B", 1024L);

         return Resource.GetString("DatastoresAndVolumes.SelectDiskPg.None");
      }

      #region IWizardPage Members

      public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData()
      {

         // With nothing selected, the wizard's ScsiDisk is left unchanged and only the base
         // validation result is returned.
         if (mDiskLunSelector.DeviceList.SelectedItems.Count > 0) {
            mParent.ScsiDisk = (Vmomi.Host.ScsiDisk)mDiskLunSelector.DeviceList.GetItemTag(mDiskLunSelector.DeviceList.SelectedItems[0]);
            if (mParent.Type == AddDatastoreWizard.DatastoreType.Diagnostic) {
               mParent.DiagnosticCreateDesc = mParent.DiagnosticSystem.QueryPartitionCreateDesc (mParent.ScsiDisk.Uuid, mParent.DiagnosticType);
               // An option object is built only when the wizard has none, so an existing
               // VmfsDatastoreOption keeps its current layout.
               if (mParent.VmfsDatastoreOption == null) {
                  mParent.VmfsDatastoreOption = new VmfsDatastoreOption ();
                  if (mParent.VmfsDatastoreOption.Info_ == null) {
                     mParent.VmfsDatastoreOption.Info_ = new VmfsDatastoreOption.Info ();
                  }
                  // For diagnostic partitions the layout comes from the create description queried
                  // for this disk's Uuid and the wizard's DiagnosticType.
                  mParent.VmfsDatastoreOption.Info_.Layout = mParent.DiagnosticCreateDesc.Layout;
               }
            }
         }
         return base.ValidateData ();
      }

      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if(components != null) {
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
      private void InitializeComponent(){
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectDiskPg));
         this.mDiskLunSelector = new VpxClient.HostConfig.DatastoresAndVolumes.DiskLunSelector();
         this.SuspendLayout();
         // 
         // mDiskLunSelector
         // 
         this.mDiskLunSelector.AccessibleDescription = resources.GetString("mDiskLunSelector.AccessibleDescription");
         this.mDiskLunSelector.AccessibleName = resources.GetString("mDiskLunSelector.AccessibleName");
         this.mDiskLunSelector.Active = false;
         this.mDiskLunSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDiskLunSelector.Anchor")));
         this.mDiskLunSelector.AutoArrangeButtons = true;
         this.mDiskLunSelector.AutoScroll = ((bool)(resources.GetObject("mDiskLunSelector.AutoScroll")));
         this.mDiskLunSelector.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDiskLunSelector.AutoScrollMargin")));
         this.mDiskLunSelector.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDiskLunSelector.AutoScrollMinSize")));
         this.mDiskLunSelector.BackColor = System.Drawing.SystemColors.Control;
         this.mDiskLunSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDiskLunSelector.BackgroundImage")));
         this.mDiskLunSelector.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mDiskLunSelector.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mDiskLunSelector.BottomSeparator = false;
         this.mDiskLunSelector.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.mDiskLunSelector.ButtonTextOptions = ((EvteTo.CustomControls.ButtonTextOptions)(0));
         this.mDiskLunSelector.CanHideToolbar = true;
         this.mDiskLunSelector.CanShowButtonsTextOptions = true;
         this.mDiskLunSelector.ControlIndex = 0;
         this.mDiskLunSelector.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDiskLunSelector.Dock")));
         this.mDiskLunSelector.DockPaddingExtend = 6;
         this.mDiskLunSelector.Enabled = ((bool)(resources.GetObject("mDiskLunSelector.Enabled")));
         this.mDiskLunSelector.Font = ((System.Drawing.Font)(resources.GetObject("mDiskLunSelector.Font")));
         this.mDiskLunSelector.GapBetweenButtons = 4;
         this.mDiskLunSelector.HasBorder = false;
         this.mDiskLunSelector.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDiskLunSelector.ImeMode")));
         this.mDiskLunSelector.InsertControl = false;
         this.mDiskLunSelector.LeftSeparator = false;
         this.mDiskLunSelector.Location = ((System.Drawing.Point)(resources.GetObject("mDiskLunSelector.Location")));
         this.mDiskLunSelector.Name = "mDiskLunSelector";
         this.mDiskLunSelector.RightSeparator = false;
         this.mDiskLunSelector.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDiskLunSelector.RightToLeft")));
         this.mDiskLunSelector.Size = ((System.Drawing.Size)(resources.GetObject("mDiskLunSelector.Size")));
         this.mDiskLunSelector.SlidingBtnText = "";
         this.mDiskLunSelector.StyleEx = 0;
         this.mDiskLunSelector.TabIndex = ((int)(resources.GetObject("mDiskLunSelector.TabIndex")));
         this.mDiskLunSelector.TabStyleButtons = false;
         this.mDiskLunSelector.TopSeparator = false;
         this.mDiskLunSelector.ViewID = ((EvteTo.CustomControls.ViewID)(0));
         this.mDiskLunSelector.ViewType = ((EvteTo.CustomControls.ViewType)(1));
         this.mDiskLunSelector.Visible = ((bool)(resources.GetObject("mDiskLunSelector.Visible")));
         // 
         // SelectDiskPg
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mDiskLunSelector);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "SelectDiskPg";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
   #endregion

      private void mDiskLunSelector_SelectedDiskChanged(object sender, System.EventArgs e) {
         // Zero or several selected rows disable Next. Exactly one enables it.
         if (mDiskLunSelector.DeviceList.SelectedItems.Count == 1) {
            mParent.NextEnabled = true;
         } else {
            mParent.NextEnabled = false;
         }
      }

      private void DeviceList_SelectedIndexChanged (object sender, System.EventArgs e) {
         mParent.NextEnabled = (mDiskLunSelector.DeviceList.SelectedItems.Count == 1); 
      }

      /// <summary>
      /// Rebuilds the rows whenever the device list raises PopulateList.
      /// </summary>
      private void OnPopulateList () {
         RefreshListItems();
      }
   }
}
