/*
 * Web service settings: HTTP and HTTPS ports plus a compatibility switch.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IWebServiceSettings {
      INumericalField HttpPort { get; }
      INumericalField HttpsPort { get; }
      IBoolean CompatibleWith1x { get; }
   }
}
