// The server stand-in answering as one of its hosts: a login that names a host of the inventory
// (its full name or the name before the first dot) instead of the management server is a
// connection straight to that host. The hostAgent section of stubs/Server/inventory.xml names
// the host (hostId), holds its own login (user, password, fullName) and the sections the host
// keeps instead of the server's (its local users and groups, its permissions). The inventory is
// then that host with its datastores, networks and virtual machines, under one datacenter, and
// the logs are the host's own.
using System;
using System.Linq;
using System.Xml.Linq;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The host a direct connection is made to; null when the server answers.</summary>
      public HostSystem HostAgent { get; private set; }

      private static XElement FindHostElement(XElement data, string hostId)
      {
         return data.Element("folder").Descendants("host").FirstOrDefault(h => (string)h.Attribute("id") == hostId);
      }

      /// <summary>The hostAgent section whose host the server name names, or null.</summary>
      private static XElement FindHostAgent(XElement data, string serverName)
      {
         foreach (XElement agent in data.Elements("hostAgent"))
         {
            XElement host = FindHostElement(data, (string)agent.Attribute("hostId"));
            string name = host == null ? null : (string)host.Attribute("name");
            if (name != null && (string.Equals(name, serverName, StringComparison.OrdinalIgnoreCase)
                                 || string.Equals(name.Split('.')[0], serverName, StringComparison.OrdinalIgnoreCase)))
            {
               return agent;
            }
         }
         return null;
      }

      /// <summary>
      /// The data as the host holds it: a root folder named after the host with one datacenter,
      /// the host in a compute resource of its own with one resource pool for its machines, its
      /// own logs as the logs of the server it answers as, and the host's sections in place of
      /// the server's.
      /// </summary>
      private static XElement HostAgentData(XElement data, XElement agent)
      {
         XElement host = FindHostElement(data, (string)agent.Attribute("hostId"));
         XElement dc = host.Ancestors("datacenter").First();
         string hostId = (string)host.Attribute("id");
         string[] datastores = Ids(host, "datastores");
         string[] networks = Ids(host, "networks");
         XElement[] vms = dc.Descendants("vm").Where(v => (string)v.Attribute("host") == hostId).Select(v => new XElement(v)).ToArray();
         foreach (XElement vm in vms.Where(v => v.Attribute("pool") != null))
         {
            vm.SetAttributeValue("pool", "ha-root-pool");
         }
         XElement root = new XElement("folder", new XAttribute("id", "ha-folder-root"), host.Attribute("name"),
            new XElement("datacenter", new XAttribute("id", "ha-datacenter"), new XAttribute("name", "ha-datacenter"),
               dc.Elements("datastore").Where(d => datastores.Contains((string)d.Attribute("id"))),
               dc.Elements("network").Where(n => networks.Contains((string)n.Attribute("id"))),
               new XElement("hostFolder", new XAttribute("id", "ha-folder-host"), new XAttribute("name", "host"),
                  new XElement("computeResource", new XAttribute("id", "ha-compute-res"), host.Attribute("name"),
                     new XElement(host),
                     new XElement("resourcePool", new XAttribute("id", "ha-root-pool"), new XAttribute("name", "Resources")))),
               new XElement("vmFolder", new XAttribute("id", "ha-folder-vm"), new XAttribute("name", "vm"), vms)));
         XElement result = new XElement(data);
         result.Element("folder").ReplaceWith(root);
         // The host's own logs (those its support bundle holds) are the logs it describes and
         // serves as its own; the server's logs are not on the host.
         foreach (XElement log in result.Elements("logs").Elements("log").ToList())
         {
            if (Ids(log, "host").Contains(hostId)) log.SetAttributeValue("host", null); else log.Remove();
         }
         foreach (XElement section in agent.Elements())
         {
            XElement old = result.Element(section.Name);
            if (old != null) old.Remove();
            result.Add(new XElement(section));
         }
         return result;
      }
   }
}
