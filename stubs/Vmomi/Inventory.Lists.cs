// Stand-in for the outside client framework's types that the inventory lists and pages of the
// client read (namespaces Vmomi, VirtualInfrastructure and VmomiSupport): the server's view
// manager (the stand-in has none, so the lists follow the inventory), what a host can configure,
// the overhead limit of an allocation, the spec of a made filter, the options the client was
// started with, and line-ending conversion of texts. Written from the callers; called members
// only.
using System;
using System.Linq;
using VirtualInfrastructure;

namespace Vmomi
{
   /// <summary>The server's manager of container views; the stand-in server has none.</summary>
   public partial class ViewManager : ManagedObject
   {
      public ViewManager(IManagedObjectHost host, string id) : base(host, "ViewManager", id) { }
   }

   public partial class ServiceInstanceContent
   {
      public ViewManager ViewManager { get; set; }
   }

   public partial class ResourceAllocationInfo
   {
      /// <summary>The most memory (MB) a machine's overhead may take; unset for pools.</summary>
      public long? OverheadLimit { get; set; }
   }
}

namespace Vmomi.Host
{
   public partial class Capability
   {
      /// <summary>Whether the host's CPU and memory allocation can be changed; the stand-in's hosts can.</summary>
      public bool CpuMemoryResourceConfigurationSupported { get; set; } = true;
   }
}

namespace VirtualInfrastructure
{
   public partial class CreateFilterArgs
   {
      /// <summary>The spec the filter was made from.</summary>
      public Vmomi.Core.PropertyCollector.FilterSpec Spec
      {
         get { return Filter == null ? null : Filter.Spec; }
      }
   }
}

namespace VirtualInfrastructure.Utils
{
   public partial class CommandLine
   {
      /// <summary>The value given after the option, or null.</summary>
      public string GetValue(string name)
      {
         return GetFirstValue(name);
      }
   }

   /// <summary>Conversions of texts.</summary>
   public static partial class StringOps
   {
      /// <summary>The text with every line break as CR LF, as a Windows text box shows it.</summary>
      public static string ToCrLf(string text)
      {
         if (text == null)
         {
            return null;
         }
         return text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
      }
   }
}

namespace VmomiSupport
{
   public partial class BaseService
   {
      private VirtualInfrastructure.Utils.CommandLine mUserOptions;

      /// <summary>The options the user started the client with (its command line).</summary>
      public VirtualInfrastructure.Utils.CommandLine UserOptions
      {
         get
         {
            if (mUserOptions == null)
            {
               mUserOptions = new VirtualInfrastructure.Utils.CommandLine(Environment.GetCommandLineArgs().Skip(1).ToArray());
            }
            return mUserOptions;
         }
         set { mUserOptions = value; }
      }
   }
}
