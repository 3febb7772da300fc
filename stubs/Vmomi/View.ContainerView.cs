// Stand-in for the outside client framework's views of the server API (Vmomi.View.ManagedObjectView,
// Vmomi.View.ContainerView and ViewManager.CreateContainerView): a server-side list of the
// entities of some types below a container, which a property collector can follow along its
// "view" property; the client destroys it when done. The server stand-in makes and removes them
// (StandInServer.Maps.cs). Written from the callers (the VMotion map's search for hosts); called
// members only.
using VirtualInfrastructure;

namespace Vmomi.View
{
   /// <summary>A server-side list of managed objects, in its "view" property.</summary>
   public partial class ManagedObjectView : ManagedObject
   {
      public ManagedObjectView(IManagedObjectHost host, string typeName, string id) : base(host, typeName, id) { }

      private VmomiSupport.StandInServer ViewServer { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public ManagedObjectArray GetView()
      {
         return (ManagedObjectArray)GetProperty("view") ?? new ManagedObjectArray();
      }

      /// <summary>Removes the view from the server.</summary>
      public void Destroy(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("View.ManagedObjectView", "DestroyView"),
                delegate { ViewServer.DestroyView(this); return null; }, handler);
      }
   }

   /// <summary>The entities of the given types below a container (or right in it).</summary>
   public partial class ContainerView : ManagedObjectView
   {
      public ContainerView(IManagedObjectHost host, string id) : base(host, "View.ContainerView", id) { }
   }
}

namespace Vmomi
{
   public partial class ViewManager
   {
      private VmomiSupport.StandInServer ViewServer { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>A view of the entities of the types in the container, or anywhere below it when recursive.</summary>
      public View.ContainerView CreateContainerView(ManagedEntity container, TypeArray type, bool recursive)
      {
         return ViewServer.CreateContainerView(container, type, recursive);
      }
   }
}
