using VirtualInfrastructure;
using Vmomi.Host;

namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>
   /// What the virtual machine editor's device pages ask of the datastore browser: to pick a
   /// file on a datastore, or to check that a datastore path names a file. Paths are datastore
   /// paths, "[datastore] folder/file".
   /// </summary>
   public interface IDatastoreBrowserUI
   {
      /// <summary>False when the user may not browse the datastores; the browse calls then refuse.</summary>
      bool BrowsePrivilege { get; }

      /// <summary>True when the path names a file the query asks for; info describes it.</summary>
      bool CheckFileExists(string path, out DatastoreBrowser.FileInfo info, DatastoreBrowser.QueryArray query);

      /// <summary>Lets the user pick a virtual disk; true when one was picked.</summary>
      bool BrowseForVmDisk(ref string path, TypeArray diskTypes, ref DatastoreBrowser.VmDiskInfo info);

      /// <summary>Lets the user pick a file or name a new one; true when one was chosen.</summary>
      bool BrowseForExistingOrNewFile(ref string path);

      /// <summary>Lets the user pick a CD-ROM image; true when one was picked.</summary>
      bool BrowseForIsoImage(out string path);
   }
}
