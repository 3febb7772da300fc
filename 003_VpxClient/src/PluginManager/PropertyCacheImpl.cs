namespace VpxClient.PluginManager
{
   using System;
   using VirtualInfrastructure.Utils;
   using EvteTo.VIClient.Plugins;

   /// <summary>
   /// Reads cached property values for add-ins and returns them as XML text, or null when anything
   /// along the way is missing.
   /// </summary>
   internal class PropertyCacheImpl : PropertyCache
   {
      /// <summary>
      /// Must be set before GetValue is called; GetValue asserts on a null service.
      /// </summary>
      public VmomiSupport.Service Service {
         set {
            mService = value;
         }
      }

      public String GetValue(ManagedObjectReference propertyOwner,
                             String propertyPath)
      {
         VpxDebug.Assert(mService != null);

         // The lookup goes through the service's identifier table before the cache is checked, so
         // a reference the service does not know can fail here rather than returning null.
         VirtualInfrastructure.ManagedObject obj = Utils.ToManagedObject(
            propertyOwner,
            mService
         );

         // Return null if the object is not in the cache.
         if (!mService.Inventory.Contains(obj)) {
            return null;
         }

         VmomiSupport.InventoryTreeNode node = mService.Inventory.GetNode(obj);

         // Return null if the node is not found.
         if (node == null) {
            return null;
         }

         // Get the value of the property.
         object result = VmomiSupport.Inventory.Util.GetPropertyValue(node, propertyPath);

         // Return null if the value is not found.
         if (result == null) {
            return null;
         }

         return VirtualInfrastructure.Utils.VmodlToXmlSerializer.Serialize(
            mService,
            result
         );
      }

      private VmomiSupport.Service mService;
   }
}
