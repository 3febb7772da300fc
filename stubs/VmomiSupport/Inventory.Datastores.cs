// Stand-in for the outside client framework's inventory cache (see Inventory.cs): the datastores of
// host and virtual machine nodes, which the nodes push to their listeners. Written from the
// callers (the shared datastore list); called members only.
using Vmomi;

namespace VmomiSupport
{
   public partial class HostSystemNode
   {
      public delegate void DatastoresChangeHandler(HostSystemNode node, DatastoreArray datastores);

      private DatastoresChangeHandler mDatastoresChangeListeners;

      /// <summary>
      /// The host's datastores: a new listener hears them at once, and again whenever the host's
      /// data changes.
      /// </summary>
      public event DatastoresChangeHandler DatastoresChangeListeners
      {
         add
         {
            if (mDatastoresChangeListeners == null)
            {
               DataChangeListeners += RaiseDatastoresChange;
            }
            mDatastoresChangeListeners += value;
            value(this, ((HostSystem)ManagedObject).GetDatastore());
         }
         remove
         {
            mDatastoresChangeListeners -= value;
            if (mDatastoresChangeListeners == null)
            {
               DataChangeListeners -= RaiseDatastoresChange;
            }
         }
      }

      private void RaiseDatastoresChange(InventoryTreeNode node)
      {
         DatastoresChangeHandler listeners = mDatastoresChangeListeners;
         if (listeners != null) listeners(this, ((HostSystem)ManagedObject).GetDatastore());
      }
   }

   public partial class VirtualMachineNode
   {
      public delegate void DatastoresChangeHandler(VirtualMachineNode node, DatastoreArray datastores);

      private DatastoresChangeHandler mDatastoresChangeListeners;

      /// <summary>
      /// The machine's datastores: a new listener hears them at once, and again whenever the
      /// machine's data changes.
      /// </summary>
      public event DatastoresChangeHandler DatastoresChangeListeners
      {
         add
         {
            if (mDatastoresChangeListeners == null)
            {
               DataChangeListeners += RaiseDatastoresChange;
            }
            mDatastoresChangeListeners += value;
            value(this, ((VirtualMachine)ManagedObject).GetDatastore());
         }
         remove
         {
            mDatastoresChangeListeners -= value;
            if (mDatastoresChangeListeners == null)
            {
               DataChangeListeners -= RaiseDatastoresChange;
            }
         }
      }

      private void RaiseDatastoresChange(InventoryTreeNode node)
      {
         DatastoresChangeHandler listeners = mDatastoresChangeListeners;
         if (listeners != null) listeners(this, ((VirtualMachine)ManagedObject).GetDatastore());
      }
   }
}
