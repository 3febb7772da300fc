// The server stand-in's host services (see StandInServer.HostConfig.cs): the date and time with
// the NTP servers, the services and the firewall's rule sets, and the start and stop of the
// virtual machines with the host, read from the host's <hostConfig> section and kept as the calls
// change them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>Adds the managers of the host's services to its configuration managers.</summary>
      private void InitHostConfigManagers(HostSystem host, ConfigManager cm, XElement section)
      {
      }

      private void LoadHostServices(HostSystem host, ConfigManager cm, XElement section)
      {
      }
   }
}
