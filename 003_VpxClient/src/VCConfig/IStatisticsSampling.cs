/*
 * One statistics sampling entry with bindable interval, length, level and enable switch; Key is
 * its only member without a setter.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IStatisticsSampling {
      INumericalField Key { get; }
      INumericalField SamplingInterval { get; set; }
      INumericalField SamplesLength { get; set; }
      bool Updating { get; set; }
      INumericalField StatisticsLevel { get; set; }
      IBoolean SamplingEnabled { get; set; }
   }
}
