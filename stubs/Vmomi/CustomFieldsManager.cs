// Stand-in for the outside client framework's custom fields manager of the server API
// (Vmomi.CustomFieldsManager): the custom attribute definitions of the server and the values an
// entity holds for them. Definitions and values are kept by the server stand-in; every change is
// raised as a property change, so lists and summaries update. Written from the callers; called
// members only.
using System;
using System.Linq;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class CustomFieldsManager : ManagedObject
   {
      public CustomFieldsManager(IManagedObjectHost host, string id) : base(host, "CustomFieldsManager", id) { }

      /// <summary>
      /// A custom attribute: its key, name and the type of entity it applies to (null for every
      /// type).
      /// </summary>
      public partial class FieldDef : DataObject
      {
         public int Key { get; set; }
         public string Name { get; set; }
         public Type Type { get; set; }
         public Type ManagedObjectType { get; set; }
      }

      public partial class FieldDefArray : DataArray<FieldDef>
      {
      }

      /// <summary>The value an entity holds for the field of the key.</summary>
      public partial class Value : DataObject
      {
         public int Key { get; set; }
      }

      public partial class StringValue : Value
      {
         public string Value { get; set; }
      }

      public partial class ValueArray : DataArray<Value>
      {
      }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public FieldDefArray GetField() { return (FieldDefArray)GetProperty("field") ?? new FieldDefArray(); }

      /// <summary>
      /// Adds a field; a name already defined is refused with a DuplicateName fault.
      /// </summary>
      public FieldDef AddFieldDefinition(string name, Type moType, object fieldDefPolicy, object fieldPolicy)
      {
         return Server.AddCustomField(name, moType);
      }

      public void RenameFieldDefinition(int key, string name)
      {
         Server.RenameCustomField(key, name);
      }

      public void RemoveFieldDefinition(int key)
      {
         Server.RemoveCustomField(key);
      }

      /// <summary>Sets the value of the field of the key on an entity.</summary>
      public void SetField(ManagedEntity entity, int key, string value)
      {
         Server.SetCustomValue(entity, key, value);
      }
   }

   public partial class ServiceInstanceContent
   {
      public CustomFieldsManager CustomFieldsManager { get; set; }
   }

   public partial class ManagedEntity
   {
      public CustomFieldsManager.ValueArray GetCustomValue()
      {
         return (CustomFieldsManager.ValueArray)GetProperty("customValue") ?? new CustomFieldsManager.ValueArray();
      }

      /// <summary>
      /// Sets the value of the field named key on this entity; a name that is no field is refused
      /// with an InvalidArgument fault.
      /// </summary>
      public void SetCustomValue(string key, string value)
      {
         CustomFieldsManager manager = Server.Content.CustomFieldsManager;
         CustomFieldsManager.FieldDef def = manager.GetField().FirstOrDefault(f => f.Name == key);
         if (def == null)
         {
            throw new Fault.InvalidArgument(string.Format("There is no custom attribute named '{0}'.", key));
         }
         Server.SetCustomValue(this, def.Key, value);
      }
   }
}

namespace VmomiSupport
{
   public partial class BaseService
   {
      /// <summary>The server's custom attribute definitions.</summary>
      public Vmomi.CustomFieldsManager.FieldDefArray CustomFields
      {
         get
         {
            Vmomi.CustomFieldsManager manager = ServiceInstanceContent == null ? null : ServiceInstanceContent.CustomFieldsManager;
            return manager == null ? new Vmomi.CustomFieldsManager.FieldDefArray() : manager.GetField();
         }
      }
   }

   public partial class InventoryTreeNode
   {
      /// <summary>The custom attribute values of the node's entity.</summary>
      public Vmomi.CustomFieldsManager.ValueArray CustomValue
      {
         get { return ManagedObject.GetCustomValue(); }
      }
   }
}
