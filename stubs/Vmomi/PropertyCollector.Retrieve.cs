// Stand-in for the outside client framework's one-off property retrieval of the server API
// (Vmomi.Core.PropertyCollector.RetrieveContents, its ObjectContent results and
// Vmomi.DynamicProperty): the objects a filter spec selects, each with the values of the paths the
// spec asks for, read from the server stand-in's objects. Written from the callers; called
// members only.
using System;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;

namespace Vmomi
{
   /// <summary>One property of a retrieved object: its path and value.</summary>
   public partial class DynamicProperty : DataObject
   {
      public PropertyPath Name { get; set; }
      public object Val { get; set; }
   }

   public partial class DynamicPropertyArray : DataArray<DynamicProperty>
   {
   }

   public partial class ServiceInstanceContent
   {
      private Core.PropertyCollector mPropertyCollector;

      /// <summary>The server's property collector, made on first use beside the root folder.</summary>
      public Core.PropertyCollector PropertyCollector
      {
         get
         {
            if (mPropertyCollector == null && RootFolder != null)
            {
               mPropertyCollector = new Core.PropertyCollector(RootFolder.Host, "propertyCollector");
            }
            return mPropertyCollector;
         }
         set { mPropertyCollector = value; }
      }
   }
}

namespace Vmomi.Core
{
   public partial class PropertyCollector
   {
      /// <summary>A retrieved object and the values of the paths asked for.</summary>
      public partial class ObjectContent : DataObject
      {
         public ObjectContent() { PropSet = new DynamicPropertyArray(); }
         public ManagedObject Obj { get; set; }
         public DynamicPropertyArray PropSet { get; set; }
      }

      public partial class ObjectContentArray : DataArray<ObjectContent>
      {
      }

      /// <summary>The objects the specs select, each with the values of its paths, at once.</summary>
      public ObjectContentArray RetrieveContents(FilterSpecArray specs)
      {
         ObjectContentArray result = new ObjectContentArray();
         HashSet<ManagedObject> seen = new HashSet<ManagedObject>();
         foreach (FilterSpec spec in specs)
         {
            foreach (ManagedObject mo in VmomiSupport.UpdatesManager.ObjectSet(spec))
            {
               if (!seen.Add(mo))
               {
                  continue;
               }
               // Where the spec asks for properties, only objects of a type it asks them of are returned.
               if (spec.PropSet.Count > 0 && !spec.PropSet.Any(ps => ps.Type == null || ps.Type.IsInstanceOfType(mo)))
               {
                  continue;
               }
               ObjectContent oc = new ObjectContent();
               oc.Obj = mo;
               foreach (PropertySpec ps in spec.PropSet)
               {
                  if (ps.Type != null && !ps.Type.IsInstanceOfType(mo))
                  {
                     continue;
                  }
                  foreach (PropertyPath path in ps.PathSet.Distinct())
                  {
                     DynamicProperty dp = new DynamicProperty();
                     dp.Name = path;
                     dp.Val = mo.GetPropertyValue(path);
                     oc.PropSet.Append(dp);
                  }
               }
               result.Append(oc);
            }
         }
         return result;
      }

      /// <summary>Retrieves as above; the handler gets the ObjectContentArray.</summary>
      public MethodInvocation RetrieveContents(FilterSpecArray specs, MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(new MethodName("PropertyCollector", "RetrieveContents"),
                              delegate { return RetrieveContents(specs); }, handler);
      }
   }
}

namespace VmomiSupport
{
   public partial class UpdatesManager
   {
      /// <summary>The property collector the filters are made on.</summary>
      public Vmomi.Core.PropertyCollector PropertyCollector
      {
         get { return mService.ServiceInstanceContent.PropertyCollector; }
      }
   }
}
