// Stand-in for the outside client framework's performance types of the server API
// (Vmomi.PerformanceManager's nested data types). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class PerformanceManager
   {
      public partial class MetricId : DataObject
      {
         public int CounterId { get; set; }
         public string Instance { get; set; }
      }

      public partial class SampleInfo : DataObject
      {
         public DateTime Timestamp { get; set; }
         public int Interval { get; set; }
      }

      public partial class SampleInfoArray : DataArray<SampleInfo>
      {
      }

      public partial class IntSeries : DataObject
      {
         public MetricId Id { get; set; }
         public long[] Value { get; set; }
      }
   }
}
