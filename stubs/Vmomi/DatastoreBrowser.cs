// Stand-in for the outside client framework's datastore browser of the server API
// (Vmomi.Host.DatastoreBrowser and its nested file, query and search types), the datastore's
// browser (Datastore.browser) and the datastores a host's configuration target lists for a
// virtual machine (Vmomi.Vm.DatastoreInfo). The stand-in's datastores hold the files of the
// virtual machines placed on them, worked out from the server's state (see
// StandInServer.DatastoreBrowser.cs). Written from the callers (the datastore browser client,
// the device pages of the virtual machine editor); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Datastore
   {
      /// <summary>The browser that searches this datastore's folders.</summary>
      public Host.DatastoreBrowser GetBrowser()
      {
         Host.DatastoreBrowser browser = (Host.DatastoreBrowser)GetProperty("browser");
         return browser ?? Server.NewDatastoreBrowser(this);
      }
   }
}

namespace Vmomi.Vm
{
   /// <summary>A datastore a virtual machine may use, as a configuration target lists it.</summary>
   public partial class DatastoreInfo : DataObject
   {
      public string Name { get; set; }
      public Datastore.Summary Datastore { get; set; }
   }

   public partial class DatastoreInfoArray : DataArray<DatastoreInfo>
   {
   }
}

namespace Vmomi.Fault
{
   public partial class FileNotFound : MethodFault
   {
      public FileNotFound(string message) : base(message) { }
   }
}

namespace Vmomi.Host
{
   /// <summary>
   /// Searches the folders of datastores. Paths are datastore paths: "[name]" for the top of a
   /// datastore, "[name] folder/file" below it.
   /// </summary>
   public partial class DatastoreBrowser : ManagedObject
   {
      public DatastoreBrowser(IManagedObjectHost host, string id) : base(host, "HostDatastoreBrowser", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      #region Files

      /// <summary>A file or folder found on a datastore; Path is its name in the folder searched.</summary>
      public partial class FileInfo : DataObject
      {
         public string Path { get; set; }
         public long? FileSize { get; set; }
         public DateTime? Modification { get; set; }
      }

      public partial class FileInfoArray : DataArray<FileInfo>
      {
      }

      public partial class FolderInfo : FileInfo
      {
      }

      /// <summary>A virtual machine's configuration file (.vmx, or .vmtx for a template).</summary>
      public partial class VmConfigInfo : FileInfo
      {
      }

      public partial class VmDiskInfo : FileInfo
      {
         public long CapacityKb { get; set; }
      }

      public partial class VmNvramInfo : FileInfo
      {
      }

      public partial class VmLogInfo : FileInfo
      {
      }

      public partial class IsoImageInfo : FileInfo
      {
      }

      public partial class FloppyImageInfo : FileInfo
      {
      }

      #endregion

      #region Queries

      /// <summary>Asks for files of one kind; a plain Query asks for every file.</summary>
      public partial class Query : DataObject
      {
      }

      public partial class QueryArray : DataArray<Query>
      {
      }

      public partial class FolderQuery : Query
      {
         public static FolderQuery NewInstance() { return new FolderQuery(); }
      }

      public partial class VmConfigQuery : Query
      {
         public static VmConfigQuery NewInstance() { return new VmConfigQuery(); }
      }

      public partial class VmDiskQuery : Query
      {
         public static VmDiskQuery NewInstance() { return new VmDiskQuery(); }
      }

      public partial class IsoImageQuery : Query
      {
         public static IsoImageQuery NewInstance() { return new IsoImageQuery(); }
      }

      public partial class FloppyImageQuery : Query
      {
         public static FloppyImageQuery NewInstance() { return new FloppyImageQuery(); }
      }

      /// <summary>What to look for: files of the kinds the queries name, whose names match a pattern.</summary>
      public partial class SearchSpec : DataObject
      {
         public QueryArray Query { get; set; }
         public string[] MatchPattern { get; set; }
      }

      /// <summary>What one folder holds that matched.</summary>
      public partial class SearchResults : DataObject
      {
         public Datastore Datastore { get; set; }
         public string FolderPath { get; set; }
         public FileInfoArray File { get; set; }
      }

      public partial class SearchResultsArray : DataArray<SearchResults>
      {
      }

      #endregion

      /// <summary>The datastores this browser searches.</summary>
      public DatastoreArray GetDatastore()
      {
         return (DatastoreArray)GetProperty("datastore") ?? new DatastoreArray();
      }

      /// <summary>What the folder at the datastore path holds that matches the spec.</summary>
      public SearchResults Search(string datastorePath, SearchSpec searchSpec)
      {
         return Server.SearchDatastore(this, datastorePath, searchSpec, false)[0];
      }

      /// <summary>What the folder and every folder below it hold that matches the spec.</summary>
      public SearchResultsArray SearchSubFolders(string datastorePath, SearchSpec searchSpec)
      {
         return Server.SearchDatastore(this, datastorePath, searchSpec, true);
      }
   }
}
