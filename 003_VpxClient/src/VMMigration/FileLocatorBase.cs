/*
 * Builds and looks up the list of datastore choices shared by the disk and configuration-file
 * locators. Initialize fills three parallel structures through AddDatastoreLabel: an ordered label
 * list for display, a label-to-DatastoreInfo table for turning a picked label into a datastore,
 * and a datastore-to-label table for finding which label the current target has. Subclasses set
 * the VM, source, target and datastore array fields before calling Initialize. They then use
 * FindDatastoreInfo and GetDatastoreLabelIndex to move between labels and datastores.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Vmomi;
using Vmomi.Vm;
using VpxClient.Common.Util;


namespace VpxClient.VMMigration
{
	internal class FileLocatorBase
   {
      protected Datastore            mTargetDatastore        = null;

      protected Datastore            mSourceDatastore        = null;

      protected VirtualMachine       mVirtualMachine         = null;

      protected DatastoreInfoArray   mDatastoreInfoArray     = new DatastoreInfoArray();

      //
      // non-virtual methods
      //

      private static readonly string sTextCurrentLocation   = Resource.GetString( "VMMigration.DataStorePage.DefaultLoc" );

      private static readonly string sTextDefaultLocation   = Resource.GetString( "NWz.DataStorePage.DefaultLoc" );

      private Hashtable mHashtable      = new Hashtable();  // (name => DatastoreInfo)

      private Hashtable mReverseTable   = new Hashtable();  // (Datastore => Name)

      private StringCollection mStringCollection = new StringCollection();

      /// <summary>
      /// Used as the reverse-table key whenever the DatastoreInfo or the looked-up datastore is
      /// null, since a Hashtable rejects null keys.
      /// </summary>
      private static readonly string NULL       = "null";
 
      //---------------------------------------------------------------------------
      protected string MakeDiskText( Vmomi.Vm.Device.VirtualDisk virtualDisk )
      {
         string result = string.Empty;

         Description   description = virtualDisk.DeviceInfo;
         string        capacity    = Format.Storage( ( float ) virtualDisk.CapacityInKB, 2, "k", null, "B",1024 );

         // Without DeviceInfo there is no label, so only the formatted capacity is returned.
         if( description != null )
         {
            result = string.Format( "{0} ({1})", description.Label, capacity );
         }
         else
         {
            result = string.Format( "{0}", capacity );
         }

         return result;
      }

      //---------------------------------------------------------------------------
      protected void AddDatastoreLabel( string key, DatastoreInfo datastoreInfo )
      {
         // The three structures are kept in step, and a label's position in mStringCollection is
         // what GetDatastoreLabelIndex returns. Hashtable.Add throws on a key already present, so
         // each label and each datastore may be added only once per Initialize.
         mStringCollection.Add ( key );
         mHashtable       .Add ( key, datastoreInfo );

         if( datastoreInfo != null )
         {
            mReverseTable.Add ( datastoreInfo.Datastore.Datastore, key );
         }
         else
         {
            mReverseTable.Add ( NULL, key);
         }
      }

      //---------------------------------------------------------------------------
      protected DatastoreInfo FindDatastoreInfo( string label )
      {
         if( mHashtable != null && mHashtable.ContainsKey( label ) )
         {
            return mHashtable[ label ] as DatastoreInfo;
         }
         else
         {
            return null;
         }
      }

      //---------------------------------------------------------------------------
      protected int GetDatastoreLabelIndex( Datastore datastore )
      {
         // Looks up the label for the datastore, then that label's position, and returns -1 when
         // either step finds nothing. For example, when Initialize has added the current-location
         // label first, a target equal to the source datastore yields 0.
         int setIndex = -1;
         string label = string.Empty;

         object key = datastore;
         if( key == null )
         {
            key = NULL;
         }

         if( mReverseTable.ContainsKey( key ) )
         {
            label = ( string ) mReverseTable[ key ];
         }

         if( mStringCollection.Contains( label ) )
         {
            setIndex = mStringCollection.IndexOf( label );
         }
         return setIndex;
      }

      //---------------------------------------------------------------------------
      protected string MakeDatastoreLabel( DatastoreInfo datastoreInfo )
      {
         string result = string.Empty;

         if( datastoreInfo != null )
         {
            string capacity = Format.Storage( ( float ) datastoreInfo.Datastore.Capacity, 2, null, null, "B",1024 );
            // Produces text of the form "[name] capacity", which is also the key FindDatastoreInfo
            // later matches.
            result = string.Format( "[{0}] {1}", datastoreInfo.Datastore.Name, capacity );
         }

         return result;
      }

      //---------------------------------------------------------------------------
      public StringCollection GetDatastoreLabels()
      {
         return mStringCollection;
      }
      //---------------------------------------------------------------------------
      protected void Initialize()
      {
         // Fresh tables let a repeated call rebuild the list instead of adding keys that are
         // already present.
         mHashtable     = new Hashtable();
         mReverseTable  = new Hashtable();
         mStringCollection = new StringCollection();

         DatastoreInfo currentDatastoreInfo = null;
         // When the source datastore is among the choices, it is listed first under the
         // current-location label and becomes the default target. Otherwise a missing target
         // defaults to the first array entry.
         if( CanKeepCurrentLocation( out currentDatastoreInfo ) )
         {
            AddDatastoreLabel( sTextCurrentLocation, currentDatastoreInfo );
            if( mTargetDatastore == null )
            {
               mTargetDatastore = mSourceDatastore;
            }
         }
         else if( mTargetDatastore == null && mDatastoreInfoArray.Count > 0 && mDatastoreInfoArray[ 0 ] != null  )
         {
            mTargetDatastore = mDatastoreInfoArray[ 0 ].Datastore.Datastore;
         }

         // Entries whose datastore is the source are skipped because the source is already listed
         // under the current-location label, and Hashtable.Add would reject its datastore a second
         // time in the reverse table.
         foreach( DatastoreInfo datastoreInfo in mDatastoreInfoArray )
         {
            if( datastoreInfo != null )
            {
               // do not add current source datastore to available datastore list.
               if( datastoreInfo.Datastore.Datastore != this.mSourceDatastore )
               {
                  string label = MakeDatastoreLabel( datastoreInfo );
                  AddDatastoreLabel( label, datastoreInfo );
               }
            }
            else
            {
               VpxDebug.Assert( false, "datastoreInfo is null" );
               continue;
            }
         }
      }

      //---------------------------------------------------------------------------
      protected bool CanKeepCurrentLocation( out DatastoreInfo  outDatastoreInfo )
      {
         bool result          = false;
         outDatastoreInfo     = null;

         // Compares each entry's datastore with the source using ==. The loop does not stop at a
         // match, so the last matching entry is returned.
         if( mSourceDatastore != null && mDatastoreInfoArray != null )
         {
            foreach( DatastoreInfo datastoreInfo in mDatastoreInfoArray )
            {
               if( datastoreInfo.Datastore.Datastore == mSourceDatastore )
               {
                  outDatastoreInfo        = datastoreInfo;
                  result                  = true;
               }
            }
         }

         return result;
      }
   }
}
