using Vmomi;

namespace VpxClient.Maps
{
   /// <summary>
   /// What the map knows of one inventory object: its name and the objects it is joined to. The
   /// lists are null where the object has none of that kind or they were not asked for.
   /// </summary>
   public class MapEntityInfo
   {
      public string Name;
      public DatastoreArray Datastores;
      public NetworkArray Networks;
      /// <summary>The hosts that mount a datastore.</summary>
      public HostSystemArray Hosts;
      /// <summary>The virtual machines of a host or datastore.</summary>
      public VirtualMachineArray VMs;
      /// <summary>For the VMotion map: the load and compatibility of a candidate host.</summary>
      public VMotionHostInfo VMotionHostInfo;
   }
}
