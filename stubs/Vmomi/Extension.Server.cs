// Stand-in for the outside client framework's extension types (Vmomi.Extension): where an
// extension's server part answers, which a client plug-in of the extension calls back. Read from
// the server elements of an extension in stubs/Server/inventory.xml. Called members only.
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Extension
   {
      public partial class ServerInfo : DataObject
      {
         public string Url { get; set; }
         public Description Description { get; set; }
         public string Company { get; set; }
         public string Type { get; set; }
      }

      public partial class ServerInfoArray : DataArray<ServerInfo>
      {
      }

      public ServerInfoArray Server { get; set; }
   }
}

namespace Vmomi.Fault
{
   /// <summary>The server has no such method (an older server).</summary>
   public partial class MethodNotFound : MethodFault
   {
      public MethodNotFound(string message) : base(message) { }
   }
}

namespace VmomiSupport.Inventory
{
   /// <summary>Reading the inventory's values.</summary>
   public static partial class Util
   {
      /// <summary>The value at the dotted path of the node's object, or null.</summary>
      public static object GetPropertyValue(InventoryTreeNode node, string propertyPath)
      {
         return node == null || node.ManagedObject == null ? null : node.ManagedObject.GetPropertyValue(propertyPath);
      }
   }
}
