// Stand-in for the outside client framework's diagnostic types of the server API
// (Vmomi.DiagnosticManager): the logs of the server and of its hosts, read a page of lines at a
// time, and the log bundles made for download. The server stand-in keeps the log lines
// (stubs/Server/inventory.xml, and the lines it writes as it works) and serves the bundles it
// makes (StandInServer.Administration.cs). Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      public DiagnosticManager DiagnosticManager { get; set; }
   }

   public partial class DiagnosticManager : ManagedObject
   {
      public DiagnosticManager(IManagedObjectHost host, string id) : base(host, "DiagnosticManager", id) { }

      /// <summary>One log file of the server or of a host.</summary>
      public partial class LogDescriptor : DataObject
      {
         public enum Format { plain }

         public string Key { get; set; }
         public string FileName { get; set; }
         public string Creator { get; set; }
         /// <summary>The server's name of the log's format (see Format).</summary>
         public string Format_ { get; set; }
         public string MimeType { get; set; }
         public Description Info { get; set; }
      }

      public partial class LogDescriptorArray : DataArray<LogDescriptor>
      {
      }

      /// <summary>A page of a log: the lines LineStart to LineEnd (counted from 0).</summary>
      public partial class LogHeader : DataObject
      {
         public int LineStart { get; set; }
         public int LineEnd { get; set; }
         public StringArray LineText { get; set; }
      }

      /// <summary>A log bundle made for a host, or for the server itself when System is null.</summary>
      public partial class BundleInfo : DataObject
      {
         public HostSystem System { get; set; }
         public string Url { get; set; }
      }

      public partial class BundleInfoArray : DataArray<BundleInfo>
      {
      }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      private static MethodName Method(string name) { return new MethodName("DiagnosticManager", name); }

      /// <summary>The logs of the host, or of the server when host is null.</summary>
      public LogDescriptorArray QueryDescriptions(HostSystem host)
      {
         return Server.QueryLogDescriptions(host);
      }

      /// <summary>
      /// Reads lines of a log: from start (the first line when unset) and as many as lines (to the
      /// end when unset).
      /// </summary>
      public LogHeader Browse(HostSystem host, string key, IntOptional start, IntOptional lines)
      {
         return Server.BrowseLog(host, key, start, lines);
      }

      public MethodInvocation Browse(HostSystem host, string key, IntOptional start, IntOptional lines,
                                     MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(Method("Browse"), delegate { return Server.BrowseLog(host, key, start, lines); }, handler);
      }

      /// <summary>
      /// Makes a log bundle for each host, and for the server when includeDefault; the task's
      /// result is the BundleInfoArray to download from.
      /// </summary>
      public Task GenerateLogBundles(bool includeDefault, HostSystemArray host)
      {
         return Server.GenerateLogBundles(includeDefault, host);
      }
   }
}
