// Stand-in for the outside client framework's reader of a server's client settings
// (VmomiSupport.ClientsXml). The real one fetches them from the server; the server stand-in keeps
// them in its settings file (stubs/Server/settings.xml), where an optional vmdbServerPort
// attribute gives the port. Written from the callers; called members only.
using System;
using System.IO;
using System.Xml.Linq;
using VirtualInfrastructure.Exceptions;

namespace VmomiSupport
{
   public partial class ClientsXml
   {
      private readonly string mHost;

      public ClientsXml(string host, string scheme, int port)
      {
         mHost = host;
      }

      /// <summary>The port of the server's configuration service, when the server names one.</summary>
      public int? VmdbServerPort { get; private set; }

      /// <summary>Reads the settings of the server the host names; another host can't be reached.</summary>
      public void ParseXml(int timeoutSecs)
      {
         XElement settings = XElement.Load(Path.Combine(StandInServer.DataDirectory, "settings.xml"));
         if (!string.Equals(mHost, (string)settings.Attribute("host"), StringComparison.OrdinalIgnoreCase))
         {
            throw new ConnectionError(string.Format("Could not read the client settings of '{0}'.", mHost));
         }
         VmdbServerPort = (int?)settings.Attribute("vmdbServerPort");
      }
   }
}
