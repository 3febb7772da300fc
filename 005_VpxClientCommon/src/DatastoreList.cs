/*
 * Shows the datastores reachable from a host, virtual machine, standalone compute resource or
 * datacenter as rows in a list view, with name, device, capacity, free-space and file-system
 * columns. The base ListViewData collects each datastore's summary, info and host properties
 * through the traversal and property specs defined here. Each change then flows through AddItem,
 * AddSubItems and UpdateItem into a DatastoreItemInfo cached per datastore. For a host owner, a
 * second property filter watches the host's file-system volume configuration so that VMFS device
 * names can be redrawn when it changes. SetManagedObject sets up the node listeners and that
 * filter, and DoCleanUp removes them.
 */
namespace VpxClientCommon
{
   using System;
   using System.Collections;
   using System.Drawing;
   using System.Windows.Forms;

   using Vmomi;
   using VmomiSupport;
   using EvteTo.CustomControls;
   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using VpxClientCommon.Util;

   /// <summary>
   /// Columns are created by AddSubItems at indexes 0 to 4 (name, device, capacity, free space,
   /// file system), and every update method writes them by those fixed indexes, so the two must
   /// stay in step.
   /// </summary>
   public class DatastoreList : ListViewData
   {
      /// <summary>
      /// Joined with the VMFS major version to form the file-system column; for example, major
      /// version 5 gives "vmfs5".
      /// </summary>
      private const string FILESYSTEM_VMFS = "vmfs";
      /// <summary>
      /// Default file-system text for a NAS datastore; it is replaced by the volume's own type when
      /// the NAS volume is present.
      /// </summary>
      private const string FILESYSTEM_NFS = "nfs";

      /// <summary>
      /// Raised only for rows that AddItem actually adds to the list, not for rows it holds back
      /// while an ordered list is being built.
      /// </summary>
      public event OnItemAdded ItemAdded;
      /// <summary>
      /// Raised after a non-empty change set has been applied to a row; an exception from a handler
      /// is logged, not rethrown.
      /// </summary>
      public event DatastoreProperty DatastorePropertyChanged;
      public delegate void OnItemAdded(object sender, ListViewItem item);
      public delegate void DatastoreProperty(ListViewItem item, object sender);
      /// <summary>
      /// Passed unchanged to OnContextMenuActivated handlers; it can only be set, through the
      /// write-only ArrDiskPartitions property.
      /// </summary>
      protected Vmomi.Host.DiskPartitionInfoArray mArrDiskPartitions = null;

      public event OnContextMenuActivate OnContextMenuActivated;
      /// <summary>
      /// Setting this puts AddItem into buffering mode: rows are stored in DatastoreLookup by Suid
      /// and are added in this array's order on the next OnUpdate.
      /// </summary>
      public ArrayList OrderedDatatoreArray
      {
         get
         {
            return m_OrderedDatastoreArray;
         }

         set
         {
            m_OrderedDatastoreArray = value;
            is_OrderedList          = true;
            mDSPopulating_List      = true;
         }
      }
      /// <summary>
      /// Maps a datastore Suid to the DatastoreChanges held back in ordered mode; OnUpdate reads
      /// entries but does not remove them.
      /// </summary>
      public Hashtable DatastoreLookup
      {
         get
         {
            return m_DatastoreLookup;
         }

         set
         {
            m_DatastoreLookup = value;
         }
      }

      public Vmomi.Host.DiskPartitionInfoArray ArrDiskPartitions
      {
         set
         {
            mArrDiskPartitions = value;
         }
      }

      public delegate void OnContextMenuActivate(DatastoreList datastoreList, Point pt, Vmomi.Host.DiskPartitionInfoArray diskInfoArray);

      /// <summary>
      /// When true, DoContextMenu raises no event.
      /// </summary>
      protected bool mSuppressContextMenu = false;

      /// <summary>
      /// Latest datastore array reported by the host or VM node listener, or null until one
      /// arrives; SetManagedObject resets it to null and AddItems reads it to decide on the loading
      /// state.
      /// </summary>
      private Vmomi.DatastoreArray                m_Datastores         = null;
      private ArrayList                           m_OrderedDatastoreArray;
      private Hashtable                           m_DatastoreLookup;
      /// <summary>
      /// Per-row cache keyed by the item tag (the Datastore object); UpdateItem creates entries
      /// lazily, and GetDSItemInfo and UpdateVmfsDeviceNames read them.
      /// </summary>
      private Hashtable                           m_HashDatastoreInfo;
      /// <summary>
      /// True while AddItem should buffer instead of adding; OnUpdate clears it during its replay
      /// so that its own AddItem calls reach the list.
      /// </summary>
      private bool                                is_OrderedList;
      /// <summary>
      /// Set by the OrderedDatatoreArray setter and cleared after one replay in OnUpdate, so each
      /// assignment is replayed only once.
      /// </summary>
      private bool                                mDSPopulating_List = false;
      /// <summary>
      /// Used for inaccessible datastores; it is built once, from the control's font.
      /// </summary>
      private Font                                mItalicFont;
      /// <summary>
      /// The host's file-system volume info, used to map a VMFS UUID to the host's disk and
      /// partition name; SetManagedObject loads it and filter updates replace it.
      /// </summary>
      private Vmomi.Host.FileSystemVolumeInfo     mHostConfigFSV = null;
      /// <summary>
      /// Host-config property filter; it is disposed before a new one is created and again in
      /// DoCleanUp.
      /// </summary>
      private VirtualInfrastructure.FilterTicket  m_Filter       = null;

      public DatastoreList()
      {
         m_HashDatastoreInfo = new Hashtable();
         m_DatastoreLookup   = new Hashtable();
         mItalicFont         = new Font(Font, FontStyle.Italic);
         ListedTypes = new Type[] {typeof(Vmomi.Datastore)};
      }

      /// <summary>
      /// Returns null when the row's datastore has had no update yet, because entries are created
      /// only in UpdateItem.
      /// </summary>
      public DatastoreItemInfo GetDSItemInfo(ListViewItem item)
      {
         Vmomi.Datastore          ds   = (Vmomi.Datastore)GetItemTag(item);
         DatastoreItemInfo  info = (DatastoreItemInfo)m_HashDatastoreInfo[ds];

         return info;
      }

      /// <summary>
      /// Chooses which container property to traverse to reach datastores. A standalone compute
      /// resource (not a cluster) is first replaced by its host's managed object, so it follows the
      /// host datastore path. A cluster or any other type hits the assert and falls back to the
      /// base specs.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
      {
         get
         {
            var propertyPath = default(PropertyPath);
            var mo = m_managedObject;
            if (mo is Vmomi.ComputeResource && !(mo is Vmomi.ClusterComputeResource))
            {
               // towards a HostSystemNode
               var computeResourceNode = (ComputeResourceNode)VIService.Inventory.GetNode(mo);
               mo = computeResourceNode.HostSystemNode.ManagedObject;
            }
            if (mo is Vmomi.HostSystem)
            {
               propertyPath = MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore;
            }
            else if (mo is Vmomi.VirtualMachine)
            {
               propertyPath = MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore;
            }
            else if (mo is Vmomi.Datacenter)
            {
               propertyPath = MetaTypes.Vmomi.Datacenter.PropertyPath.Datastore;
            }
            else
            {
               VpxDebug.Assert(false, "Tried to create a datastore list for an unsupported container type.");
               return base.TraversalSpecs;
            }

            return VirtualInfrastructure.Utils.PropertyCollectorOps.ToSelectSpecs(propertyPath);
         }
      }

      /// <summary>
      /// Requests summary, info and host for every datastore reached; each value comes back as a
      /// Change that UpdateItem routes by the runtime type of the value.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.PropertySpec propSpec;
            propSpec      = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            propSpec.Type = typeof(Vmomi.Datastore);
            propSpec.PathSet.Append(MetaTypes.Vmomi.Datastore.PropertyPath.Summary_);
            propSpec.PathSet.Append(MetaTypes.Vmomi.Datastore.PropertyPath.Info_);
            propSpec.PathSet.Append(MetaTypes.Vmomi.Datastore.PropertyPath.Host);

            Vmomi.Core.PropertyCollector.PropertySpecArray propSet = new Vmomi.Core.PropertyCollector.PropertySpecArray();
            propSet.Append(propSpec);

            return propSet;
         }
      }

      /// <summary>
      /// Acts only for a host owner with a managed object set; any existing filter is disposed
      /// first, so at most one host-config filter is live, and its updates go to
      /// OnHostFileSystemVolumeInfoUpdate.
      /// </summary>
      private void CreateHostConfigFilter()
      {
         if (m_managedObject != null && ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.HostSystem)
         {
            if (m_Filter != null)
            {
               m_Filter.Dispose();
               m_Filter = null;
            }

            Vmomi.Core.PropertyCollector.FilterSpec filterSpec = CreateHostConfigFilterSpec();

            UpdatesHandler handler =
               new UpdatesHandler(
                  OnHostFileSystemVolumeInfoUpdate);
            UpdatesManager updatesMgr = VIService.UpdatesManager;
            m_Filter = updatesMgr.CreateFilter(filterSpec, false, handler);
         }
      }

      /// <summary>
      /// Watches only the config file-system volume path of the current managed object.
      /// </summary>
      private Vmomi.Core.PropertyCollector.FilterSpec CreateHostConfigFilterSpec()
      {
         Vmomi.Core.PropertyCollector.FilterSpec spec   = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         Vmomi.Core.PropertyCollector.ObjectSpec objSpec= Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         objSpec.Obj     = m_managedObject;
         spec.ObjectSet.Append(objSpec);

         Vmomi.Core.PropertyCollector.PropertySpec propSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         propSpec.Type      = typeof(Vmomi.HostSystem);
         propSpec.PathSet.Append(MetaTypes.Vmomi.HostSystem.PropertyPath.Config.FileSystemVolume);
         spec.PropSet.Append(propSpec);
         return spec;
      }

      /// <summary>
      /// Reads the object set of the first filter update only. Each change to the file-system
      /// volume path of the current object replaces mHostConfigFSV and recomputes the device column
      /// of every cached row. Errors are shown in a dialog instead of being propagated.
      /// </summary>
      private void OnHostFileSystemVolumeInfoUpdate( Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates )
      {
         try
         {
            Vmomi.Core.PropertyCollector.ObjectUpdateArray objUpdates = fUpdates[0].ObjectSet;

            foreach (Vmomi.Core.PropertyCollector.ObjectUpdate objUpdate in objUpdates)
            {
               if (objUpdate.Obj == m_managedObject)
               {
                  foreach (Vmomi.Core.PropertyCollector.Change change in objUpdate.ChangeSet)
                  {
                     if (MetaTypes.Vmomi.HostSystem.PropertyPath.Config.FileSystemVolume == change.Name)
                     {
                        mHostConfigFSV = (Vmomi.Host.FileSystemVolumeInfo)change.Val;
                        UpdateVmfsDeviceNames();
                     }
                  }
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Loading is shown when no datastore array has been reported yet, or when the reported array
      /// is non-empty. For a datacenter it depends instead on whether the inventory node has a
      /// Datastore child. If anything throws, loading is switched off and the exception is
      /// swallowed.
      /// </summary>
      public override void AddItems(VirtualInfrastructure.ManagedObject mo)
      {
         try
         {
            VmomiSupport.InventoryTreeNode node = this.VIService.Inventory.GetNode(mo);
            Loading = m_Datastores == null || m_Datastores.Count > 0;
            if (node is VmomiSupport.DatacenterNode)
            {
               Loading = VpxClientCommon.Util.Helper.InventoryHasChildOfType(node, typeof(Vmomi.Datastore));
            }
            base.AddItems(mo);
         }
         catch
         {
            if (Loading)
            {
               Loading = false;
            }
         }
      }

      /// <summary>
      /// Makes sure the row has a DatastoreItemInfo, then dispatches on the change value. An Info
      /// change fills the device and file-system columns, a Summary change fills the name, sizes
      /// and style, and a HostMountArray change stores the mount info whose key is the current
      /// managed object. The base update runs afterwards in every case.
      /// </summary>
      protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change)
      {
         object tag = GetItemTag(item);
         DatastoreItemInfo info = (DatastoreItemInfo)m_HashDatastoreInfo[tag];

         if (info == null)
         {
            info = new DatastoreItemInfo();
            m_HashDatastoreInfo[tag] = info;
         }

         if (change.Val is Vmomi.Datastore.Info)
         {
            Vmomi.Datastore.Info dsInfo = (Vmomi.Datastore.Info)change.Val;
            UpdateItemInfoUsingData(item, info, dsInfo);
         }
         else if (change.Val is Vmomi.Datastore.Summary)
         {
            Vmomi.Datastore.Summary summary = (Vmomi.Datastore.Summary)change.Val;
            UpdateItemInfoUsingData(item, info, summary);
         }
         else if (change.Val is Vmomi.Datastore.HostMountArray)
         {
            // The first matching mount wins; the stored mount info affects the name column only
            // when a Summary change is next applied, because that is where it is read.
            foreach (Vmomi.Datastore.HostMount mount in (Vmomi.Datastore.HostMountArray)change.Val)
            {
               if (m_managedObject == mount.Key)
               {
                  info.mountInfo = mount.MountInfo;
                  break;
               }
            }
         }
         else
         {
            VpxDebug.Assert(false, "unknown change type in datastore list");
         }
         base.UpdateItem(item, change);
      }

      /// <summary>
      /// Base changes are applied first, then the event is raised, only when the set holds at least
      /// one change.
      /// </summary>
      protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.ChangeArray changeSet)
      {
         base.UpdateItem(item, changeSet);

         try
         {
            if (changeSet.Count > 0 && DatastorePropertyChanged != null)
            {
               DatastorePropertyChanged(item, this);
            }
         }
         catch (System.Exception e)
         {
            Log.Trace(e, "listerror");
         }
      }
      /// <summary>
      /// Scans the host's mounts for a VMFS volume with this UUID and returns "disk:partition" for
      /// the given extent; for example, disk "diskA" with partition 3 gives "diskA:3". Returns an
      /// empty string when fsv is null or no UUID matches.
      /// </summary>
      private string GetExtentNameUseUUID(String uuid, Vmomi.Host.FileSystemVolumeInfo fsv, int extentIndex)
      {
         string extentName = "";

         if (fsv != null)
         {
            foreach (Vmomi.Host.FileSystemMountInfo fsMount in fsv.MountInfo)
            {
               if (fsMount.Volume is Vmomi.Host.VmfsVolume)
               {
                  Vmomi.Host.VmfsVolume vmfsVolume = (Vmomi.Host.VmfsVolume)fsMount.Volume;
                  if (vmfsVolume.Uuid == uuid)
                  {
                     extentName = vmfsVolume.Extent[extentIndex].DiskName +
                                  ":" + vmfsVolume.Extent[extentIndex].Partition_;
                     break;
                  }
               }
            }
         }
         return extentName;
      }

      /// <summary>
      /// Prefers the host's view of the volume, found by UUID. When that gives an empty string, it
      /// falls back to the first extent as reported by the datastore itself. fsvFromDS must be a
      /// VmfsVolume.
      /// </summary>
      private string GetExtentName(Vmomi.Host.FileSystemVolume fsvFromDS,
                                   Vmomi.Host.FileSystemVolumeInfo fsvFromHost,
                                   int extentIndex)
      {
         string extentName = "";

         extentName = GetExtentNameUseUUID((fsvFromDS as Vmomi.Host.VmfsVolume).Uuid, fsvFromHost, extentIndex);

         if (extentName == String.Empty)
         {
            extentName = ((Vmomi.Host.VmfsVolume)fsvFromDS).Extent[0].DiskName +
                           ":" + ((Vmomi.Host.VmfsVolume)fsvFromDS).Extent[0].Partition_;
         }

         return extentName;
      }

      /// <summary>
      /// Derives the device and file-system columns from the Info subtype. VMFS gives the first
      /// extent's device and "vmfs" plus the major version. NAS gives "remoteHost:remotePath" and
      /// the volume's type, or "nfs" when there is no volume. Local gives the URL. A VMFS volume
      /// with no extents returns early, leaving the columns and cached info as they were.
      /// </summary>
      private void UpdateItemInfoUsingData(ListViewItem item, DatastoreItemInfo info, Vmomi.Datastore.Info dsInfo)
      {
         string extentName = "";
         string fileSystemType = "";
         Vmomi.Host.FileSystemVolume fsv = null;
         if (dsInfo is Vmomi.Host.VmfsDatastoreInfo)
         {
            fsv = ((Vmomi.Host.VmfsDatastoreInfo)dsInfo).Vmfs;
            if (fsv != null)
            {
               int extentCnt = ((Vmomi.Host.VmfsVolume)fsv).Extent.Count;
               VpxDebug.Assert(extentCnt != 0, VpxClientCommonStrings.Vmfs_Extent_Error);
               if (extentCnt == 0)
               {
                  return;
               }
               extentName = GetExtentName(fsv, mHostConfigFSV, 0);
               fileSystemType = FILESYSTEM_VMFS + (fsv as Vmomi.Host.VmfsVolume).MajorVersion;
            }
         }
         else if (dsInfo is Vmomi.Host.NasDatastoreInfo)
         {
            Vmomi.Host.NasVolume nas = ((Vmomi.Host.NasDatastoreInfo)dsInfo).Nas;
            fileSystemType = FILESYSTEM_NFS;
            if (nas != null)
            {
               extentName = nas.RemoteHost + ":" + nas.RemotePath;
               fileSystemType = nas.Type;
            }
            fsv = (Vmomi.Host.FileSystemVolume)nas;
         }
         else if (dsInfo is Vmomi.Host.LocalDatastoreInfo)
         {
            // The file-system column is left empty here for a local datastore; the Summary
            // overload writes "local" into it when the summary type is local.
            extentName = dsInfo.Url;
         }

         // Each cell keeps its text both in its TextObject and in the subitem text, so both are
         // set and the object is invalidated to redraw the cell.
         TextObject device = GetObject(item.SubItems[1]) as TextObject;
         device.TextList[0] = extentName;
         item.SubItems[1].Text = device.TextList[0];
         device.Invalidate();

         TextObject fileSystem = GetObject(item.SubItems[4]) as TextObject;
         fileSystem.TextList[0] = fileSystemType;
         item.SubItems[4].Text = fileSystem.TextList[0];
         fileSystem.Invalidate();

         // Cached so that UpdateItemVmfsDeviceName can recompute the device name when the host
         // config changes, without a new Info change.
         info.info = dsInfo;
         info.fsv  = fsv;
      }

      /// <summary>
      /// Rows with no cached info are skipped; they get their device name when their Info change
      /// arrives.
      /// </summary>
      private void UpdateVmfsDeviceNames()
      {
         ListView.ListViewItemCollection items = Items;
         foreach (ListViewItem item in items)
         {
            object tag = GetItemTag(item);
            DatastoreItemInfo info = (DatastoreItemInfo)m_HashDatastoreInfo[tag];
            if (info != null)
            {
               UpdateItemVmfsDeviceName(item, info);
            }
         }
      }

      /// <summary>
      /// Redoes only the device column, only for VMFS datastores, using the cached Info and the
      /// current mHostConfigFSV; NAS and local rows are untouched because their device text does
      /// not come from host config.
      /// </summary>
      private void UpdateItemVmfsDeviceName(ListViewItem item, DatastoreItemInfo info)
      {
         string extentName = "";
         Vmomi.Host.FileSystemVolume fsv = null;
         if (info.info is Vmomi.Host.VmfsDatastoreInfo)
         {
            fsv = ((Vmomi.Host.VmfsDatastoreInfo)info.info).Vmfs;
            if (fsv != null)
            {
               int extentCnt = ((Vmomi.Host.VmfsVolume)fsv).Extent.Count;
               VpxDebug.Assert(extentCnt != 0, VpxClientCommonStrings.Vmfs_Extent_Error);
               if (extentCnt == 0)
               {
                  return;
               }
               extentName = GetExtentName(fsv, mHostConfigFSV, 0);

               TextObject device = GetObject(item.SubItems[1]) as TextObject;
               device.TextList[0] = extentName;
               item.SubItems[1].Text = device.TextList[0];
               device.Invalidate();
            }
         }
      }

      private void UpdateItemInfoUsingData(ListViewItem item, DatastoreItemInfo info, Vmomi.Datastore.Summary summary)
      {
         TextObject name = GetObject(item.SubItems[0]) as TextObject;
         name.TextList[0] = summary.Name;
         // The read-only suffix needs mount info from an earlier HostMountArray change; without
         // one, mountInfo is null and no suffix is added.
         if (info.mountInfo != null &&
             info.mountInfo.AccessMode_ == VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.Host.MountInfo.AccessMode.readOnly))
         {
            name.TextList[0] += " " + VpxClientCommonStrings.Datastore_Readonly;
         }
         item.SubItems[0].Text = name.TextList[0];
         // Per-host accessibility from the mount info counts only when the list belongs to a host;
         // otherwise only the summary flag decides.
         bool accessible = true;
         if (ManagedObject is Vmomi.HostSystem)
         {
            if (info.mountInfo != null && info.mountInfo.Accessible != null)
            {
               accessible = (bool)info.mountInfo.Accessible;
            }
         }

         // An inaccessible row gets the formatted inactive name in gray italics; the else branch
         // restores the control's color, font and regular style, so a datastore that comes back is
         // drawn normally.
         if (summary.Accessible==false || accessible==false)
         {
            name.TextList[0] = string.Format(VpxClientCommonStrings.vpxClient_DatastoreList_Inactive, name.TextList[0]);
            item.ForeColor = SystemColors.GrayText;
            item.Font = mItalicFont;
            ((ItemInfo)item.Tag).Style = ItemStyle.Italic|ItemStyle.Gray;
         }
         else
         {
            item.ForeColor = ForeColor;
            item.Font = Font;
            ((ItemInfo)item.Tag).Style = ItemStyle.Regular;
         }
         name.ImageIndex = 0;
         name.Invalidate();

         TextObject capacity = GetObject(item.SubItems[2]) as TextObject;
         // A capacity of zero or less shows a blank cell instead of "0"; free space below follows
         // the same rule.
         if (summary.Capacity > 0)
         {
            capacity.TextList[0] = Format.Storage((float)summary.Capacity);
         }
         else
         {
            capacity.TextList[0] = "";
         }
         item.SubItems[2].Text = capacity.TextList[0];
         capacity.Invalidate();

         TextObject freeSpace = GetObject(item.SubItems[3]) as TextObject;
         if (summary.FreeSpace > 0)
         {
            freeSpace.TextList[0] = Format.Storage((float)summary.FreeSpace);
         }
         else
         {
            freeSpace.TextList[0] = "";
         }
         item.SubItems[3].Text = freeSpace.TextList[0];
         freeSpace.Invalidate();

         // Only the local type is written to the file-system column here; other types get that
         // column from their Info change.
         if (summary.Type == "local")
         {
            TextObject fileSystem = GetObject(item.SubItems[4]) as TextObject;
            fileSystem.TextList[0] = summary.Type;
            item.SubItems[4].Text = fileSystem.TextList[0];
            fileSystem.Invalidate();
         }

         info.summary = summary;
         info.datastore = summary.Datastore;
      }

      /// <summary>
      /// Creates the five text columns in the index order that the update methods rely on, then
      /// applies the initial change or change set. Returns false, after logging, if anything
      /// throws.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, object obj)
      {
         try
         {
            AddTextSubItem(item, "name", 0, "");
            AddTextSubItem(item, "device", 1, "");
            AddTextSubItem(item, "capacity", 2, "");
            AddTextSubItem(item, "freeSpace", 3, "");
            AddTextSubItem(item, "fileSystem", 4, "");

            VpxDebug.Assert(obj is Vmomi.Core.PropertyCollector.ChangeArray || obj is Vmomi.Core.PropertyCollector.Change, "obj should be Change or ChangeArray");
            if (obj is Vmomi.Core.PropertyCollector.ChangeArray)
            {
               UpdateItem(item, (Vmomi.Core.PropertyCollector.ChangeArray)obj);
            }
            else
            {
               UpdateItem(item, (Vmomi.Core.PropertyCollector.Change)obj);
            }

            return true;
         }
         catch (System.Exception e)
         {
            Log.Trace(e, "listerror");
         }

         return false;
      }

      /// <summary>
      /// In ordered mode no row is created: the tag and change are kept under the datastore's Suid,
      /// so a later call for the same Suid overwrites the earlier one, and null is returned.
      /// Otherwise the row is added, the parent (which must be a DatastoreView) is notified, and
      /// ItemAdded is raised.
      /// </summary>
      public override ListViewItem AddItem(object tag, object obj)
      {
         ListViewItem item = null;
         if (m_OrderedDatastoreArray != null && is_OrderedList)
         {
            DatastoreChanges changes = new DatastoreChanges();
            changes.obj              = obj;
            changes.tag              = tag;
            m_DatastoreLookup[((Vmomi.Datastore)tag).Suid] = changes;
         }
         else
         {
            item = base.AddItem(tag, obj);
            ((DatastoreView)Parent).OnItemAdded();

            if (ItemAdded != null)
            {
               this.ItemAdded(this, item);
            }
         }
         return item;
      }

      /// <summary>
      /// The first update after an ordered array is set replays the buffered rows in array order;
      /// for example, array [B, A] with both buffered adds B, then A. Datastores in the array with
      /// nothing buffered are skipped, and buffered ones missing from the array are not added here.
      /// </summary>
      protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         base.OnUpdate(fUpdates);

         if (m_OrderedDatastoreArray != null && mDSPopulating_List)
         {
            if (m_OrderedDatastoreArray.Count > 0)
            {
               is_OrderedList = false;
            }

            for (int i = 0; i < m_OrderedDatastoreArray.Count; i++)
            {
               DatastoreChanges changes = (DatastoreChanges)m_DatastoreLookup[((Vmomi.Datastore)m_OrderedDatastoreArray[i]).Suid];
               if (changes != null)
               {
                  this.AddItem(changes.tag, changes.obj);
               }
            }
            // Buffering is switched back on and the populating flag is cleared, so no further
            // replay happens until OrderedDatatoreArray is set again.
            is_OrderedList     = true;
            mDSPopulating_List = false;
         }
      }

      /// <summary>
      /// The parent view is notified before the row is removed.
      /// </summary>
      protected override void RemoveItem(object tag)
      {

         ((DatastoreView)Parent).OnItemRemoved();

         base.RemoveItem(tag);
      }

      public void SuppressContextMenu(bool suppress)
      {
         mSuppressContextMenu = suppress;
      }
      /// <summary>
      /// Raises OnContextMenuActivated with the click point and disk partitions whenever
      /// GetSelection returns a list and menus are not suppressed; the item argument is not used.
      /// </summary>
      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         ArrayList arrSelection = GetSelection();
         if (arrSelection != null && !mSuppressContextMenu)
         {
            OnContextMenuActivated(this, pt, mArrDiskPartitions);
         }
      }

      /// <summary>
      /// Builds a fresh menu holding only the default entries and shows it at pt relative to this
      /// control.
      /// </summary>
      public override void DoDefaultContextMenu(Point pt)
      {
         ContextMenuEx cma = new ContextMenuEx();
         AddDefaultContextMenu(cma);
         cma.Show(this, pt);
      }

      /// <summary>
      /// Only the name column can be edited, and only when the user holds the datastore rename
      /// privilege on the datastore's parent inventory entity.
      /// </summary>
      private bool CanRename(ListViewItem item, object tag)
      {
         if ((string)tag == "name")
         {
            Vmomi.ManagedEntity owner =
               (Vmomi.ManagedEntity)this.VIService.Inventory.GetNode((Vmomi.Datastore)((ItemInfo)item.Tag).Tag).ParentNode.ManagedObject;
            return VpxClientCommon.Util.Helper.CheckPrivilegeOnEntity(this.VIService, owner, VmomiSupport.PrivilegeIds.Datastore.Rename);
         }
         return false;
      }

      public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
      {
         return CanRename(item, tag);
      }

      /// <summary>
      /// Always returns true; EscapeEdit marks the cases where no rename is sent: blank text after
      /// trimming, an unchanged name, or a rename that failed, whose error message is then shown.
      /// </summary>
      public override bool OnEndEdit(ListViewItem item, string text, object tag)
      {
         bool endEdit = true;
         text = text.Trim();
         if (text == "")
         {
            DoDisplayMessage(VpxClientCommonStrings.vpxClient_NameMustBeSpecified);
            EscapeEdit = true;
            return endEdit;
         }

         try
         {
            TextObject name = GetObject(item.SubItems[0]) as TextObject;
            // The read-only suffix is stripped before comparing, so a shown name of "ds1" plus the
            // suffix, edited to "ds1", counts as unchanged.
            string strDatastoreName = name.TextList[0].Replace(VpxClientCommonStrings.Datastore_Readonly, "");
            if (strDatastoreName.Trim() == text)
            {
               EscapeEdit = true;
            }
            else
            {
               Vmomi.Datastore ds = (Vmomi.Datastore)((EvteTo.CustomControls.ItemInfo)item.Tag).Tag;

               // Sends the rename to the server; this method does not write the name column
               // itself.
               ds.Rename(text);
            }
         }
         catch (System.Exception e)
         {
            DoDisplayMessage(e.Message);
            EscapeEdit = true;
         }
         return endEdit;
      }

      /// <summary>
      /// Strips the read-only suffix so that the edit box shows only the datastore name.
      /// </summary>
      public override void GetEditDisplayText(object tag, ref string text)
      {
         text = text.Replace(VpxClientCommonStrings.Datastore_Readonly, "");
         base.GetEditDisplayText(tag, ref text);
      }

      /// <summary>
      /// Opens an edit box on the name column of the first selected row.
      /// </summary>
      void OnRename(object sender, EventArgs e)
      {
         CreateTextBox(SelectedItems[0], 0);
      }

      /// <summary>
      /// Detaches from the old node and filter first. It then subscribes to the new host or VM
      /// node's datastore-change event and, for a host, loads the current file-system volume config
      /// before the base call, so that the first Info changes can resolve device names. The
      /// host-config filter is created after the base call because it is built from m_managedObject
      /// and ManagedOwnerType.
      /// </summary>
      public override void SetManagedObject(VirtualInfrastructure.ManagedObject mo)
      {
         DoCleanUp();
         m_Datastores = null;
         if (mo is Vmomi.HostSystem)
         {
            HostSystemNode hNode = (HostSystemNode)VIService.Inventory.GetNode(mo);

            if (hNode != null)
            {
               hNode.DatastoresChangeListeners += new HostSystemNode.DatastoresChangeHandler(hNode_DatastoresChangeListeners);
            }

            mHostConfigFSV = ((Vmomi.HostSystem)mo).GetConfig().FileSystemVolume;
         }
         else if (mo is Vmomi.VirtualMachine)
         {
            VirtualMachineNode vNode = (VirtualMachineNode)VIService.Inventory.GetNode(mo);

            if (vNode != null)
            {
               vNode.DatastoresChangeListeners += new VirtualMachineNode.DatastoresChangeHandler(vNode_DatastoresChangeListeners);
            }
         }

         base.SetManagedObject(mo);

         if (mo is Vmomi.HostSystem)
         {
            CreateHostConfigFilter();
         }
      }

      /// <summary>
      /// A null or empty array switches loading off, since no rows will arrive; the array is kept
      /// for AddItems either way.
      /// </summary>
      void hNode_DatastoresChangeListeners(HostSystemNode node, Vmomi.DatastoreArray datastores)
      {
         if (datastores == null || datastores.Count == 0)
         {
            Loading = false;
         }
         m_Datastores = datastores;
      }

      void vNode_DatastoresChangeListeners(VirtualMachineNode node, Vmomi.DatastoreArray datastores)
      {
         if (datastores == null || datastores.Count == 0)
         {
            Loading = false;
         }
         m_Datastores = datastores;
      }


      private void DoCleanUp()
      {
         // The handlers removed here must match the ones added in SetManagedObject; remove this
         // before the managed object changes, or the old node keeps calling back.
         // A list already taken off its view on dispose reaches no service; its nodes are left.
         if (VIService != null && ManagedObject is Vmomi.HostSystem)
         {
            HostSystemNode hNode = (HostSystemNode)VIService.Inventory.GetNode(ManagedObject);
            if (hNode != null)
            {
               hNode.DatastoresChangeListeners -= new HostSystemNode.DatastoresChangeHandler(hNode_DatastoresChangeListeners);
            }
         }
         else if (VIService != null && ManagedObject is Vmomi.VirtualMachine)
         {
            VirtualMachineNode vNode = (VirtualMachineNode)VIService.Inventory.GetNode(ManagedObject);
            if (vNode != null)
            {
               vNode.DatastoresChangeListeners -= new VirtualMachineNode.DatastoresChangeHandler(vNode_DatastoresChangeListeners);
            }
         }

         if (m_Filter != null)
         {
            m_Filter.Dispose();
            m_Filter = null;
         }
      }

      /// <summary>
      /// Cleanup runs only on an explicit dispose, not on finalization.
      /// </summary>
      protected override void Dispose(bool disposing) // from Component
      {
         if (disposing)
         {
            DoCleanUp();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Filled piecemeal: summary and datastore come from Summary changes, info and fsv from Info
      /// changes, and mountInfo from host mounts; any field may be null until its change has
      /// arrived.
      /// </summary>
      public class DatastoreItemInfo
      {
         public Vmomi.Datastore                     datastore;
         public Vmomi.Datastore.Summary             summary;
         public Vmomi.Datastore.Info                info;
         public Vmomi.Host.FileSystemVolume         fsv;
         public Vmomi.Host.MountInfo                mountInfo;
      }
   }
   /// <summary>
   /// The tag and change object that AddItem holds back in ordered mode; OnUpdate replays them as
   /// AddItem(tag, obj).
   /// </summary>
   public class DatastoreChanges
   {
      public object obj = null;
      public object tag = null;
   }
}
