/*
 * Stores inventory toolbars in VirtualInfrastructure.Utils.Array, casting each to object on the
 * way in and back to InventoryToolbar on the way out. The indexer hides the base one with new, and
 * its getter throws if a non-toolbar was stored through the base.
 */
namespace VpxClient.Toolbars
{
   /// <summary>
   /// Typed array of inventory toolbars.
   /// </summary>
   internal class InventoryToolbarArray : VirtualInfrastructure.Utils.Array
   {
      public InventoryToolbarArray()
      {
      }

      public InventoryToolbarArray(int capacity) : base(capacity)
      {
      }

      public void Append(InventoryToolbar item)
      {
         base.Append((object)item);
      }

      public bool Contains(InventoryToolbar item)
      {
         return base.Contains((object)item);
      }

      public void Remove(InventoryToolbar item)
      {
         base.Remove((object)item);
      }

      public new InventoryToolbar this[int index]
      {
         get
         {
            return (InventoryToolbar)base[index];
         }
         set
         {
            base[index] = value;
         }
      }
   }
}
