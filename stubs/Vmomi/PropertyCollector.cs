// Stand-in for the outside client framework's property collector of the server API
// (Vmomi.Core.PropertyCollector and its nested types): the specs a filter is made of, the updates
// it sends, and retrieval of properties. Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Core
{
   public partial class PropertyCollector : ManagedObject
   {
      public PropertyCollector(IManagedObjectHost host, string id) : base(host, "PropertyCollector", id) { }

      public partial class SelectionSpec : DataObject
      {
         public string Name { get; set; }
         public static SelectionSpec NewInstance() { return new SelectionSpec(); }
      }

      public partial class SelectionSpecArray : DataArray<SelectionSpec>
      {
      }

      /// <summary>From objects of Type, follow Path, then the specs of SelectSet.</summary>
      public partial class TraversalSpec : SelectionSpec
      {
         public TraversalSpec() { SelectSet = new SelectionSpecArray(); }
         public Type Type { get; set; }
         public PropertyPath Path { get; set; }
         public bool Skip { get; set; }
         public SelectionSpecArray SelectSet { get; set; }
         public static new TraversalSpec NewInstance() { return new TraversalSpec(); }
      }

      public partial class ObjectSpec : DataObject
      {
         public ObjectSpec() { SelectSet = new SelectionSpecArray(); }
         public ManagedObject Obj { get; set; }
         public bool Skip { get; set; }
         public SelectionSpecArray SelectSet { get; set; }
         public static ObjectSpec NewInstance() { return new ObjectSpec(); }
      }

      public partial class ObjectSpecArray : DataArray<ObjectSpec>
      {
      }

      public partial class PropertySpec : DataObject
      {
         public PropertySpec() { PathSet = new PropertyPathArray(); }
         public Type Type { get; set; }
         public bool All { get; set; }
         public PropertyPathArray PathSet { get; set; }
         public static PropertySpec NewInstance() { return new PropertySpec(); }
      }

      public partial class PropertyPathArray : DataArray<PropertyPath>
      {
      }

      public partial class PropertySpecArray : DataArray<PropertySpec>
      {
      }

      public partial class FilterSpec : DataObject
      {
         public FilterSpec()
         {
            ObjectSet = new ObjectSpecArray();
            PropSet = new PropertySpecArray();
         }

         public ObjectSpecArray ObjectSet { get; set; }
         public PropertySpecArray PropSet { get; set; }
         public static FilterSpec NewInstance() { return new FilterSpec(); }
      }

      public partial class FilterSpecArray : DataArray<FilterSpec>
      {
      }

      public partial class Change : DataObject
      {
         public enum Op { add, remove, assign, indirectRemove, Add = add, Remove = remove, Assign = assign, IndirectRemove = indirectRemove, REMOVE = remove }

         public PropertyPath Name { get; set; }
         public Op Op_ { get; set; }
         public object Val { get; set; }
      }

      public partial class ChangeArray : DataArray<Change>
      {
      }

      public partial class ObjectUpdate : DataObject
      {
         public enum Kind { modify, enter, leave, Modify = modify, Enter = enter, Leave = leave }

         public ObjectUpdate() { ChangeSet = new ChangeArray(); }
         public Kind Kind_ { get; set; }
         public ManagedObject Obj { get; set; }
         public ChangeArray ChangeSet { get; set; }
      }

      public partial class ObjectUpdateArray : DataArray<ObjectUpdate>
      {
      }

      public partial class FilterUpdate : DataObject
      {
         public FilterUpdate() { ObjectSet = new ObjectUpdateArray(); }
         public Filter Filter { get; set; }
         public ObjectUpdateArray ObjectSet { get; set; }
      }

      public partial class FilterUpdateArray : DataArray<FilterUpdate>
      {
      }

      /// <summary>A filter made on the server: its spec, and whether partial updates were asked.</summary>
      public partial class Filter : ManagedObject
      {
         public Filter(IManagedObjectHost host, string id, FilterSpec spec, bool partialUpdates)
            : base(host, "PropertyFilter", id)
         {
            Spec = spec;
            PartialUpdates = partialUpdates;
         }

         public FilterSpec Spec { get; private set; }
         public bool PartialUpdates { get; private set; }
      }
   }
}
