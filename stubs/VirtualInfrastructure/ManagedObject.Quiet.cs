// Stand-in for the outside client framework's managed objects (VirtualInfrastructure.ManagedObject):
// a property the server changes one member at a time (such as a session list) is stored without
// a whole-property change; the server stand-in then reports the member's change itself. Written
// from the stand-in's callers.
namespace VirtualInfrastructure
{
   public partial class ManagedObject
   {
      /// <summary>Stores a top-level property without raising a change.</summary>
      internal void StorePropertyQuietly(string name, object value)
      {
         lock (mProperties)
         {
            mProperties[name] = value;
         }
      }
   }
}
