// The server stand-in's advanced options of its hosts (see StandInServer.HostConfig.cs): each host
// has an option manager with the options of the data file's <hostOptions> section (each defined
// as the server's settings are, StandInServer.Settings.cs), valued by the host's <hostConfig>
// section where it names the option (<option key="..." value="..." />) and by the option's
// default elsewhere. UpdateValues refuses a value the definition does not allow and stores the
// others, so they read back.
using System.Linq;
using System.Xml.Linq;
using Vmomi;
using Vmomi.Option;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The options every host has; read with the host configuration.</summary>
      private XElement mHostOptions;

      /// <summary>Makes the host's option manager with its options and their values.</summary>
      private OptionManager LoadHostOptions(HostSystem host, XElement section)
      {
         OptionManager options = Add(new OptionManager(mService, "advancedOption-" + host.Id));
         OptionDefArray defs = new OptionDefArray();
         OptionValueArray values = new OptionValueArray();
         foreach (XElement e in mHostOptions == null ? Enumerable.Empty<XElement>() : mHostOptions.Elements("option"))
         {
            LoadOption(e, section.Elements("option").FirstOrDefault(o => (string)o.Attribute("key") == (string)e.Attribute("key")), defs, values);
         }
         options.SetProperty("supportedOption", defs);
         options.SetProperty("setting", values);
         return options;
      }
   }
}
