/*
 * Active directory settings: a connection timeout, and a query limit and a validation period, each
 * paired with an enable switch.
 */
using System.Windows.Forms;
using Vmomi;
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IActiveDirectorySettings {
      INumericalField ConnectionTimeout { get; }
      IBoolean EnableQueryLimit { get; }
      INumericalField QuerySizeLimit { get; }
      IBoolean EnableValidation { get; }
      INumericalField ValidationPeriod { get; }
   }
}
