using System;
using System.Collections;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Host;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   /// <summary>
   /// Adds storage to a host, or an extent to a VMFS datastore. For a disk or LUN: the disk, how
   /// its space is used, the datastore's name, its block size and capacity, and a summary of the
   /// disk as it will be. For network storage: the server, folder and datastore name. For a
   /// local datastore (hosted products): the name and folder. Finish makes the datastore (or
   /// extends it) on the host; the wizard answers true, and for an extent ScsiDisk is the disk
   /// added.
   /// </summary>
   public class AddDatastoreWizard : TocWizard
   {
      #region Types

      /// <summary>The kinds of storage the wizard adds.</summary>
      public enum DatastoreType
      {
         DiskOrLUN,
         NAS,
         LocalDatastore,
         Diagnostic
      }

      #endregion

      #region Fields

      private StorageSystem mStorageSystem;
      private DatastoreSystem mDatastoreSystem;
      private bool mIsAddExtent;
      private DatastoreType mType = DatastoreType.DiskOrLUN;
      private bool mTypical = true;

      private StorageTypePg mStorageTypePg;
      private SelectDiskPg mSelectDiskPg;
      private SelectCreationMethodPg mSelectCreationMethodPg;
      private DiskPartitionConfigPg mDiskPartitionConfigPg;
      private DiskLunTypicalPropertiesPg mDiskLunTypicalPropertiesPg;
      private DiskLunFormattingPg mDiskLunFormattingPg;
      private DiskLunSummary mDiskLunSummary;
      private NASPg mNASPg;
      private LocalDatastorePg mLocalDatastorePg;
      private TocSummaryPage mSummaryPg;

      private StorageDeviceInfo mStorageInfo;
      private Vmomi.Datastore mExtendDatastore;
      private ScsiDisk mScsiDisk;
      private VmfsDatastoreOption mVmfsDatastoreOption;
      private VmfsDatastoreOption mVmfsDatastoreOptionOrig;
      private DatastoreSystem.Capabilities mCapabilities;
      private FileSystemVolumeInfo mFsvInfo;
      private StringArray mVolumeTypeList;
      private DiagnosticPartitionArray mDsArr;
      private DiagnosticPartition.CreateDescription mDiagnosticCreateDesc;
      private ArrayList mOrigExtents;

      #endregion

      #region Constructor

      /// <summary>Storage for the host, or (isAddExtent) an extent of ExtendDatastore.</summary>
      public AddDatastoreWizard(StorageSystem storageSystem, DatastoreSystem datastoreSystem, bool isAddExtent)
      {
         mStorageSystem = storageSystem;
         mDatastoreSystem = datastoreSystem;
         mIsAddExtent = isAddExtent;
         Text = Resource.GetString(isAddExtent ? "AddDatastoreWizard.TitleExtent" : "AddDatastoreWizard.Title");
         mTocWidth = 175;
         mHelpFileName = VpxClient.Common.Constants.HELP_FILE_NAME;
         mWzContextHelpID = 1056;
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      #endregion

      #region Properties

      public StorageSystem StorageSystem { get { return mStorageSystem; } }
      public DatastoreSystem DatastoreSystem { get { return mDatastoreSystem; } }

      /// <summary>The host's diagnostic partitions; the stand-in host keeps none (null).</summary>
      public DiagnosticSystem DiagnosticSystem { get { return null; } }

      public bool IsAddExtent { get { return mIsAddExtent; } }
      public DatastoreType Type { get { return mType; } }

      public StorageDeviceInfo StorageInfo
      {
         get
         {
            if (mStorageInfo == null)
            {
               mStorageInfo = mStorageSystem.GetStorageDeviceInfo();
            }
            return mStorageInfo;
         }
         set { mStorageInfo = value; }
      }

      /// <summary>The VMFS datastore an extent is added to; null when storage is added.</summary>
      public Vmomi.Datastore ExtendDatastore
      {
         get { return mExtendDatastore; }
         set { mExtendDatastore = value; }
      }

      /// <summary>The datastore's maximum file size and block size, as shown, for an extent.</summary>
      public string MaxFileSize { get; set; }
      public string BlockSize { get; set; }

      /// <summary>The extents the datastore has, for an extent.</summary>
      public ArrayList OrigExtents
      {
         get { return mOrigExtents; }
         set { mOrigExtents = value; }
      }

      /// <summary>The disk chosen.</summary>
      public ScsiDisk ScsiDisk
      {
         get { return mScsiDisk; }
         set { mScsiDisk = value; }
      }

      /// <summary>The layout chosen for the disk, as the pages trim it.</summary>
      public VmfsDatastoreOption VmfsDatastoreOption
      {
         get { return mVmfsDatastoreOption; }
         set { mVmfsDatastoreOption = value; }
      }

      /// <summary>The layout chosen, as the host offered it.</summary>
      public VmfsDatastoreOption VmfsDatastoreOptionOrig
      {
         get { return mVmfsDatastoreOptionOrig; }
         set { mVmfsDatastoreOptionOrig = value; }
      }

      public string DatastoreName { get; set; }
      public string VolumeName { get; set; }
      public string VmfsType { get; set; }

      public DatastoreSystem.Capabilities Capabilities
      {
         get { return mCapabilities; }
         set { mCapabilities = value; }
      }

      public FileSystemVolumeInfo FsvInfo
      {
         get { return mFsvInfo; }
         set { mFsvInfo = value; }
      }

      /// <summary>The file system types the host mounts ("VMFS", "NFS", "cifs" ...).</summary>
      public StringArray VolumeTypeList
      {
         get { return mVolumeTypeList; }
         set { mVolumeTypeList = value; }
      }

      public DiagnosticPartitionArray DsArr
      {
         get { return mDsArr; }
         set { mDsArr = value; }
      }

      public DiagnosticPartition.CreateDescription DiagnosticCreateDesc
      {
         get { return mDiagnosticCreateDesc; }
         set { mDiagnosticCreateDesc = value; }
      }

      public string StorageType { get; set; }
      public string DiagnosticType { get; set; }

      public string NFSServerName { get; set; }
      public string NFSFolder { get; set; }
      public string Username { get; set; }
      public string Password { get; set; }
      public bool MountReadOnly { get; set; }
      public string DirectoryPath { get; set; }

      #endregion

      #region Pages

      public override void AddPages()
      {
         if (!mIsAddExtent)
         {
            mStorageTypePg = new StorageTypePg(this, true);
            mPages.AddPage(mStorageTypePg);
         }
         mSelectDiskPg = new SelectDiskPg(this);
         mSelectCreationMethodPg = new SelectCreationMethodPg(this);
         mDiskPartitionConfigPg = new DiskPartitionConfigPg(this);
         mDiskLunTypicalPropertiesPg = new DiskLunTypicalPropertiesPg(this);
         mDiskLunFormattingPg = new DiskLunFormattingPg(this);
         mDiskLunSummary = new DiskLunSummary(this);
         mPages.AddPage(mSelectDiskPg);
         mPages.AddPage(mSelectCreationMethodPg);
         mPages.AddPage(mDiskPartitionConfigPg);
         mPages.AddPage(mDiskLunTypicalPropertiesPg);
         mPages.AddPage(mDiskLunFormattingPg);
         mPages.AddPage(mDiskLunSummary);
         if (!mIsAddExtent)
         {
            mNASPg = new NASPg(this);
            mLocalDatastorePg = new LocalDatastorePg(this);
            mSummaryPg = new TocSummaryPage(this, Resource.GetString("AddDatastoreWizard.Summary.Title"),
                                            Resource.GetString("AddDatastoreWizard.Summary.SubTitle"));
            mPages.AddPage(mNASPg);
            mPages.AddPage(mLocalDatastorePg);
            mPages.AddPage(mSummaryPg);
         }
         mPages.Initialize();
         Rethread();
      }

      /// <summary>Threads the pages the storage type and the creation method call for.</summary>
      private void Rethread()
      {
         ArrayList thread = new ArrayList();
         if (mIsAddExtent)
         {
            thread.Add(mSelectDiskPg);
            thread.Add(mDiskPartitionConfigPg);
            thread.Add(mDiskLunFormattingPg);
            thread.Add(mDiskLunSummary);
         }
         else
         {
            thread.Add(mStorageTypePg);
            switch (mType)
            {
               case DatastoreType.NAS:
                  thread.Add(mNASPg);
                  thread.Add(mSummaryPg);
                  break;
               case DatastoreType.LocalDatastore:
                  thread.Add(mLocalDatastorePg);
                  thread.Add(mSummaryPg);
                  break;
               default:
                  thread.Add(mSelectDiskPg);
                  thread.Add(mSelectCreationMethodPg);
                  if (!mTypical)
                  {
                     thread.Add(mDiskPartitionConfigPg);
                  }
                  thread.Add(mDiskLunTypicalPropertiesPg);
                  thread.Add(mDiskLunFormattingPg);
                  thread.Add(mDiskLunSummary);
                  break;
            }
         }
         mPages.ResetThread();
         for (int i = 0; i + 1 < thread.Count; i++)
         {
            mPages.Rethread((TocWzPage)thread[i], (TocWzPage)thread[i + 1]);
         }
         mPages.RethreadEndAt((TocWzPage)thread[thread.Count - 1]);
         RepopulateToc();
      }

      /// <summary>The storage type page chose another kind of storage: the pages after it change.</summary>
      public void ChangeDatastoreType(DatastoreType type)
      {
         mType = type;
         if (mStorageTypePg != null)
         {
            ForceRedoFrom(mStorageTypePg);
            Rethread();
         }
      }

      /// <summary>
      /// Typical creation takes the host's first layout for the disk; custom creation shows the
      /// layouts on a page of their own.
      /// </summary>
      public void ChangeCreationMethod(bool typical)
      {
         if (mTypical == typical)
         {
            return;
         }
         mTypical = typical;
         ForceRedoFrom(mSelectCreationMethodPg);
         Rethread();
      }

      /// <summary>
      /// The disk's layout without the partition page: the first layout the host offers.
      /// </summary>
      private bool ChooseTypicalOption()
      {
         if (!mTypical || mIsAddExtent || mScsiDisk == null)
         {
            return true;
         }
         if (mVmfsDatastoreOption != null && mVmfsDatastoreOption.Spec is VmfsDatastoreCreateSpec &&
             ((VmfsDatastoreCreateSpec)mVmfsDatastoreOption.Spec).DiskUuid == mScsiDisk.Uuid)
         {
            return true;
         }
         VmfsDatastoreOptionArray options = mDatastoreSystem.QueryVmfsDatastoreCreateOptions(mScsiDisk.DevicePath);
         if (options.Count == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.VMfsDatastore"),
                                                  Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.CreateDatastore"));
            return false;
         }
         mVmfsDatastoreOptionOrig = options[0];
         mVmfsDatastoreOption = (VmfsDatastoreOption)options[0].ValueClone();
         return true;
      }

      protected override void DoNewPage()
      {
         base.DoNewPage();
         if (mPages.CurrentPage == mDiskLunTypicalPropertiesPg || mPages.CurrentPage == mDiskLunFormattingPg)
         {
            if (!ChooseTypicalOption())
            {
               NextEnabled = false;
            }
         }
      }

      #endregion

      #region Finish

      /// <summary>
      /// Makes the storage; a refusal of the host is shown and keeps the wizard open, so the
      /// user can change the entries.
      /// </summary>
      public override bool OKToFinish()
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            switch (mType)
            {
               case DatastoreType.NAS:
                  CreateNas();
                  break;
               case DatastoreType.LocalDatastore:
                  mDatastoreSystem.CreateLocalDatastore(DatastoreName, DirectoryPath);
                  break;
               default:
                  if (mIsAddExtent)
                  {
                     ExtendVmfs();
                  }
                  else
                  {
                     CreateVmfs();
                  }
                  break;
            }
            return true;
         }
         catch (Exception ex)
         {
            Cursor.Current = Cursors.Default;
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            return false;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// The partitions of the spec end where the pages trimmed the layout's VMFS stretches, so
      /// the datastore gets the capacity chosen.
      /// </summary>
      private void FitPartitionsToLayout(DiskPartitionInfo.Specification spec)
      {
         if (spec == null || mVmfsDatastoreOption.Info_ == null || mVmfsDatastoreOption.Info_.Layout == null)
         {
            return;
         }
         foreach (DiskPartitionInfo.BlockRange range in mVmfsDatastoreOption.Info_.Layout.Partition)
         {
            foreach (DiskPartitionInfo.Partition partition in spec.Partition)
            {
               if (partition.Partition_ == range.Partition && range.Type == "vmfs" && range.End.Block < partition.EndSector)
               {
                  partition.EndSector = range.End.Block;
               }
            }
         }
      }

      private void CreateVmfs()
      {
         VmfsDatastoreCreateSpec spec = (VmfsDatastoreCreateSpec)mVmfsDatastoreOption.Spec;
         spec.Vmfs.VolumeName = string.IsNullOrEmpty(DatastoreName) ? VolumeName : DatastoreName;
         FitPartitionsToLayout(spec.Partition);
         mDatastoreSystem.CreateVmfsDatastore(spec);
      }

      private void ExtendVmfs()
      {
         VmfsDatastoreExtendSpec spec = (VmfsDatastoreExtendSpec)mVmfsDatastoreOption.Spec;
         FitPartitionsToLayout(spec.Partition);
         mDatastoreSystem.ExtendVmfsDatastore(mExtendDatastore, spec);
      }

      private void CreateNas()
      {
         NasVolume.Specification spec = NasVolume.Specification.NewInstance();
         spec.RemoteHost = NFSServerName;
         spec.RemotePath = NFSFolder;
         spec.LocalPath = DatastoreName;
         spec.AccessMode = MountReadOnly ? "readOnly" : "readWrite";
         spec.UserName = Username;
         spec.Password = Password;
         spec.Type = string.IsNullOrEmpty(Username) ? "nfs" : "cifs";
         mDatastoreSystem.CreateNasDatastore(spec);
      }

      #endregion
   }
}
