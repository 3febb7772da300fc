// The server stand-in's performance counters, read from the <perfCounters> section of
// stubs/Server/inventory.xml: keys, and the labels shown for the group, name and unit.
using System;
using System.Xml.Linq;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private static ElementDescription Describe(string key, string label, string summary)
      {
         ElementDescription d = new ElementDescription();
         d.Key = key;
         d.Label = label ?? key;
         d.Summary = summary ?? d.Label;
         return d;
      }

      private void LoadPerfCounters(XElement counters)
      {
         PerformanceManager.CounterInfoArray array = new PerformanceManager.CounterInfoArray();
         if (counters != null)
         {
            foreach (XElement c in counters.Elements("counter"))
            {
               PerformanceManager.CounterInfo info = new PerformanceManager.CounterInfo();
               info.Key = (int)c.Attribute("key");
               info.GroupInfo = Describe((string)c.Attribute("group"), (string)c.Attribute("groupLabel"), null);
               info.NameInfo = Describe((string)c.Attribute("name"), (string)c.Attribute("nameLabel"), (string)c.Attribute("summary"));
               info.UnitInfo = Describe((string)c.Attribute("unit"), (string)c.Attribute("unitLabel"), null);
               info.RollupType_ = (PerformanceManager.CounterInfo.RollupType)Enum.Parse(
                  typeof(PerformanceManager.CounterInfo.RollupType), (string)c.Attribute("rollup"));
               info.StatsType_ = (PerformanceManager.CounterInfo.StatsType)Enum.Parse(
                  typeof(PerformanceManager.CounterInfo.StatsType), (string)c.Attribute("stats"));
               array.Append(info);
            }
         }
         Content.PerfManager.SetProperty("perfCounter", array);
      }
   }
}
