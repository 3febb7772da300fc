namespace VpxClientCommon
{
   using EvteTo.CustomControls;
   using VmomiSupport;

   /// <summary>
   /// The Tag of every NavView tree node: the inventory node it shows, and what the views beside
   /// the tree remember for it (the tab last shown, the performance chart settings).
   /// </summary>
   public class NodeInfo
   {
      /// <summary>The inventory node the tree node shows.</summary>
      public InventoryTreeNode node;

      /// <summary>The tab of the property view last shown for this node; 0 for none.</summary>
      public ViewID ActiveViewID;

      /// <summary>The performance view's settings for this node, kept by the performance view.</summary>
      public object PerfViewInfo;

      /// <summary>False for a node greyed because its type is not in the tree filter.</summary>
      public bool Selectable = true;

      public NodeInfo(InventoryTreeNode node)
      {
         this.node = node;
      }

      public override string ToString()
      {
         return node == null ? "" : node.Name;
      }
   }
}
