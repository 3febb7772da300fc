// Stand-in for the outside client framework's extension types of the server API (Vmomi.Extension
// and Vmomi.ExtensionManager): the extensions registered with the server, each with the client
// part a client installs or loads. They come from the extensions section of
// stubs/Server/inventory.xml (StandInServer.Settings.cs). Written from the callers (the plug-in
// manager and its dialog, the virtualization management plug-in); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      public ExtensionManager ExtensionManager { get; set; }
   }

   /// <summary>An extension registered with the server.</summary>
   public partial class Extension : DataObject
   {
      /// <summary>What a client needs of the extension: where to get it, and what it is.</summary>
      public partial class ClientInfo : DataObject
      {
         public string Version { get; set; }
         public Description Description { get; set; }
         public string Company { get; set; }
         /// <summary>The kind of client part, such as an installer or a script configuration.</summary>
         public string Type { get; set; }
         public string Url { get; set; }
      }

      public partial class ClientInfoArray : DataArray<ClientInfo>
      {
      }

      public Description Description { get; set; }
      public string Key { get; set; }
      public string Company { get; set; }
      public string Version { get; set; }
      public ClientInfoArray Client { get; set; }
   }

   public partial class ExtensionArray : DataArray<Extension>
   {
   }

   public partial class ExtensionManager : ManagedObject
   {
      public ExtensionManager(IManagedObjectHost host, string id) : base(host, "ExtensionManager", id) { }

      public ExtensionArray GetExtensionList()
      {
         return (ExtensionArray)GetProperty("extensionList") ?? new ExtensionArray();
      }

      /// <summary>The extension of the key, or null.</summary>
      public Extension FindExtension(string extensionKey)
      {
         foreach (Extension extension in GetExtensionList())
         {
            if (extension.Key == extensionKey)
            {
               return extension;
            }
         }
         return null;
      }
   }
}
