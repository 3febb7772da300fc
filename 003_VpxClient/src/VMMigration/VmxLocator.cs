/*
 * Locates the VM configuration file during migration, using the same datastore label list as the
 * disk locators. The source datastore is passed in directly rather than read from a disk backing.
 * Its DiskId is always 0 and its display text is a fixed resource string. Choosing a label only
 * updates the target datastore, as there is no RelocateSpec.DiskLocator to keep in step.
 */
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Vmomi;
using Vmomi.Vm;


namespace VpxClient.VMMigration
{
	internal class VmxLocator : FileLocatorBase, IFileLocator
	{
      //---------------------------------------------------------------------------
      public VmxLocator(  VirtualMachine        virtualMachine,
                          Datastore             sourceDatastore,   // in case user choose to keep current source datastore get the size
                          Datastore             targetDatastore,
                          DatastoreInfoArray    datastoreInfoArray )
      {
         this.mVirtualMachine = virtualMachine;
         this.mTargetDatastore   = targetDatastore;
         this.mSourceDatastore      = sourceDatastore;
         // ValueClone is called on datastoreInfoArray, so a null array cannot be passed.
         this.mDatastoreInfoArray   = datastoreInfoArray.ValueClone() as DatastoreInfoArray;

         // Runs after every field is assigned, since it reads all of them to build the label list
         // and default target.
         Initialize();
      }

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
            return 0;
         }
      }

      //
      // Methods
      //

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

         // A label not produced by Initialize leaves the target unchanged, and the
         // current-location label sets it back to the source datastore.
         if( datastoreInfo != null )
         {
            mTargetDatastore      = datastoreInfo.Datastore.Datastore;
         }
      }

      //---------------------------------------------------------------------------
      public string GetDisplayText()
      {
         // Every configuration-file locator shows the same localized text, read once into a static
         // field.
         return sTextConfigFile;
      }

      //
      // resource strings.
      //

      //---------------------------------------------------------------------------
      private static readonly string sTextConfigFile  = Resource.GetString( "VMMigration.UserControlDiskLocator.ConfigurationFile" );
	}
}
