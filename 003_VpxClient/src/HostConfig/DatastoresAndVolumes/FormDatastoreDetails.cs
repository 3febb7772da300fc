/*
 * Shows a properties dialog for one VMFS datastore: its name, label, block size, maximum file size
 * and capacity, plus a list of its extents with a detail panel for the selected one. SetData fills
 * the fixed labels and registers a property-collector filter on the datastore's info and the
 * host's storage device info; each update lands in OnUpdates, which replaces mVmfs or mStorage and
 * rebuilds the extent view. Extent sizes need disk partition info, taken from ArrDiskPartitions if
 * the caller set it, or else fetched asynchronously from the storage system, with replies merged
 * in OnRetrieveDiskPartitionInfo. An extent's disk name leads through mHashDisks to a device path,
 * then through mHashPartitions to its partition info. The buttons open dialogs to manage paths,
 * extend the datastore, change its label or reformat it.
 */
using System;
using System.Collections;
using VirtualInfrastructure;
using Vmomi.Core;
using PropertyCollector = Vmomi.Core.PropertyCollector;
using VmomiSupport;
using VirtualInfrastructure.Utils;
using static VpxClientCommon.DatastoreList;
using VpxClient.Common.Util;
namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using Vmomi.Host;
   using VpxClient.Common;
   using VpxClient.Common.Localization;
   using VpxClientCommon.Util;
   using Format = VpxClient.Common.Util.Format;

   using EvteTo.CustomControls;
   public class FormDatastoreDetails : FormPropertiesBase
   {
      #region UI Components

      private ListViewEx mListExtents;
      private Panel mExtentDevicePanel;
      private Button mManagePathsButton;
      private Label staticExtentDeviceDesc;
      private Label staticExtentDevice;
      private Label staticExtentsDesc;
      private Label staticExtents;
      private GroupBox mVolumeGeneralGroupBox;
      private Label staticDatastoreName;
      private Label staticVolumeLabel;
      private Button mChangeButton;
      private Label mVolumeTotalCapacityLabel;
      private Label staticVolumeTotalCapacity;
      private Label staticVolumeProperties;
      private GroupBox mVolumesFormattingGroupBox;
      private Label mFormattingBlockSize;
      private Label staticBlockSize;
      private Button mReformatButton;
      private Label mFormattingMaxFileSizeLabel;
      private Label staticFormattingMaxFileSize;
      private Label mFormattingFileSystemLabel;
      private Label staticFormattingFileSystem;
      private Button mAddVolumeButton;
      private System.ComponentModel.IContainer components;
      private ColumnHeaderEx columnHeaderEx1;
      private ColumnHeaderEx columnHeaderEx2;

      #endregion

      /// <summary>
      /// Current VMFS volume description; taken from info.fsv in SetData and replaced in OnUpdates
      /// when a VmfsDatastoreInfo change arrives.
      /// </summary>
      private VmfsVolume mVmfs;
      private DatastoreItemInfo mInfo;
      private StorageSystem mStorageSystem;
      /// <summary>
      /// Maps a SCSI disk's canonical name to its device path; rebuilt from mStorage in
      /// FetchAndRenderExtentDetails and patched by mAddVolumeButton_Click.
      /// </summary>
      private Hashtable mHashDisks;
      /// <summary>
      /// Maps a device name to its DiskPartitionInfo, rebuilt from mArrDiskPartitions by
      /// BuildExtentDetails; with duplicate device names the later array entry wins.
      /// </summary>
      private Hashtable mHashPartitions;
      /// <summary>
      /// Multiplied by the block size in MB to give the maximum file size shown in GB, so a 1 MB
      /// block gives 256 GB and an 8 MB block gives 2048 GB.
      /// </summary>
      int mMaxFileSize = 256; // 256 GB
      private PanelEx panelEx1;
      private ColumnHeaderEx columnHeaderEx3;
      private ColumnHeaderEx columnHeaderEx4;
      private LabelEx mVolumeLabelLabel;
      private LabelEx mDatastoreNameLabel;
      /// <summary>
      /// Y offset in pixels where AddExtentDeviceLabel places the next label; reset to 5 on each
      /// detail render and advanced by NextLine.
      /// </summary>
      private int mNextExtentControlY;
      private DatastoreSystem mDatastoreSystem;
      /// <summary>
      /// Partition info for the host's disks; null until set by the caller or filled by the first
      /// reply in OnRetrieveDiskPartitionInfo, and while null each extent refresh asks for a full
      /// listing.
      /// </summary>
      private DiskPartitionInfoArray mArrDiskPartitions = null;
      /// <summary>
      /// The extents of mVmfs as captured by the last FetchAndRenderExtentDetails;
      /// RenderVmfsDetails iterates these.
      /// </summary>
      private ScsiDisk.PartitionArray mExtents;
      /// <summary>
      /// Latest storage device info from the filter; null until the first StorageDeviceInfo change,
      /// which is what enables the Manage Paths and Add buttons.
      /// </summary>
      private StorageDeviceInfo mStorage;
      private Button mRefreshButton;
      /// <summary>
      /// Flat list handed to the add-datastore wizard: for each extent its disk:partition id,
      /// followed by its size string and byte size when partition info was found for it.
      /// </summary>
      private ArrayList mOrigExtents;
      /// <summary>
      /// True while a full partition listing request is outstanding.
      /// </summary>
      private bool mFullFetchPending = false;

      /// <summary>
      /// Lets the caller supply partition info up front, so the first extent render uses it instead
      /// of fetching.
      /// </summary>
      public DiskPartitionInfoArray ArrDiskPartitions
      {
         set
         {
            mArrDiskPartitions = value;
         }
      }

      /// <summary>
      /// All three action buttons start disabled; Manage Paths and Add are enabled later by storage
      /// updates and partition replies.
      /// </summary>
      public FormDatastoreDetails()
      {
         InitializeComponent();
         mReformatButton.Enabled = false;
         mAddVolumeButton.Enabled = false;
         mManagePathsButton.Enabled = false;
         mOrigExtents = new ArrayList();
         this.mHelpID = 1055;
      }

      /// <summary>
      /// Datastore system handed on to the add-datastore wizard.
      /// </summary>
      public DatastoreSystem DatastoreSystem
      {
         set
         {
            mDatastoreSystem = value;
         }
      }

      /// <summary>
      /// Must run before the form is used: it stores the inputs, fills the fixed labels and then
      /// starts the update filter, which reads mInfo and mStorageSystem and so needs them set
      /// first. The cast requires info.fsv to hold a VmfsVolume.
      /// </summary>
      public void SetData(StorageSystem storageSystem,
                          DatastoreItemInfo info)
      {
         mInfo = info;         
         mVmfs = (VmfsVolume) info.fsv;
         mStorageSystem = storageSystem;

         Text = String.Format(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Properties"),
                              mInfo.summary.Name);

         mDatastoreNameLabel.Text = info.summary.Name;
         mVolumeLabelLabel.Text = mVmfs.Name;
         
         mFormattingBlockSize.Text = String.Format(Resource.GetString("VMConfig.NWzMemoryPage.MBVar"),
                                                   Convert.ToString(mVmfs.BlockSizeMb));
         mFormattingMaxFileSizeLabel.Text = String.Format(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.ParamsGB"),
                                                   mVmfs.BlockSizeMb * mMaxFileSize);
         mFormattingFileSystemLabel.Text = mVmfs.Type + " " + mVmfs.Version;
         // Capacity in bytes, shown with two decimals using 1024 as the step between units.
         mVolumeTotalCapacityLabel.Text = Format.Storage(mVmfs.Capacity, 2, null, null, "B", 1024);
         this.CreateFilter();
      }

      #region Filtering

      /// <summary>
      /// Builds one filter over two objects, the datastore's info property and the storage system's
      /// device info, so changes to either arrive through OnUpdates.
      /// </summary>
      private void CreateFilter()
      {
         UpdatesManager um = Globals.Vmomi.Service.UpdatesManager;
         Vmomi.ServiceInstance si = Globals.Vmomi.ServiceInstance;
         PropertyCollector.FilterSpec spec = PropertyCollector.FilterSpec.NewInstance();

         PropertyCollector.ObjectSpec dsObjSpec = PropertyCollector.ObjectSpec.NewInstance();
         dsObjSpec.Obj = (ManagedObject)mInfo.datastore;
         PropertyCollector.PropertySpec dsPropSpec = PropertyCollector.PropertySpec.NewInstance();
         dsPropSpec.Type = typeof(Vmomi.Datastore);
         dsPropSpec.PathSet.Append(MetaTypes.Vmomi.Datastore.PropertyPath.Info_);
         
         PropertyCollector.ObjectSpec ssObjSpec = PropertyCollector.ObjectSpec.NewInstance();
         ssObjSpec.Obj = (ManagedObject)mStorageSystem;
         PropertyCollector.PropertySpec ssPropSpec = PropertyCollector.PropertySpec.NewInstance();
         ssPropSpec.Type = typeof(StorageSystem);
         ssPropSpec.PathSet.Append(MetaTypes.Vmomi.Host.StorageSystem.PropertyPath.StorageDeviceInfo);

         spec.ObjectSet.Append(dsObjSpec);
         spec.ObjectSet.Append(ssObjSpec);
         spec.PropSet.Append(dsPropSpec);
         spec.PropSet.Append(ssPropSpec);

         um.CreateFilter(null, spec, false, new UpdatesHandler(OnUpdates));
      }

      /// <summary>
      /// Reads only the first filter update in the array. Every object update in it sets bFetchData
      /// whatever changed, so the extent view is rebuilt once after all changes are applied rather
      /// than once per change.
      /// </summary>
      private void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         bool bFetchData = false;
         Vmomi.Core.PropertyCollector.ObjectUpdateArray oUpdates = fUpdates[0].ObjectSet;

         foreach (Vmomi.Core.PropertyCollector.ObjectUpdate oUpdate in oUpdates)
         {
            foreach (Vmomi.Core.PropertyCollector.Change c in oUpdate.ChangeSet)
            {
               if (c.Name == MetaTypes.Vmomi.Datastore.PropertyPath.Info_)
               {
                  Vmomi.Datastore.Info info = (Vmomi.Datastore.Info)c.Val;
                  // Info of any other kind leaves mVmfs unchanged.
                  if( info is Vmomi.Host.VmfsDatastoreInfo )
                  {
                     mVmfs = (info as Vmomi.Host.VmfsDatastoreInfo).Vmfs;
                  }
               }
               else if (c.Name == MetaTypes.Vmomi.Host.StorageSystem.PropertyPath.StorageDeviceInfo)
               {
                  // The extent count check below uses mVmfs as it stands when this change is
                  // handled.
                  mStorage = (StorageDeviceInfo)c.Val;
                  mManagePathsButton.Enabled = true;
                  mAddVolumeButton.Enabled = mVmfs.Extent.Count < 32; // add disk button should be disabled if there are already 32 extents.
               }
            }
            bFetchData = true;
         }

         if (bFetchData)
         {
            this.FetchAndRenderExtentDetails();
         }
      }

      /// <summary>
      /// Refreshes the capacity label, then rebuilds mHashDisks from the ScsiDisk entries of
      /// mStorage, skipping other LUN kinds and keeping the first entry for a repeated canonical
      /// name. Without cached partition info it requests a full listing and the list is drawn when
      /// the reply arrives; otherwise it draws at once from the cache.
      /// </summary>
      private void FetchAndRenderExtentDetails()
      {
         mVolumeTotalCapacityLabel.Text = Format.Storage(mVmfs.Capacity, 2, null, null, "B", 1024);

         mExtents = mVmfs.Extent;
         mHashDisks = new Hashtable();

         if (mStorage != null && mStorage.ScsiLun != null)
         {
            foreach (ScsiLun scsiLun in mStorage.ScsiLun)
            {
               if ((scsiLun is ScsiDisk) && !mHashDisks.ContainsKey(scsiLun.CanonicalName))
               {
                  mHashDisks.Add(scsiLun.CanonicalName, ((ScsiDisk)scsiLun).DevicePath);
               }
            }
         }

         if (mArrDiskPartitions == null)
         {
            FetchAndRenderDiskPartitionInfo(null);
         }
         else
         {
            BuildExtentDetails();
            RenderVmfsDetails();
         }
      }

      /// <summary>
      /// Indexes mArrDiskPartitions by device name; with no array the table is left empty, so later
      /// lookups return null.
      /// </summary>
      private void BuildExtentDetails()
      {
         mHashPartitions = new Hashtable();
         
         if (mArrDiskPartitions == null)
            return;

         for (int i = 0; i < mArrDiskPartitions.Count; i++)
         {
            if (mHashPartitions.Contains(mArrDiskPartitions[i].DeviceName))
            {
               mHashPartitions[mArrDiskPartitions[i].DeviceName] = mArrDiskPartitions[i];
            }
            else
            {
               mHashPartitions.Add(mArrDiskPartitions[i].DeviceName, mArrDiskPartitions[i]);
            }
         }
      }

      /// <summary>
      /// Repopulates the extent list and mOrigExtents from mExtents. Each extent is recorded in
      /// mOrigExtents, but only an extent whose disk is in mHashDisks gets its size sub-item, tag
      /// and Items.Add; a known disk without partition info shows an empty size and adds 0 to
      /// totalSize.
      /// </summary>
      private void RenderVmfsDetails()
      {
         long totalSize = 0;
         mOrigExtents.Clear();

         mListExtents.RemoveItems(false);
         ListViewItem li;
         string diskPartitionId;

         foreach (ScsiDisk.Partition extent in mExtents)
         {
            // An extent on partition 3 of disk X gets the id X:3.
            diskPartitionId = string.Format("{0}:{1}", extent.DiskName, extent.Partition_);
            mOrigExtents.Add(diskPartitionId);
            li = mListExtents.AddItem(diskPartitionId, 0);
            if (mHashDisks.Contains(extent.DiskName))
            {
               // Two-step lookup: canonical disk name to device path through mHashDisks, then
               // device path to partition info through mHashPartitions; null when no partition
               // info has that device name.
               DiskPartitionInfo info = mHashPartitions[mHashDisks[extent.DiskName]] as DiskPartitionInfo;
               long size = 0;
               string sizeStr = "";
               if (info != null)
               {
                  // Size of this extent's partition, read from the disk layout.
                  size = Util.GetSizeOfPartition(info.Layout_, extent.Partition_);
                  sizeStr = Format.Storage(size, 2, null, null, "B", 1024);
                  mOrigExtents.Add(sizeStr);
                  mOrigExtents.Add(size);
               }
               mListExtents.AddSubItem(li, sizeStr, 0);
               mListExtents.SetItemTag(li, extent);
               mListExtents.Items.Add(li);
               totalSize += size;
            }
         }

         mListExtents.SelectedIndexChanged += new EventHandler(mListExtents_SelectedIndexChanged);

         if (mListExtents.Items.Count > 0)
         {
            mListExtents.SelectItem(mListExtents.GetItemTag(mListExtents.Items[0]));
         }
      }

      /// <summary>
      /// Redraws the detail panel for the first selected extent as stacked label rows: device and
      /// disk size, the primary partitions, an extended entry with its logical partitions if any,
      /// and path details when the disk has more than one path. Labels are placed top to bottom, so
      /// each NextLine call is what separates one row from the next.
      /// </summary>
      private void RenderExtentDetails()
      {
         mExtentDevicePanel.Controls.Clear();
         mNextExtentControlY = 5;
         VpxDebug.Assert(mListExtents.SelectedItems.Count > 0);
         ScsiDisk.Partition extent = (ScsiDisk.Partition)mListExtents.GetItemTag(mListExtents.SelectedItems[0]);
         // Null when the disk has no partition info; then the capacity shows as unknown and no
         // partition rows are drawn.
         DiskPartitionInfo info = mHashPartitions[mHashDisks[extent.DiskName]] as DiskPartitionInfo;

         // Device and Capacity
         Label newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Device"), true, true);
         newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Capacity"), false, false);
         newLabel.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
         newLabel.TextAlign = ContentAlignment.TopRight;
         this.NextLine();
         AddExtentDeviceLabel("    " + extent.DiskName, true, false);
         string sizeStrDisk = "";
         if (info != null)
         {
            // Total is in LBA units and is converted to bytes here.
            long totalSize = Util.LbaToBytes(info.Layout_.Total);
            sizeStrDisk = Format.Storage(totalSize, 2, null, null, "B", 1024);
         }
         else
         {
            sizeStrDisk = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.UnknownSmall");
         }
         newLabel = AddExtentDeviceLabel(sizeStrDisk, false, false);
         newLabel.TextAlign = ContentAlignment.TopRight;

         // Primary Partition header
         NextLine();
         NextLine();
         newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.PrimaryPartitions"), true, true);
         newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Capacity"), false, false);
         newLabel.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
         newLabel.TextAlign = ContentAlignment.TopRight;
         NextLine();

         // Numbers the listed partitions; only blocks whose type is not none take a number, and
         // the extended entry takes one too.
         int partitionIndex = 1;
         long sizeLogical = 0;
         // Starts as the partition numbers of the logical partitions in the spec; each number is
         // replaced in place by its block range during the layout scan, so the list later yields
         // the logical blocks in spec order.
         ArrayList logicalPartitionsId = new ArrayList();
         if (info != null)
         {
            
            // get the type information for all logical partitions
            foreach (Vmomi.Host.DiskPartitionInfo.Partition partition in info.Spec.Partition)
            {
               if (partition.Logical)
               {
                  logicalPartitionsId.Add(partition.Partition_);
               }
            }

            // display all blockRange info
            foreach (Vmomi.Host.DiskPartitionInfo.BlockRange block in info.Layout_.Partition)
            {
               // Logical blocks are held back and summed into sizeLogical instead of being drawn
               // among the primaries; two logical partitions of 1 GB each give an extended entry
               // of 2 GB.
               if (block.Partition != null && logicalPartitionsId.Count > 0 && logicalPartitionsId.Contains((int)block.Partition))
                  {
                     logicalPartitionsId[logicalPartitionsId.IndexOf((int)block.Partition)] = block;
                     long size = Util.GetSizeOfBlockRange(block);
                     sizeLogical += size;
                     continue;
                  }

               AddLabelsFromBlock(block, newLabel, ref partitionIndex);
            }

            // show the Extended partition header
            if (sizeLogical > 0)
            {
               // The extended entry and the logical partitions header appear only when the logical
               // blocks have a nonzero total size.
               AddExtentDeviceLabel("    " + partitionIndex.ToString() + ". " + Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Extended"),
                  true, false);
               newLabel = AddExtentDeviceLabel(Format.Storage(sizeLogical, 2, null, null, "B", 1024), false, false);
               newLabel.TextAlign = ContentAlignment.TopRight;
               partitionIndex++;
               NextLine();

               newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.LogicalPartitions"), true, true);
               newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Capacity"), false, false);
               newLabel.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
               newLabel.TextAlign = ContentAlignment.TopRight;
               NextLine();
            }

            // show all blockRange under logical partitions
            foreach (Vmomi.Host.DiskPartitionInfo.BlockRange block in logicalPartitionsId)
            {
               AddLabelsFromBlock(block, newLabel, ref partitionIndex);
            }
         }

         NextLine();
         // select path information
         MultipathInfo.LogicalUnit selectedMultiPathInfo = null;

         // If several LUN entries match the disk name, the last one wins.
         foreach (MultipathInfo.LogicalUnit multi in mStorage.MultipathInfo.Lun)
         {
            if (multi.Id == extent.DiskName)
               selectedMultiPathInfo = multi;
         }

         // Turned off first, so a disk with no matching LUN or with a single path leaves the
         // button disabled.
         mManagePathsButton.Enabled = false;

		 // Path details and Manage Paths appear only for a disk with more than one path.
		 if (selectedMultiPathInfo != null && selectedMultiPathInfo.Path.Count> 1)
         {
            mManagePathsButton.Enabled = true;

            AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.PathSelection"), true, true);
            NextLine();

            string policy = "";
            string description = "";
            // Fills both policy and description from the policy value; only the policy text is
            // displayed.
            Util.GetMultiPathInfoDescription(selectedMultiPathInfo.Policy.Policy, ref policy, ref description);

            AddExtentDeviceLabel("    " + policy, true, false);
            NextLine();

            AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Paths"), true, true);
            newLabel = AddExtentDeviceLabel(Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.PathStatus"), false, false);
            newLabel.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
            NextLine();

			         string statusText;
            Image imgPathStatus;

            foreach (MultipathInfo.Path path in selectedMultiPathInfo.Path)
            {
               newLabel = AddExtentDeviceLabel("    " + path.Name, true, false);
               newLabel.TextAlign = ContentAlignment.MiddleLeft;

               // path status
              if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.active))
              {
                imgPathStatus = Resource.GetImage("hostConfig/storage/path-active");
                statusText = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Active");
              }
              else if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.standby))
              {
                imgPathStatus = Resource.GetImage("hostConfig/storage/path-standby");
                statusText = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Standby");
              }
              else if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.disabled))
              {
                imgPathStatus = Resource.GetImage("hostConfig/storage/path-disabled");
                statusText = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Disabled");
              }
              else if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.dead))
              {
                imgPathStatus = Resource.GetImage("hostConfig/storage/path-dead");
                statusText = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Dead");
              }
              else
              {
                // Any state other than the four known ones shows as unknown and reuses the
                // disabled icon.
                imgPathStatus = Resource.GetImage("hostConfig/storage/path-disabled");
                statusText = Resource.GetString("DatastoresAndVolumes.FormDatastoreDetails.Unknown");
              }

              // The icon sits at the label's top left, under the leading spaces of the text.
              newLabel = AddExtentDeviceLabel("      " + statusText, false, false);
              newLabel.Image = imgPathStatus;
              newLabel.ImageAlign = ContentAlignment.TopLeft;
              newLabel.TextAlign = ContentAlignment.MiddleLeft;
              NextLine();
            }
         }
      }

      /// <summary>
      /// Draws one partition row from a block range, using the block type as the suffix of a
      /// resource key for its display name. A block of type none gets no labels and no number but
      /// still advances one line. lbl is only reassigned locally, so the caller's label is not
      /// changed.
      /// </summary>
      private void AddLabelsFromBlock(Vmomi.Host.DiskPartitionInfo.BlockRange block, Label lbl, ref int i)
      {
         if (block.Type != "none")
         {
            String type = Resource.GetString("DatastoresAndVolumes.PartitionType." + block.Type);
            long size = Util.GetSizeOfBlockRange(block);
            String sizeStr = Format.Storage(size, 2, null, null, "B", 1024);

            AddExtentDeviceLabel("    " + i.ToString() + ". " + type, true, false);
            lbl = AddExtentDeviceLabel(sizeStr.ToString(), false, false);
            lbl.TextAlign = ContentAlignment.TopRight;

            i = i + 1;
         }

         NextLine();
         return;
      }

      /// <summary>
      /// Adds one label to the detail panel at the current row: the left column at x 5 with width
      /// 180, the right column at x 165 with width 115. AutoSize is turned on afterwards, so the
      /// text rather than these widths decides the final size.
      /// </summary>
      private Label AddExtentDeviceLabel(string sText, bool bOnLeft, bool bBold)
      {
         Label newLabel = new Label();
         int x = 5;
         int leftWidth = 180;
         int rightWidth = 115;
         int rightX = 185;
         newLabel.Text = sText;
         if (bOnLeft)
         {
            newLabel.Size = new Size(leftWidth, 18);
            newLabel.Location = new Point(x, mNextExtentControlY);
         }
         else
         {
            newLabel.Size = new Size(rightWidth, 18);
            // the right column is shorter and is off by 20
            newLabel.Location = new Point(rightX - 20, mNextExtentControlY);
         }
         newLabel.AutoSize = true;
         if (bBold)
         {
            newLabel.Font = new Font(newLabel.Font, FontStyle.Bold);
         }
         mExtentDevicePanel.Controls.Add(newLabel);
         return newLabel;
      }

		/// <summary>
		/// Increase the mNextExtentControlY to the next line.
		/// </summary>
      private void NextLine()
      {
         // 18 pixels matches the label height set in AddExtentDeviceLabel.
         mNextExtentControlY += 18;
      }
      #endregion

      /// <summary>
      /// With no selection the panel is emptied and Manage Paths turned off, since its handler
      /// reads the first selected item.
      /// </summary>
      private void mListExtents_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (mListExtents.SelectedItems.Count > 0)
         {
            this.RenderExtentDetails();
         }
         else
         {
            mExtentDevicePanel.Controls.Clear();
            mManagePathsButton.Enabled = false;
         }
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if(disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
            // The updates of CreateFilter stop with the form.
            if (mInfo != null)
            {
               Globals.Vmomi.Service.UpdatesManager.RemoveAssociatedFilters(new UpdatesHandler(OnUpdates));
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDatastoreDetails));
         this.mListExtents = new EvteTo.CustomControls.ListViewEx();
         this.columnHeaderEx3 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx4 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mExtentDevicePanel = new System.Windows.Forms.Panel();
         this.mManagePathsButton = new System.Windows.Forms.Button();
         this.staticExtentDeviceDesc = new System.Windows.Forms.Label();
         this.staticExtentDevice = new System.Windows.Forms.Label();
         this.staticExtentsDesc = new System.Windows.Forms.Label();
         this.staticExtents = new System.Windows.Forms.Label();
         this.mVolumeGeneralGroupBox = new System.Windows.Forms.GroupBox();
         this.mChangeButton = new System.Windows.Forms.Button();
         this.mDatastoreNameLabel = new EvteTo.CustomControls.LabelEx();
         this.mVolumeLabelLabel = new EvteTo.CustomControls.LabelEx();
         this.staticDatastoreName = new System.Windows.Forms.Label();
         this.staticVolumeLabel = new System.Windows.Forms.Label();
         this.mVolumeTotalCapacityLabel = new System.Windows.Forms.Label();
         this.staticVolumeTotalCapacity = new System.Windows.Forms.Label();
         this.staticVolumeProperties = new System.Windows.Forms.Label();
         this.mVolumesFormattingGroupBox = new System.Windows.Forms.GroupBox();
         this.mFormattingBlockSize = new System.Windows.Forms.Label();
         this.staticBlockSize = new System.Windows.Forms.Label();
         this.mReformatButton = new System.Windows.Forms.Button();
         this.mFormattingMaxFileSizeLabel = new System.Windows.Forms.Label();
         this.staticFormattingMaxFileSize = new System.Windows.Forms.Label();
         this.mFormattingFileSystemLabel = new System.Windows.Forms.Label();
         this.staticFormattingFileSystem = new System.Windows.Forms.Label();
         this.mAddVolumeButton = new System.Windows.Forms.Button();
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.mRefreshButton = new System.Windows.Forms.Button();
         this.mVolumeGeneralGroupBox.SuspendLayout();
         this.mVolumesFormattingGroupBox.SuspendLayout();
         this.panelEx1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mListExtents
         // 
         this.mListExtents.AntiAliasedText = false;
         this.mListExtents.ApplyMultiSelectionChanges = false;
         this.mListExtents.AutoResizeVertical = false;
         this.mListExtents.AutoSizeLastCol = false;
         this.mListExtents.BackColor = System.Drawing.Color.White;
         this.mListExtents.CacheFilteredItems = false;
         this.mListExtents.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mListExtents.CenterDraw = true;
         this.mListExtents.ChangeSelectionOnRightClick = true;
         this.mListExtents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEx3,
            this.columnHeaderEx4});
         this.mListExtents.ColumnsEx.Add(this.columnHeaderEx3);
         this.mListExtents.ColumnsEx.Add(this.columnHeaderEx4);
         this.mListExtents.DefaultFilterColumns = null;
         this.mListExtents.DefaultImageColumn = 0;
         this.mListExtents.DefaultImageColumnIndex = -1;
         this.mListExtents.DefaultInlineEditColumnIndex = -1;
         this.mListExtents.DefaultShowFiltering = false;
         this.mListExtents.DesignProp = true;
         this.mListExtents.DisplayMessage = "";
         this.mListExtents.DoubleBuffer = true;
         this.mListExtents.DrawGrid = false;
         this.mListExtents.EnableContextMenu = true;
         this.mListExtents.EnableDelete = false;
         this.mListExtents.EnableDrag = true;
         this.mListExtents.EnableRename = true;
         this.mListExtents.EnableSetRedraw = true;
         this.mListExtents.EnableShowInView = false;
         this.mListExtents.EnableShowInViewColor = false;
         this.mListExtents.EnableSubitemSelection = false;
         this.mListExtents.EndDrag = false;
         this.mListExtents.EndTrack = false;
         this.mListExtents.EscapeEdit = false;
         resources.ApplyResources(this.mListExtents, "mListExtents");
         this.mListExtents.FullRowSelect = true;
         this.mListExtents.HasEmbeddedControls = false;
         this.mListExtents.HeaderColumnsWidthProp = "";
         this.mListExtents.HeaderControlHeight = 17;
         this.mListExtents.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.XP;
         this.mListExtents.InitialExpandState = true;
         this.mListExtents.InsertItems = false;
         this.mListExtents.IntegralHeight = false;
         this.mListExtents.ItemHeight = 17;
         this.mListExtents.Loading = false;
         this.mListExtents.MaxLengthInlineEditing = 80;
         this.mListExtents.Name = "mListExtents";
         this.mListExtents.RemovingItems = false;
         this.mListExtents.SavePropWhenDestroyed = false;
         this.mListExtents.SavePropWhenModified = true;
         this.mListExtents.ShowLines = false;
         this.mListExtents.SortedColumnProp = "";
         this.mListExtents.SubitemSelectionIndex = -1;
         this.mListExtents.UseCompatibleStateImageBehavior = false;
         this.mListExtents.UseHeaderFont = true;
         this.mListExtents.View = System.Windows.Forms.View.Details;
         // 
         // columnHeaderEx3
         // 
         this.columnHeaderEx3.AllowDuplicateText = true;
         this.columnHeaderEx3.AntiAliasedText = false;
         this.columnHeaderEx3.CanCollapseExpand = false;
         this.columnHeaderEx3.CanDrag = true;
         this.columnHeaderEx3.CanEdit = false;
         this.columnHeaderEx3.CanResize = true;
         this.columnHeaderEx3.CanSort = true;
         this.columnHeaderEx3.CheckBoxImage = null;
         this.columnHeaderEx3.CheckBoxImageCount = 5;
         this.columnHeaderEx3.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.CollapseExpandImage = null;
         this.columnHeaderEx3.CollapseExpandImageCount = 1;
         this.columnHeaderEx3.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.ColumnImage = null;
         this.columnHeaderEx3.ColumnImageCount = 1;
         this.columnHeaderEx3.ColumnImageCountEx = 1;
         this.columnHeaderEx3.ColumnImageEx = null;
         this.columnHeaderEx3.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.columnHeaderEx3.Custom = false;
         this.columnHeaderEx3.Disabled = false;
         this.columnHeaderEx3.HasCheckBox = false;
         this.columnHeaderEx3.HasMultiLineText = false;
         this.columnHeaderEx3.HasRadioButton = false;
         this.columnHeaderEx3.HeaderImage = null;
         this.columnHeaderEx3.Hidden = false;
         this.columnHeaderEx3.ImageOffset = 4;
         this.columnHeaderEx3.IntegralHeight = false;
         this.columnHeaderEx3.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx3.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx3.LinkLabel = false;
         this.columnHeaderEx3.RadioButtonImage = null;
         this.columnHeaderEx3.RadioButtonImageCount = 4;
         this.columnHeaderEx3.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx3, "columnHeaderEx3");
         this.columnHeaderEx3.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
         this.columnHeaderEx3.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.ValidateValue = false;
         this.columnHeaderEx3.WidthEx = 60;
         // 
         // columnHeaderEx4
         // 
         this.columnHeaderEx4.AllowDuplicateText = true;
         this.columnHeaderEx4.AntiAliasedText = false;
         this.columnHeaderEx4.CanCollapseExpand = false;
         this.columnHeaderEx4.CanDrag = true;
         this.columnHeaderEx4.CanEdit = false;
         this.columnHeaderEx4.CanResize = true;
         this.columnHeaderEx4.CanSort = true;
         this.columnHeaderEx4.CheckBoxImage = null;
         this.columnHeaderEx4.CheckBoxImageCount = 5;
         this.columnHeaderEx4.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.CollapseExpandImage = null;
         this.columnHeaderEx4.CollapseExpandImageCount = 1;
         this.columnHeaderEx4.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ColumnImage = null;
         this.columnHeaderEx4.ColumnImageCount = 1;
         this.columnHeaderEx4.ColumnImageCountEx = 1;
         this.columnHeaderEx4.ColumnImageEx = null;
         this.columnHeaderEx4.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.columnHeaderEx4.Custom = false;
         this.columnHeaderEx4.Disabled = false;
         this.columnHeaderEx4.HasCheckBox = false;
         this.columnHeaderEx4.HasMultiLineText = false;
         this.columnHeaderEx4.HasRadioButton = false;
         this.columnHeaderEx4.HeaderImage = null;
         this.columnHeaderEx4.Hidden = false;
         this.columnHeaderEx4.ImageOffset = 4;
         this.columnHeaderEx4.IntegralHeight = false;
         this.columnHeaderEx4.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx4.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx4.LinkLabel = false;
         this.columnHeaderEx4.RadioButtonImage = null;
         this.columnHeaderEx4.RadioButtonImageCount = 4;
         this.columnHeaderEx4.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx4, "columnHeaderEx4");
         this.columnHeaderEx4.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
         this.columnHeaderEx4.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ValidateValue = false;
         this.columnHeaderEx4.WidthEx = 60;
         // 
         // columnHeaderEx1
         // 
         this.columnHeaderEx1.AllowDuplicateText = true;
         this.columnHeaderEx1.AntiAliasedText = false;
         this.columnHeaderEx1.CanCollapseExpand = false;
         this.columnHeaderEx1.CanDrag = true;
         this.columnHeaderEx1.CanEdit = false;
         this.columnHeaderEx1.CanResize = true;
         this.columnHeaderEx1.CanSort = true;
         this.columnHeaderEx1.CheckBoxImage = null;
         this.columnHeaderEx1.CheckBoxImageCount = 5;
         this.columnHeaderEx1.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.CollapseExpandImage = null;
         this.columnHeaderEx1.CollapseExpandImageCount = 1;
         this.columnHeaderEx1.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ColumnImage = null;
         this.columnHeaderEx1.ColumnImageCount = 1;
         this.columnHeaderEx1.ColumnImageCountEx = 1;
         this.columnHeaderEx1.ColumnImageEx = null;
         this.columnHeaderEx1.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.columnHeaderEx1.Custom = false;
         this.columnHeaderEx1.Disabled = false;
         this.columnHeaderEx1.HasCheckBox = false;
         this.columnHeaderEx1.HasMultiLineText = false;
         this.columnHeaderEx1.HasRadioButton = false;
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.Hidden = false;
         this.columnHeaderEx1.ImageOffset = 4;
         this.columnHeaderEx1.IntegralHeight = false;
         this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx1.LinkLabel = false;
         this.columnHeaderEx1.RadioButtonImage = null;
         this.columnHeaderEx1.RadioButtonImageCount = 4;
         this.columnHeaderEx1.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
         this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
         this.columnHeaderEx1.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ValidateValue = false;
         this.columnHeaderEx1.WidthEx = 240;
         // 
         // columnHeaderEx2
         // 
         this.columnHeaderEx2.AllowDuplicateText = true;
         this.columnHeaderEx2.AntiAliasedText = false;
         this.columnHeaderEx2.CanCollapseExpand = false;
         this.columnHeaderEx2.CanDrag = true;
         this.columnHeaderEx2.CanEdit = false;
         this.columnHeaderEx2.CanResize = true;
         this.columnHeaderEx2.CanSort = true;
         this.columnHeaderEx2.CheckBoxImage = null;
         this.columnHeaderEx2.CheckBoxImageCount = 5;
         this.columnHeaderEx2.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.CollapseExpandImage = null;
         this.columnHeaderEx2.CollapseExpandImageCount = 1;
         this.columnHeaderEx2.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ColumnImage = null;
         this.columnHeaderEx2.ColumnImageCount = 1;
         this.columnHeaderEx2.ColumnImageCountEx = 1;
         this.columnHeaderEx2.ColumnImageEx = null;
         this.columnHeaderEx2.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.columnHeaderEx2.Custom = false;
         this.columnHeaderEx2.Disabled = false;
         this.columnHeaderEx2.HasCheckBox = false;
         this.columnHeaderEx2.HasMultiLineText = false;
         this.columnHeaderEx2.HasRadioButton = false;
         this.columnHeaderEx2.HeaderImage = null;
         this.columnHeaderEx2.Hidden = false;
         this.columnHeaderEx2.ImageOffset = 4;
         this.columnHeaderEx2.IntegralHeight = false;
         this.columnHeaderEx2.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx2.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx2.LinkLabel = false;
         this.columnHeaderEx2.RadioButtonImage = null;
         this.columnHeaderEx2.RadioButtonImageCount = 4;
         this.columnHeaderEx2.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
         this.columnHeaderEx2.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
         this.columnHeaderEx2.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ValidateValue = false;
         this.columnHeaderEx2.WidthEx = 80;
         // 
         // mExtentDevicePanel
         // 
         resources.ApplyResources(this.mExtentDevicePanel, "mExtentDevicePanel");
         this.mExtentDevicePanel.BackColor = System.Drawing.SystemColors.Window;
         this.mExtentDevicePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.mExtentDevicePanel.Name = "mExtentDevicePanel";
         // 
         // mManagePathsButton
         // 
         resources.ApplyResources(this.mManagePathsButton, "mManagePathsButton");
         this.mManagePathsButton.Name = "mManagePathsButton";
         this.mManagePathsButton.Click += new System.EventHandler(this.mManagePathsButton_Click);
         // 
         // staticExtentDeviceDesc
         // 
         resources.ApplyResources(this.staticExtentDeviceDesc, "staticExtentDeviceDesc");
         this.staticExtentDeviceDesc.Name = "staticExtentDeviceDesc";
         // 
         // staticExtentDevice
         // 
         resources.ApplyResources(this.staticExtentDevice, "staticExtentDevice");
         this.staticExtentDevice.Name = "staticExtentDevice";
         // 
         // staticExtentsDesc
         // 
         resources.ApplyResources(this.staticExtentsDesc, "staticExtentsDesc");
         this.staticExtentsDesc.Name = "staticExtentsDesc";
         // 
         // staticExtents
         // 
         resources.ApplyResources(this.staticExtents, "staticExtents");
         this.staticExtents.Name = "staticExtents";
         // 
         // mVolumeGeneralGroupBox
         // 
         this.mVolumeGeneralGroupBox.Controls.Add(this.mChangeButton);
         this.mVolumeGeneralGroupBox.Controls.Add(this.mDatastoreNameLabel);
         this.mVolumeGeneralGroupBox.Controls.Add(this.mVolumeLabelLabel);
         this.mVolumeGeneralGroupBox.Controls.Add(this.staticDatastoreName);
         this.mVolumeGeneralGroupBox.Controls.Add(this.staticVolumeLabel);
         resources.ApplyResources(this.mVolumeGeneralGroupBox, "mVolumeGeneralGroupBox");
         this.mVolumeGeneralGroupBox.Name = "mVolumeGeneralGroupBox";
         this.mVolumeGeneralGroupBox.TabStop = false;
         // 
         // mChangeButton
         // 
         resources.ApplyResources(this.mChangeButton, "mChangeButton");
         this.mChangeButton.Name = "mChangeButton";
         this.mChangeButton.Click += new System.EventHandler(this.mChangeButton_Click);
         // 
         // mDatastoreNameLabel
         // 
         this.mDatastoreNameLabel.AntiAliasedText = false;
         resources.ApplyResources(this.mDatastoreNameLabel, "mDatastoreNameLabel");
         this.mDatastoreNameLabel.Name = "mDatastoreNameLabel";
         // 
         // mVolumeLabelLabel
         // 
         this.mVolumeLabelLabel.AntiAliasedText = false;
         resources.ApplyResources(this.mVolumeLabelLabel, "mVolumeLabelLabel");
         this.mVolumeLabelLabel.Name = "mVolumeLabelLabel";
         // 
         // staticDatastoreName
         // 
         resources.ApplyResources(this.staticDatastoreName, "staticDatastoreName");
         this.staticDatastoreName.Name = "staticDatastoreName";
         // 
         // staticVolumeLabel
         // 
         resources.ApplyResources(this.staticVolumeLabel, "staticVolumeLabel");
         this.staticVolumeLabel.Name = "staticVolumeLabel";
         // 
         // mVolumeTotalCapacityLabel
         // 
         resources.ApplyResources(this.mVolumeTotalCapacityLabel, "mVolumeTotalCapacityLabel");
         this.mVolumeTotalCapacityLabel.Name = "mVolumeTotalCapacityLabel";
         // 
         // staticVolumeTotalCapacity
         // 
         resources.ApplyResources(this.staticVolumeTotalCapacity, "staticVolumeTotalCapacity");
         this.staticVolumeTotalCapacity.Name = "staticVolumeTotalCapacity";
         // 
         // staticVolumeProperties
         // 
         resources.ApplyResources(this.staticVolumeProperties, "staticVolumeProperties");
         this.staticVolumeProperties.Name = "staticVolumeProperties";
         // 
         // mVolumesFormattingGroupBox
         // 
         this.mVolumesFormattingGroupBox.Controls.Add(this.mFormattingBlockSize);
         this.mVolumesFormattingGroupBox.Controls.Add(this.staticBlockSize);
         this.mVolumesFormattingGroupBox.Controls.Add(this.mReformatButton);
         this.mVolumesFormattingGroupBox.Controls.Add(this.mFormattingMaxFileSizeLabel);
         this.mVolumesFormattingGroupBox.Controls.Add(this.staticFormattingMaxFileSize);
         this.mVolumesFormattingGroupBox.Controls.Add(this.mFormattingFileSystemLabel);
         this.mVolumesFormattingGroupBox.Controls.Add(this.staticFormattingFileSystem);
         resources.ApplyResources(this.mVolumesFormattingGroupBox, "mVolumesFormattingGroupBox");
         this.mVolumesFormattingGroupBox.Name = "mVolumesFormattingGroupBox";
         this.mVolumesFormattingGroupBox.TabStop = false;
         // 
         // mFormattingBlockSize
         // 
         resources.ApplyResources(this.mFormattingBlockSize, "mFormattingBlockSize");
         this.mFormattingBlockSize.Name = "mFormattingBlockSize";
         // 
         // staticBlockSize
         // 
         resources.ApplyResources(this.staticBlockSize, "staticBlockSize");
         this.staticBlockSize.Name = "staticBlockSize";
         // 
         // mReformatButton
         // 
         resources.ApplyResources(this.mReformatButton, "mReformatButton");
         this.mReformatButton.Name = "mReformatButton";
         this.mReformatButton.Click += new System.EventHandler(this.mReformatButton_Click);
         // 
         // mFormattingMaxFileSizeLabel
         // 
         resources.ApplyResources(this.mFormattingMaxFileSizeLabel, "mFormattingMaxFileSizeLabel");
         this.mFormattingMaxFileSizeLabel.Name = "mFormattingMaxFileSizeLabel";
         // 
         // staticFormattingMaxFileSize
         // 
         resources.ApplyResources(this.staticFormattingMaxFileSize, "staticFormattingMaxFileSize");
         this.staticFormattingMaxFileSize.Name = "staticFormattingMaxFileSize";
         // 
         // mFormattingFileSystemLabel
         // 
         resources.ApplyResources(this.mFormattingFileSystemLabel, "mFormattingFileSystemLabel");
         this.mFormattingFileSystemLabel.Name = "mFormattingFileSystemLabel";
         // 
         // staticFormattingFileSystem
         // 
         resources.ApplyResources(this.staticFormattingFileSystem, "staticFormattingFileSystem");
         this.staticFormattingFileSystem.Name = "staticFormattingFileSystem";
         // 
         // mAddVolumeButton
         // 
         resources.ApplyResources(this.mAddVolumeButton, "mAddVolumeButton");
         this.mAddVolumeButton.Name = "mAddVolumeButton";
         this.mAddVolumeButton.Click += new System.EventHandler(this.mAddVolumeButton_Click);
         // 
         // panelEx1
         // 
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.mRefreshButton);
         this.panelEx1.Controls.Add(this.mManagePathsButton);
         this.panelEx1.Controls.Add(this.staticVolumeProperties);
         this.panelEx1.Controls.Add(this.mVolumeTotalCapacityLabel);
         this.panelEx1.Controls.Add(this.staticExtentDeviceDesc);
         this.panelEx1.Controls.Add(this.staticExtentDevice);
         this.panelEx1.Controls.Add(this.staticExtentsDesc);
         this.panelEx1.Controls.Add(this.staticVolumeTotalCapacity);
         this.panelEx1.Controls.Add(this.mExtentDevicePanel);
         this.panelEx1.Controls.Add(this.mVolumesFormattingGroupBox);
         this.panelEx1.Controls.Add(this.mAddVolumeButton);
         this.panelEx1.Controls.Add(this.staticExtents);
         this.panelEx1.Controls.Add(this.mVolumeGeneralGroupBox);
         this.panelEx1.Controls.Add(this.mListExtents);
         resources.ApplyResources(this.panelEx1, "panelEx1");
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         // 
         // mRefreshButton
         // 
         resources.ApplyResources(this.mRefreshButton, "mRefreshButton");
         this.mRefreshButton.Name = "mRefreshButton";
         this.mRefreshButton.UseVisualStyleBackColor = true;
         this.mRefreshButton.Click += new System.EventHandler(this.mRefreshButton_Click);
         // 
         // FormDatastoreDetails
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.panelEx1);
         this.FormCloseStyle = VpxClient.Common.Util.FormPropertiesBase.FormCloseStyles.Close;
         this.Name = "FormDatastoreDetails";
         this.Controls.SetChildIndex(this.panelEx1, 0);
         this.mVolumeGeneralGroupBox.ResumeLayout(false);
         this.mVolumesFormattingGroupBox.ResumeLayout(false);
         this.panelEx1.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion



      /// <summary>
      /// Opens the multipath dialog for the selected extent's disk using the current mStorage; it
      /// reads the first selected item, so a selection must exist. Errors are shown in a dialog.
      /// </summary>
      private void mManagePathsButton_Click(object sender, EventArgs e)
      {
        try
        {
          using (FormMultipathing dlg = new FormMultipathing())
          {
            dlg.StorageInfo = mStorage;
            ScsiDisk.Partition extent = (ScsiDisk.Partition)mListExtents.GetItemTag(mListExtents.SelectedItems[0]);
            dlg.SetData(mStorageSystem, extent.DiskName);
            dlg.ShowDialog();
          }
        }
        catch (Exception ex)
        {
          Dialogs.ShowException(ex);
        }
      }

      /// <summary>
      /// Runs the add-datastore wizard to extend this datastore, passing the current formatting
      /// texts and mOrigExtents. If the wizard reports no disk, all devices' partitions are
      /// reloaded; otherwise the new disk's canonical name is mapped to its device name and only
      /// that device is fetched, with the reply merged into the cache.
      /// </summary>
      private void mAddVolumeButton_Click(object sender, EventArgs e)
      {
        try
        {
          ScsiDisk newPartition = null;

          using (AddDatastoreWizard dlg = new AddDatastoreWizard(mStorageSystem, mDatastoreSystem, true))
          {
            dlg.StorageInfo = mStorage;

            // Make sure that we add to this VMFS datastore
            dlg.ExtendDatastore = mInfo.datastore;
            dlg.MaxFileSize = mFormattingMaxFileSizeLabel.Text;
            dlg.BlockSize = mFormattingBlockSize.Text;
            dlg.OrigExtents = mOrigExtents;
            if (!dlg.Run(Globals.TheApp))
            {
              return;
            }
            newPartition = dlg.ScsiDisk;
          }
          if (newPartition == null)
          {
            VpxDebug.Assert(false, "Unknow disk - loading all devices");
            FetchAndRenderExtentDetails();
          }
          else
          {
            StringArray arrDevNames = new StringArray();
            arrDevNames.Append(newPartition.DeviceName);
            mHashDisks[newPartition.CanonicalName] = newPartition.DeviceName;
            // refresh the specific one
            FetchAndRenderDiskPartitionInfo(arrDevNames);
          }
        }
        catch (Exception ex)
        {
          Dialogs.ShowException(ex);
        }
      }

      /// <summary>
      /// After OK the displayed name is read again from the datastore summary rather than from the
      /// dialog.
      /// </summary>
      private void mChangeButton_Click(object sender, EventArgs e)
      {
         try
         {
            using (FormChangeDatastoreLabel dlg = new FormChangeDatastoreLabel())
            {
               dlg.Init(mInfo.datastore);
               DialogResult dr = dlg.ShowDialog();
               if (DialogResult.OK == dr)
               {
                  mDatastoreNameLabel.Text = mInfo.datastore.GetSummary().Name;
               }
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Opens the reformat dialog; its result is not read here.
      /// </summary>
      private void mReformatButton_Click(object sender, EventArgs e)
      {
         try
         {
            using (FormReformat dlg = new FormReformat())
            {
               dlg.Init();
               dlg.ShowDialog();
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Refresh the device partition info. If the devName is null, refresh all of them.
      /// </summary>
      private void FetchAndRenderDiskPartitionInfo(StringArray arrDevNames)
      {
         if (arrDevNames == null)
         {
            // A full partition listing is marked pending while its reply is outstanding.
            // OnRetrieveDiskPartitionInfo clears the mark, so a second full request is not sent
            // while one is outstanding.
            if (mFullFetchPending)
            {
               // we know there is a disk partition listing request going waiting           
               return;
            }
            mFullFetchPending = true;
            // Add stays disabled until the reply re-enables it.
            mAddVolumeButton.Enabled = false;
            arrDevNames = new StringArray();
            // Requests every device path known from mHashDisks; with an empty table the request
            // carries no names.
            foreach (string uuid in mHashDisks.Keys)
            {
                arrDevNames.Append(mHashDisks[uuid] as string);
            }
         }

         mListExtents.Cursor = Cursors.WaitCursor;
         // The call returns at once; the reply arrives later in OnRetrieveDiskPartitionInfo, and
         // the wait cursor stays until then.
         mStorageSystem.RetrieveDiskPartitionInfo(arrDevNames, new VirtualInfrastructure.MethodInvocationReturnHandler(OnRetrieveDiskPartitionInfo));
      }

      /// <summary>
      /// Handles both full and single-device replies.
      /// </summary>
      private void OnRetrieveDiskPartitionInfo(VirtualInfrastructure.MethodInvocation mi)
      {
         // The reply can arrive after the form has closed, when its controls must not be touched.
         if (this.IsDisposed)
         {
            // window already closed
            return;
         }
         mListExtents.Cursor = Cursors.Default;
         mFullFetchPending = false;
         // The same 32-extent rule as in OnUpdates, and storage info must have arrived.
         mAddVolumeButton.Enabled = mStorage != null && mVmfs.Extent.Count < 32;
         // On error the cached partition info and the list stay as they were.
         if (mi.Error != null)
         {
            Dialogs.ShowException(mi.Error);
            return;
         }
         DiskPartitionInfoArray retArray = mi.ReturnValue as DiskPartitionInfoArray;
         if (retArray == null)
            return;

         // The first reply becomes the cache as it is; later replies are merged by device name.
         if (mArrDiskPartitions == null)
         {
            mArrDiskPartitions = retArray;
         }
         else
         {
            // Merge
            // first, get the ones that are been updated only
            Dictionary<String, Boolean> devNames = new Dictionary<string, bool>();
            // Collects the device names present in the reply.
            foreach (DiskPartitionInfo info in retArray)
            {
               devNames[info.DeviceName] = true;
            }

            // second, remove the ones that are been updated
            for (int i = mArrDiskPartitions.Count - 1; i >= 0; i--)
            {
               if (devNames.ContainsKey(mArrDiskPartitions[i].DeviceName))
               {
                  mArrDiskPartitions.RemoveAt(i);
                  break;
               }
            }

            // third, add the updated ones
            foreach (DiskPartitionInfo info in retArray)
            {
               // Reply entries go at the end, and BuildExtentDetails lets later entries win, so
               // the fresh data is what gets shown.
               mArrDiskPartitions.Append(info);
            }
         }
         // Rebuilds the device lookup and redraws the list from the updated cache.
         BuildExtentDetails();
         RenderVmfsDetails();
      }

      /// <summary>
      /// Only asks the storage system to refresh; the form's own data changes only through the
      /// filter set up in CreateFilter.
      /// </summary>
      private void mRefreshButton_Click(object sender, EventArgs e)
      {
        mStorageSystem.Refresh();
      }

   }

}
