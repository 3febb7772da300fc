// Stand-in for the outside client framework's managed entities (see Entities.cs): the blocking
// form of Rename, which waits for the server's task and throws its fault. Written from the
// callers (the shared datastore list); called members only.
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ManagedEntity
   {
      /// <summary>Renames the entity; a refused name throws the server's fault.</summary>
      public Task Rename(string newName)
      {
         return Server.RunTask(this, "Rename", delegate { Server.Rename(this, newName); return null; });
      }
   }
}
