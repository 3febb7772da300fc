/*
 * License server settings: local and override switches, a remote host text, an evaluation switch,
 * an edition selection, and read-only unsupported and no-permission flags.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface ILicenseServerSettings {
      IBoolean LocalServerBoolSwitch { get; }
      ITextField RemoteHostString { get; }
      IBoolean OverrideHostBoolSwitch { get; }
      IBoolean UseEvaluation { get; }
      ISingleSelection VCLicenseEdition { get; }
      bool NotSupported { get; }
      bool NoPermission { get; }
   }
}
