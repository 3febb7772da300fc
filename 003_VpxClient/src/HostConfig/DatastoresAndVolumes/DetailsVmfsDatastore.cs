/*
 * Shows the details of a local or VMFS datastore: name, location, capacity bar, and for VMFS also
 * the file system, block size, a list of extents with sizes and the multipath failover policy and
 * path counts. RenderLocalDetails hides every VMFS-only part and fills only name, location and
 * capacity. RenderVmfsDetails caches the storage system and its device info, maps SCSI disks to
 * device paths, asks the storage system for partition layouts, and then appends one row per extent
 * through AddExtent plus a total row. mExtentHeight is the shared running y offset that AddExtent
 * advances and that RenderVmfsDetails resets before rebuilding the rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Vmomi.Host;
using VpxClient.Common.Util;
using Listitem = System.Windows.Forms.ListViewItem;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;

using EvteTo.CustomControls;
namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class DetailsVmfsDatastore : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel mExtentsPanel;
		private System.Windows.Forms.Label mDetailsDatastoreName; 
		private System.Windows.Forms.Label mBlockSize;
		private System.Windows.Forms.Label mFileSystem;
		private System.Windows.Forms.Label staticBlockSize;
		private System.Windows.Forms.Label staticFileSystem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label staticDatastoreNameLabel;
		private System.Windows.Forms.Label staticVolumeLabel;
		private System.Windows.Forms.Label mDisabledFailoverPaths;
		private System.Windows.Forms.Label mBrokenFailoverPaths;
		private System.Windows.Forms.Label mTotalFailoverPaths;
		private System.Windows.Forms.Label staticDisabled;
		private System.Windows.Forms.Label staticBroken;
		private System.Windows.Forms.Label staticTotal;
		private System.Windows.Forms.Label staticFailoverPaths;
		private System.Windows.Forms.Label staticFailoverPolicy;
		private System.Windows.Forms.Label staticProperties;
		private System.Windows.Forms.Label staticSpanedVolumes;
		private System.Windows.Forms.Label mFailoverPolicy;
		private System.Windows.Forms.Label staticLocation;
		private DiskCapacity mDiskCapacity;
		private HeaderLabel staticHeader1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Compared by reference in RenderVmfsDetails to decide whether the cached device info must
		/// be replaced; also the object queried for partition info.
		/// </summary>
		private Vmomi.Host.StorageSystem mStorageSystem;

		private System.Windows.Forms.Panel mPanelMultipathing;
		private LabelEx mDetailsLocationValue;

		/// <summary>
		/// Running y offset for the next extent row in mExtentsPanel; it is set to zero in the
		/// constructor and whenever the extent rows are rebuilt.
		/// </summary>
		private int mExtentHeight;
		/// <summary>
		/// Device info used for the SCSI LUN and multipath lookups; only replaced when a different
		/// storage system is passed in.
		/// </summary>
		private StorageDeviceInfo mStorage;
		private LabelEx mDatastoreNameLabel;
		private LabelEx mVolumeLabel;
		private VpxClientCommon.DatastoreList.DatastoreItemInfo mDatastoreItemInfo;
        /// <summary>
        /// Result of the last successful RetrieveDiskPartitionInfo call; stays null until one
        /// succeeds.
        /// </summary>
        private DiskPartitionInfoArray mArrDiskPartitions;
		private System.Windows.Forms.Panel mPropertiesPanel;

        /// <summary>
        /// Pixel gap placed before the total row and used as padding when the panels grow.
        /// </summary>
        const int TOTAL_EXTENT_OFFSET = 8;

        public DiskPartitionInfoArray ArrDiskPartitions
        {
            get
            {
                return mArrDiskPartitions;
            }
        }

		public DetailsVmfsDatastore()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mExtentHeight = 0;
		}

		public void RenderLocalDetails(VpxClientCommon.DatastoreList.DatastoreItemInfo info)
		{
			// The properties panel moves up into the place of the multipathing panel, which is
			// hidden because local datastores show no failover data.
			mPropertiesPanel.Location = mPanelMultipathing.Location;
			mPanelMultipathing.Visible = false;
			mExtentsPanel.Visible = false;
			staticSpanedVolumes.Visible = false;
			staticVolumeLabel.Visible = false;
			label2.Visible = false;
			staticBlockSize.Visible = false;
			staticFileSystem.Visible = false;
			// The datastore name caption moves into the slot of the hidden volume caption.
			staticDatastoreNameLabel.Location = staticVolumeLabel.Location;
			// The volume label shows info.info.Name, while mDetailsDatastoreName shows
			// summary.Name.
			mVolumeLabel.Text = info.info.Name;
			mDetailsLocationValue.Text = info.info.Url;

			Vmomi.Datastore.Summary datastoreSummary = info.summary;

			mDiskCapacity.Units = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.DetailsVmfsDatastore.GB");
			mDiskCapacity.MaxCapacity = datastoreSummary.Capacity;
			mDiskCapacity.MaxCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.Capacity, 2, null, null, "B", 1024L);
			mDiskCapacity.FreeCapacity = datastoreSummary.FreeSpace;
			mDiskCapacity.FreeCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.FreeSpace, 2, null, null, "B", 1024L);
			mDiskCapacity.UsedCapacity = datastoreSummary.Capacity - datastoreSummary.FreeSpace;
			mDiskCapacity.UsedCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.Capacity - datastoreSummary.FreeSpace, 2, null, null, "B", 1024L);

			mDetailsDatastoreName.Text = datastoreSummary.Name;
		}

		public void RenderVmfsDetails(Vmomi.Host.StorageSystem storageSystem, VpxClientCommon.DatastoreList.DatastoreItemInfo info, Vmomi.Host.StorageDeviceInfo storageInfo)
		{
			// With the same storage system as before, the storageInfo argument is ignored and the
			// earlier cached device info stays in use.
			if (mStorageSystem != storageSystem)
			{
				mStorageSystem = storageSystem;
				mStorage = storageInfo;
				mDatastoreItemInfo = info;
			}

			// Without device info, nothing is rendered and the controls keep their previous
			// content.
			if (mStorage == null)
				return;

			Vmomi.Datastore.Summary datastoreSummary = info.summary;
			// Direct cast: an fsv that is not a VmfsVolume throws; a null fsv leaves every label
			// unchanged.
			Vmomi.Host.VmfsVolume volume = (Vmomi.Host.VmfsVolume)info.fsv;

			long sumTotalExtent = 0;

			if (volume != null)
			{
				// Disposing a control removes it from its parent's Controls, so the loop drains
				// the panel; the offset is reset so the new rows start at the top.
				while (mExtentsPanel.Controls.Count > 0)
					mExtentsPanel.Controls[0].Dispose();
				mExtentHeight = 0;
				mVolumeLabel.Text = volume.Name;
				mFileSystem.Text = volume.Type + " " + volume.Version;
				mBlockSize.Text = string.Format(VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.DetailsVmfsDatastore.MBFormat"), volume.BlockSizeMb);
				mDetailsLocationValue.Text = info.mountInfo.Path;
				mDiskCapacity.Units = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.DetailsVmfsDatastore.GB");
				mDiskCapacity.MaxCapacity = datastoreSummary.Capacity;
				mDiskCapacity.MaxCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.Capacity, 2, null, null, "B", 1024L);
				mDiskCapacity.FreeCapacity = datastoreSummary.FreeSpace;
				mDiskCapacity.FreeCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.FreeSpace, 2, null, null, "B", 1024L);
				mDiskCapacity.UsedCapacity = datastoreSummary.Capacity - datastoreSummary.FreeSpace;
				mDiskCapacity.UsedCapacityString = VpxClient.Common.Util.Format.Storage(datastoreSummary.Capacity - datastoreSummary.FreeSpace, 2, null, null, "B", 1024L);
				mDetailsDatastoreName.Text = datastoreSummary.Name;
				mDatastoreNameLabel.Text = datastoreSummary.Name;

				// Maps canonical name to device path for each ScsiDisk; for duplicate names the
				// first one is kept.
				Hashtable scsiDiskTable = new Hashtable();
				if (mStorage != null)
				{
					foreach (Vmomi.Host.ScsiLun currentScsiLun in mStorage.ScsiLun)
					{
						if (currentScsiLun is ScsiDisk && !scsiDiskTable.ContainsKey(currentScsiLun.CanonicalName))
						{
							scsiDiskTable.Add(currentScsiLun.CanonicalName, ((ScsiDisk)currentScsiLun).DevicePath);
						}
					}
				}

				// A disk's device path is appended once per extent on that disk, so a disk
				// carrying two extents is listed twice.
				StringArray arrPartitionNames = new StringArray();
				foreach (string scsiKey in scsiDiskTable.Keys)
				{
					for (int iExt = 0; iExt < volume.Extent.Count; iExt++)
					{
						if (volume.Extent[iExt].DiskName == scsiKey)
						{
							arrPartitionNames.Append(scsiDiskTable[scsiKey] as string);
						}
					}
				}

				// When no extent lies on a known SCSI disk, the method returns with the extent
				// panel already emptied and no total row.
				if (arrPartitionNames.Count == 0)
					return;

				// Keyed by device path; when the result holds the same device twice, the later
				// entry wins.
				Hashtable htDiskPartitions = new Hashtable();
				try
				{
					mArrDiskPartitions = mStorageSystem.RetrieveDiskPartitionInfo(arrPartitionNames);
					for (int i = 0; i < mArrDiskPartitions.Count; i++)
					{
                        if (htDiskPartitions.Contains(mArrDiskPartitions[i].DeviceName))
                        {
                            htDiskPartitions[mArrDiskPartitions[i].DeviceName] = mArrDiskPartitions[i];
                        }
                        else
                        {
                            htDiskPartitions.Add(mArrDiskPartitions[i].DeviceName, mArrDiskPartitions[i]);
                        }
					}
				}
				catch (Exception x)
				{
					// If this storage system is no longer found, rendering stops quietly; any
					// other error is shown and rendering continues with whatever partitions were
					// collected, so affected extents get size 0.
					if (x is Vmomi.Fault.ManagedObjectNotFound && ((Vmomi.Fault.ManagedObjectNotFound)x).Obj == mStorageSystem)
					{
						// storageSystem has been de-linked from its host system!  
						return;
					}
					Dialogs.ShowException(x);
				}

				// Extents whose disk has no multipath LUN entry get no row and do not touch the
				// failover labels.
				foreach (ScsiDisk.Partition partition in volume.Extent)
				{
					MultipathInfo.LogicalUnit mpInfo = GetMPLogicalUnit(partition.DiskName);
					if (mpInfo != null)
					{
						string name = "";
						// An unlisted policy string leaves the failover policy label empty.
						switch (mpInfo.Policy.Policy)
						{
							case "rr":
								name = VpxClient.Common.Localization.Resource.GetString("Path.RR");
								break;

							case "fixed":
								name = VpxClient.Common.Localization.Resource.GetString("Path.FIXED");
								break;

							case "mru":
								name = VpxClient.Common.Localization.Resource.GetString("Path.MRU");
								break;
						}
						mFailoverPolicy.Text = name;

						// Paths in state off count as disabled and dead as broken; other states
						// count only toward the total. These labels are overwritten for each
						// extent, so the last extent with a LUN entry wins.
						int count = 0, currentBroken = 0, currentDisabled = 0;
						foreach(MultipathInfo.Path path in mpInfo.Path)
						{
							count++;
							if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.off))
								currentDisabled++;
							else if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.dead))
								currentBroken++;
						}

						string sName = mpInfo.Lun.CanonicalName;
                        long lVal = 0;
                        // For canonical name X and partition 3 the row reads "X:3"; its size comes
                        // from the layout of X's device path, or stays 0 when no partition info
                        // was found.
                        if (sName != null && scsiDiskTable.Contains(sName))
                        {
						    string sExtentName = string.Format("{0}:{1}", sName, partition.Partition_);
                            if (htDiskPartitions.ContainsKey(scsiDiskTable[sName]))
                            {
                                DiskPartitionInfo partitionInfo = htDiskPartitions[scsiDiskTable[sName]] as DiskPartitionInfo;
                                if (partitionInfo != null)
                                {
                                    lVal = Util.GetSizeOfPartition(partitionInfo.Layout_, partition.Partition_);
                                }
                            }
                            AddExtent(sExtentName, lVal, false);
                        }
						sumTotalExtent += lVal;

						mTotalFailoverPaths.Text = count.ToString();
						mBrokenFailoverPaths.Text = currentBroken.ToString();
						mDisabledFailoverPaths.Text = currentDisabled.ToString();
					
					}
					
				}

				// The total row shows the summary capacity, not the sum of the extent sizes.
				mExtentHeight += TOTAL_EXTENT_OFFSET;
				AddExtent(VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.DetailsVmfsDatastore.TotalCapacity"), datastoreSummary.Capacity, true);
				mExtentsPanel.Height = mExtentHeight;
				// The panels only grow: with extents bottom 200 and properties height 180, the
				// panel becomes 208 and the control becomes the panel's bottom plus 8; they never
				// shrink back.
				if (mPropertiesPanel.Height < mExtentsPanel.Bottom)
				{
					mPropertiesPanel.Height = mExtentsPanel.Bottom + TOTAL_EXTENT_OFFSET;
					this.Height = mPropertiesPanel.Bottom + TOTAL_EXTENT_OFFSET;
				}
			}
		}

		/// <summary>
		/// Linear search over the multipath LUNs by canonical name; returns the first match, or
		/// null when there is none or no device info is cached.
		/// </summary>
		private MultipathInfo.LogicalUnit GetMPLogicalUnit(string sScsiDiskName)
		{
			if (mStorage != null)
			{
				foreach (MultipathInfo.LogicalUnit lun in mStorage.MultipathInfo.Lun)
				{
					if (lun.Lun.CanonicalName == sScsiDiskName)
						return lun;
				}
			}
			return null;
		}

        /// <summary>
        /// Adds one row at mExtentHeight: the name fills the panel width minus 50 pixels, and the
        /// size sits right-aligned in the last 50 pixels.
        /// </summary>
        private void AddExtent(string sExtentName, long nExtentSize, bool bSpace)
        {
            LabelEx lbl = new LabelEx();

            if (bSpace)
                lbl.Location = new Point(0, mExtentHeight);
            else
                lbl.Location = new Point(0, mExtentHeight);


            lbl.AntiAliasedText = false;
            lbl.Size = new Size(mExtentsPanel.Width - 50, 16);
            lbl.Text = sExtentName;
            lbl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            mExtentsPanel.Controls.Add(lbl);

            // Formatted with the same Format.Storage arguments as the capacity bar.
            string sExtentSize = VpxClient.Common.Util.Format.Storage(nExtentSize, 2, null, null, "B", 1024L);

            LabelEx lblExtentSize = new LabelEx();
            lblExtentSize.AntiAliasedText = false;
            lblExtentSize.Location = new Point(mExtentsPanel.Width - 50, mExtentHeight);
            lblExtentSize.Size = new Size(50, 16);
            lblExtentSize.Text = sExtentSize;
            lblExtentSize.TextAlign = System.Drawing.ContentAlignment.BottomRight;

            mExtentsPanel.Controls.Add(lblExtentSize);

            // Advances the offset by the row height; for example, two extents put rows at 0 and
            // 16, the gap then moves the total row to 40, and the panel height becomes 56.
            mExtentHeight += lbl.Height;
        }
        
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsVmfsDatastore));
            this.mExtentsPanel = new System.Windows.Forms.Panel();
            this.mDetailsDatastoreName = new System.Windows.Forms.Label();
            this.mBlockSize = new System.Windows.Forms.Label();
            this.mFileSystem = new System.Windows.Forms.Label();
            this.staticBlockSize = new System.Windows.Forms.Label();
            this.staticFileSystem = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.staticDatastoreNameLabel = new System.Windows.Forms.Label();
            this.staticVolumeLabel = new System.Windows.Forms.Label();
            this.mDisabledFailoverPaths = new System.Windows.Forms.Label();
            this.mBrokenFailoverPaths = new System.Windows.Forms.Label();
            this.mTotalFailoverPaths = new System.Windows.Forms.Label();
            this.staticDisabled = new System.Windows.Forms.Label();
            this.staticBroken = new System.Windows.Forms.Label();
            this.staticTotal = new System.Windows.Forms.Label();
            this.staticFailoverPaths = new System.Windows.Forms.Label();
            this.staticFailoverPolicy = new System.Windows.Forms.Label();
            this.staticProperties = new System.Windows.Forms.Label();
            this.staticSpanedVolumes = new System.Windows.Forms.Label();
            this.mFailoverPolicy = new System.Windows.Forms.Label();
            this.staticLocation = new System.Windows.Forms.Label();
            this.mDiskCapacity = new EvteTo.CustomControls.DiskCapacity();
            this.staticHeader1 = new VpxClient.HeaderLabel();
            this.mPanelMultipathing = new System.Windows.Forms.Panel();
            this.mDetailsLocationValue = new EvteTo.CustomControls.LabelEx();
            this.mDatastoreNameLabel = new EvteTo.CustomControls.LabelEx();
            this.mVolumeLabel = new EvteTo.CustomControls.LabelEx();
            this.mPropertiesPanel = new System.Windows.Forms.Panel();
            this.mPanelMultipathing.SuspendLayout();
            this.mPropertiesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExtentsPanel
            // 
            resources.ApplyResources(this.mExtentsPanel, "mExtentsPanel");
            this.mExtentsPanel.Name = "mExtentsPanel";
            // 
            // mDetailsDatastoreName
            // 
            this.mDetailsDatastoreName.AutoEllipsis = true;
            resources.ApplyResources(this.mDetailsDatastoreName, "mDetailsDatastoreName");
            this.mDetailsDatastoreName.Name = "mDetailsDatastoreName";
            // 
            // mBlockSize
            // 
            resources.ApplyResources(this.mBlockSize, "mBlockSize");
            this.mBlockSize.Name = "mBlockSize";
            // 
            // mFileSystem
            // 
            resources.ApplyResources(this.mFileSystem, "mFileSystem");
            this.mFileSystem.Name = "mFileSystem";
            // 
            // staticBlockSize
            // 
            resources.ApplyResources(this.staticBlockSize, "staticBlockSize");
            this.staticBlockSize.Name = "staticBlockSize";
            // 
            // staticFileSystem
            // 
            resources.ApplyResources(this.staticFileSystem, "staticFileSystem");
            this.staticFileSystem.Name = "staticFileSystem";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // staticDatastoreNameLabel
            // 
            resources.ApplyResources(this.staticDatastoreNameLabel, "staticDatastoreNameLabel");
            this.staticDatastoreNameLabel.Name = "staticDatastoreNameLabel";
            // 
            // staticVolumeLabel
            // 
            resources.ApplyResources(this.staticVolumeLabel, "staticVolumeLabel");
            this.staticVolumeLabel.Name = "staticVolumeLabel";
            // 
            // mDisabledFailoverPaths
            // 
            resources.ApplyResources(this.mDisabledFailoverPaths, "mDisabledFailoverPaths");
            this.mDisabledFailoverPaths.Name = "mDisabledFailoverPaths";
            // 
            // mBrokenFailoverPaths
            // 
            resources.ApplyResources(this.mBrokenFailoverPaths, "mBrokenFailoverPaths");
            this.mBrokenFailoverPaths.Name = "mBrokenFailoverPaths";
            // 
            // mTotalFailoverPaths
            // 
            resources.ApplyResources(this.mTotalFailoverPaths, "mTotalFailoverPaths");
            this.mTotalFailoverPaths.Name = "mTotalFailoverPaths";
            // 
            // staticDisabled
            // 
            resources.ApplyResources(this.staticDisabled, "staticDisabled");
            this.staticDisabled.Name = "staticDisabled";
            // 
            // staticBroken
            // 
            resources.ApplyResources(this.staticBroken, "staticBroken");
            this.staticBroken.Name = "staticBroken";
            // 
            // staticTotal
            // 
            resources.ApplyResources(this.staticTotal, "staticTotal");
            this.staticTotal.Name = "staticTotal";
            // 
            // staticFailoverPaths
            // 
            resources.ApplyResources(this.staticFailoverPaths, "staticFailoverPaths");
            this.staticFailoverPaths.Name = "staticFailoverPaths";
            // 
            // staticFailoverPolicy
            // 
            resources.ApplyResources(this.staticFailoverPolicy, "staticFailoverPolicy");
            this.staticFailoverPolicy.Name = "staticFailoverPolicy";
            // 
            // staticProperties
            // 
            resources.ApplyResources(this.staticProperties, "staticProperties");
            this.staticProperties.Name = "staticProperties";
            // 
            // staticSpanedVolumes
            // 
            resources.ApplyResources(this.staticSpanedVolumes, "staticSpanedVolumes");
            this.staticSpanedVolumes.Name = "staticSpanedVolumes";
            // 
            // mFailoverPolicy
            // 
            resources.ApplyResources(this.mFailoverPolicy, "mFailoverPolicy");
            this.mFailoverPolicy.Name = "mFailoverPolicy";
            // 
            // staticLocation
            // 
            resources.ApplyResources(this.staticLocation, "staticLocation");
            this.staticLocation.Name = "staticLocation";
            // 
            // mDiskCapacity
            // 
            this.mDiskCapacity.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mDiskCapacity, "mDiskCapacity");
            this.mDiskCapacity.FreeCapacity = 0F;
            this.mDiskCapacity.FreeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mDiskCapacity.MaxCapacity = 0F;
            this.mDiskCapacity.Name = "mDiskCapacity";
            this.mDiskCapacity.Units = null;
            this.mDiskCapacity.UsedCapacity = 0F;
            this.mDiskCapacity.UsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(136)))), ((int)(((byte)(184)))));
            // 
            // staticHeader1
            // 
            resources.ApplyResources(this.staticHeader1, "staticHeader1");
            this.staticHeader1.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.staticHeader1.Caption = null;
            this.staticHeader1.Closed = false;
            this.staticHeader1.Name = "staticHeader1";
            // 
            // mPanelMultipathing
            // 
            this.mPanelMultipathing.Controls.Add(this.staticFailoverPaths);
            this.mPanelMultipathing.Controls.Add(this.mFailoverPolicy);
            this.mPanelMultipathing.Controls.Add(this.staticFailoverPolicy);
            this.mPanelMultipathing.Controls.Add(this.mDisabledFailoverPaths);
            this.mPanelMultipathing.Controls.Add(this.mBrokenFailoverPaths);
            this.mPanelMultipathing.Controls.Add(this.mTotalFailoverPaths);
            this.mPanelMultipathing.Controls.Add(this.staticDisabled);
            this.mPanelMultipathing.Controls.Add(this.staticBroken);
            this.mPanelMultipathing.Controls.Add(this.staticTotal);
            resources.ApplyResources(this.mPanelMultipathing, "mPanelMultipathing");
            this.mPanelMultipathing.Name = "mPanelMultipathing";
            // 
            // mDetailsLocationValue
            // 
            this.mDetailsLocationValue.AntiAliasedText = false;
            resources.ApplyResources(this.mDetailsLocationValue, "mDetailsLocationValue");
            this.mDetailsLocationValue.Name = "mDetailsLocationValue";
            // 
            // mDatastoreNameLabel
            // 
            this.mDatastoreNameLabel.AntiAliasedText = false;
            resources.ApplyResources(this.mDatastoreNameLabel, "mDatastoreNameLabel");
            this.mDatastoreNameLabel.Name = "mDatastoreNameLabel";
            // 
            // mVolumeLabel
            // 
            this.mVolumeLabel.AntiAliasedText = false;
            resources.ApplyResources(this.mVolumeLabel, "mVolumeLabel");
            this.mVolumeLabel.Name = "mVolumeLabel";
            // 
            // mPropertiesPanel
            // 
            this.mPropertiesPanel.Controls.Add(this.staticProperties);
            this.mPropertiesPanel.Controls.Add(this.mVolumeLabel);
            this.mPropertiesPanel.Controls.Add(this.staticSpanedVolumes);
            this.mPropertiesPanel.Controls.Add(this.mDatastoreNameLabel);
            this.mPropertiesPanel.Controls.Add(this.staticVolumeLabel);
            this.mPropertiesPanel.Controls.Add(this.staticDatastoreNameLabel);
            this.mPropertiesPanel.Controls.Add(this.label2);
            this.mPropertiesPanel.Controls.Add(this.mExtentsPanel);
            this.mPropertiesPanel.Controls.Add(this.staticFileSystem);
            this.mPropertiesPanel.Controls.Add(this.staticBlockSize);
            this.mPropertiesPanel.Controls.Add(this.mBlockSize);
            this.mPropertiesPanel.Controls.Add(this.mFileSystem);
            resources.ApplyResources(this.mPropertiesPanel, "mPropertiesPanel");
            this.mPropertiesPanel.Name = "mPropertiesPanel";
            // 
            // DetailsVmfsDatastore
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mPropertiesPanel);
            this.Controls.Add(this.mDetailsLocationValue);
            this.Controls.Add(this.mPanelMultipathing);
            this.Controls.Add(this.mDetailsDatastoreName);
            this.Controls.Add(this.staticLocation);
            this.Controls.Add(this.mDiskCapacity);
            this.Controls.Add(this.staticHeader1);
            this.Name = "DetailsVmfsDatastore";
            resources.ApplyResources(this, "$this");
            this.mPanelMultipathing.ResumeLayout(false);
            this.mPropertiesPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
