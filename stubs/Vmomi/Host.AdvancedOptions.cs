// Stand-in for the outside client framework's host configuration managers (namespace Vmomi.Host):
// the option manager of a host's advanced options, which the host's advanced settings dialog
// reads and changes (StandInServer.HostConfig.Options.cs). Called members only.

namespace Vmomi.Host
{
   public partial class ConfigManager
   {
      /// <summary>The host's advanced options: their definitions and current values.</summary>
      public Vmomi.Option.OptionManager AdvancedOption { get; set; }
   }
}
