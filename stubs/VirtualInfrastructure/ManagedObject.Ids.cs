// Stand-in for the outside client framework's managed objects (VirtualInfrastructure.ManagedObject):
// the type name the web-service API gives an object, and the server-unique id built from a type
// name and an id, as the plug-in manager passes objects to plug-ins and back.
namespace VirtualInfrastructure
{
   public partial class ManagedObject
   {
      /// <summary>The object's type name in the web-service API.</summary>
      public string WsdlTypeName
      {
         get { return TypeName; }
      }

      /// <summary>The server-unique id ("Type:id") of the object of that type and id.</summary>
      public static string ToSuid(string wsdlTypeName, string id)
      {
         return wsdlTypeName + ":" + id;
      }
   }
}
