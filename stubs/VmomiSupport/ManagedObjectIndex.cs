// Stand-in for the outside client framework's lookup of managed objects by id
// (BaseService.ManagedObjectIdentifiedBy[...]), written from its callers: by the server-unique id
// "Type:id" a plug-in or a link names, or by the object's type and id.
using System;
using VirtualInfrastructure;

namespace VmomiSupport
{
   public partial class ManagedObjectIndex
   {
      private readonly BaseService mService;

      internal ManagedObjectIndex(BaseService service)
      {
         mService = service;
      }

      public ManagedObject this[string suid]
      {
         get
         {
            int colon = suid == null ? -1 : suid.IndexOf(':');
            return colon < 0 ? null : mService.FindObject(suid.Substring(0, colon), suid.Substring(colon + 1));
         }
      }

      public ManagedObject this[Type type, string id]
      {
         get { return mService.FindObject(type.Name, id); }
      }
   }
}
