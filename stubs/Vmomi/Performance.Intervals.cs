// Stand-in for the outside client framework's statistics intervals of the server API
// (Vmomi.HistoricalInterval and the PerformanceManager's interval calls): how often the server
// samples statistics, how long it keeps them and at what level. The intervals come from the
// historicalIntervals section of stubs/Server/inventory.xml; an update that would break their
// order is refused (StandInServer.Settings.cs). Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class HistoricalInterval : DataObject
   {
      public int Key { get; set; }
      /// <summary>Seconds between two samples.</summary>
      public int SamplingPeriod { get; set; }
      public string Name { get; set; }
      /// <summary>Seconds the samples are kept.</summary>
      public int Length { get; set; }
      public IntOptional Level { get; set; }
      public bool Enabled { get; set; }
   }

   public partial class HistoricalIntervalArray : DataArray<HistoricalInterval>
   {
   }

   public partial class PerformanceManager
   {
      private VmomiSupport.StandInServer IntervalServer { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public HistoricalIntervalArray GetHistoricalInterval()
      {
         HistoricalIntervalArray intervals = new HistoricalIntervalArray();
         foreach (HistoricalInterval interval in (HistoricalIntervalArray)GetProperty("historicalInterval") ?? new HistoricalIntervalArray())
         {
            intervals.Append((HistoricalInterval)interval.Clone());
         }
         return intervals;
      }

      public void GetHistoricalInterval(PropertyInvocationReturnHandler handler)
      {
         Read(new PropertyPath("PerformanceManager", "historicalInterval"), delegate { return GetHistoricalInterval(); }, handler);
      }

      /// <summary>Changes the interval of the same key; one that breaks the order is refused.</summary>
      public void UpdateHistoricalInterval(HistoricalInterval interval, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("PerformanceManager", "UpdatePerfInterval"),
                delegate { IntervalServer.UpdateHistoricalInterval(this, interval); return null; }, handler);
      }
   }
}

namespace VirtualInfrastructure
{
   public partial class IntOptional
   {
      public static explicit operator int(IntOptional value) { return value.Value; }
   }
}
