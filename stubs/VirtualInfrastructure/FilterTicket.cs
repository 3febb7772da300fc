// Stand-in for the outside client framework's filter ticket (VirtualInfrastructure.FilterTicket),
// written from its callers: what a caller keeps of a filter it made, to drop the filter again.
// Called members only.
using System;
using Vmomi.Core;

namespace VirtualInfrastructure
{
   /// <summary>A filter made on the server; disposing it removes the filter.</summary>
   public partial class FilterTicket : IDisposable
   {
      private PropertyCollector.Filter mFilter;

      public FilterTicket(PropertyCollector.Filter filter)
      {
         mFilter = filter;
      }

      public PropertyCollector.Filter Filter
      {
         get { return mFilter; }
      }

      /// <summary>The ticket of a filter the updates manager made.</summary>
      public static implicit operator FilterTicket(PropertyCollector.Filter filter)
      {
         return filter == null ? null : new FilterTicket(filter);
      }

      public void Dispose()
      {
         if (mFilter == null)
         {
            return;
         }
         VmomiSupport.BaseService service = mFilter.Host as VmomiSupport.BaseService;
         if (service != null && service.UpdatesManager != null)
         {
            service.UpdatesManager.Remove(mFilter);
         }
         mFilter = null;
      }
   }
}
