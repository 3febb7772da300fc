/*
 * Merges all ten settings interfaces into one contract, with Load and Save covering the whole set.
 */
namespace VpxClient.VCConfig {
   public interface IVirtualCenterSettings : IActiveDirectorySettings, IConnectionSettings, ILicenseServerSettings, ILoggingSettings,
      IRuntimeSettings, ISmtpServerSettings, ISnmpSettings, IStatisticsSettings, IWebServiceSettings, IDatabaseSettings {
      void Load();
      void Save();
   }
}
