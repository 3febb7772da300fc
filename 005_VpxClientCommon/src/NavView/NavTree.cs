namespace VpxClientCommon
{
   using System.Collections;

   using EvteTo.CustomControls;

   /// <summary>
   /// The tree control of a NavView. Its nodes carry a NodeInfo; while a node is dragged,
   /// DragObjects holds the managed objects being dragged.
   /// </summary>
   public class NavTree : TreeViewEx
   {
      #region Tree filters

      /// <summary>
      /// The modes of NavView.TreeFilter that tell which part of the inventory the tree shows:
      /// VIRTUAL while it shows the virtual machines and templates, HOST while it shows the hosts
      /// and clusters.
      /// </summary>
      public static class TreeFilters
      {
         public const NavView.TreeFilters VIRTUAL = NavView.TreeFilters.VirtualMachinesTreeVM;
         public const NavView.TreeFilters HOST    = NavView.TreeFilters.HostsTreeVM;
      }

      #endregion

      #region Fields

      private NavView   mNavView;
      private ArrayList mDragObjects = new ArrayList();

      #endregion

      #region Constructor

      public NavTree(NavView navView)
      {
         mNavView = navView;
      }

      #endregion

      #region Properties

      /// <summary>The view the tree belongs to.</summary>
      public NavView NavView
      {
         get { return mNavView; }
      }

      /// <summary>The managed objects being dragged, or last dragged.</summary>
      public ArrayList DragObjects
      {
         get { return mDragObjects; }
         set { mDragObjects = value ?? new ArrayList(); }
      }

      #endregion
   }
}
