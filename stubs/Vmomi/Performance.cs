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
         protected DateTime mTimestamp;
         protected int mInterval;

         public DateTime Timestamp { get { return mTimestamp; } set { mTimestamp = value; } }
         public int Interval { get { return mInterval; } set { mInterval = value; } }
      }

      public partial class SampleInfoArray : DataArray<SampleInfo>
      {
      }

      /// <summary>A series of whole-number samples of one metric (see Performance.Query.cs).</summary>
      public partial class IntSeries : MetricSeries
      {
         protected LongArray mValue;

         public LongArray Value { get { return mValue; } set { mValue = value; } }
      }
   }
}
