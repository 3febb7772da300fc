/*
 * Tracks where one virtual disk of a VM should be placed during migration. The constructor takes
 * the disk's current datastore from its file backing, and the shared base builds the list of
 * datastore labels the user can pick from. GetLabelIndex maps the current target back to a
 * position in that list. SetDatastore maps a chosen label to a datastore and copies it into the
 * assigned RelocateSpec.DiskLocator, and GetDisplayText names the disk. DiskLocator has to be set
 * before SetDatastore receives a known label, because that method writes through it.
 */
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Vmomi;
using Vmomi.Vm;
using Vmomi.Vm.Device;


namespace VpxClient.VMMigration
{
	internal class DiskFileLocator : FileLocatorBase, IFileLocator
	{
      private VirtualDisk                                 mVirtualDisk  = null;

      private RelocateSpec.DiskLocator                    mDiskLocator  = null;

      //
      // Properties
      //

      //---------------------------------------------------------------------------
      public Datastore Datastore
      {
         get
         {
            return mTargetDatastore;
         }
         set
         {
            // Only the target field changes here; DiskLocator.Datastore is left as it was, unlike
            // in SetDatastore.
            mTargetDatastore = value;
         }
      }

      //---------------------------------------------------------------------------
      public VirtualMachine VirtualMachine
      {
         get
         {
            return mVirtualMachine;
         }
      }

      //---------------------------------------------------------------------------
      public int DiskId
      {
         get
         {
            // With no disk there is no key to report, so 0 is returned.
            if( mVirtualDisk != null )
            {
               return mVirtualDisk.Key;
            }

            return 0;
         }
      }

      //---------------------------------------------------------------------------
      public RelocateSpec.DiskLocator DiskLocator
      {
         get
         {
            return mDiskLocator;
         }
         set
         {
            mDiskLocator = value;
         }
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Constructor.
      /// </summary>
      public DiskFileLocator( VirtualMachine          virtualMachine,
                              VirtualDisk             virtualDisk,
                              Datastore               targetDatastore,
                              DatastoreInfoArray      datastoreInfoArray )
      {
         this.mVirtualMachine  = virtualMachine;
         this.mVirtualDisk        = virtualDisk;
         this.mTargetDatastore    = targetDatastore;
         // ValueClone is called on datastoreInfoArray, so it must not be null.
         this.mDatastoreInfoArray = datastoreInfoArray.ValueClone() as DatastoreInfoArray;

         VirtualDevice.FileBackingInfo fileBackingInfo = virtualDisk.Backing as VirtualDevice.FileBackingInfo;
         // Backings that are not file based leave mSourceDatastore null. Initialize then offers no
         // current-location entry and, when no target was given, falls back to the first datastore
         // in the array.
         if( fileBackingInfo != null )
         {
            mSourceDatastore = fileBackingInfo.Datastore;
         }

         // Runs last because it reads the VM, target, source and array fields set above.
         Initialize();
      }

      //---------------------------------------------------------------------------
      /// <summary>
      /// Gets the label index.
      /// </summary>
      /// <returns></returns>
      public int GetLabelIndex()
      {
         return GetDatastoreLabelIndex( this.Datastore );
      }

      //---------------------------------------------------------------------------
      public void SetDatastore( string label )
      {
         DatastoreInfo datastoreInfo = FindDatastoreInfo( label );

         if( datastoreInfo != null )
         {
            mTargetDatastore              = datastoreInfo.Datastore.Datastore;
            this.mDiskLocator.Datastore      = mTargetDatastore;
         }
      }

      //---------------------------------------------------------------------------
      public string GetDisplayText()
      {
         return MakeDiskText( this.mVirtualDisk );
      }
	}
}
