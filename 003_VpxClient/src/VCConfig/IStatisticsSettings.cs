/*
 * Statistics settings: a collection of samplings, and UpdateInterval, which takes one
 * IStatisticsSampling.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vmomi;
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IStatisticsSettings {
      System.Collections.ICollection Samplings { get; }
      void UpdateInterval(IStatisticsSampling hi);
   }
}
